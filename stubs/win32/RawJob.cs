// Part of the stand-in Windows host: sends one raw print job through winspool (the stand-in spooler of
// libwin32), as the driver and PTPrint stand-ins print. Compiled into both of them.
using System;
using System.Runtime.InteropServices;

static class RawJob
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct DOC_INFO_1 { public string pDocName, pOutputFile, pDataType; }
    [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA")] static extern bool OpenPrinter(string printer, out IntPtr h, IntPtr pd);
    [DllImport("winspool.Drv")] static extern bool ClosePrinter(IntPtr h);
    [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA")] static extern bool StartDocPrinter(IntPtr h, int level, ref DOC_INFO_1 di);
    [DllImport("winspool.Drv")] static extern bool EndDocPrinter(IntPtr h);
    [DllImport("winspool.Drv")] static extern bool StartPagePrinter(IntPtr h);
    [DllImport("winspool.Drv")] static extern bool EndPagePrinter(IntPtr h);
    [DllImport("winspool.Drv")] static extern bool WritePrinter(IntPtr h, byte[] bytes, int count, out int written);

    // One job named docName holding count pages, page(i) the bytes of page i (1-based); false when any step fails.
    public static bool Send(string printer, string docName, int count, Func<int, byte[]> page)
    {
        IntPtr h;
        DOC_INFO_1 di = new DOC_INFO_1 { pDocName = docName, pDataType = "RAW" };
        bool ok = false;
        if (OpenPrinter(printer, out h, IntPtr.Zero))
        {
            if (StartDocPrinter(h, 1, ref di))
            {
                ok = true;
                for (int i = 1; ok && i <= count; i++)
                {
                    byte[] bytes = page(i);
                    int written;
                    ok = StartPagePrinter(h) && WritePrinter(h, bytes, bytes.Length, out written) && written == bytes.Length && EndPagePrinter(h);
                }
                ok = EndDocPrinter(h) && ok;
            }
            ClosePrinter(h);
        }
        return ok;
    }
}
