/*
 * Exercises raw printing through PrintLabel against the FILE: printer, whose jobs stay in a spool
 * folder as files sharing one path stem with the extensions .name, .data and .done. One test sends
 * a file with PrintRawFile and a byte packet with SendBytesToPrinter, finds each job by its
 * document name, compares the spooled bytes, checks the .done marker and checks that
 * PrinterSettings.GetPrinterInfo reports two more jobs. It then deletes both jobs' files. The
 * other test checks that an unknown printer yields no info and makes PrintRawFile throw.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CX1200Test;
using Xunit;

namespace CX1200Test.Tests
{
    // Runs against the stand-in Windows host that stubs/win32/winhost.sh sets up ($WINHOST_DIR).
    public class PrintLabelTests
    {
        // Its port is FILE:, so no printer stand-in empties its queue while a test looks at it.
        const string Printer = "CX1200 File";

        static string Queue
        {
            // Falls back to /tmp/winhost when WINHOST_DIR is unset, so the tests still find a
            // queue folder.
            get { return Path.Combine(Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost", "spool", Printer); }
        }

        // The queued job with this document name, as its path without extension.
        static string JobOf(string docName)
        {
            // Keeps only the .name files whose whole content equals docName; the Guid in every
            // document name makes exactly one match expected, and Assert.Single fails on none or
            // several.
            string[] jobs = Directory.GetFiles(Queue, "*.name").Where(f => File.ReadAllText(f) == docName).ToArray();
            Assert.Single(jobs);
            // Cuts ".name" off the match, so ".../spool/CX1200 File/<id>.name" becomes ".../<id>",
            // the stem for the job's .data and .done files.
            return jobs[0].Substring(0, jobs[0].Length - ".name".Length);
        }

        [Fact]
        public void RawJobsAreQueuedCompleteWithTheirBytesAndCounted()
        {
            PrinterSettings settings = new PrinterSettings();
            PrinterSettings.PRINTER_INFO_2 info = new PrinterSettings.PRINTER_INFO_2();
            Assert.True(settings.GetPrinterInfo(Printer, ref info));
            Assert.Equal("FILE:", info.pPortName);
            // The count before sending, so the check at the end does not depend on jobs left by
            // other tests.
            uint queued = info.cJobs;

            byte[] fileBytes = { 0x1B, 0x25, 0x2D, 0x00, 0xFF, 0x0A };
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, fileBytes);
            string fileDoc = "file " + Guid.NewGuid();
            new PrintLabel { sFile = file, sPrinter = Printer }.PrintRawFile(fileDoc);

            byte[] packet = { 0xA5, 0x03, 0x11, 0x05, 0xE7 };
            // SendBytesToPrinter takes unmanaged memory and a byte count, so the packet is copied
            // into a CoTaskMem block and freed once the call has returned.
            IntPtr bytes = Marshal.AllocCoTaskMem(packet.Length);
            Marshal.Copy(packet, 0, bytes, packet.Length);
            string bytesDoc = "bytes " + Guid.NewGuid();
            Assert.True(PrintLabel.SendBytesToPrinter(bytesDoc, Printer, bytes, packet.Length));
            Marshal.FreeCoTaskMem(bytes);

            string fileJob = JobOf(fileDoc), bytesJob = JobOf(bytesDoc);
            Assert.Equal(fileBytes, File.ReadAllBytes(fileJob + ".data"));
            Assert.Equal(packet, File.ReadAllBytes(bytesJob + ".data"));
            Assert.True(File.Exists(fileJob + ".done") && File.Exists(bytesJob + ".done"));
            Assert.True(settings.GetPrinterInfo(Printer, ref info));
            // Nothing drains the FILE: queue, so cJobs must have grown by exactly the two jobs
            // sent here.
            Assert.Equal(queued + 2, info.cJobs);

            // Removes all six job files so that later tests which scan this queue by document name
            // do not meet them.
            foreach (string ext in new[] { ".name", ".data", ".done" })
            {
                File.Delete(fileJob + ext);
                File.Delete(bytesJob + ext);
            }
        }

        [Fact]
        public void AnUnknownPrinterCannotBeReadOrPrintedTo()
        {
            PrinterSettings.PRINTER_INFO_2 info = new PrinterSettings.PRINTER_INFO_2();
            Assert.False(new PrinterSettings().GetPrinterInfo("No Such Printer", ref info));
            // A failed lookup leaves the struct at its default values, so its port name stays
            // null.
            Assert.Null(info.pPortName);

            // GetTempFileName creates an empty file, so the call below is given an existing file
            // and has to fail on the printer name.
            string file = Path.GetTempFileName();
            Assert.ThrowsAny<Exception>(() => new PrintLabel { sFile = file, sPrinter = "No Such Printer" }.PrintRawFile("x"));
        }
    }
}
