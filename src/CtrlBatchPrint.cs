/*
 * Keeps a queue of CDL print files in a grid and sends them one by one to the PTPrint window,
 * optionally with a saved group of matching cut files. Entries come in through drag and drop or
 * the context menu, and each becomes a CDLFileInRun in one bound list that the grid, the move and
 * delete actions and the run all share. The Go handler turns on variable data mode, checks the
 * printer queue and the entries, then hands a copy of the list to a background worker. The worker
 * reports state changes that the UI thread writes back into the shared list, and its completion
 * handler turns the settings off again. Load must run before Go, since it sets the status reader
 * that supplies the printer name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

using System.Collections;
using System.IO;
using CX1200Test.Properties;
using DevComponents.DotNetBar;


namespace CX1200Test
{
    public partial class CtrlBatchPrint : UserControl
    {
        #region "Win 32 API External functions"

        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;

        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Profile functions from kernel32 that read and write keys in INI files; the second import
        /// attribute on the next line belongs to GetPrivateProfileInt.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string sectionName, string keyName, int defaultVal, string fileName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.Dll", CharSet = CharSet.Auto, SetLastError = true)]
        private extern static uint RegisterWindowMessage(string lpString);

        [DllImport("User32.Dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string strClassName, string strWindowName);
        #endregion

        public delegate void TitleChangedEventHandler(object sender, StringEventArgs e);
       
        public event TitleChangedEventHandler TitleChanged;
       
        public string Title { get; set; }

        /// <summary>
        /// The only store of queue entries: the grid is bound to it, so adding, removing or
        /// reordering here is what changes the rows on screen.
        /// </summary>
        SortableBindingList<CDLFileInRun> cdlsInRun = new SortableBindingList<CDLFileInRun>();
        private StringHandlerST myStringHandler;

        private TracerST trace;

        ListViewColumnSorter lvwColumnSorter;
        ListViewColumnSorter lvwColumnSorter1;

        public ArrayList Pages;

        private bool blItemCheckBlocking;

        /// <summary>
        /// Set in Load from the status reader singleton; Go, the worker and PrintCDL read
        /// PrinterName from it, so they need Load to have run first.
        /// </summary>
        CX1200StatusReader cx1200Status;

        /// <summary>
        /// Folder made by GenerateCutGroup for the current run's cut group; each run gets a new
        /// one.
        /// </summary>
        string sCutFolderLocation;

        public CtrlBatchPrint()
        {

            this.myStringHandler = StringHandlerST.Instance;

            this.Title = "";
            this.trace = TracerST.Instance;

            this.lvwColumnSorter = new ListViewColumnSorter();

            InitializeComponent();

            // Binding here, after InitializeComponent has created the grid, means rows follow the
            // list from the start; Load later replaces the columns.
            this.dataGridViewX1.DataSource = cdlsInRun;


        }

        /// <summary>
        /// Replaces the designer's fixed English captions with strings from the string handler;
        /// Load calls it at the end of both of its branches.
        /// </summary>
        public void UpdateStrings()
        {
            this.buttonItemAddCDL.Text = this.myStringHandler.GetString("BatchAddCDL");
            this.buttonItemAssociateCutFile.Text = this.myStringHandler.GetString("BatchAssociateCutFile");
            this.buttonItemDeleteCDL.Text = this.myStringHandler.GetString("BatchRemoveCDL");
            this.buttonItemMoveDown.Text = this.myStringHandler.GetString("BatchMoveDown");
            this.buttonItemMoveUp.Text = this.myStringHandler.GetString("BatchMoveUp");
            this.panelExGo.Text = this.myStringHandler.GetString("BatchGo");
        }

        protected virtual void OnTitleChanged(StringEventArgs e)
        {
            if (TitleChanged != null)
                TitleChanged(this, e);
        }


        private void buttonXMoveDown_Click(object sender, EventArgs e)
        {
            EntryMoveDown();
        }

        private void buttonXMoveUP_Click(object sender, EventArgs e)
        {
            EntryMoveUp();
        }

        private void buttonXRemoveFromQueue_Click(object sender, EventArgs e)
        {

            EntryDelete();
        }

        /// <summary>
        /// Removes the list entry behind each selected row, since a row's Index is also its
        /// position in the bound list.
        /// </summary>
        private void EntryDelete()
        {
            int count = dataGridViewX1.SelectedRows.Count - 1;

            // Walks SelectedRows from its last entry down to its first, removing one entry per
            // pass.
            for (int i = count; i >= 0; i--)
            {
                DeleteEntryAt(dataGridViewX1.SelectedRows[i].Index);
            }
           
        }

        /// <summary>
        /// Moves each selected entry one place up by swapping it with the entry above; row 0 is
        /// left alone by SwapElements.
        /// </summary>
        private void EntryMoveUp()
        {
            if (this.dataGridViewX1.SelectedRows.Count >= 1)
            {
                for (int i = 0; i < this.dataGridViewX1.SelectedRows.Count; i++)
                {
                    int sel = dataGridViewX1.SelectedRows[i].Index;

                    SwapElements(sel);
                   
                }
                
            }
        }

        private void EntryMoveDown()
        {
            if (this.dataGridViewX1.SelectedRows.Count >= 1)
            {
                for (int i = 0; i < this.dataGridViewX1.SelectedRows.Count; i++)
                {
                    int sel = dataGridViewX1.SelectedRows[i].Index;

                    // Swapping the entry below with the selected one moves the selected one down:
                    // for index 2, SwapElements(3) puts entry 3 at 2 and entry 2 at 3.
                    SwapElements(sel + 1);

                }

            }
        }

        /// <summary>
        /// Swaps the entry at idx with the one at idx - 1. Both the up and down moves use it: up
        /// passes the row's own index, down passes the next one.
        /// </summary>
        private void SwapElements(int idx)
        {
            // idx 0 has nothing above it, and idx equal to Count is what a move down of the last
            // row passes, so both return without change.
            if ((idx == 0) || (idx == this.cdlsInRun.Count))
            {
                return;
            }
            CDLFileInRun temp = cdlsInRun[idx];
            CDLFileInRun prev = cdlsInRun[idx - 1];
            // The higher index is removed first so that idx - 1 still points at the previous
            // entry; the two inserts then put them back in swapped order.
            cdlsInRun.RemoveAt(idx);
            cdlsInRun.RemoveAt(idx - 1);
            cdlsInRun.Insert(idx - 1, temp);
            cdlsInRun.Insert(idx, prev);

        }

        private void DeleteEntryAt(int index)
        {
            cdlsInRun.RemoveAt(index);
        }

        /// <summary>
        /// Builds a new entry for one path with one copy, length 0 and NOT_STARTED state, looks for
        /// a cut file beside it, and appends it to the queue. It returns true in every case,
        /// including when the file isn't there.
        /// </summary>
        private bool AddCDL(string sFile)
        {
            FileInfo fi = new FileInfo(sFile);

            CDLFileInRun cdlfile = new CDLFileInRun();
            cdlfile.File = sFile;
            cdlfile.Copies = 1;
            cdlfile.Length = 0;
            cdlfile.State = CDLFileState.NOT_STARTED;

            string sPLT = "";
            // Only an existing file's folder is searched; for a missing path the entry is still
            // added, with an empty cut file.
            if (fi.Exists)
            {
                
                DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);

                foreach (FileInfo diFI in di.GetFiles())
                {
                    if (Path.GetExtension(diFI.FullName).ToLower() == ".plt")
                    {
                        // A .plt file matches when its name without extension, compared in lower
                        // case, ends the CDL's name: "Job_Logo.cdl" matches "logo.plt". The first
                        // match in the order GetFiles returns is kept.
                        if (Path.GetFileNameWithoutExtension(sFile).ToLower().EndsWith(Path.GetFileNameWithoutExtension(diFI.FullName).ToLower()) == true)
                        {
                            sPLT = diFI.FullName;
                            break;
                        }
                        
                    }
                }
            }
            cdlfile.AssociatedCutFile = sPLT;

            cdlsInRun.Add(cdlfile);

            return true;

        }

        /// <summary>
        /// Checks that every entry agrees with the first one on whether it has a cut file and on
        /// Length. It shows a warning and returns false at the first entry that differs; otherwise
        /// it sets fCutsEnabled to the shared cut file state and returns true.
        /// </summary>
        public bool StartOfJobChecks(ref bool fCutsEnabled)
        {
            bool fAssociated = true;
            bool fCommonCutFile = false;
            int commonlength = 0;

            foreach (CDLFileInRun cdlrun in cdlsInRun)
            {
                // The first entry fixes the reference values; fAssociated then turns false so that
                // every later entry is compared against them.
                if (fAssociated)
                {
                    if (string.IsNullOrEmpty(cdlrun.AssociatedCutFile))
                    {
                        fCommonCutFile = false;
                    }
                    else
                    {
                        fCommonCutFile = true;
                    }
                    commonlength = cdlrun.Length;
                    fAssociated = false;
                }
                else
                {
                    // True when exactly one of the entry and the first entry has a cut file. For
                    // example, first entry with a .plt and second without gives the "no cut files"
                    // warning.
                    if ( (string.IsNullOrEmpty(cdlrun.AssociatedCutFile) && (fCommonCutFile != false)) || (!string.IsNullOrEmpty(cdlrun.AssociatedCutFile) && (fCommonCutFile == false)) )
                    {
                        FormWarning fw  = new FormWarning();
                        fw.Message = this.myStringHandler.GetString("BatchErrorNoCutFiles");
                        fw.Title = this.myStringHandler.GetString("BatchErrorNoCutFilesTitle");
                        fw.ShowPageLength = false;
                        fw.ShowCancel = false;
                        fw.ShowDialog();
                        return false;
                    }
                    if (cdlrun.Length != commonlength)
                    {
                        FormWarning fw = new FormWarning();
                        fw.Message = this.myStringHandler.GetString("BatchErrorCutFilesSameSize");
                        fw.Title = this.myStringHandler.GetString("BatchErrorCutFilesSameSizeTitle");
                        fw.ShowPageLength = false;
                        fw.ShowCancel = false;
                        fw.ShowDialog();
                        return false;
                    }

                }
            }

            // With an empty queue the loop doesn't run, so this gives false and the method returns
            // true.
            fCutsEnabled = fCommonCutFile;

            return true;
        }

        private void dataGridViewX1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Sorting a bound grid needs the data source to support it, which the
            // SortableBindingList does; every click sorts ascending, so a second click on the same
            // header changes nothing.
            this.dataGridViewX1.Sort(dataGridViewX1.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Ascending);

        }

        /// <summary>
        /// Sets variable data mode and AllowMultDocsInQueue=1, then starts a run only if the
        /// printer has no jobs queued and StartOfJobChecks passes. When cut files are in use, the
        /// cut group must also be made before anything is sent.
        /// </summary>
        private void panelExGo_Click(object sender, EventArgs e)
        {

            PrinterSettings ps = new PrinterSettings();
            PrinterSettings.PRINTER_INFO_2 entry = new PrinterSettings.PRINTER_INFO_2();

            // Variable data mode and AllowMultDocsInQueue=1 are put back to off and 0 in
            // RunWorkerCompleted, which also runs at the end here when no run started.
            Properties.Settings.Default.EnableVariableDataMode = true;

            string sCX1200IniFile = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";
            WritePrivateProfileString("CX1200_SETTINGS", "AllowMultDocsInQueue", "1", sCX1200IniFile);

            Properties.Settings.Default.Save();

            string device = cx1200Status.PrinterName;

            ps.GetPrinterInfo(device, ref entry);

            // cJobs is the printer's count of queued jobs; a run is only started on an empty
            // queue.
            if (entry.cJobs > 0)
            {
                MessageBoxEx.Show(myStringHandler.GetString("BatchWarnMultJobs"));
            }
            else
            {

                bool fCutsEnabled = false;
                if (StartOfJobChecks(ref fCutsEnabled))
                {
                    if (fCutsEnabled == true)
                    {
                        if (GenerateCutGroup() == true)
                        {
                            foreach (CDLFileInRun cdlrun in cdlsInRun)
                            {
                                cdlrun.State = CDLFileState.NOT_SENT;
                            }

                            this.panelExGo.Enabled = false;

                            // The worker gets a new list holding the same entries, so reordering
                            // or deleting in the grid during a run doesn't change what is sent.
                            backgroundWorkerPrintQueue.RunWorkerAsync(new List<CDLFileInRun>(cdlsInRun));
                        }
                    }
                    else
                    {
                        this.panelExGo.Enabled = false;
                        backgroundWorkerPrintQueue.RunWorkerAsync(new List<CDLFileInRun>(cdlsInRun));
                    }
                }
            }
            // Any path that didn't start the worker, such as a warning, a failed check or no cut
            // group, undoes the setting changes here; passing null is fine because the completion
            // handler ignores its args.
            if (backgroundWorkerPrintQueue.IsBusy == false) backgroundWorkerPrintQueue_RunWorkerCompleted(this, null);
        }


        /// <summary>
        /// Sends each entry to PTPrint in turn on the worker thread, reporting SENDING and then
        /// SENT for each file, and writes a run log when a log path is set.
        /// </summary>
        private void backgroundWorkerPrintQueue_DoWork(object sender, DoWorkEventArgs e)
        {
            PrinterSettings ps = new PrinterSettings();
            // The entries as Go found them: the list itself stays free to change while this runs.
            List<CDLFileInRun> run = (List<CDLFileInRun>)e.Argument;

            trace.LogMsg("JOB: Send Queue Cmd");
          
            TextWriter tw = null;
            RunJobProgress p;

            // The log is named after the current date and time, with '/' turned into '_' and ':'
            // removed so the name is a valid file name.
            if (!String.IsNullOrEmpty(Settings.Default.BatchPrintLogPath))
            {
                string logname = DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString();
                string filepath = Settings.Default.BatchPrintLogPath + "\\" + logname.Replace('/', '_').Replace(":", "") + ".runlog";
                tw = new StreamWriter(filepath);
            }

            if (tw != null)
            {
                tw.WriteLine("Sending Queue Pages Command");
            }

            int pagesize = run[0].Length;

            PrinterSettings.PRINTER_INFO_2 entry = new PrinterSettings.PRINTER_INFO_2();

            // Without interleave mode the list is sent once with each entry's own copy count.
            int loopCount = 1;
            if (Settings.Default.BatchPrintInterleaveMode == true)
            {
                CDLFileInRun first = run[0];
                // In interleave mode the whole list is sent repeatedly, each time with the
                // interleave copy count. Integer division sets the number of rounds from the first
                // entry: 9 copies with 3 per round gives 3 rounds of 3.
                loopCount = first.Copies / Settings.Default.BatchPrintInterleaveModeCopies;
            }

            for(int x = 0; x < loopCount; x++)
            {
                foreach (CDLFileInRun cdlFile in run)
                {
                    string device = cx1200Status.PrinterName;
                    // Each report gets its own progress, since the UI reads it after this loop
                    // has gone on.
                    p = new RunJobProgress();
                    p.sCDL = cdlFile.File;
                    p.state = CDLFileState.SENDING;
                    // ReportProgress raises ProgressChanged on the UI thread; the percentage of 50
                    // isn't read there, and only the state object is used.
                    backgroundWorkerPrintQueue.ReportProgress(50, p);

                    ps.GetPrinterInfo(device, ref entry);
                    if (tw != null)
                    {
                        tw.WriteLine("Printing Page " + cdlFile.File);
                    }
                    trace.LogMsg("Printing Page  " + cdlFile.File);
                    // In simulate mode nothing goes to PTPrint, but the states, logging and waits
                    // still run as in a real run.
                    if (Settings.Default.BatchPrintSimulate == false)
                    {
                        if (Settings.Default.BatchPrintInterleaveMode == true)
                        {
                            PrintCDL(cdlFile.File, Settings.Default.BatchPrintInterleaveModeCopies);

                        }
                        else
                        {
                            PrintCDL(cdlFile.File, cdlFile.Copies);
                        }
                    }

                    trace.LogMsg("Completed Printing Page" + cdlFile.File);
                    p = new RunJobProgress();
                    p.sCDL = cdlFile.File;
                    p.state = CDLFileState.SENT;
                    backgroundWorkerPrintQueue.ReportProgress(50, p);
                    // A fixed five second pause after each file before the next one is sent.
                    System.Threading.Thread.Sleep(5000);

                }
            }
            trace.LogMsg("JOB: Send End Queue Cmd");
            if (tw != null)
            {
                tw.WriteLine("Sending End Queue Pages Command");
                tw.Close();
            }

        }

        /// <summary>
        /// Makes a time-stamped folder under the saved location and writes a .ptip cut group into
        /// it. If no location is set, the user is asked for a folder, and only an existing folder
        /// is stored; without one, false is returned and nothing is made.
        /// </summary>
        private bool GenerateCutGroup()
        {
           if (string.IsNullOrEmpty(Properties.Settings.Default.BatchPrintCutJobSaveLocation))
           {
                DialogResult result = this.folderBrowserDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    DirectoryInfo di = new DirectoryInfo(this.folderBrowserDialog1.SelectedPath);
                    if ((di != null) && (di.Exists))
                    {
                        Properties.Settings.Default.BatchPrintCutJobSaveLocation = di.FullName;
                        Properties.Settings.Default.Save();
                    }
                }
                // Without a chosen folder there is nowhere to save the cut group.
                if (string.IsNullOrEmpty(Properties.Settings.Default.BatchPrintCutJobSaveLocation)) return false;
            }


            // The same date and time name is used for both the folder and the .ptip file inside
            // it.
            string logname = DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString();
             this.sCutFolderLocation = Properties.Settings.Default.BatchPrintCutJobSaveLocation + "\\" + logname.Replace('/', '_').Replace(":", "");
             System.IO.Directory.CreateDirectory(this.sCutFolderLocation);

             XMLCutGroup xmlCutJob = new XMLCutGroup(this.sCutFolderLocation + "\\" + logname.Replace('/', '_').Replace(":", "") + ".ptip");

             // Entries are added from last to first, so the cut group lists cut files in the
             // reverse of the queue order. Each cut quantity is the entry's copy count.
             for (int x = this.cdlsInRun.Count - 1; x >= 0; x--)
             {
                 CDLFileInRun cdlFile = this.cdlsInRun[x];
                 XMLCut cut = new XMLCut(null, null);
                 cut.sFile = cdlFile.AssociatedCutFile;
                 cut.CutQuanity = cdlFile.Copies;

                 // With this setting on, each cut file is copied into the run folder, replacing
                 // any file of the same name, and the group then stores just the file name, which
                 // matches the copy beside it.
                 if (Properties.Settings.Default.BatchPrintSaveCopiesOfCutFilesWhenRunning)
                 {
                     System.IO.File.Copy(cut.sFile, this.sCutFolderLocation + "\\" + System.IO.Path.GetFileName(cut.sFile), true);
                     cut.sFile = System.IO.Path.GetFileName(cut.sFile);
                 }
                 
                 xmlCutJob.AddCutFile(cut);
             }

             xmlCutJob.CreateXMLAndSave();


             return true;

        }

        private void HandleStartOfPrint(uint pageSize)
        {
        }


        /// <summary>
        /// Passes one CDL to the running PTPrint program: the file, the copy count and the printer
        /// go into the ReplaceLinks section of PTPrint.ini, then two registered window messages
        /// tell its window to load them and print.
        /// </summary>
        private void PrintCDL(string sFile, int nCopies)
        {
            trace.LogMsg("PrintCDL " + sFile);
            string sPath = GetPTPrintInstallLocation() + "\\PTPrint.ini";

            // All four keys are written before either message is sent, so PTPrint finds the new
            // values when it handles the messages.
            WritePrivateProfileString("ReplaceLinks", "LoadCDL", sFile, sPath);
            WritePrivateProfileString("ReplaceLinks", "PageCopies", nCopies.ToString(), sPath);
            WritePrivateProfileString("ReplaceLinks", "Printer", this.cx1200Status.PrinterName, sPath);
            WritePrivateProfileString("ReplaceLinks", "Links", "0", sPath);

            // The PTPrint window is found by its window class name alone.
            IntPtr ptpWin = FindWindow("CadlinkWClass", null);

            trace.LogMsg("PAGE: Send PTPrint Replace Links Msg");

            // RegisterWindowMessage returns the same id for the same string in every process,
            // which is how PTPrint recognises these messages.
            uint msg = RegisterWindowMessage("PTPrint Replace Links");
            // SendMessage waits until the window has handled the message, so "Print Now" is only
            // sent after "Replace Links" has been processed.
            long res = SendMessage(ptpWin, (int)msg, IntPtr.Zero, IntPtr.Zero);

            uint msgPrint = RegisterWindowMessage("PTPrint Print Now");
            trace.LogMsg("PAGE: Send PTPrint Print Now Msg");

            res = SendMessage(ptpWin, (int)msgPrint, IntPtr.Zero, IntPtr.Zero);
            trace.LogMsg("PAGE: Complete.  Print Now: " + msgPrint.ToString() + ", " + res.ToString());
        }

        /// <summary>
        /// Runs on the UI thread and copies the reported state into the shared list, which the
        /// worker itself never writes to.
        /// </summary>
        private void backgroundWorkerPrintQueue_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            RunJobProgress p = (RunJobProgress)e.UserState;
            // Entries are matched by full path, so if a file is queued more than once, every one
            // of its entries takes the new state.
            foreach (CDLFileInRun cdlFile in cdlsInRun)
            {
                if (cdlFile.File == p.sCDL)
                {
                    cdlFile.State = p.state;
                }
            }

            // The state column reads StateString from the entries, so the grid is repainted to
            // show the change.
            this.dataGridViewX1.Invalidate();
            this.dataGridViewX1.Refresh();

        }

        /// <summary>
        /// Re-enables Go and puts variable data mode and AllowMultDocsInQueue back to off and 0. Go
        /// also calls it directly with null args, so e must stay unused here.
        /// </summary>
        private void backgroundWorkerPrintQueue_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.panelExGo.Enabled = true;
            Properties.Settings.Default.EnableVariableDataMode = false;

            string sCX1200IniFile = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";
            WritePrivateProfileString("CX1200_SETTINGS", "AllowMultDocsInQueue", "0", sCX1200IniFile);

            Properties.Settings.Default.Save();


        }

        private void buttonItemMoveUp_Click(object sender, EventArgs e)
        {
            EntryMoveUp();
        }

        private void buttonItemMoveDown_Click(object sender, EventArgs e)
        {
            EntryMoveDown();
        }

        /// <summary>
        /// Adds each picked .cdl file to the queue through AddCDL, which also looks for a matching
        /// cut file.
        /// </summary>
        private void buttonItemAddCDL_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "CDL Files|*.cdl";
            this.openFileDialog1.Multiselect = true;

            DialogResult result = this.openFileDialog1.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                foreach (string file in this.openFileDialog1.FileNames)
                {
                    AddCDL(file);
                }
            }
        }

        private void buttonItemDeleteCDL_Click(object sender, EventArgs e)
        {
            EntryDelete();
        }

        /// <summary>
        /// Sets the one picked .plt file as the cut file of every selected entry, replacing any cut
        /// file found before.
        /// </summary>
        private void buttonItemAssociateCutFile_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "hpgl Plot Files|*.plt";
            this.openFileDialog1.Multiselect = false;

            DialogResult result = this.openFileDialog1.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                for (int i = 0; i < this.dataGridViewX1.SelectedRows.Count; i++)
                {
                    cdlsInRun[this.dataGridViewX1.SelectedRows[i].Index].AssociatedCutFile = this.openFileDialog1.FileName;
                }
            }

        }

        private void dataGridViewX1_DragOver(object sender, DragEventArgs e)
        {
            // Only dropped files are taken.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Every dropped path goes through AddCDL; DragOver has already refused drags that carry no
        /// files.
        /// </summary>
        private void dataGridViewX1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            foreach (string file in files)
            {
                AddCDL(file);
            }
        }

        /// <summary>
        /// Enables the menu items from the first selected row's index, with -1 meaning no
        /// selection.
        /// </summary>
        private void contextMenuBar1_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            int data = -1;

            if (this.dataGridViewX1.SelectedRows.Count > 0)
            {
                data = this.dataGridViewX1.SelectedRows[0].Index;
            }
               

            // Move Up is off with no selection (-1) and on the top row (0).
            if (data <= 0)
            {
                this.buttonItemMoveUp.Enabled = false;
            }
            else
            {
                this.buttonItemMoveUp.Enabled = true;
            }

            // Move Down is off on the last row; with no selection it stays on unless the grid is
            // empty, where -1 equals Rows.Count - 1.
            if (data == this.dataGridViewX1.Rows.Count - 1)
            {
                this.buttonItemMoveDown.Enabled = false;
            }
            else
            {
                this.buttonItemMoveDown.Enabled = true;
            }

            if (this.cdlsInRun.Count > 0)
            {
                this.buttonItemDeleteCDL.Enabled = true;
            }
            else
            {
                this.buttonItemDeleteCDL.Enabled = false;
            }



        }

        /// <summary>
        /// Without a status reader or with no memory upgrade, only a message is shown and the queue
        /// panel stays hidden. Otherwise it shows the instructions, makes sure PTPrint is running,
        /// and builds the grid columns.
        /// </summary>
        private void CtrlBatchPrint_Load(object sender, EventArgs e)
        {
            this.cx1200Status = CX1200StatusReader.Instance;

            if ((this.cx1200Status == null) || (this.cx1200Status.IsMemoryUpgraded() == false))
            {
                this.panelExBatchRun.Visible = false;
                this.labelXTitle.Text = this.myStringHandler.GetString("BatchNoMemInstalled");

            }
            else
            {
                this.panelExBatchRun.Visible = true;
                this.labelXTitle.Text = this.myStringHandler.GetString("BatchInstructions");

                // If PTPrint is not running, it is started and the UI thread polls once a second.
                // Once its window class is found, it waits 5 seconds and minimises that window.
                // After 30 tries, when PTPrint has exited or shows no window, it goes on without.
                if (IsProcessRunning(Settings.Default.PTPrintProcess) == false)
                {
                    string sArgs = "";
                    string sPath = GetPTPrintInstallLocation() + "\\" + Settings.Default.PTPrintCommandLine;

                    trace.LogMsg("Starting " + sPath);

                    System.Diagnostics.Process.Start(sPath, sArgs);

                    for (int nTries = 0; nTries < 30; nTries++)
                    {
                        if (IsProcessRunning(Settings.Default.PTPrintProcess) == true)
                        {
                            IntPtr ptpWin = FindWindow("CadlinkWClass", null);

                            if (ptpWin.Equals(IntPtr.Zero) == false)
                            {
                                System.Threading.Thread.Sleep(5000);

                                ShowWindowAsync(ptpWin, SW_SHOWMINIMIZED);

                                break;
                            }
                        }
                        System.Threading.Thread.Sleep(1000);
                    }


                }


                // Each column is bound by name to a property of CDLFileInRun.
                DataGridViewLabelXColumn cdl = new DataGridViewLabelXColumn();
                cdl.DataPropertyName = "FileName";
                cdl.HeaderText = myStringHandler.GetString("BatchCDLFile");
                cdl.EnableMarkup = true;

                DataGridViewIntegerInputColumn copies = new DataGridViewIntegerInputColumn();
                copies.DataPropertyName = "Copies";
                copies.HeaderText = myStringHandler.GetString("BatchCopies");

                // get model, for cut files

                string sCX1200IniFile = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";
                DataGridViewLabelXColumn state = new DataGridViewLabelXColumn();
                state.DataPropertyName = "StateString";
                state.HeaderText = myStringHandler.GetString("BatchState");
                state.EnableMarkup = true;

                // Automatic columns are turned off, so the grid shows only the columns added
                // below, in this order: file, then the cut file and length for model 1, then
                // copies and state.
                this.dataGridViewX1.Columns.Clear();
                this.dataGridViewX1.AutoGenerateColumns = false;
                
                this.dataGridViewX1.Columns.Add(cdl);
               
                // Cut file and length columns are only shown when the Model key in CX1200.ini is
                // 1; a missing key reads as 0.
                if (1 == GetPrivateProfileInt("CX1200_SETTINGS", "Model", 0, sCX1200IniFile))
                {
                    DataGridViewLabelXColumn cutFile = new DataGridViewLabelXColumn();
                    cutFile.DataPropertyName = "AssociatedCutFileName";
                    cutFile.HeaderText = myStringHandler.GetString("BatchAssociatedCutFile");
                    cutFile.EnableMarkup = true;

                    DataGridViewLabelXColumn length = new DataGridViewLabelXColumn();
                    length.DataPropertyName = "Length";
                    length.HeaderText = myStringHandler.GetString("BatchLength");
                    length.EnableMarkup = true;
                    this.dataGridViewX1.Columns.Add(cutFile);
                    this.dataGridViewX1.Columns.Add(length);
                }
                
                this.dataGridViewX1.Columns.Add(copies);
         
                this.dataGridViewX1.Columns.Add(state);

            }

            this.UpdateStrings();
        }

        /// <summary>
        /// Compares names in lower case, so "displayname" matches "DisplayName".
        /// </summary>
        private bool ValueNameExists(string[] valueNames, string valueName)
        {
            foreach (string name in valueNames)
            {
                if (name.ToLower() == valueName.ToLower()) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns InstallLocation of the first uninstall entry whose DisplayName starts with
        /// "PTPrint". If none matches, or it has no InstallLocation, it returns "", and callers'
        /// paths then begin with a backslash.
        /// </summary>
        private string GetPTPrintInstallLocation()
        {
            string sInstallLoc = "";

            Microsoft.Win32.RegistryKey key;
            key = Microsoft.Win32.Registry.LocalMachine;
            // Searches the machine-wide uninstall entries in the registry.
            Microsoft.Win32.RegistryKey Uninstall = key.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
            string[] subkeyNames = Uninstall.GetSubKeyNames();

            foreach (string subkeyName in subkeyNames)
            {
                Microsoft.Win32.RegistryKey Uninstall_Values = Uninstall.OpenSubKey(subkeyName);

                // DisplayName is only read once it is known to exist, since GetValue returns null
                // for a missing value and ToString would then throw.
                if (this.ValueNameExists(Uninstall_Values.GetValueNames(), "DisplayName"))
                {
                    if (Uninstall_Values.GetValue("DisplayName").ToString().StartsWith("PTPrint"))
                    {
                        // The matched key is closed here because the break skips the Close at the
                        // end of the loop.
                        sInstallLoc = Uninstall_Values.GetValue("InstallLocation", "").ToString();
                        Uninstall_Values.Close();
                        break;
                    }
                }

                Uninstall_Values.Close();
            }

            Uninstall.Close();
            return sInstallLoc;
        }

        /// <summary>
        /// Returns true if any running process has this name, compared without case; ProcessName
        /// has no ".exe" ending, so neither should the argument.
        /// </summary>
        private bool IsProcessRunning(string sProcess)
        {
            System.Diagnostics.Process[] proc = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < proc.Length; i++)
            {
                if (String.Compare(sProcess, proc[i].ProcessName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
