#!/bin/sh
# Stand-in for the PC application update FTP server: serves DIR read-only to
# anonymous users on 127.0.0.1 with Debian's python3-pyftpdlib (foreground).
# usage: start-ftp.sh DIR [PORT]   (PORT defaults to 2121)
set -e
if [ $# -lt 1 ] || [ ! -d "$1" ]; then
    echo "usage: $0 DIR [PORT]   (DIR must be an existing directory)" >&2
    exit 2
fi
DIR=$(cd "$1" && pwd)
PORT=${2:-2121}
# /usr/bin/python3 on purpose: the pyenv python3 on PATH lacks pyftpdlib.
# Sessions start in binary mode: the program asks for a file's SIZE before any TYPE command,
# which pyftpdlib refuses in its default ASCII mode.
exec /usr/bin/python3 - "$DIR" "$PORT" <<'EOF'
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class BinaryFTPHandler(FTPHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, **kwargs)
        self._current_type = "i"


authorizer = DummyAuthorizer()
authorizer.add_anonymous(sys.argv[1])
BinaryFTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", int(sys.argv[2])), BinaryFTPHandler).serve_forever()
EOF
