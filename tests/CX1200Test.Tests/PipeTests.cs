/*
 * Starts the program, connects a PipeClient and sends driver requests: CONNECT, GET_SERIAL, CHECK
 * and NEWJOB. It checks the replies and what they leave behind in Form1 fields, Settings.Default,
 * and the state, fills and print log of the PrinterStandIn fixture. Requests that raise a FormWarn
 * use AskAndAnswer, which clicks a chosen button while the reply is pending. Printer-side changes,
 * such as a status poll or a packet applied, arrive later, so they are polled with WaitFor. Values
 * a test changes on the fixture are restored in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CX1200Test;
using CX1200Test.Properties;
using Xunit;
using TabControl = DevComponents.DotNetBar.TabControl;
using TabItem = DevComponents.DotNetBar.TabItem;
using Timer = System.Windows.Forms.Timer;

namespace CX1200Test.Tests
{
    // The driver's requests over the running window's pipe. Each request after the first of a
    // connection is read only after the pipe worker's 3 s pause.
    public class PipeTests : IClassFixture<PrinterStandIn>
    {
        /// <summary>
        /// Read and set per test, for example CyanSerial, CyanFill or FuserOverride.
        /// </summary>
        readonly PrinterStandIn printer;

        /// <summary>
        /// These settings are not saved. They are set in memory before each test's program starts,
        /// giving a baseline of no proof, no variable data, units 0, no front-bring sleep and pages
        /// rather than labels.
        /// </summary>
        public PipeTests(PrinterStandIn printer)
        {
            this.printer = printer;
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.RequireProof = false;
            Settings.Default.EnableVariableDataMode = false;
            Settings.Default.CurrentUnits = 0;
            Settings.Default["SleepWhenBringToFront"] = 0;
            Settings.Default["UseLabelsNotPages"] = false;
        }

        /// <summary>
        /// A check request for the fixture's printer. Copies is the second field, and 1100 is the
        /// page length field that the program keeps as nPageLength.
        /// </summary>
        static string Check(int copies)
        {
            return "CX1200 CHECK," + copies + ",1100,1," + PrinterStandIn.Name + ",1";
        }

        /// <summary>
        /// Polls every 100 ms and gives up after 600 tries, about 60 s.
        /// </summary>
        static void WaitFor(Func<bool> done, string what)
        {
            for (int i = 0; !done(); i++)
            {
                if (i == 600) throw new TimeoutException(what);
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void ConnectGetSerialAndCloseAreAnsweredAndTheNextConnectionServed()
        {
            using (new RunningProgram())
            {
                using (PipeClient pipe = new PipeClient())
                {
                    // GET_SERIAL is only checked for its prefix, since the serial comes from the
                    // printer state.
                    Assert.Equal("CX1200 CONNECTED", pipe.Ask("CX1200 CONNECT"));
                    Assert.StartsWith("SERIAL_FOUND:", pipe.Ask("CX1200_GET_SERIAL"));
                    // CLOSE gets no reply, so Send is used, not Ask.
                    pipe.Send("CX1200 CLOSE");
                }
                // A second connection after CLOSE must also be served, showing that the worker
                // listens again.
                using (PipeClient pipe = new PipeClient())
                {
                    Assert.Equal("CX1200 CONNECTED", pipe.Ask("CX1200 CONNECT"));
                }
            }
        }

        [Fact]
        public void CheckAnswersOkForOneCopyAFileOrAVariableDataJobAndKeepsFieldsItCannotRead()
        {
            using (RunningProgram program = new RunningProgram())
            using (PipeClient pipe = new PipeClient())
            {
                // One copy needs no warning. The page length field 600 is stored in nPageLength.
                Assert.Equal("CX1200 CHECK OK", pipe.Ask("CX1200 CHECK,1,600,2," + PrinterStandIn.Name + ",1"));
                Assert.Equal(600, program.Form.nPageLength);
                // "x" and "6O0" (letter O) cannot be parsed. The reply still says OK FILE for this
                // printer name, and copies and page length keep their earlier values 1 and 600.
                Assert.Equal("CX1200 CHECK OK FILE", pipe.Ask("CX1200 CHECK,x,6O0,2,CX1200 File,1"));
                Assert.Equal(1, program.Form.nCopiesInJob);
                Assert.Equal(600, program.Form.nPageLength);
                // While timerVariableData runs, a 20-copy check is answered OK VAR with no
                // warning.
                Timer variableData = (Timer)program.Field("timerVariableData");
                program.Ui(() => { variableData.Start(); return 0; });
                Assert.Equal("CX1200 CHECK OK VAR", pipe.Ask(Check(20)));
                // Stopped again so it does not act after the check.
                program.Ui(() => { variableData.Stop(); return 0; });
            }
        }

        [Fact]
        public void CheckRefusesAfterTheMissingCartridgeAndPrinterOfflineWarnings()
        {
            // An empty serial makes the program treat cyan as missing. The old serial is put back
            // in finally.
            string serial = printer.Get("CyanSerial");
            printer.Set("CyanSerial", "");
            try
            {
                using (RunningProgram program = new RunningProgram())
                using (PipeClient pipe = new PipeClient())
                {
                    string warning;
                    Assert.Equal("CX1200 CHECK NOT OK", pipe.AskAndAnswer(Check(20), "buttonXOk", out warning));
                    // Only the missing colour is reported. Magenta, untouched, is absent from the
                    // text.
                    Assert.Contains("CYAN Missing", warning);
                    Assert.DoesNotContain("MAGENTA", warning);
                    // A refused job's copies are reset to 0 by the program, not at once, so this
                    // is polled.
                    WaitFor(() => program.Form.nCopiesInJob == 0, "the refused job was not cleared");

                    // The printer switched off: its host no longer answers the next status poll.
                    program.Ui(() => CX1200StatusReader.Instance.HostName = "127.0.0.1:" + PrinterStandIn.FreePort());
                    // FreePort is a port nothing listens on, so the next status poll fails and
                    // printerOnline turns false.
                    WaitFor(() => !(bool)program.Field("printerOnline"), "the printer did not go offline");
                    // The offline warning also ends in NOT OK after OK is clicked.
                    Assert.Equal("CX1200 CHECK NOT OK", pipe.AskAndAnswer(Check(20), "buttonXOk", out warning));
                    Assert.Contains("The printer is offline.", warning);
                }
            }
            finally
            {
                printer.Set("CyanSerial", serial);
            }
        }

        [Fact]
        public void CheckWithoutAProofOffersToPrintOneProofOrRefuses()
        {
            // The start sets the last job to 10 copies, so a multi-copy job lacks its proof.
            Settings.Default.RequireProof = true;
            using (RunningProgram program = new RunningProgram())
            using (PipeClient pipe = new PipeClient())
            {
                string warning;
                // Yes accepts the proof offer, and the job is then cut to a single copy.
                Assert.Equal("CX1200 CHECK PRINT PROOF", pipe.AskAndAnswer(Check(5), "buttonXYes", out warning));
                Assert.Contains("No proof print was made", warning);
                WaitFor(() => program.Form.nCopiesInJob == 1, "the job was not cut to one proof copy");
                // No to the same offer refuses the job, and its copies are cleared.
                Assert.Equal("CX1200 CHECK NOT OK", pipe.AskAndAnswer(Check(5), "buttonXNo", out warning));
                WaitFor(() => program.Form.nCopiesInJob == 0, "the refused job was not cleared");
            }
        }

        [Fact]
        public void CheckWarnsOfLowSuppliesAndOffersAllTheReducedCountOrAbort()
        {
            // Cyan at 2 % of 15000 five-percent pages, last coverage 6 %: 0.02 × 15000 ÷ 1.2 = 250 prints.
            string fill = printer.Get("CyanFill"), coverage = printer.Get("CyanCoverage");
            // Both values are restored in finally.
            printer.Set("CyanFill", "2");
            printer.Set("CyanCoverage", "6");
            try
            {
                using (RunningProgram program = new RunningProgram())
                using (PipeClient pipe = new PipeClient())
                {
                    // 400 ft of stock, 600 pages of 11 in with 50/1200 in gaps, header and footer 6 ft:
                    // 600 × 1150 ÷ 1200 + 12 = 587 ft needed, more than 400 − 15; (400 − 12) ÷ (1150 ÷ 1200) = 404 pages.
                    SetStock(program, 400);
                    string warning;
                    // Reduced takes the smaller of the two limits: cyan's 250 against the stock's
                    // 404.
                    Assert.Equal("CX1200 CHECK OK COPIES250", pipe.AskAndAnswer(Check(600), "buttonXReduced", out warning));
                    // As the dialog shows it: the markup's tags dropped. 600 × 1.2 = 720 of 15000 is 4.8 %.
                    warning = Regex.Replace(Regex.Replace(warning, "<[^>]*>", " "), @"\s+", " ");
                    Assert.Contains("CYAN Low (5% Required) 250 pages remaining , 600 pages in job", warning);
                    // Magenta keeps the fixture's own fill and passes.
                    Assert.Contains("MAGENTA OK", warning);
                    Assert.Contains("Stock Low 385 ft remaining , 587 ft required", warning);
                    Assert.Contains("print only 250 pages", warning);

                    // 200 ft: (200 − 12) ÷ (1150 ÷ 1200) = 196 pages, fewer than the cyan allows.
                    SetStock(program, 200);
                    // Now the stock's 196 is the smaller limit, so Reduced gives 196.
                    Assert.Equal("CX1200 CHECK OK COPIES196", pipe.AskAndAnswer(Check(600), "buttonXReduced", out warning));
                    // Yes prints all 600 despite the warning. No aborts the job.
                    Assert.Equal("CX1200 CHECK OK", pipe.AskAndAnswer(Check(600), "buttonXYes", out warning));
                    Assert.Equal("CX1200 CHECK NOT OK", pipe.AskAndAnswer(Check(600), "buttonXNo", out warning));
                    WaitFor(() => program.Form.nCopiesInJob == 0, "the aborted job was not cleared");
                }
            }
            finally
            {
                printer.Set("CyanFill", fill);
                printer.Set("CyanCoverage", coverage);
            }
        }

        // As the new stock dialog stores its length.
        static void SetStock(RunningProgram program, int feet)
        {
            // Runs on the UI thread while holding the instance's lock. The result of
            // CreateXMLAndSave is the value the Func returns to Ui.
            program.Ui(() =>
            {
                lock (XMLCartridges.Instance)
                {
                    XMLCartridges.Instance.stockRemaining = feet;
                    return XMLCartridges.Instance.CreateXMLAndSave();
                }
            });
        }

        [Fact]
        public void NewJobIsSavedShownAndFusedAndItsPagesCountedUntilIdle()
        {
            // Glossy media (Custom Type 5 set to Glossy) adds 5 to the fuser boost.
            Settings.Default.FuserBoost = 3;
            // Custom Type 5, marked Glossy, is the feeder's media. FuserOverride starts at 0, so
            // the awaited 8 (3 + 5) can only come from this job.
            printer.Set("MPFeederType", "Custom Type 5");
            printer.Set("CustomType5", "Glossy");
            printer.Set("FuserOverride", "0");
            using (RunningProgram program = new RunningProgram())
            using (PipeClient pipe = new PipeClient())
            {
                TabControl tabs = (TabControl)program.Field("tabControl1");
                CtrlQuoteTool quote = (CtrlQuoteTool)program.Field("ctrlQuoteTool1");
                Control status = (Control)program.Field("labelXMain");
                program.Ui(() => tabs.SelectedTab = (TabItem)program.Field("tabItemCost"));

                // NEWJOB fields: 3 copies, page length 900, 2 labels per page, then the printer.
                Assert.Equal("CX1200 NEWJOB OK", pipe.Ask("CX1200 NEWJOB,3,900,2," + PrinterStandIn.Name));
                // The job's fields are saved as the last job before the reply is read here.
                Assert.Equal(3, Settings.Default.LastJobCopies);
                Assert.Equal(900, Settings.Default.LastJobPageLength);
                Assert.Equal(2, Settings.Default.LastJobLabelsPerPage);
                // The worker asks the window to switch to the status tab and lock the quote tool.
                WaitFor(() => program.Ui(() => tabs.SelectedTab == program.Field("tabItemStatus") && !quote.AllowQuote), "the status tab was not shown with the quote tool locked");
                // The printer takes the packet only when its checksum holds.
                WaitFor(() => printer.Get("FuserOverride") == "8", "the fuser packet was not applied");
                // Forces the status label to refresh now rather than on its own schedule.
                program.Call("UpdateStatus");
                // No pages are counted yet, so the count starts at 0 of the job's 3.
                Assert.Equal("Printing page 0 of 3", program.Ui(() => status.Text));

                // Three form feeds make three pages for the program to count.
                byte[] pages = Encoding.ASCII.GetBytes("label\f label\f label\f");
                // SendBytesToPrinter takes unmanaged memory, so the bytes are copied into a block
                // and the block is freed after the call.
                IntPtr bytes = Marshal.AllocCoTaskMem(pages.Length);
                Marshal.Copy(pages, 0, bytes, pages.Length);
                Assert.True(PrintLabel.SendBytesToPrinter("job", PrinterStandIn.Name, bytes, pages.Length));
                Marshal.FreeCoTaskMem(bytes);
                // Idle only after all three pages are counted. The quote tool is then unlocked
                // again.
                WaitFor(() => program.Ui(() => status.Text) == "Idle", "the status did not return to Idle");
                Assert.True(program.Ui(() => quote.AllowQuote));
            }
        }

        [Fact]
        public void VariableDataModeSendsQueueStartOnceAndQueueStopWhenTheQueueStaysEmpty()
        {
            Settings.Default.EnableVariableDataMode = true;
            // With an idle time of 5, the timer stops soon after the queue stays empty.
            Settings.Default["VariableDataIdleTime"] = 5;
            // The fixture's print log lies beside its state file.
            string log = Path.Combine(Path.GetDirectoryName(printer.StateFile), "printer-" + PrinterStandIn.Name + ".log");
            // Lines already in the log are skipped, so only this test's QUEUEPAGES lines are
            // counted.
            int logged = File.ReadAllLines(log).Length;
            try
            {
                using (RunningProgram program = new RunningProgram())
                using (PipeClient pipe = new PipeClient())
                {
                    Timer variableData = (Timer)program.Field("timerVariableData");
                    // The first job starts the variable data timer.
                    Assert.Equal("CX1200 NEWJOB OK", pipe.Ask("CX1200 NEWJOB,1,1100,1," + PrinterStandIn.Name));
                    WaitFor(() => program.Ui(() => variableData.Enabled), "the variable data timer did not start");
                    Assert.Equal("CX1200 NEWJOB OK", pipe.Ask("CX1200 NEWJOB,1,1100,1," + PrinterStandIn.Name));
                    // After the second job the queue stays empty, and the timer stops.
                    WaitFor(() => !program.Ui(() => variableData.Enabled), "the variable data timer did not stop");
                    // The stop is seen in the log as QUEUEPAGES=OFF, printed from qpstop.pjl.
                    WaitFor(() => File.ReadAllLines(log).Skip(logged).Any(l => l.Contains("QUEUEPAGES=OFF")), "qpstop.pjl was not printed");
                    string[] queue = File.ReadAllLines(log).Skip(logged).Where(l => l.Contains("QUEUEPAGES")).ToArray();
                    // Two lines, ON then OFF, show that the second job did not send QUEUEPAGES=ON
                    // again.
                    Assert.Equal(2, queue.Length);
                    Assert.Contains("QUEUEPAGES=ON", queue[0]);
                }
            }
            finally
            {
                Settings.Default.EnableVariableDataMode = false;
            }
        }
    }
}
