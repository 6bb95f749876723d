#!/usr/bin/env bash
# Starts the monitor as the driver or a user does: `./start.sh [copies pageLength labelsPerPage printer]`.
# Builds if needed, sets up the stand-in Windows host ($WINHOST_DIR, stubs/win32/winhost.sh), starts the
# printer stand-in if it isn't running, and runs CX1200Test.exe on $DISPLAY, or under Xvfb when there is none.
set -e
cd "$(dirname "$0")"
[ -f src/bin/Debug/net48/CX1200Test.exe ] || dotnet build CX1200.sln
# Printing through System.Drawing (the Quote tool's Print quote) goes to CUPS under Mono: winhost.sh starts
# it with a cups-pdf printer named PDF, writing each job to ~/PDF.
if ! command -v cupsd > /dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends cups printer-driver-cups-pdf; } > /dev/null
fi
# The Japanese, Korean and Chinese string tables need a font with those scripts.
if ! fc-list :lang=ko | grep -q .; then
    { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends fonts-noto-cjk; } > /dev/null
fi
. stubs/win32/winhost.sh
# Mono's file dialogs (the Quote tool's Save report) open in the Desktop folder and refuse to save without it.
mkdir -p "$HOME/Desktop"
if ! pgrep -f "printer.exe CX1200\$" > /dev/null; then
    nohup mono stubs/printer/bin/printer.exe CX1200 > /dev/null 2>&1 &
fi
if [ -n "$DISPLAY" ]; then
    exec mono src/bin/Debug/net48/CX1200Test.exe "$@"
fi
exec xvfb-run -a mono src/bin/Debug/net48/CX1200Test.exe "$@"
