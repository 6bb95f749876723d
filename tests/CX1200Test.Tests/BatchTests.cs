using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using Xunit;
using static CX1200Test.Tests.Dialogs;

namespace CX1200Test.Tests
{
    // The Batch tab as Form1 hosts it, printing through the PTPrint stand-in to the printer stand-in.
    public class BatchTests : IClassFixture<PrinterStandIn>
    {
        /// <summary>
        /// Open edits the Model line of this file, and the Go tests read its AllowMultDocsInQueue
        /// line to see whether a run is active.
        /// </summary>
        static readonly string Ini = RunningProgram.DataFolder + "/CX1200.ini";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh folder; the
        /// Single() lookups of *.ptip and *.runlog files depend on this.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "batch-" + Guid.NewGuid().ToString("N"));
        readonly PrinterStandIn printer;
        RunningProgram program;
        CtrlBatchPrint batch;
        /// <summary>
        /// Maps a file name to the State values seen since the last Go; Go replaces each file's
        /// list before clicking.
        /// </summary>
        Dictionary<string, List<CDLFileState>> states = new Dictionary<string, List<CDLFileState>>();
        /// <summary>
        /// When true, Answering closes the folder dialog instead of pressing its OK button, so no
        /// folder is chosen.
        /// </summary>
        bool cancelFolder;

        public BatchTests(PrinterStandIn printer)
        {
            this.printer = printer;
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.BatchPrintCutJobSaveLocation = dir;
            Settings.Default.Save();
            // These are set after Save(), so only the printer and the cut-job location were
            // covered by that save.
            Settings.Default["BatchPrintLogPath"] = dir;
            Settings.Default["BatchPrintInterleaveMode"] = false;
            Settings.Default["BatchPrintSimulate"] = false;
            Settings.Default["BatchPrintSaveCopiesOfCutFilesWhenRunning"] = true;
            Directory.CreateDirectory(dir);
            // Each .cdl file's content is just its own name.
            foreach (string f in new[] { "job_a.cdl", "job_b.cdl", "nocut.cdl" }) File.WriteAllText(F(f), f);
            // The tests expect job_a to pair with a.plt and job_b with b.plt, both with Length
            // 200, and other.plt to give 150; nocut.cdl gets no cut file.
            File.WriteAllText(F("a.plt"), "IN;PU0,0;PD9,4000;PU0,4000;");
            File.WriteAllText(F("b.plt"), "IN;PU5,4010;");
            File.WriteAllText(F("other.plt"), "IN;PU0,3000;");
        }

        string F(string name) { return Path.Combine(dir, name); }
        static string S(string key) { return StringHandlerST.Instance.GetString(key); }
        int Pages() { return int.Parse(printer.Get("TotalPages")); }

        // The program with its Batch tab opened while CX1200.ini holds the given Model.
        RunningProgram Open(int model)
        {
            program = new RunningProgram();
            // The Model value has to be in place while ShowTab opens the tab. It is reset to 0
            // straight afterwards, so later opens start from Model=0.
            File.WriteAllLines(Ini, File.ReadAllLines(Ini).Select(l => l.StartsWith("Model=") ? "Model=" + model : l));
            program.ShowTab("tabItemBatch");
            File.WriteAllLines(Ini, File.ReadAllLines(Ini).Select(l => l.StartsWith("Model=") ? "Model=0" : l));
            batch = (CtrlBatchPrint)program.Field("ctrlBatchPrint1");
            return program;
        }

        object Do(string method, params object[] args)
        {
            // MethodInfo.Invoke writes ref and out results back into the array it is given.
            // Because args is passed through unchanged, a caller that holds the array (as the
            // StartOfJobChecks test does) can read those results.
            return program.Ui(() => typeof(CtrlBatchPrint).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(batch, args));
        }

        /// <summary>
        /// Event handlers get a null sender and empty args.
        /// </summary>
        void Click(string handler) { Do(handler, null, EventArgs.Empty); }

        SortableBindingList<CDLFileInRun> List() { return Part<SortableBindingList<CDLFileInRun>>(batch, "cdlsInRun"); }

        void Select(int row)
        {
            // The selection is cleared first so that only this row is selected when a context-menu
            // handler runs next.
            program.Ui(() => { DataGridView g = Part<DataGridView>(batch, "dataGridViewX1"); g.ClearSelection(); g.Rows[row].Selected = true; return 0; });
        }

        /// <summary>
        /// GetField with NonPublic does not find private fields declared on a base class. The
        /// declaring type is therefore passed in, for example FileDialog for the open dialog's
        /// fields.
        /// </summary>
        static object Of(Type type, object dialog, string field) { return type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog); }

        // Runs a handler, answering each dialog: the file dialog gets file, the folder dialog its OK (its
        // close box with cancelFolder), FormWarning and message boxes are closed; gives their titles and texts.
        List<string> Answering(string file, Action action)
        {
            List<string> shown = new List<string>();
            OpenFileDialog open = Part<OpenFileDialog>(batch, "openFileDialog1");
            FolderBrowserDialog folder = Part<FolderBrowserDialog>(batch, "folderBrowserDialog1");
            Dialogs.Answering(program, form =>
            {
                // The open-file dialog gets the file typed into its name box and is confirmed, and
                // it is not recorded. Every other form is recorded as "folder" for the folder
                // dialog, by its Title for a FormWarning, or by its first Label's text for a
                // message box.
                Button openButton = (Button)Of(typeof(FileDialog), open, "openSaveButton"), ok = (Button)Of(typeof(FolderBrowserDialog), folder, "okButton");
                if (openButton.FindForm() == form) ((ComboBox)Of(typeof(FileDialog), open, "fileNameComboBox")).Text = file;
                else shown.Add(ok.FindForm() == form ? "folder" : form is FormWarning ? ((FormWarning)form).Title : form.Controls.OfType<Label>().First().Text);
                if (openButton.FindForm() == form) openButton.PerformClick(); else if (ok.FindForm() == form && !cancelFolder) ok.PerformClick(); else form.Close();
            }, action);
            return shown;
        }

        string[] Names() { return List().Select(c => c.FileName).ToArray(); }

        // Clicks Go and waits for the run to end; gives each file's states in order.
        List<string> Go()
        {
            // The hooks are attached on the UI thread before Go is clicked, so every transition of
            // this run is captured, for example NOT_SENT, SENDING, SENT.
            program.Ui(() => { foreach (CDLFileInRun c in List()) { CDLFileInRun f = c; states[f.FileName] = new List<CDLFileState>(); f.PropertyChanged += (o, e) => { if (e.PropertyName == "State") states[f.FileName].Add(f.State); }; } return 0; });
            // This returns as soon as the Go handler returns, and the run itself may still be
            // going; WaitForEnd waits for it.
            return Answering(null, () => Click("panelExGo_Click"));
        }

        void WaitForEnd()
        {
            // The run is over once the print-queue worker is no longer busy.
            StartTests.WaitFor(() => !program.Ui(() => Part<BackgroundWorker>(batch, "backgroundWorkerPrintQueue").IsBusy), "the run ended");
        }

        [Fact]
        public void TabNeedsUpgradedMemoryAndStartsAndMinimisesPTPrint()
        {
            // With 256 MB the tab shows the no-memory title and hides the run panel, while 512 MB
            // gives the instructions.
            printer.Set("MemoryMB", "256");
            using (Open(0))
            {
                Assert.Equal(S("BatchNoMemInstalled"), program.Ui(() => Part<LabelX>(batch, "labelXTitle").Text));
                Assert.False(program.Ui(() => Part<PanelEx>(batch, "panelExBatchRun").Visible));
            }
            printer.Set("MemoryMB", "512");
            foreach (Process p in Process.GetProcessesByName("PTPrint")) { p.Kill(); p.WaitForExit(); }
            string log = Path.Combine(Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost", "ptprint/PTPrint.log");
            File.Delete(log);
            using (Open(1))
            {
                Assert.Equal(S("BatchInstructions"), program.Ui(() => Part<LabelX>(batch, "labelXTitle").Text));
                StartTests.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("(minimised)"), "PTPrint started and minimised");
                Assert.Equal(new[] { "FileName", "AssociatedCutFileName", "Length", "Copies", "StateString" },
                    program.Ui(() => Part<DataGridView>(batch, "dataGridViewX1").Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName).ToArray()));
            }

            // A PTPrint whose process never shows up under the awaited name: the tab stops waiting.
            Settings.Default["PTPrintProcess"] = "NoSuchPTPrint";
            try
            {
                // Open runs on a worker task so that a tab stuck waiting fails the Wait after 120
                // s instead of hanging the test. The finally block restores the process name and
                // stops any PTPrint either way.
                System.Threading.Tasks.Task<RunningProgram> open = System.Threading.Tasks.Task.Run(() => Open(0));
                Assert.True(open.Wait(120000), "the Batch tab still waits for PTPrint");
                using (open.Result) Assert.Equal(S("BatchInstructions"), program.Ui(() => Part<LabelX>(batch, "labelXTitle").Text));
            }
            finally
            {
                Settings.Default["PTPrintProcess"] = "PTPrint";
                foreach (Process p in Process.GetProcessesByName("PTPrint")) { p.Kill(); p.WaitForExit(); }
            }
        }

        [Fact]
        public void FilesAreAddedAssociatedRemovedMovedAndSorted()
        {
            using (Open(0))
            {
                // job_b is added first through the file dialog, so it heads the list.
                Answering(F("job_b.cdl"), () => Click("buttonItemAddCDL_Click"));
                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { F("job_a.cdl"), F("nocut.cdl") });
                DragEventArgs files = new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "job"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                Do("dataGridViewX1_DragOver", null, files);
                Do("dataGridViewX1_DragOver", null, text);
                // DragOver accepts a file drop as Copy and refuses plain text with None.
                Assert.Equal(new[] { DragDropEffects.Copy, DragDropEffects.None }, new[] { files.Effect, text.Effect });
                Do("dataGridViewX1_DragDrop", null, files);
                Assert.Equal(new[] { "job_b.cdl", "job_a.cdl", "nocut.cdl" }, Names());
                // A file without a cut file shows an empty name and Length 0.
                Assert.Equal(new[] { "b.plt:200", "a.plt:200", ":0" }, List().Select(c => c.AssociatedCutFileName + ":" + c.Length));

                Select(2);
                Answering(F("other.plt"), () => Click("buttonItemAssociateCutFile_Click"));
                Assert.Equal(F("other.plt"), List()[2].AssociatedCutFile);
                Assert.Equal(150, List()[2].Length);

                ButtonItem up = Part<ButtonItem>(batch, "buttonItemMoveUp"), down = Part<ButtonItem>(batch, "buttonItemMoveDown");
                // The menu enables Move Up and Move Down from the selected row: on the last row
                // only Up is enabled, and on the first row only Down.
                Do("contextMenuBar1_PopupOpen", null, null);
                Assert.True(up.Enabled && !down.Enabled);
                Click("buttonItemMoveUp_Click");
                Select(0);
                Do("contextMenuBar1_PopupOpen", null, null);
                Assert.True(!up.Enabled && down.Enabled);
                Click("buttonItemMoveDown_Click");
                // Trace: [job_b, job_a, nocut], then Up on row 2 gives [job_b, nocut, job_a], then
                // Down on row 0 gives [nocut, job_b, job_a].
                Assert.Equal(new[] { "nocut.cdl", "job_b.cdl", "job_a.cdl" }, Names());

                Select(0);
                Click("buttonItemDeleteCDL_Click");
                Assert.Equal(new[] { "job_b.cdl", "job_a.cdl" }, Names());
                // Clicking the header of column 0 sorts by FileName in ascending order.
                Do("dataGridViewX1_ColumnHeaderMouseClick", null, new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Assert.Equal(new[] { "job_a.cdl", "job_b.cdl" }, Names());
            }
        }

        [Fact]
        public void GoIsRefusedWhileAJobIsQueuedAndWarnsOnMixedOrUnequalCutFiles()
        {
            using (Open(0))
            {
                Do("AddCDL", F("job_a.cdl"));
                Do("AddCDL", F("nocut.cdl"));
                string queued = Path.Combine(Path.GetDirectoryName(printer.StateFile), "spool", PrinterStandIn.Name, "999999.name");
                File.WriteAllText(queued, "held");
                List<string> refused = Go();
                File.Delete(queued);
                Assert.Equal(new[] { S("BatchWarnMultJobs") }, refused);
                // Nothing started, so the batch settings are off again.
                Assert.Contains("AllowMultDocsInQueue=0", File.ReadAllLines(Ini));
                Assert.False(Settings.Default.EnableVariableDataMode);
                // job_a has a cut file and nocut has none, so this mix is refused.
                Assert.Equal(new[] { S("BatchErrorNoCutFilesTitle") }, Go());
                // other.plt (150) and a.plt (200) differ in length, so the same-size check fails.
                program.Ui(() => List()[1].AssociatedCutFile = F("other.plt"));
                Assert.Equal(new[] { S("BatchErrorCutFilesSameSizeTitle") }, Go());
            }
        }

        [Fact]
        public void GoWithCutFilesSavesTheCutGroupAndPrintsEachFileThroughPTPrint()
        {
            // With an empty save location Go asks for a folder. The dialog is preset to dir, so
            // pressing OK picks dir, which the test then expects to be saved.
            Settings.Default.BatchPrintCutJobSaveLocation = "";
            using (Open(0))
            {
                Do("AddCDL", F("job_a.cdl"));
                Do("AddCDL", F("job_b.cdl"));
                program.Ui(() => List()[0].Copies = 2);
                program.Ui(() => Part<FolderBrowserDialog>(batch, "folderBrowserDialog1").SelectedPath = dir);
                // This is the page count before the run; the run should add 2 copies of job_a plus
                // 1 of job_b.
                int pages = Pages();
                // Without a folder for the cut group nothing runs.
                cancelFolder = true;
                Assert.Equal(new[] { "folder" }, Answering(null, () => Click("panelExGo_Click")));
                cancelFolder = false;
                Assert.False(program.Ui(() => Part<BackgroundWorker>(batch, "backgroundWorkerPrintQueue").IsBusy));
                Assert.False(Settings.Default.EnableVariableDataMode);
                Assert.Equal(new[] { "folder" }, Go());
                Assert.Equal(dir, Settings.Default.BatchPrintCutJobSaveLocation);
                // An entry added during the run waits for the next one.
                Do("AddCDL", F("nocut.cdl"));
                Assert.Contains("AllowMultDocsInQueue=1", File.ReadAllLines(Ini));
                Assert.True(Settings.Default.EnableVariableDataMode);
                WaitForEnd();
                Assert.Contains("AllowMultDocsInQueue=0", File.ReadAllLines(Ini));
                Assert.False(Settings.Default.EnableVariableDataMode);

                CDLFileState[] run = { CDLFileState.NOT_SENT, CDLFileState.SENDING, CDLFileState.SENT };
                Assert.Equal(run, states["job_a.cdl"].ToArray());
                Assert.Equal(run, states["job_b.cdl"].ToArray());
                StartTests.WaitFor(() => Pages() == pages + 3, "three pages printed");
                string group = Directory.GetFiles(dir, "*.ptip", SearchOption.AllDirectories).Single();
                // The cut group lists the cut files in reverse of the list order.
                Assert.Equal(new[] { "b.plt", "a.plt" }, XDocument.Load(group).Descendants("File").Select(e => e.Value));
                // Because copies of cut files are saved while running (set in the constructor),
                // the group's folder holds three files; with that setting off, it holds only the
                // .ptip file.
                Assert.Equal(3, Directory.GetFiles(Path.GetDirectoryName(group)).Length);
                // The run log is written to dir because BatchPrintLogPath points there.
                string log = File.ReadAllText(Directory.GetFiles(dir, "*.runlog").Single());
                Assert.Contains("Printing Page " + F("job_a.cdl"), log);
                Assert.Contains("Printing Page " + F("job_b.cdl"), log);
            }
        }

        [Fact]
        public void InterleaveAndSimulateModesFollowTheSettings()
        {
            using (Open(0))
            {
                Do("AddCDL", F("nocut.cdl"));
                program.Ui(() => List()[0].Copies = 5);
                int pages = Pages();
                Settings.Default["BatchPrintInterleaveMode"] = true;
                Settings.Default["BatchPrintInterleaveModeCopies"] = 2;
                Go();
                WaitForEnd();
                // With 5 copies and 2 copies per interleave pass, the test expects 4 pages.
                StartTests.WaitFor(() => Pages() == pages + 4, "two passes of two copies printed");

                Settings.Default["BatchPrintInterleaveMode"] = false;
                Settings.Default["BatchPrintSimulate"] = true;
                Go();
                WaitForEnd();
                Assert.Equal(CDLFileState.SENT, states["nocut.cdl"].Last());
                System.Threading.Thread.Sleep(2000);
                Assert.Equal(pages + 4, Pages());
            }
        }

        [Fact]
        public void StartOfJobChecksGenerateCutGroupAndSwapElementsRules()
        {
            // With saved copies off, the group folder should hold only the .ptip file.
            Settings.Default["BatchPrintSaveCopiesOfCutFilesWhenRunning"] = false;
            using (Open(0))
            {
                Do("AddCDL", F("nocut.cdl"));
                Do("AddCDL", F("job_a.cdl"));
                object[] args = { false };
                // args[0] receives the return value, which overwrites anything written back to it.
                List<string> shown = Answering(null, () => args[0] = Do("StartOfJobChecks", args));
                Assert.False((bool)args[0]);
                Assert.Equal(new[] { S("BatchErrorNoCutFilesTitle") }, shown);

                // nocut now has a.plt, so both cut files are 200 long and the checks pass; job_a
                // gets 2 copies.
                program.Ui(() => { List()[0].AssociatedCutFile = F("a.plt"); List()[1].Copies = 2; return 0; });
                Do("AddCDL", F("job_b.cdl"));
                args = new object[] { false };
                Assert.True((bool)Do("StartOfJobChecks", args) && (bool)args[0]);

                // Index 0 and index 3, past the last of the three rows, leave the order unchanged,
                // while index 2 swaps rows 1 and 2.
                Do("SwapElements", 0);
                Do("SwapElements", 3);
                Assert.Equal(new[] { "nocut.cdl", "job_a.cdl", "job_b.cdl" }, Names());
                Do("SwapElements", 2);
                Assert.Equal(new[] { "nocut.cdl", "job_b.cdl", "job_a.cdl" }, Names());

                Assert.True((bool)Do("GenerateCutGroup"));
                string group = Directory.GetFiles(dir, "*.ptip", SearchOption.AllDirectories).Single();
                // In reverse list order these are job_a's a.plt with 2 copies, job_b's b.plt, and
                // nocut's a.plt.
                Assert.Equal(new[] { F("a.plt") + "x2", F("b.plt") + "x1", F("a.plt") + "x1" }, XDocument.Load(group).Descendants("PTCutFile")
                    .Select(e => e.Element("File").Value + "x" + e.Element("CutQuanity").Value));
                Assert.Single(Directory.GetFiles(Path.GetDirectoryName(group)));
            }
        }
    }
}
