/*
 * Gives a printer test application a contact page whose buttons open web addresses taken from
 * application settings, and builds a support-report zip on the desktop. The zip holds local XML
 * and log files plus status pages downloaded over HTTP from the printer named by HostName. The
 * constructor fetches the shared string and trace singletons. Load then fills the web buttons and
 * version label and localizes the rest through UpdateStrings. The Europe and Asia Pacific panels
 * are linked so that expanding one collapses the other.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace CX1200Test {
    public partial class CtrlContact : UserControl {
        /// <summary>
        /// Read by UpdateStrings, Load and the support report message, so it must be set before any
        /// of them runs.
        /// </summary>
        private StringHandlerST myStringHandler;
        /// <summary>
        /// Used here only to log failed page downloads while the support report is built.
        /// </summary>
        private TracerST trace;

        public event TitleChangedEventHandler TitleChanged;
        public delegate void TitleChangedEventHandler(object sender, StringEventArgs e);

        /// <summary>
        /// Sets or gets the ipaddress of the printer.
        /// </summary>
        public string HostName {
            get;
            set;
        }

        public string Title {
            get;
            set;
        }


        public CtrlContact() {
            // Runs first so the controls exist before any text is assigned to them.
            InitializeComponent();
            Title = "";
            myStringHandler = StringHandlerST.Instance;
            trace = TracerST.Instance;
        }

        /// <summary>
        /// Updates the display strings to the current language
        /// </summary>
        public void UpdateStrings() {
            // Each text is replaced by the resource stored under the given key; the web buttons
            // and the version label are set in Load instead.
            this.buttonXContactTS.Text = myStringHandler.GetString("ContactTechSupport");
            this.buttonXOrderStock.Text = myStringHandler.GetString("OrderStock");
            this.buttonXOrderToner.Text = myStringHandler.GetString("OrderToner");
            this.buttonXSupportReport.Text = myStringHandler.GetString("GenerateSupportReport");
            this.groupPanelOrderSupplies.Text = myStringHandler.GetString("OrderSupplies");
            this.groupPanelTechSupport.Text = myStringHandler.GetString("TechSupport");
            this.expandablePanelAP.TitleText = myStringHandler.GetString("InAsiaPacific");
            this.expandablePanelEU.TitleText = myStringHandler.GetString("InEurope");
            this.expandablePanelUS.TitleText = myStringHandler.GetString("InUS");
        }

        /// <summary>
        /// Fires the TitleChanged event given an e.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTitleChanged(StringEventArgs e) {
            // The null check matters because invoking an event with no subscribers throws a
            // NullReferenceException.
            if (TitleChanged != null)
                TitleChanged(this, e);
        }

        private void buttonXOrderToner_Click(object sender, EventArgs e) {
            // Process.Start hands the settings string to the shell, which opens an http address in
            // the default browser; the other link buttons work the same way.
            System.Diagnostics.Process.Start(Properties.Settings.Default.WebOrderToner);
        }

        private void buttonXOrderStock_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(Properties.Settings.Default.WebOrderStock);
        }

        private void buttonXWebEU_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(Properties.Settings.Default.WebHomeEU);
        }

        private void buttonXWebAP_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(Properties.Settings.Default.WebHomeAP);
        }

        private void buttonXContactTS_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(Properties.Settings.Default.WebTechSupport);
        }

        private void buttonXSupportReport_Click(object sender, EventArgs e) {
            // The downloads below run synchronously on the UI thread, so the wait cursor stays up
            // until every retry loop finishes.
            Cursor.Current = Cursors.WaitCursor;

            Chilkat.Zip zip = new Chilkat.Zip();
            // If unlocking fails, the error text is shown and the method returns before any zip is
            // created.
            bool success = zip.UnlockComponent("YOUR_CHILKAT_ZIP_UNLOCK_CODE");

            Chilkat.Http httpLogFile = new Chilkat.Http();

            if (success != true) {
                MessageBoxEx.Show(zip.LastErrorText);
                return;
            }

            //** 1.Write a new zip on your desktop:
            //  Pending zip operations are accumulated in memory until the call to WriteZipAndClose (or variation thereof
            //  such as WriteZipAndClose2, etc.)
            String fileName = "PTPrint_";
            // MMddyyyy_HHmmss gives eight date digits, an underscore and six 24-hour time digits,
            // so reports made in different seconds get distinct names.
            String fileExtension = DateTime.Now.ToString("MMddyyyy_HHmmss") + ".zip" ;
            String entireFileName = fileName + fileExtension;
            zip.NewZip(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + entireFileName);

            //** 2.Adds all the XML and log files from the common application data folder to the zip:
            zip.AppendFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PELDELIN\PTPrint\*.xml", false);
            zip.AppendFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PELDELIN\PTPrint\*.log", false);


            try {
                // If reading the setting throws, a 15 second connect timeout is used instead.
                httpLogFile.ConnectTimeout = Properties.Settings.Default.httpTimeout;
            } catch {
                httpLogFile.ConnectTimeout = 15;
            }
            httpLogFile.UnlockComponent("YOUR_CHILKAT_HTTP_UNLOCK_CODE");

            String urlToLoad1 = "http://" + this.HostName + "/cgi-bin/dynamic/SuppliesStatus.html";
            // The temp file names are fixed, so each report overwrites the pages from the previous
            // run.
            String filename1 = System.IO.Path.GetTempPath() + "Torlafen_1.html";

            // Retrying 3 times
            for (int i = 0; i < 3; i++) {
                try {
                    // On success the page is added and the loop breaks; on an exception the error
                    // is logged and the next of three attempts runs; after three failures the page
                    // is left out and the report is still written.
                    httpLogFile.Download(urlToLoad1, filename1);
                    zip.AppendOneFileOrDir(filename1);
                    break;
                } catch (Exception ex) {
                    trace.LogError("Exception (" + ex.Message + ") Loading " + urlToLoad1);
                    continue;
                }
            }

            // Same three-attempt pattern as above, for the device statistics page.
            String urlToLoad = "http://" + this.HostName + "/cgi-bin/dynamic/config/reports/devicestatistics.html";
            String filename = System.IO.Path.GetTempPath() + "Torlafen_2.html";

            // Retrying 3 times
            for (int i = 0; i < 3; i++) {
                try {
                    httpLogFile.Download(urlToLoad, filename);
                    zip.AppendOneFileOrDir(filename);
                    break;
                } catch (Exception ex) {
                    trace.LogError("Exception (" + ex.Message + ") downloading " + urlToLoad);
                    continue;
                }
            }


            // Same pattern, for the device info page.
            String urlToLoad2 = "http://" + this.HostName + "/cgi-bin/dynamic/config/reports/deviceinfo.html";
            String filename2 = System.IO.Path.GetTempPath() + "Torlafen_3.html";
            // Retrying 3 times
            for (int i = 0; i < 3; i++) {
                try {
                    httpLogFile.Download(urlToLoad2, filename2);
                    zip.AppendOneFileOrDir(filename2);
                    break;
                } catch (Exception ex) {
                    trace.LogError("Exception (" + ex.Message + ") Loading " + urlToLoad2);
                    continue;
                }
            }

            // Same pattern, for the menus page.
            String urlToLoad3 = "http://" + this.HostName + "/cgi-bin/dynamic/config/reports/MenusPage.html";
            String filename3 = System.IO.Path.GetTempPath() + "Torlafen_4.html";
            // Retrying 3 times
            for (int i = 0; i < 3; i++) {
                try {
                    httpLogFile.Download(urlToLoad3, filename3);
                    zip.AppendOneFileOrDir(filename3);
                    break;
                } catch (Exception ex) {
                    trace.LogError("Exception (" + ex.Message + ") Loading " + urlToLoad3);
                    continue;
                }
            }

            Cursor.Current = Cursors.Default;
            // All pending entries are written to disk only here; on failure the error text
            // replaces the success message.
            success = zip.WriteZipAndClose();
            if (success != true) {
                MessageBoxEx.Show(zip.LastErrorText);
                return;
            }
            // The message is the first localized string, the full zip path followed by a period,
            // then the second localized string.
            String text = myStringHandler.GetString("techSupReport1")
                    + " "
                    + Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
                    + "\\" + entireFileName + ". "
                    + myStringHandler.GetString("techSupReport2");

            MessageBoxEx.Show(text);
        }

        private void CtrlContact_Load(object sender, EventArgs e) {
            // Shows the configured addresses, so each button's text matches what its click opens.
            this.buttonXWebEU.Text = Properties.Settings.Default.WebHomeEU;
            this.buttonXWebAP.Text = Properties.Settings.Default.WebHomeAP;
            this.labelXAppVersion.Text = myStringHandler.GetString("NEW_ApplicationVersion") + ": " + Application.ProductVersion;
            // Runs last, so the localized texts replace the designer defaults.
            this.UpdateStrings();
        }

        private void expandablePanelUS_ExpandedChanging(object sender, ExpandedChangeEventArgs e) {

        }

        private void expandablePanelEU_ExpandedChanged(object sender, ExpandedChangeEventArgs e) {
            // The handler runs after the change, and only an expansion collapses the other panel.
            // Setting AP.Expanded to false raises AP's handler, whose check then fails, so the two
            // handlers do not loop.
            if (this.expandablePanelEU.Expanded) {
                this.expandablePanelAP.Expanded = false;
            }
        }

        private void expandablePanelAP_ExpandedChanged(object sender, ExpandedChangeEventArgs e) {
            // Mirrors the Europe handler, so at most one of these two panels is left expanded by
            // these changes.
            if (this.expandablePanelAP.Expanded) {
                this.expandablePanelEU.Expanded = false;
            }
        }

    }

}
