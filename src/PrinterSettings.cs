using System;
using System.Runtime.InteropServices;

namespace CX1200Test
{
    /// <summary>
    /// Reads a printer's spooler information (level 2: names, port, queued jobs) from winspool.
    /// </summary>
    public class PrinterSettings
    {
        /// <summary>
        /// Windows' PRINTER_INFO_2, field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct PRINTER_INFO_2
        {
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.Drv", EntryPoint = "GetPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int cbBuf, out int pcbNeeded);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Fills info with the printer's level 2 information. Returns false, leaving info as it
        /// was, when the printer cannot be opened or read.
        /// </summary>
        public bool GetPrinterInfo(string printerName, ref PRINTER_INFO_2 info)
        {
            IntPtr hPrinter;
            if (!OpenPrinter(printerName, out hPrinter, IntPtr.Zero))
            {
                return false;
            }

            // The first call only reports the buffer size the level 2 strings need.
            int needed = 0;
            GetPrinter(hPrinter, 2, IntPtr.Zero, 0, out needed);
            IntPtr pInfo = Marshal.AllocHGlobal(needed);
            bool ok = GetPrinter(hPrinter, 2, pInfo, needed, out needed);
            if (ok)
            {
                info = (PRINTER_INFO_2)Marshal.PtrToStructure(pInfo, typeof(PRINTER_INFO_2));
            }
            Marshal.FreeHGlobal(pInfo);
            ClosePrinter(hPrinter);
            return ok;
        }
    }
}
