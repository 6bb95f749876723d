# Stand-in Windows host: sourced (bash) by the start and test commands, `. stubs/win32/winhost.sh`.
# Creates what is missing of $WINHOST_DIR (default /tmp/winhost): spool/, windows/, registry/ (Mono's machine
# registry store, with HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall); (re)writes printers.ini
# (PRINTER_PORT, default 8631) and mono.config (/etc/mono/config plus dllentries sending the program's kernel32,
# user32, gdi32 and winspool imports to stubs/win32/bin/libwin32.so, and the dll name libwin32 to that library);
# writes fonts.conf, answering Windows' Microsoft Sans Serif (the forms' font, which their autoscaling measures)
# with the Arial-metric font instead of the wider DejaVu Sans;
# exports WINHOST_DIR, MONO_CONFIG, MONO_IOMAP=all, MONO_REGISTRY_PATH and FONTCONFIG_FILE; installs the PTPrint stand-in once built;
# starts CUPS, when installed, with a cups-pdf printer PDF as the default (System.Drawing prints through it).

export WINHOST_DIR="${WINHOST_DIR:-/tmp/winhost}"
winhost_lib="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/bin/libwin32.so"
mkdir -p "$WINHOST_DIR/spool" "$WINHOST_DIR/windows" \
    "$WINHOST_DIR/registry/LocalMachine/software/microsoft/windows/currentversion/uninstall"

printf '[CX1200]\nDriver=CX1200 Label Printer\nPort=IP_127.0.0.1:%s\n\n[CX1200 File]\nDriver=CX1200 Label Printer\nPort=FILE:\n' \
    "${PRINTER_PORT:-8631}" > "$WINHOST_DIR/printers.ini"

# One dllmap per dll name (matched case-insensitively); a function ending in A also answers to its plain name.
winhost_map() {
    local dll f
    for dll in $1; do
        echo "	<dllmap dll=\"i:$dll\">"
        for f in $2; do
            echo "		<dllentry dll=\"$winhost_lib\" name=\"$f\" target=\"$f\"/>"
            case $f in *A) echo "		<dllentry dll=\"$winhost_lib\" name=\"${f%A}\" target=\"$f\"/>" ;; esac
        done
        echo "	</dllmap>"
    done
}
{
    sed 's#</configuration>##' /etc/mono/config
    echo "	<dllmap dll=\"libwin32\" target=\"$winhost_lib\"/>"
    winhost_map "kernel32 kernel32.dll" "GetPrivateProfileIntA GetPrivateProfileStringA WritePrivateProfileStringA"
    winhost_map "user32 user32.dll" "FindWindowA SendMessageA RegisterWindowMessageA ShowWindowAsync"
    winhost_map "gdi32 gdi32.dll" "BitBlt"
    winhost_map "winspool winspool.drv" "OpenPrinterA GetPrinterA ClosePrinter StartDocPrinterA StartPagePrinter EndPagePrinter WritePrinter EndDocPrinter"
    echo "</configuration>"
} > "$WINHOST_DIR/mono.config"

printf '<?xml version="1.0"?>\n<fontconfig>\n\t<alias binding="same"><family>Microsoft Sans Serif</family><accept><family>Arial</family></accept></alias>\n\t<include>/etc/fonts/fonts.conf</include>\n</fontconfig>\n' \
    > "$WINHOST_DIR/fonts.conf"

export MONO_CONFIG="$WINHOST_DIR/mono.config" MONO_IOMAP=all MONO_REGISTRY_PATH="$WINHOST_DIR/registry" \
    FONTCONFIG_FILE="$WINHOST_DIR/fonts.conf"

# The PTPrint stand-in, once built, installs itself into $WINHOST_DIR/ptprint with its registry entry.
winhost_ptprint="$(dirname "$winhost_lib")/../../ptprint/bin/PTPrint.exe"
[ ! -f "$winhost_ptprint" ] || mono "$winhost_ptprint" --install > /dev/null

if command -v cupsd > /dev/null; then
    pgrep -x cupsd > /dev/null || cupsd
    lpstat -p PDF > /dev/null 2>&1 || { lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF; } 2> /dev/null
fi
