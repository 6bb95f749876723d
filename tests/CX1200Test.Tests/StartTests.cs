/*
 * Tests Form1, hosted by RunningProgram, against a printer process that is one class fixture
 * shared by every test of StartTests. The windows share the Settings.Default,
 * XMLCartridges.Instance and CX1200StatusReader.Instance singletons and the files of the data
 * folder, so tests reset settings around each run and lock the cartridge store while reading
 * values that a poll may change. WaitFor and Logged are used by the other test classes as well.
 * Asserts read the window's labels, its fields by reflection, the saved cartridge XML and the log.
 * PrinterStopTests owns its own printer process because it kills it during the test.
 * FirstStartTests runs the program as a separate process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Xunit;

namespace CX1200Test.Tests
{
    // The main window on the printer stand-in: start, status tab, stock, tabs, watchdog, close.
    public class StartTests : IClassFixture<PrinterStandIn>, IDisposable
    {
        /// <summary>
        /// The one fixture instance that xUnit shares across all of this class's tests.
        /// </summary>
        readonly PrinterStandIn printer;

        /// <summary>
        /// Runs before every test; these values are saved only by Dispose or by the program.
        /// </summary>
        public StartTests(PrinterStandIn printer)
        {
            this.printer = printer;
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.CurrentUnits = 0;
            Settings.Default.CurrentLanguage = (int)Languages.English;
            Settings.Default.LastJobPageLength = 1100;
            Settings.Default.StretchFactorMultiplier = 1;
        }

        // The units and stretch some tests change are left as other tests expect them.
        public void Dispose()
        {
            Settings.Default.CurrentUnits = 0;
            Settings.Default.StretchFactorMultiplier = 1;
            Settings.Default.Save();
        }

        /// <summary>
        /// Checks done first, then up to 600 more times at 100 ms, about 60 seconds, before
        /// throwing with what as the message.
        /// </summary>
        public static void WaitFor(Func<bool> done, string what)
        {
            for (int i = 0; !done(); i++)
            {
                if (i == 600) throw new TimeoutException(what);
                Thread.Sleep(100);
            }
        }

        // Whether the program logged a line holding text at or after the given time. Lines are
        // matched by their time stamps (the log is emptied at 1 MB), in every log of the data
        // folder: a window's log listener that finds the file held open by an earlier window's
        // writes to "<guid>CX1200App.log" instead.
        public static bool Logged(DateTime since, string text)
        {
            // The pattern matches both the plain log and the Guid-prefixed ones.
            foreach (string file in Directory.GetFiles(RunningProgram.DataFolder, "*CX1200App.log"))
            {
                // FileShare.ReadWrite lets the file open while the program's writer still holds
                // it.
                using (FileStream log = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    DateTime stamp;
                    // A stamp "yyyy-MM-dd HH:mm:ss.fff" is 23 characters. The log keeps only
                    // milliseconds while since keeps finer ticks: with since at 12:00:00.4567, a
                    // line stamped 12:00:00.456 in the same millisecond would fall before since,
                    // so a millisecond of slack is allowed.
                    if (new StreamReader(log).ReadToEnd().Split('\n').Any(line => line.Contains(text) && line.Length > 23
                        && DateTime.TryParseExact(line.Substring(0, 23), "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.None, out stamp)
                        && stamp >= since.AddMilliseconds(-1))) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the text of the Form1 control held in the named field, on the window's thread.
        /// </summary>
        static string Text(RunningProgram program, string control)
        {
            return program.Ui(() => ((Control)program.Field(control)).Text);
        }

        static string Str(RunningProgram program, string id)
        {
            // The localized text for a string id, looked up on the window's thread.
            return program.Ui(() => StringHandlerST.Instance.GetString(id));
        }

        string CartsFile(string kind)
        {
            return RunningProgram.DataFolder + "/CX1200Carts" + kind + "_" + printer.Host + ".xml";
        }

        // -1 while the file is being written.
        static int StockInFile(string file)
        {
            // Only XmlException is caught, so a half-written file gives -1 and WaitFor tries
            // again; other errors fail the test.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                return int.Parse(doc.SelectSingleNode("/Cartridges/StockRemaining").InnerText);
            }
            catch (XmlException)
            {
                return -1;
            }
        }

        [Fact]
        public void WithoutArgumentsTheSavedPrinterIsFoundByDriverNameAndRead()
        {
            // Puts the ini shipped with the build back, overwriting one that an earlier test
            // changed.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CX1200.ini"), RunningProgram.DataFolder + "/CX1200.ini", true);
            DateTime start = DateTime.Now;
            using (RunningProgram program = new RunningProgram())
            {
                // RunningProgram returns only after the window has shown, so the line is already
                // in the log.
                Assert.True(Logged(start, "Form Loaded"));
                Assert.True((bool)program.Field("printerOnline"));
                // Without arguments the host comes from the printers.ini section that
                // PrinterStandIn appended.
                Assert.Equal(printer.Host, CX1200StatusReader.Instance.HostName);
                Assert.True(File.Exists(CartsFile("")));
                // Bottom right, one window height up for each other running copy.
                Rectangle area = SystemInformation.WorkingArea;
                Assert.Equal(area.Right, program.Form.Right);
                // Each other open copy moves the window up by one full height, so the gap to the
                // bottom is a whole number of heights.
                Assert.Equal(0, (area.Bottom - program.Form.Bottom) % program.Form.Height);
                Assert.Equal("CX1200", program.Form.Text);
            }
        }

        [Fact]
        public void APrinterArgumentIsWatchedAndSavedAndModelOneShowsTheCX1000()
        {
            // The saved default points elsewhere, so the printer argument has to replace it and be
            // saved.
            Settings.Default.DefaultPrinter = "CX1200 File";
            string ini = RunningProgram.DataFolder + "/CX1200.ini";
            string shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CX1200.ini"));
            // Only Model changes; finally restores the shipped text so later windows read Model=0.
            File.WriteAllText(ini, shipped.Replace("Model=0", "Model=1"));
            try
            {
                // Copies 0, page length 1100, one label per page, and the printer name.
                using (RunningProgram program = new RunningProgram("0", "1100", "1", PrinterStandIn.Name))
                {
                    Assert.True((bool)program.Field("printerOnline"));
                    Assert.Equal(printer.Host, CX1200StatusReader.Instance.HostName);
                    Assert.Equal(PrinterStandIn.Name, Settings.Default.DefaultPrinter);
                    Assert.Equal("CX1000", program.Form.Text);
                }
            }
            finally
            {
                File.WriteAllText(ini, shipped);
            }
        }

        [Fact]
        public void TheFilePrinterIsNeitherPolledNorAnError()
        {
            DateTime start = DateTime.Now;
            using (RunningProgram program = new RunningProgram("0", "1100", "1", "CX1200 File"))
            {
                // The poller logs this in place of a poll. (A poll's error in the log may come from
                // an earlier test's window still ending, so the log is not searched for one.)
                WaitFor(() => Logged(start, "PRINT TO FILE"), "the poller did not see the file port");
                // The file printer is never marked online, and the window stays open.
                Assert.False((bool)program.Field("printerOnline"));
                Assert.False(program.Form.IsDisposed);
            }
        }

        [Fact]
        public void TheStatusTabShowsAnEditedFillWithinAPollAndTheStockInFeetOrMetres()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // Picks whichever value differs from the current one (37 becomes 38, anything else
                // becomes 37) so a change is always visible.
                string fill = printer.Get("CyanFill") == "37" ? "38" : "37";
                printer.Set("CyanFill", fill);
                // The program sees the edit only at its next poll, hence the wait.
                WaitFor(() => Text(program, "labelXCyanLabelsLeft") == fill + "%", "the new fill was not shown");
                foreach (string colour in new[] { "Cyan", "Magenta", "Yellow", "Black" })
                {
                    Assert.NotNull(program.Ui(() => ((PanelEx)program.Field("panelEx" + colour + "Fill")).Style.BackgroundImage));
                }
                Assert.Equal(Str(program, "TotalPagesPrinted") + " " + printer.Get("TotalPages"), Text(program, "labelXTotalPagesPrinted"));
                int stock = XMLCartridges.Instance.stockRemaining;
                // stockRemaining is read without the lock, since a poll here changes the shown
                // label and the field together.
                Assert.Equal(Str(program, "StockRemaining") + ": " + stock + " ft", Text(program, "labelXStock"));
                Settings.Default.CurrentUnits = 1;
                program.Call("UpdateStatus");
                // Metres are cut to a whole number: 1000 ft × 0.3048 = 304.8 shows as 304 m.
                Assert.Equal(Str(program, "StockRemaining") + ": " + (int)(stock * 0.3048) + " m", Text(program, "labelXStock"));
            }
        }

        [Fact]
        public void ANewSerialMovesTheOldCartridgeToTheOldList()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // A new serial from "MA" and ten hex characters of a new Guid, so it differs on
                // every run.
                string old = printer.Get("MagentaSerial"), fresh = "MA" + Guid.NewGuid().ToString("N").Substring(0, 10);
                printer.Set("MagentaSerial", fresh);
                // 99 is what IsCartridgeInUse returns here for a serial that is not installed. The
                // lock keeps the poller from changing the list during the lookup.
                WaitFor(() => { lock (XMLCartridges.Instance) return XMLCartridges.Instance.IsCartridgeInUse(fresh) != 99; }, "the new cartridge was not installed");
                Assert.Equal(99, XMLCartridges.Instance.IsCartridgeInUse(old));
                // A separate XMLCartridgesOld reads the old-cartridge file from disk, so the check
                // covers what was saved.
                XMLCartridgesOld saved = new XMLCartridgesOld();
                saved.SetFile(CartsFile("Old"));
                Assert.Equal(CartridgeType.MAGENTA, saved.GetOldCartridge(old).type);
                Assert.NotEqual("", saved.GetOldCartridge(old).removalDate);
            }
        }

        [Fact]
        public void PrintedPagesLowerTheStock()
        {
            using (RunningProgram program = new RunningProgram())
            {
                int stock, pages;
                // Both values are read under one lock so they come from the same poll.
                lock (XMLCartridges.Instance)
                {
                    stock = XMLCartridges.Instance.stockRemaining;
                    pages = XMLCartridges.Instance.nPagesOnPrinter;
                }
                // Three pages, each ended by a form feed, matching the rise by 3 awaited below.
                byte[] job = Encoding.ASCII.GetBytes("one\ftwo\fthree\f");
                IntPtr bytes = Marshal.AllocCoTaskMem(job.Length);
                Marshal.Copy(job, 0, bytes, job.Length);
                Assert.True(PrintLabel.SendBytesToPrinter("stock test", PrinterStandIn.Name, bytes, job.Length));
                Marshal.FreeCoTaskMem(bytes);
                WaitFor(() => { lock (XMLCartridges.Instance) return XMLCartridges.Instance.nPagesOnPrinter == pages + 3; }, "the pages were not counted");
                // Compares the stock saved on disk with the value before printing.
                Assert.True(StockInFile(CartsFile("")) < stock);
            }
        }

        // Clicks the new-stock button and answers its dialog with the given length.
        static void NewStock(RunningProgram program, int length)
        {
            // BeginInvoke is used because the click opens a modal dialog, which would block an
            // Invoke until the dialog closed.
            ButtonX button = (ButtonX)program.Field("buttonX1");
            program.Form.BeginInvoke(new MethodInvoker(button.PerformClick));
            FormNewStock dialog = null;
            // Finds the visible new-stock form among the open forms, read on the window's thread.
            WaitFor(() => (dialog = program.Ui(() => Application.OpenForms.OfType<FormNewStock>().FirstOrDefault(f => f.Visible))) != null, "no new-stock dialog");
            program.Ui(() =>
            {
                // The dialog's length input and OK button are private fields, reached by
                // reflection and used on the window's thread.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                ((IntegerInput)typeof(FormNewStock).GetField("integerInputLength", flags).GetValue(dialog)).Value = length;
                ((ButtonX)typeof(FormNewStock).GetField("buttonXOk", flags).GetValue(dialog)).PerformClick();
                return 0;
            });
        }

        [Fact]
        public void TheNewStockDialogSetsTheStockInFeetOrFromMetres()
        {
            using (RunningProgram program = new RunningProgram())
            {
                NewStock(program, 900);
                WaitFor(() => StockInFile(CartsFile("")) == 900, "900 ft were not saved");
                Settings.Default.CurrentUnits = 1;
                NewStock(program, 100);
                // 100 m / 0.3048 = 328.08 ft, saved as 328.
                WaitFor(() => StockInFile(CartsFile("")) == 328, "100 m were not saved as 328 ft");
            }
        }

        [Fact]
        public void ThePrinterComboListsEachPrinterOfTheDriverAndSetsTheAddressLabelAndTheDefault()
        {
            // The stand-in's printer is installed after the saved one.
            Settings.Default.DefaultPrinter = "CX1200 File";
            using (RunningProgram program = new RunningProgram())
            {
                // The file printer's address reads as its port.
                Assert.Equal(Str(program, "on") + " FILE:", Text(program, "labelXPrinterAddress"));
                ComboBoxEx combo = (ComboBoxEx)program.Field("comboBoxExPrinter");
                program.Ui(() => combo.SelectedItem = PrinterStandIn.Name);
                // Choosing the other printer updates the address label and the saved default at
                // once, with no wait.
                Assert.Equal(Str(program, "on") + " " + printer.Host, Text(program, "labelXPrinterAddress"));
                Assert.Equal(PrinterStandIn.Name, Settings.Default.DefaultPrinter);
            }
        }

        [Fact]
        public void AnotherPrinterChosenInTheComboIsPolledIntoItsOwnFilesTheFilePrinterNotAtAllAndADriverJobTurnsBack()
        {
            // A second printer process with its own section, port and state file; it is disposed
            // after the window, by the order of the using blocks.
            using (PrinterStandIn office = new PrinterStandIn("CX1200 Office"))
            using (RunningProgram program = new RunningProgram())
            {
                // A fill that differs from the first printer's, so the label shows which printer
                // was polled.
                office.Set("CyanFill", printer.Get("CyanFill") == "12" ? "13" : "12");
                office.Set("TotalPages", "4000");
                ComboBoxEx combo = (ComboBoxEx)program.Field("comboBoxExPrinter");
                program.Ui(() => combo.SelectedItem = "CX1200 Office");
                // The first printer's file, kept to show that polling the office printer leaves it
                // unchanged.
                string first = File.ReadAllText(CartsFile(""));
                WaitFor(() => Text(program, "labelXCyanLabelsLeft") == office.Get("CyanFill") + "%", "the office printer was not polled");
                Assert.Equal(Str(program, "TotalPagesPrinted") + " 4000", Text(program, "labelXTotalPagesPrinted"));
                // Its own file, started as at a first start: nothing charged for the pages it had.
                Assert.Equal(1250, StockInFile(RunningProgram.DataFolder + "/CX1200Carts_" + office.Host + ".xml"));
                Assert.Equal(first, File.ReadAllText(CartsFile("")));

                DateTime chosen = DateTime.Now;
                program.Ui(() => combo.SelectedItem = "CX1200 File");
                // The poller logs this line in place of a poll of the file printer.
                WaitFor(() => Logged(chosen, "PRINT TO FILE"), "the poller did not see the file port");
                Assert.True((bool)program.Field("printerOnline"));
                // A driver's check message naming the first printer, sent through the window's
                // pipe, must be answered with OK and turn polling back to that printer.
                using (PipeClient pipe = new PipeClient())
                {
                    Assert.Equal("CX1200 CHECK OK", pipe.Ask("CX1200 CHECK,1,1100,1," + PrinterStandIn.Name + ",1"));
                }
                Assert.Equal(printer.Host, CX1200StatusReader.Instance.HostName);
                WaitFor(() => Text(program, "labelXCyanLabelsLeft") == printer.Get("CyanFill") + "%", "the first printer was not polled again");
            }
        }

        [Fact]
        public void EachTabShowsItsTitleAndTheStatusTabIdle()
        {
            // Standard memory: the batch tab then starts no PTPrint.
            printer.Set("MemoryMB", "256");
            using (RunningProgram program = new RunningProgram())
            {
                DevComponents.DotNetBar.TabControl tabs = (DevComponents.DotNetBar.TabControl)program.Field("tabControl1");
                // Pairs of tab field names and the string ids expected in labelXMain.
                string[,] titles = { { "tabItemCarts", "Cartridges" }, { "tabItemContact", "ContactTechSupport" },
                    { "tabItemCost", "QuoteTool" }, { "tabItemOffsets", "Options" }, { "tabItemBatch", "BatchMode" }, { "tabItemStatus", "Idle" } };
                for (int i = 0; i < titles.GetLength(0); i++)
                {
                    // Ui runs synchronously, so the lambda reads i before the loop moves on.
                    program.Ui(() => tabs.SelectedTab = (TabItem)program.Field(titles[i, 0]));
                    // UpdateStatus is called so the status tab's title reflects the current state
                    // before it is read.
                    if (titles[i, 0] == "tabItemStatus") program.Call("UpdateStatus");
                    Assert.Equal(Str(program, titles[i, 1]), Text(program, "labelXMain"));
                }
            }
        }

        [Fact]
        public void TheIdleWatchdogClosesTheWindowAfterAutoShutdownAfterMinUnlessZero()
        {
            // The raw value is kept so finally can restore it whatever this test sets.
            object minutes = Settings.Default["AutoShutdownAfterMin"];
            FieldInfo idle = typeof(Form1).GetField("watchdogTimer", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    // At 0 even a count of 1000 ticks and a manual tick leave the window open.
                    Settings.Default["AutoShutdownAfterMin"] = 0u;
                    program.Ui(() => { idle.SetValue(program.Form, 1000); return 0; });
                    program.Call("timerIdleWatchdog_Tick", null, EventArgs.Empty);
                    Assert.False(program.Form.IsDisposed);
                    // Five quiet ticks of ten seconds counted: the timer's next tick makes the minute.
                    Settings.Default["AutoShutdownAfterMin"] = 1u;
                    program.Ui(() => { idle.SetValue(program.Form, 5); return 0; });
                    // Closing happens on the timer's own tick, so the test waits for it.
                    WaitFor(() => program.Form.IsDisposed, "the watchdog did not close the window");
                }
            }
            finally
            {
                Settings.Default["AutoShutdownAfterMin"] = minutes;
            }
        }

        [Fact]
        public void ClosingSavesTheSettings()
        {
            // A value between 1 and 1.999 that varies by run, so an earlier saved value is
            // unlikely to match.
            double cost = 1 + DateTime.Now.Millisecond / 1000.0;
            using (new RunningProgram())
            {
                // Set while the window is open; only closing it is expected to save.
                Settings.Default.RollCostFt = cost;
            }
            Settings.Default.Reload();
            Assert.Equal(cost, Settings.Default.RollCostFt);
        }

        // Stock left of 1000 ft after one poll that finds the printer at 5000 pages with the
        // given count saved, for a job of 1100 (hundredths of an inch) pages started at that count.
        int StockAfterPoll(RunningProgram program, int savedPages, bool jobStarting)
        {
            // Sets up the store and the window under the lock on the window's thread, so no poll
            // runs in between, then returns the stock UpdateDataFromXML left.
            return program.Ui(() =>
            {
                lock (XMLCartridges.Instance)
                {
                    XMLCartridges.Instance.nPagesOnPrinter = savedPages;
                    XMLCartridges.Instance.stockRemaining = 1000;
                    XMLCartridges.Instance.CreateXMLAndSave();
                    program.Form.nPageLength = 1100;
                    program.Form.nCopiesInJob = 5;
                    // The job counts as started at the saved page count.
                    program.Form.dwInitialPage = (uint)savedPages;
                    // Whether the poll sees the job's start, which decides whether header and
                    // footer are charged.
                    typeof(Form1).GetField("jobStarting", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(program.Form, jobStarting);
                    Assert.True((bool)program.Call("UpdateDataFromXML"));
                    return XMLCartridges.Instance.stockRemaining;
                }
            });
        }

        [Fact]
        public void APollChargesPagesTimesLengthPlusGapStretchedAndHeaderAndFooterOnceAtAJobsStart()
        {
            // GapLength 50, BlankHeader 6, FooterLength 6 (ft) as shipped; PTPrint not in target mode.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CX1200.ini"), RunningProgram.DataFolder + "/CX1200.ini", true);
            Settings.Default.StretchFactorMultiplier = 1.5;
            // Fudge factors at 0 leave only the ini lengths and the stretch in the sum.
            Settings.Default["GapFudgeFactor"] = 0;
            Settings.Default["HeaderFudgeFactor"] = 0;
            Settings.Default["FooterFudgeFactor"] = 0;
            // The printer reports 5000 pages, so a saved count of 4988 means 12 new pages.
            printer.Set("TotalPages", "5000");
            using (RunningProgram program = new RunningProgram())
            {
                // 12 pages × (1100 + 50) / 1200 ft × 1.5 = 17.25, + 6 + 6 header and footer.
                Assert.Equal(970, StockAfterPoll(program, 4988, true));
                // 24 pages × (1100 + 50) / 1200 ft × 1.5 = 34.5, no header once the job runs.
                Assert.Equal(965, StockAfterPoll(program, 4976, false));
            }
        }

        [Fact]
        public void GetPrintJobsCollectionListsOnlyThatPrintersQueuedDocuments()
        {
            // Guid suffixes keep the names unique, so the list checks cannot match jobs left from
            // earlier runs.
            string doc = "queued " + Guid.NewGuid(), other = "other " + Guid.NewGuid();
            byte[] job = { 0x0C };
            IntPtr bytes = Marshal.AllocCoTaskMem(job.Length);
            Marshal.Copy(job, 0, bytes, job.Length);
            Assert.True(PrintLabel.SendBytesToPrinter(doc, "CX1200 File", bytes, job.Length));
            Marshal.FreeCoTaskMem(bytes);
            // A queue whose printer name starts with the same name, written as the host queues a job.
            string otherQueue = Path.Combine(Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost", "spool", "CX1200 File 2");
            Directory.CreateDirectory(otherQueue);
            File.WriteAllText(Path.Combine(otherQueue, "1.name"), other);
            try
            {
                // The name is given in lower case and still finds the job, so the match ignores
                // case.
                Assert.Contains(doc, Form1.GetPrintJobsCollection("cx1200 file").Cast<string>());
                Assert.DoesNotContain(other, Form1.GetPrintJobsCollection("CX1200 File").Cast<string>());
                Assert.Equal(new[] { other }, Form1.GetPrintJobsCollection("CX1200 File 2").Cast<string>());
            }
            finally
            {
                // Cleanup runs even when an assert fails: the extra queue goes, and so do the job
                // files this test queued.
                Directory.Delete(otherQueue, true);
                string queue = Path.GetDirectoryName(otherQueue) + "/CX1200 File";
                foreach (string name in Directory.GetFiles(queue, "*.name").Where(f => File.ReadAllText(f) == doc))
                {
                    string id = name.Substring(0, name.Length - ".name".Length);
                    foreach (string ext in new[] { ".name", ".data", ".done" }) File.Delete(id + ext);
                }
            }
        }
    }

    /// <summary>
    /// Owns its own printer process instead of the class fixture, because the test kills it while a
    /// window is still using it.
    /// </summary>
    public class PrinterStopTests
    {
        [Fact]
        public void StoppingThePrinterSetsItOfflineAndTheWindowStays()
        {
            PrinterStandIn printer = new PrinterStandIn();
            // Tracks whether Dispose has already run, so finally does not kill an exited process a
            // second time, which Process.Kill would reject.
            bool stopped = false;
            try
            {
                Settings.Default.DefaultPrinter = PrinterStandIn.Name;
                using (RunningProgram program = new RunningProgram())
                {
                    Assert.True((bool)program.Field("printerOnline"));
                    DateTime stop = DateTime.Now;
                    // Kills the process and removes its section, so the next poll cannot reach it.
                    printer.Dispose();
                    stopped = true;
                    // Waits on this window's flag: an earlier test's window may log the same line as it ends.
                    StartTests.WaitFor(() => !(bool)program.Field("printerOnline"), "the printer was not set offline");
                    Assert.True(StartTests.Logged(stop, "SETTING PRINTER TO OFFLINE"));
                    // A status update with the printer offline must not close the window.
                    program.Call("UpdateStatus");
                    Assert.False(program.Form.IsDisposed);
                }
            }
            finally
            {
                if (!stopped) printer.Dispose();
            }
        }
    }

    // The program as its own process, where the data files next to the exe matter.
    public class FirstStartTests
    {
        /// <summary>
        /// Deletes the data-folder copies, starts CX1200Test.exe with the file printer, and waits
        /// until all four files are back with the same content as the copies next to the exe.
        /// </summary>
        [Fact]
        public void AFirstStartCopiesTheDataFilesIntoTheDataFolder()
        {
            string[] files = { "CX1200.ini", "StretchCalibration.ps", "qpstart.pjl", "qpstop.pjl" };
            string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
            // File.Delete does nothing for a file that does not exist.
            foreach (string file in files) File.Delete(Path.Combine(RunningProgram.DataFolder, file));
            Process monitor = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(exeFolder, "CX1200Test.exe") + "\" 0 1100 1 \"CX1200 File\"") { UseShellExecute = false });
            try
            {
                StartTests.WaitFor(() => files.All(file => File.Exists(Path.Combine(RunningProgram.DataFolder, file))
                    && File.ReadAllText(Path.Combine(RunningProgram.DataFolder, file)) == File.ReadAllText(Path.Combine(exeFolder, file))), "the data files were not copied");
            }
            finally
            {
                // The process is killed and awaited, so it has exited before the next test starts.
                monitor.Kill();
                monitor.WaitForExit();
            }
        }
    }
}
