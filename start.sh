#!/usr/bin/env bash
# Starts the monitor as the driver or a user does: `./start.sh [copies pageLength labelsPerPage printer]`.
# Builds if needed, sets up the stand-in Windows host ($WINHOST_DIR, stubs/win32/winhost.sh), starts the
# printer stand-in if it isn't running, and runs CX1200Test.exe on $DISPLAY, or under Xvfb when there is none.
set -e
cd "$(dirname "$0")"
[ -f src/bin/Debug/net48/CX1200Test.exe ] || dotnet build CX1200.sln
. stubs/win32/winhost.sh
if ! pgrep -f "printer.exe CX1200\$" > /dev/null; then
    nohup mono stubs/printer/bin/printer.exe CX1200 > /dev/null 2>&1 &
fi
if [ -n "$DISPLAY" ]; then
    exec mono src/bin/Debug/net48/CX1200Test.exe "$@"
fi
exec xvfb-run -a mono src/bin/Debug/net48/CX1200Test.exe "$@"
