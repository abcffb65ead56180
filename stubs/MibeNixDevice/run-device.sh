#!/bin/sh
# Stand-in for the MibeNix logbook device, speaking shared/PROTOCOL.md: start script.
# Puts MibeNixDevice.exe behind a pseudo-terminal whose name is LINK (default /dev/ttyACM0,
# which Mono's SerialPort.GetPortNames lists) and runs in the foreground until killed; the
# device's one-line-per-command log goes to standard error.
#   usage: run-device.sh STATE_DIR [LINK]
# Build first: cd stubs/MibeNixDevice && dotnet build   (gives bin/Debug/MibeNixDevice.exe and ptyshim.so)
# Start the program with LD_PRELOAD=<this folder>/bin/Debug/ptyshim.so so Mono can open the pty.
set -eu

if [ $# -lt 1 ] || [ $# -gt 2 ]; then
    echo "usage: $0 STATE_DIR [LINK, default /dev/ttyACM0]" >&2
    exit 2
fi

here=$(cd "$(dirname "$0")" && pwd)
exe="$here/bin/Debug/MibeNixDevice.exe"
mkdir -p "$1"
state=$(cd "$1" && pwd)
link=${2:-/dev/ttyACM0}

if [ ! -f "$exe" ]; then
    echo "$exe not found; build it with: cd $here && dotnet build" >&2
    exit 1
fi
case "$exe$state$link" in
    *" "*|*","*|*":"*|*"!"*|*"'"*|*'"'*) echo "$0: paths must not contain spaces , : ! or quotes (socat address syntax)" >&2; exit 2 ;;
esac

exec socat pty,raw,echo=0,link="$link" EXEC:"mono $exe $state"
