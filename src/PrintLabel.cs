using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CX1200Test
{
    /// <summary>
    /// Sends a file, or a block of bytes, to a printer as one raw job, past the printer driver.
    /// </summary>
    public class PrintLabel
    {
        public string sFile;
        public string sPrinter;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct DOC_INFO_1
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern bool StartDocPrinter(IntPtr hPrinter, int level, ref DOC_INFO_1 di);

        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true)]
        static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true)]
        static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true)]
        static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true)]
        static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int dwCount, out int dwWritten);

        /// <summary>
        /// Sends count bytes at bytes to the printer as one raw job named docName. Returns false
        /// when the printer cannot be opened or not every byte was written.
        /// </summary>
        public static bool SendBytesToPrinter(string docName, string printer, IntPtr bytes, int count)
        {
            IntPtr hPrinter;
            DOC_INFO_1 di = new DOC_INFO_1();
            di.pDocName = docName;
            di.pDataType = "RAW";
            bool success = false;

            if (OpenPrinter(printer, out hPrinter, IntPtr.Zero))
            {
                if (StartDocPrinter(hPrinter, 1, ref di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        int written = 0;
                        success = WritePrinter(hPrinter, bytes, count, out written) && written == count;
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            return success;
        }

        /// <summary>
        /// Sends sFile's bytes to sPrinter as one raw job named docName. Throws when the file
        /// cannot be read or the job cannot be sent.
        /// </summary>
        public void PrintRawFile(string docName)
        {
            byte[] bytes = File.ReadAllBytes(sFile);
            IntPtr pBytes = Marshal.AllocCoTaskMem(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, pBytes, bytes.Length);
                if (!SendBytesToPrinter(docName, sPrinter, pBytes, bytes.Length))
                {
                    throw new IOException("Could not print " + sFile + " to " + sPrinter);
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(pBytes);
            }
        }
    }
}
