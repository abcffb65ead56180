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
exec /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$PORT" -d "$DIR"
