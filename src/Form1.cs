/*
 * Runs the printer status window and the job checks behind it. A poll worker reads the printer's
 * status every 10 seconds, merges it into the installed-cartridge and stock records and saves
 * them. A 4-second UI timer reloads those records and redraws the cartridge gauges, the stock left
 * and the page progress. A second worker serves a named pipe: the print client sends CONNECT,
 * CHECK, NEWJOB and CLOSE messages, and CHECK is answered only after printer, cartridge, proof and
 * supply checks, with warning dialogs where needed. The cartridge record object is the shared
 * state, and it is also the lock that keeps the poll, the UI refresh, the pipe checks and the
 * stock dialog from interleaving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using System.Threading;
using System.Globalization;
using System.Management;


/// <summary>
/// Summary description for Form1.
/// </summary>

namespace CX1200Test
{
    /// <summary>
    /// Main window. All work starts in Form1_Load, which picks the printer and its host, does a
    /// first status read, creates the pipe, starts both workers and the UI timer, and builds the
    /// tab contents. The user controls on the tabs are created there, not in the designer code, so
    /// they stay null until Load has run.
    /// </summary>
    public class Form1 : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Poll worker. It runs backgroundWorkerUpdateXML_DoWork from Form1_Load until FormClosing
        /// cancels it, and it holds the myCarts lock for each status read.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpdateXML;
        /// <summary>
        /// Runs UpdateStatus every 4 seconds on the UI thread. It is started near the end of
        /// Form1_Load and is the first thing stopped when the form closes.
        /// </summary>
        private System.Windows.Forms.Timer timerUpdateUI;
        /// <summary>
        /// Pipe worker. It runs backgroundWorkerWatchPipe_DoWork, answers the client's messages and
        /// shows the warning dialogs that go with CHECK.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerWatchPipe;
        /// <summary>
        /// Holds the localized tooltip for the new-stock button, which UpdateStrings sets.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// Title text at the top of the window. Tab changes, the child controls' TitleChanged
        /// events and UpdateStatus all rewrite it; UpdateStatus shows job progress or Idle.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelXMain;

        /// <summary>
        /// Fixed cultures that SetLanguage picks from. Both workers also use the English one as
        /// their formatting culture, so numbers that they log or write use a period as the decimal
        /// separator.
        /// </summary>
        private CultureInfo m_EnglishCulture = new CultureInfo("en-US");
        private CultureInfo m_SpanishCulture = new CultureInfo("es-ES");
        private CultureInfo m_GermanCulture = new CultureInfo("de-DE");
        private CultureInfo m_FrenchCulture = new CultureInfo("fr-FR");
        private CultureInfo m_ItalianCulture = new CultureInfo("it-IT");
        private CultureInfo m_JapaneseCulture = new CultureInfo("ja-JP");
        private CultureInfo m_KoreanCulture = new CultureInfo("ko-KR");
        private CultureInfo m_ChineseCulture = new CultureInfo("zh-CHS");
        private CultureInfo m_ChineseTradCulture = new CultureInfo("zh-tw");
        // The language chosen in the Options tab, for the pipe worker's dialogs.
        private CultureInfo pipeUICulture;

        /// <summary>
        /// Ticks every second while a variable-data job may still be queued. Only the pipe worker's
        /// progress report 78 starts it, so it runs on the UI thread, and timerVariableData_Tick
        /// stops it once the queue stays empty.
        /// </summary>
        private System.Windows.Forms.Timer timerVariableData;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        /// <summary>
        /// Content of the Status tab: the printer picker, the printer image, the four ink gauges,
        /// the stock and page counters, and the new-stock button.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelExStatusMode;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage1;
        /// <summary>
        /// Shows the stock remaining, in feet or in metres depending on the CurrentUnits setting,
        /// written by UpdateStatus.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelXStock;
        /// <summary>
        /// Each of the four labels under a gauge shows the fill percentage, the Low text when the
        /// fill truncates to 0, or the CartridgeMissing text when no cartridge of that color is
        /// recorded.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelXYellowLabelsLeft;
        private DevComponents.DotNetBar.LabelX labelXMagentaLabelsLeft;
        private DevComponents.DotNetBar.LabelX labelXCyanLabelsLeft;
        private DevComponents.DotNetBar.LabelX labelXBlkLabelsLeft;
        /// <summary>
        /// Each of the four fill panels shows a cartridge gauge image as its tiled background.
        /// UpdateStatus replaces these images on every refresh and disposes the old ones.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelExBlackFill;
        private DevComponents.DotNetBar.PanelEx panelExYellowFill;
        private DevComponents.DotNetBar.PanelEx panelExMagentaFill;
        private DevComponents.DotNetBar.PanelEx panelExCyanFill;
        private DevComponents.DotNetBar.TabItem tabItemStatus;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelCarts;
        private DevComponents.DotNetBar.TabItem tabItemCarts;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelOffsets;
        private DevComponents.DotNetBar.TabItem tabItemOffsets;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelCost;
        private DevComponents.DotNetBar.TabItem tabItemCost;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelX labelXPrinterAddress;
        /// <summary>
        /// Lists the printers whose driver matches the DriverName setting, or only the printer
        /// passed in. Changing the selection runs SetPrinter.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExPrinter;
        /// <summary>
        /// Shows the printer's lifetime page counter as last saved in the cartridge records.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelXTotalPagesPrinted;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelContact;
        private DevComponents.DotNetBar.TabItem tabItemContact;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelBatch;
        private DevComponents.DotNetBar.TabItem tabItemBatch;
        /// <summary>
        /// Ticks every 10 seconds. Each tick adds one to watchdogTimer, and the form closes itself
        /// after the configured number of idle minutes.
        /// </summary>
        private System.Windows.Forms.Timer timerIdleWatchdog;



        //////////
        /// Globals
        ///
        //Program Arguments
        public bool calledFromDLL;
        /// <summary>
        /// Copies in the current job, as sent by CHECK or NEWJOB. A value of 0 means no job is
        /// running. UpdateStatus puts it back to 0 once the pages printed reach it, and a refused
        /// CHECK also clears it.
        /// </summary>
        public int nCopiesInJob;
        /// <summary>
        /// Pages printed since dwInitialPage, worked out in UpdateStatus. It never goes below 0.
        /// </summary>
        public uint dwCurrentPage;
        /// <summary>
        /// The printer's page counter when the current job began. NEWJOB sets it, and Form1_Load
        /// sets it from the first status read when it is still 0.
        /// </summary>
        public uint dwInitialPage;
        public bool USBMode;
        public string hostName;
        /// <summary>
        /// Name of the printer in use. The caller may preset it; Form1_Load, SetPrinter,
        /// HandleNewPrinter and the CHECK and NEWJOB messages change it.
        /// </summary>
        public string printer;
        /// <summary>
        /// Page length used by the stock formulas, which divide it by 1200 to get the stock unit.
        /// It comes from the pipe, or from the last job's saved value when calledFromDLL is false.
        /// </summary>
        public int nPageLength;
        /// <summary>
        /// Labels on each printed page. It multiplies page counts when the UseLabelsNotPages
        /// setting shows labels, and it falls back to 1 when the pipe sends 0.
        /// </summary>
        public int nLabelsPerPage;
        /// <summary>
        /// Server end of the named pipe. It is created and set up in Form1_Load before the pipe
        /// worker starts, and only that worker reads and writes it.
        /// </summary>
        NamedPipes myPipes;
        /// <summary>
        /// Gives localized strings by key for the current UI culture of the calling thread.
        /// </summary>
        public StringHandlerST myStringHandler;
        /// <summary>
        /// Whether the last status read worked. The poll worker writes it after every read,
        /// Form1_Load sets it once, and the CHECK message refuses jobs while it is false.
        /// </summary>
        bool printerOnline;
        /// <summary>
        /// Set by NEWJOB for a real printer. The next poll that sees the page counter move away
        /// from dwInitialPage charges the job's header and footer stock once, then clears it.
        /// </summary>
        bool jobStarting;
        /// <summary>
        /// Count of 10-second watchdog ticks since the last activity. CONNECT, CHECK, NEWJOB and
        /// any change in the printer's page counter set it back to 0.
        /// </summary>
        int watchdogTimer;
        //Main Controls
        CtrlContact ctrlContact1;
        CtrlCartridges ctrlCartridges1;
        CtrlOptions ctrlOptions1;
        CtrlQuoteTool ctrlQuoteTool1;
        CtrlBatchPrint ctrlBatchPrint1;
        /// <summary>
        /// Number of consecutive one-second ticks on which the printer queue was empty during
        /// variable-data mode.
        /// </summary>
        int nVariableDataCounter;
        /// <summary>
        /// Installed cartridges, stock remaining and the saved page counter, kept in a per-host XML
        /// file. The same object is the lock that the poll worker, UpdateStatus, the CHECK supply
        /// checks, SetHostName and the stock button all take.
        /// </summary>
        XMLCartridges myCarts;
        /// <summary>
        /// Records of cartridges that have been replaced, kept in a second per-host file so that a
        /// cartridge put back in keeps its history.
        /// </summary>
        XMLCartridgesOld myOldCarts;
        /// <summary>
        /// Status reader singleton. It holds the host to query and the last values read from the
        /// printer; it is fetched in Form1_Load.
        /// </summary>
        CX1200StatusReader cx1200Status;
        /// <summary>
        /// Shared log writer. The constructor points it at the log file in the common application
        /// data folder.
        /// </summary>
        TracerST trace;

        //////////
        /// DLLImport
        ///
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileIntA")]
        static extern int GetPrivateProfileInt(String sectionName, String keyName, int defaultVal, String fileName);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the timers, tab items and style manager created with it, so
            // disposing it releases them along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.backgroundWorkerUpdateXML = new System.ComponentModel.BackgroundWorker();
            this.timerUpdateUI = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerWatchPipe = new System.ComponentModel.BackgroundWorker();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelXMain = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.timerVariableData = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelExStatusMode = new DevComponents.DotNetBar.PanelEx();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelXPrinterAddress = new DevComponents.DotNetBar.LabelX();
            this.labelXTotalPagesPrinted = new DevComponents.DotNetBar.LabelX();
            this.comboBoxExPrinter = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.reflectionImage1 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.labelXStock = new DevComponents.DotNetBar.LabelX();
            this.panelExCyanFill = new DevComponents.DotNetBar.PanelEx();
            this.labelXYellowLabelsLeft = new DevComponents.DotNetBar.LabelX();
            this.panelExMagentaFill = new DevComponents.DotNetBar.PanelEx();
            this.labelXMagentaLabelsLeft = new DevComponents.DotNetBar.LabelX();
            this.panelExYellowFill = new DevComponents.DotNetBar.PanelEx();
            this.labelXCyanLabelsLeft = new DevComponents.DotNetBar.LabelX();
            this.panelExBlackFill = new DevComponents.DotNetBar.PanelEx();
            this.labelXBlkLabelsLeft = new DevComponents.DotNetBar.LabelX();
            this.tabItemStatus = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelContact = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemContact = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelBatch = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemBatch = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelCost = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemCost = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelOffsets = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemOffsets = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelCarts = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemCarts = new DevComponents.DotNetBar.TabItem(this.components);
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.timerIdleWatchdog = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panelExStatusMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorkerUpdateXML
            // 
            this.backgroundWorkerUpdateXML.WorkerReportsProgress = true;
            this.backgroundWorkerUpdateXML.WorkerSupportsCancellation = true;
            this.backgroundWorkerUpdateXML.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpdateXML_DoWork);
            this.backgroundWorkerUpdateXML.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUpdateXML_RunWorkerCompleted);
            // 
            // timerUpdateUI
            // 
            this.timerUpdateUI.Interval = 4000;
            this.timerUpdateUI.Tick += new System.EventHandler(this.timerUpdateUI_Tick);
            // 
            // backgroundWorkerWatchPipe
            // 
            this.backgroundWorkerWatchPipe.WorkerReportsProgress = true;
            this.backgroundWorkerWatchPipe.WorkerSupportsCancellation = true;
            this.backgroundWorkerWatchPipe.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWatchPipe_DoWork);
            this.backgroundWorkerWatchPipe.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerWatchPipe_ProgressChanged);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.PositionBelowControl = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.labelXMain);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(794, 40);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelEx1.Style.BorderWidth = 2;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 32;
            // 
            // labelXMain
            // 
            this.labelXMain.BackgroundStyle.Class = "";
            this.labelXMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMain.ForeColor = System.Drawing.Color.White;
            this.labelXMain.Location = new System.Drawing.Point(57, 3);
            this.labelXMain.Name = "labelXMain";
            this.labelXMain.Size = new System.Drawing.Size(688, 37);
            this.labelXMain.TabIndex = 32;
            this.labelXMain.Text = "CX1200 Status Monitor";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX2.Location = new System.Drawing.Point(43, 149);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(0, 0);
            this.labelX2.TabIndex = 29;
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelX2.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // timerVariableData
            // 
            this.timerVariableData.Interval = 1000;
            this.timerVariableData.Tick += new System.EventHandler(this.timerVariableData_Tick);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabControl1.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabControl1.ColorScheme.TabItemBackground = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabControl1.ColorScheme.TabItemBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(170)))), ((int)(((byte)(176))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(129)))), ((int)(((byte)(139))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(117)))), ((int)(((byte)(123))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180))))), 1F)});
            this.tabControl1.ColorScheme.TabItemBorderDark = System.Drawing.Color.Empty;
            this.tabControl1.ColorScheme.TabItemBorderLight = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145))))), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabPanelBackground = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabPanelBorder = System.Drawing.Color.White;
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanelContact);
            this.tabControl1.Controls.Add(this.tabControlPanelBatch);
            this.tabControl1.Controls.Add(this.tabControlPanelCost);
            this.tabControl1.Controls.Add(this.tabControlPanelOffsets);
            this.tabControl1.Controls.Add(this.tabControlPanelCarts);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.FixedTabSize = new System.Drawing.Size(54, 54);
            this.tabControl1.Location = new System.Drawing.Point(0, 40);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.ShowFocusRectangle = false;
            this.tabControl1.Size = new System.Drawing.Size(794, 347);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Classic;
            this.tabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabControl1.TabIndex = 37;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemStatus);
            this.tabControl1.Tabs.Add(this.tabItemCarts);
            this.tabControl1.Tabs.Add(this.tabItemOffsets);
            this.tabControl1.Tabs.Add(this.tabItemCost);
            this.tabControl1.Tabs.Add(this.tabItemContact);
            this.tabControl1.Tabs.Add(this.tabItemBatch);
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panelExStatusMode);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(57, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(737, 347);
            // 
            // 
            // 
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItemStatus;
            this.tabControlPanel2.UseCustomStyle = true;
            // 
            // panelExStatusMode
            // 
            this.panelExStatusMode.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExStatusMode.Controls.Add(this.buttonX1);
            this.panelExStatusMode.Controls.Add(this.labelXPrinterAddress);
            this.panelExStatusMode.Controls.Add(this.labelXTotalPagesPrinted);
            this.panelExStatusMode.Controls.Add(this.comboBoxExPrinter);
            this.panelExStatusMode.Controls.Add(this.reflectionImage1);
            this.panelExStatusMode.Controls.Add(this.labelXStock);
            this.panelExStatusMode.Controls.Add(this.panelExCyanFill);
            this.panelExStatusMode.Controls.Add(this.labelXYellowLabelsLeft);
            this.panelExStatusMode.Controls.Add(this.panelExMagentaFill);
            this.panelExStatusMode.Controls.Add(this.labelXMagentaLabelsLeft);
            this.panelExStatusMode.Controls.Add(this.panelExYellowFill);
            this.panelExStatusMode.Controls.Add(this.labelXCyanLabelsLeft);
            this.panelExStatusMode.Controls.Add(this.panelExBlackFill);
            this.panelExStatusMode.Controls.Add(this.labelXBlkLabelsLeft);
            this.panelExStatusMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExStatusMode.Location = new System.Drawing.Point(1, 1);
            this.panelExStatusMode.Name = "panelExStatusMode";
            this.panelExStatusMode.Size = new System.Drawing.Size(735, 345);
            this.panelExStatusMode.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExStatusMode.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExStatusMode.Style.GradientAngle = 90;
            this.panelExStatusMode.TabIndex = 0;
            this.panelExStatusMode.Click += new System.EventHandler(this.panelExStatusMode_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Image = ((System.Drawing.Image)(resources.GetObject("buttonX1.Image")));
            this.buttonX1.Location = new System.Drawing.Point(678, 297);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(46, 32);
            this.buttonX1.TabIndex = 84;
            this.buttonX1.Click += new System.EventHandler(this.buttonXRefreshStock_Click);
            // 
            // labelXPrinterAddress
            // 
            this.labelXPrinterAddress.BackgroundStyle.Class = "";
            this.labelXPrinterAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPrinterAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXPrinterAddress.Location = new System.Drawing.Point(232, 5);
            this.labelXPrinterAddress.Name = "labelXPrinterAddress";
            this.labelXPrinterAddress.Size = new System.Drawing.Size(168, 26);
            this.labelXPrinterAddress.TabIndex = 72;
            this.labelXPrinterAddress.Click += new System.EventHandler(this.labelXPrinterAddress_Click);
            // 
            // labelXTotalPagesPrinted
            // 
            this.labelXTotalPagesPrinted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXTotalPagesPrinted.BackgroundStyle.Class = "";
            this.labelXTotalPagesPrinted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalPagesPrinted.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTotalPagesPrinted.Location = new System.Drawing.Point(14, 302);
            this.labelXTotalPagesPrinted.Name = "labelXTotalPagesPrinted";
            this.labelXTotalPagesPrinted.Size = new System.Drawing.Size(285, 27);
            this.labelXTotalPagesPrinted.TabIndex = 83;
            this.labelXTotalPagesPrinted.Text = "Total Pages Printed: ???";
            this.labelXTotalPagesPrinted.Click += new System.EventHandler(this.labelXTotalPagesPrinted_Click);
            // 
            // comboBoxExPrinter
            // 
            this.comboBoxExPrinter.DisplayMember = "Text";
            this.comboBoxExPrinter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxExPrinter.FormattingEnabled = true;
            this.comboBoxExPrinter.ItemHeight = 20;
            this.comboBoxExPrinter.Location = new System.Drawing.Point(14, 5);
            this.comboBoxExPrinter.Name = "comboBoxExPrinter";
            this.comboBoxExPrinter.Size = new System.Drawing.Size(202, 26);
            this.comboBoxExPrinter.TabIndex = 71;
            this.comboBoxExPrinter.SelectedIndexChanged += new System.EventHandler(this.comboBoxExPrinter_SelectedIndexChanged);
            // 
            // reflectionImage1
            // 
            // 
            // 
            // 
            this.reflectionImage1.BackgroundStyle.Class = "";
            this.reflectionImage1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImage1.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImage1.Image = ((System.Drawing.Image)(resources.GetObject("reflectionImage1.Image")));
            this.reflectionImage1.Location = new System.Drawing.Point(38, 36);
            this.reflectionImage1.Name = "reflectionImage1";
            this.reflectionImage1.ReflectionEnabled = false;
            this.reflectionImage1.Size = new System.Drawing.Size(308, 196);
            this.reflectionImage1.TabIndex = 66;
            // 
            // labelXStock
            // 
            this.labelXStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXStock.BackgroundStyle.Class = "";
            this.labelXStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXStock.Location = new System.Drawing.Point(387, 302);
            this.labelXStock.Name = "labelXStock";
            this.labelXStock.Size = new System.Drawing.Size(285, 27);
            this.labelXStock.TabIndex = 80;
            this.labelXStock.Text = "Print Counter: XXXX";
            this.labelXStock.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // panelExCyanFill
            // 
            this.panelExCyanFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExCyanFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExCyanFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExCyanFill.Location = new System.Drawing.Point(561, 69);
            this.panelExCyanFill.Name = "panelExCyanFill";
            this.panelExCyanFill.Size = new System.Drawing.Size(64, 110);
            this.panelExCyanFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExCyanFill.Style.BackColor1.Alpha = 0;
            this.panelExCyanFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExCyanFill.Style.BackColor2.Alpha = 0;
            this.panelExCyanFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExCyanFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExCyanFill.Style.BackgroundImage")));
            this.panelExCyanFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExCyanFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelExCyanFill.Style.BorderWidth = 0;
            this.panelExCyanFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelExCyanFill.Style.GradientAngle = 90;
            this.panelExCyanFill.TabIndex = 62;
            // 
            // labelXYellowLabelsLeft
            // 
            this.labelXYellowLabelsLeft.BackgroundStyle.Class = "";
            this.labelXYellowLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXYellowLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXYellowLabelsLeft.ForeColor = System.Drawing.Color.Gold;
            this.labelXYellowLabelsLeft.Location = new System.Drawing.Point(628, 183);
            this.labelXYellowLabelsLeft.Name = "labelXYellowLabelsLeft";
            this.labelXYellowLabelsLeft.Size = new System.Drawing.Size(64, 29);
            this.labelXYellowLabelsLeft.TabIndex = 79;
            this.labelXYellowLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelXYellowLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // panelExMagentaFill
            // 
            this.panelExMagentaFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExMagentaFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExMagentaFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExMagentaFill.Location = new System.Drawing.Point(494, 69);
            this.panelExMagentaFill.Name = "panelExMagentaFill";
            this.panelExMagentaFill.Size = new System.Drawing.Size(64, 110);
            this.panelExMagentaFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExMagentaFill.Style.BackColor1.Alpha = 0;
            this.panelExMagentaFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExMagentaFill.Style.BackColor2.Alpha = 0;
            this.panelExMagentaFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExMagentaFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExMagentaFill.Style.BackgroundImage")));
            this.panelExMagentaFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExMagentaFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelExMagentaFill.Style.BorderWidth = 0;
            this.panelExMagentaFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelExMagentaFill.Style.GradientAngle = 90;
            this.panelExMagentaFill.TabIndex = 63;
            // 
            // labelXMagentaLabelsLeft
            // 
            this.labelXMagentaLabelsLeft.BackgroundStyle.Class = "";
            this.labelXMagentaLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMagentaLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMagentaLabelsLeft.ForeColor = System.Drawing.Color.DarkMagenta;
            this.labelXMagentaLabelsLeft.Location = new System.Drawing.Point(494, 183);
            this.labelXMagentaLabelsLeft.Name = "labelXMagentaLabelsLeft";
            this.labelXMagentaLabelsLeft.Size = new System.Drawing.Size(64, 29);
            this.labelXMagentaLabelsLeft.TabIndex = 78;
            this.labelXMagentaLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelXMagentaLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // panelExYellowFill
            // 
            this.panelExYellowFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExYellowFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExYellowFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExYellowFill.Location = new System.Drawing.Point(628, 69);
            this.panelExYellowFill.Name = "panelExYellowFill";
            this.panelExYellowFill.Size = new System.Drawing.Size(64, 110);
            this.panelExYellowFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExYellowFill.Style.BackColor1.Alpha = 0;
            this.panelExYellowFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExYellowFill.Style.BackColor2.Alpha = 0;
            this.panelExYellowFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExYellowFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExYellowFill.Style.BackgroundImage")));
            this.panelExYellowFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExYellowFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelExYellowFill.Style.BorderWidth = 0;
            this.panelExYellowFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelExYellowFill.Style.GradientAngle = 90;
            this.panelExYellowFill.TabIndex = 63;
            // 
            // labelXCyanLabelsLeft
            // 
            this.labelXCyanLabelsLeft.BackgroundStyle.Class = "";
            this.labelXCyanLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCyanLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCyanLabelsLeft.ForeColor = System.Drawing.Color.DarkCyan;
            this.labelXCyanLabelsLeft.Location = new System.Drawing.Point(561, 183);
            this.labelXCyanLabelsLeft.Name = "labelXCyanLabelsLeft";
            this.labelXCyanLabelsLeft.Size = new System.Drawing.Size(64, 29);
            this.labelXCyanLabelsLeft.TabIndex = 77;
            this.labelXCyanLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelXCyanLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // panelExBlackFill
            // 
            this.panelExBlackFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExBlackFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExBlackFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExBlackFill.Location = new System.Drawing.Point(413, 69);
            this.panelExBlackFill.Name = "panelExBlackFill";
            this.panelExBlackFill.Size = new System.Drawing.Size(78, 110);
            this.panelExBlackFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExBlackFill.Style.BackColor1.Alpha = 0;
            this.panelExBlackFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExBlackFill.Style.BackColor2.Alpha = 0;
            this.panelExBlackFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExBlackFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExBlackFill.Style.BackgroundImage")));
            this.panelExBlackFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExBlackFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelExBlackFill.Style.BorderWidth = 0;
            this.panelExBlackFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelExBlackFill.Style.GradientAngle = 90;
            this.panelExBlackFill.TabIndex = 63;
            // 
            // labelXBlkLabelsLeft
            // 
            this.labelXBlkLabelsLeft.BackgroundStyle.Class = "";
            this.labelXBlkLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXBlkLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXBlkLabelsLeft.Location = new System.Drawing.Point(413, 183);
            this.labelXBlkLabelsLeft.Name = "labelXBlkLabelsLeft";
            this.labelXBlkLabelsLeft.Size = new System.Drawing.Size(78, 29);
            this.labelXBlkLabelsLeft.TabIndex = 76;
            this.labelXBlkLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelXBlkLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabItemStatus
            // 
            this.tabItemStatus.AttachedControl = this.tabControlPanel2;
            this.tabItemStatus.Image = ((System.Drawing.Image)(resources.GetObject("tabItemStatus.Image")));
            this.tabItemStatus.Name = "tabItemStatus";
            this.tabItemStatus.Text = "";
            // 
            // tabControlPanelContact
            // 
            this.tabControlPanelContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelContact.Location = new System.Drawing.Point(57, 0);
            this.tabControlPanelContact.Name = "tabControlPanelContact";
            this.tabControlPanelContact.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelContact.Size = new System.Drawing.Size(737, 347);
            // 
            // 
            // 
            this.tabControlPanelContact.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanelContact.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelContact.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelContact.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanelContact.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelContact.TabIndex = 5;
            this.tabControlPanelContact.TabItem = this.tabItemContact;
            // 
            // tabItemContact
            // 
            this.tabItemContact.AttachedControl = this.tabControlPanelContact;
            this.tabItemContact.Image = ((System.Drawing.Image)(resources.GetObject("tabItemContact.Image")));
            this.tabItemContact.Name = "tabItemContact";
            this.tabItemContact.Text = "tabItem1";
            // 
            // tabControlPanelBatch
            // 
            this.tabControlPanelBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelBatch.Location = new System.Drawing.Point(57, 0);
            this.tabControlPanelBatch.Name = "tabControlPanelBatch";
            this.tabControlPanelBatch.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelBatch.Size = new System.Drawing.Size(737, 347);
            // 
            // 
            // 
            this.tabControlPanelBatch.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanelBatch.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelBatch.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelBatch.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanelBatch.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelBatch.TabIndex = 6;
            this.tabControlPanelBatch.TabItem = this.tabItemBatch;
            // 
            // tabItemBatch
            // 
            this.tabItemBatch.AttachedControl = this.tabControlPanelBatch;
            this.tabItemBatch.Image = ((System.Drawing.Image)(resources.GetObject("tabItemBatch.Image")));
            this.tabItemBatch.Name = "tabItemBatch";
            this.tabItemBatch.Text = "";
            // 
            // tabControlPanelCost
            // 
            this.tabControlPanelCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelCost.Location = new System.Drawing.Point(57, 0);
            this.tabControlPanelCost.Name = "tabControlPanelCost";
            this.tabControlPanelCost.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelCost.Size = new System.Drawing.Size(737, 347);
            // 
            // 
            // 
            this.tabControlPanelCost.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanelCost.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelCost.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelCost.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelCost.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelCost.TabIndex = 4;
            this.tabControlPanelCost.TabItem = this.tabItemCost;
            this.tabControlPanelCost.UseCustomStyle = true;
            // 
            // tabItemCost
            // 
            this.tabItemCost.AttachedControl = this.tabControlPanelCost;
            this.tabItemCost.CloseButtonVisible = false;
            this.tabItemCost.Image = ((System.Drawing.Image)(resources.GetObject("tabItemCost.Image")));
            this.tabItemCost.Name = "tabItemCost";
            this.tabItemCost.Text = "";
            // 
            // tabControlPanelOffsets
            // 
            this.tabControlPanelOffsets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelOffsets.Location = new System.Drawing.Point(57, 0);
            this.tabControlPanelOffsets.Name = "tabControlPanelOffsets";
            this.tabControlPanelOffsets.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelOffsets.Size = new System.Drawing.Size(737, 347);
            // 
            // 
            // 
            this.tabControlPanelOffsets.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanelOffsets.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelOffsets.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelOffsets.Style.BorderColor.Color = System.Drawing.Color.White;
            this.tabControlPanelOffsets.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelOffsets.TabIndex = 3;
            this.tabControlPanelOffsets.TabItem = this.tabItemOffsets;
            // 
            // tabItemOffsets
            // 
            this.tabItemOffsets.AttachedControl = this.tabControlPanelOffsets;
            this.tabItemOffsets.CloseButtonVisible = false;
            this.tabItemOffsets.Image = ((System.Drawing.Image)(resources.GetObject("tabItemOffsets.Image")));
            this.tabItemOffsets.Name = "tabItemOffsets";
            this.tabItemOffsets.Text = "";
            // 
            // tabControlPanelCarts
            // 
            this.tabControlPanelCarts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelCarts.Location = new System.Drawing.Point(57, 0);
            this.tabControlPanelCarts.Name = "tabControlPanelCarts";
            this.tabControlPanelCarts.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelCarts.Size = new System.Drawing.Size(737, 347);
            // 
            // 
            // 
            this.tabControlPanelCarts.Style.BackColor1.Color = System.Drawing.Color.White;
            this.tabControlPanelCarts.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelCarts.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelCarts.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.tabControlPanelCarts.TabIndex = 1;
            this.tabControlPanelCarts.TabItem = this.tabItemCarts;
            this.tabControlPanelCarts.UseCustomStyle = true;
            // 
            // tabItemCarts
            // 
            this.tabItemCarts.AttachedControl = this.tabControlPanelCarts;
            this.tabItemCarts.CloseButtonVisible = false;
            this.tabItemCarts.Image = ((System.Drawing.Image)(resources.GetObject("tabItemCarts.Image")));
            this.tabItemCarts.Name = "tabItemCarts";
            this.tabItemCarts.Text = "";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Silver;
            // 
            // timerIdleWatchdog
            // 
            this.timerIdleWatchdog.Interval = 10000;
            this.timerIdleWatchdog.Tick += new System.EventHandler(this.timerIdleWatchdog_Tick);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(794, 387);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "CX1200";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.panelExStatusMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only prepares the config files and the singletons. Choosing the printer, reading status
        /// and starting the workers all wait for Form1_Load.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // check for the global strings class and create if does not exist
            myStringHandler = StringHandlerST.Instance;
            // Starts offline until a status read succeeds.
            printerOnline = false;

            // Check for CX1200 config files
            DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint");
            // Config files live in the common application data folder. Each file that is missing
            // is copied from the program folder, and a file that is already there is kept, so
            // edits to it survive restarts and reinstalls.
            if (di.Exists == false) Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint");
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini"))
            {
                File.Copy(Application.StartupPath + "\\CX1200.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini");
            }
            // The stretch calibration file name comes from the settings, so its copy follows
            // whatever name is configured.
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\" + Properties.Settings.Default.StretchCalibrationFile))
            {
                File.Copy(Application.StartupPath + "\\" + Properties.Settings.Default.StretchCalibrationFile, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\" + Properties.Settings.Default.StretchCalibrationFile);
            }
            // The two .pjl files copied here are sent raw to the printer by SetQueuePagesEnd and
            // SetQueuePagesStart in variable-data mode.
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\qpstop.pjl"))
            {
                File.Copy(Application.StartupPath + "\\qpstop.pjl", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\qpstop.pjl");
            }
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\qpstart.pjl"))
            {
                File.Copy(Application.StartupPath + "\\qpstart.pjl", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\qpstart.pjl");
            }

            // Open Data XML File
            myCarts = XMLCartridges.Instance;
            // Both cartridge stores are singletons. Their files are chosen later by SetHostName,
            // once the printer's host is known.
            myOldCarts = XMLCartridgesOld.Instance;

            // Create trace log
            trace = TracerST.Instance;
            // From here on every message of the program goes to this log file.
            trace.SetupTraceSource("CX1200App", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200App.log");
        }
        /// <summary>
        /// Raised only by the Options control. SetLanguage changes the UI culture of the UI thread
        /// alone, so the new culture is also kept in pipeUICulture, which the pipe worker applies
        /// before it handles its next message.
        /// </summary>
        public void LanguageChangedEventHandler(object sender, EventArgs e)
        {
            // Set the new culture
            SetLanguage((Languages)Properties.Settings.Default.CurrentLanguage);
            pipeUICulture = Thread.CurrentThread.CurrentUICulture;
            // Language was changed - update all controls
            UpdateStrings();
            // Each tab control refreshes its own texts from the string handler under the new
            // culture.
            ctrlCartridges1.UpdateStrings();
            ctrlContact1.UpdateStrings();
            ctrlQuoteTool1.UpdateStrings();
            ctrlOptions1.UpdateStrings();
            ctrlBatchPrint1.UpdateStrings();
            ctrlBatchPrint1.UpdateStrings();
        }
        /// <summary>
        /// Lets any tab control replace the window title through its TitleChanged event.
        /// </summary>
        public void TitleChangedEventHandler(object sender, StringEventArgs e)
        {
            labelXMain.Text = e.stringArg;
        }
        /// <summary>
        /// Compares the media and alarm settings read from the printer with the expected values in
        /// the application settings. Each mismatch is added to one message and logged; the user is
        /// not told and the printer is not changed.
        /// </summary>
        private void CheckPrinterSettings()
        {
            try
            {
                string sNewDefaultSources = "";
                // Comparisons happen only when the settings page was read; otherwise the method
                // ends without logging.
                if (cx1200Status.GetCX1200SettingsFromWeb() == true)
                {
                    if (cx1200Status.DefaultSource != Properties.Settings.Default.CheckDefaultSource)
                    {
                        // The template gets its placeholders filled from the setting name, the
                        // value the printer reports and the expected value. Mismatches are simply
                        // appended, so several of them come out as one long log line.
                        sNewDefaultSources += myStringHandler.GetString("NEW_DefaultSource").Replace("#TYPE#", "Default Source")
                            .Replace("#CURRENTSOURCE#", cx1200Status.DefaultSource)
                            .Replace("#CORRECTSOURCE#", Properties.Settings.Default.CheckDefaultSource);
                    }
                    if (cx1200Status.MPFeederSize != Properties.Settings.Default.CheckMPFeederSize)
                    {
                        sNewDefaultSources += myStringHandler.GetString("NEW_DefaultSource").Replace("#TYPE#", "MP Feeder Size")
                            .Replace("#CURRENTSOURCE#", cx1200Status.MPFeederSize)
                            .Replace("#CORRECTSOURCE#", Properties.Settings.Default.CheckMPFeederSize);
                    }
                    if (cx1200Status.MPFeederType != Properties.Settings.Default.CheckMPFeederType)
                    {
                        sNewDefaultSources += myStringHandler.GetString("NEW_DefaultSource").Replace("#TYPE#", "MP Feeder Type")
                            .Replace("#CURRENTSOURCE#", cx1200Status.MPFeederType)
                            .Replace("#CORRECTSOURCE#", Properties.Settings.Default.CheckMPFeederType);
                    }
                    if (cx1200Status.CartridgeAlarm != Properties.Settings.Default.CheckCartridgeAlarm)
                    {
                        sNewDefaultSources += myStringHandler.GetString("NEW_DefaultSource").Replace("#TYPE#", "Cartridge Alarm")
                            .Replace("#CURRENTSOURCE#", cx1200Status.CartridgeAlarm)
                            .Replace("#CORRECTSOURCE#", Properties.Settings.Default.CheckCartridgeAlarm);
                    }
                    bool bFoundMatch = false;
                    string sVal = "";
                    // Custom Type 5 passes if it equals any entry in the list. sVal collects every
                    // accepted entry, each followed by two spaces, to show in the message: with
                    // entries A and B and a reported value C, the message lists "A  B  ".
                    foreach (string sTemp in Properties.Settings.Default.CheckCustomType5)
                    {
                        sVal += sTemp + "  ";
                        if (cx1200Status.CustomType5 == sTemp) bFoundMatch = true;
                    }
                    if (bFoundMatch == false)
                    {
                        sNewDefaultSources += myStringHandler.GetString("NEW_CustomType5").Replace("#TYPE#", "Custom Type 5")
                            .Replace("#CURRENTSOURCE#", cx1200Status.CustomType5)
                            .Replace("#CORRECTSOURCE#", sVal);
                    }
                    // Nothing is logged when every setting matched.
                    if (!string.IsNullOrEmpty(sNewDefaultSources))
                    {
                        trace.LogMsg("Default Settings NOT set " + sNewDefaultSources);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in reading or comparing is logged and swallowed, so startup goes on.
                trace.LogMsg("Exception calling GetCX1200SettingsFromWeb.  " + e.Message);
            }
        }
        /// <summary>
        /// Startup in order: window position, language, watchdog, printer choice and host, first
        /// status read, pipe, poll worker, tab controls, UI timer and pipe worker, then the model
        /// image. Returning early after Close skips everything that comes after it.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Start off with currentpage = 0
            dwCurrentPage = 0;
            dwInitialPage = 0;
            // Runs before the form is shown, so each extra copy of the program opens stacked above
            // the last one.
            SetNewWindowPosition();

            // Start tracking start time for load process
            DateTime DateTimeStart = DateTime.Now;

            // set the default language
            if (Properties.Settings.Default.CurrentLanguage == 0)
            {
                // A saved language of 0 means no choice has been made yet. The OS UI language then
                // picks one of the supported languages, with English for any other. SetLanguage
                // saves the result, so later starts skip this step.
                if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es")
                { SetLanguage(Languages.Spanish); }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
                { SetLanguage(Languages.German); }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                { SetLanguage(Languages.French); }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it")
                { SetLanguage(Languages.Italian); }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja")
                { SetLanguage(Languages.Japanese); }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ko")
                { SetLanguage(Languages.Korean); }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                {
                    // Chinese is split by the Windows three-letter name: CHS gives Simplified and
                    // any other Chinese culture gives Traditional.
                    if (Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName == "CHS")
                    { SetLanguage(Languages.ChineseSimp); }
                    else
                    { SetLanguage(Languages.ChineseTrad); }
                }
                else
                { SetLanguage(Languages.English); }
            }
            else
            {
                // A saved choice always wins over the OS language.
                SetLanguage((Languages)Properties.Settings.Default.CurrentLanguage);
            }

            // Start the Watchdog timer.  Every 10 seconds
            trace.LogMsg("Starting Watchdog timer");
            // Starts counting idle ticks at once; the count is reset by pipe traffic and page
            // counter changes.
            timerIdleWatchdog.Start();

            // Get title to indcate if this is CX1000 or CX1200
            ManagementScope scope;
            ManagementObjectSearcher searcher;
            ConnectionOptions conn;
            ObjectQuery oq;
            // The assembly holds the printer images picked at the end of Load.
            Assembly a = Assembly.GetExecutingAssembly();
            // Logs the job arguments as received from the caller, before the saved last-job values
            // can replace them below.
            string txt = "\n\n----------------  CX1200 Status Monitor started (" + nCopiesInJob.ToString() + ", " + nPageLength.ToString() + ", " + nLabelsPerPage.ToString() + ", " + printer;
            trace.LogMsg(txt);
            trace.LogMsg("Resetting last job copies to force proof print");
            // Fetched here rather than in the constructor; everything below, including SetPrinter,
            // uses it.
            cx1200Status = CX1200StatusReader.Instance;
            // Any LastJobCopies above 1 makes the proof check in CHECK ask for a proof on the
            // first multi-copy job after a start, because that check looks for a previous job with
            // more than one copy.
            Properties.Settings.Default.LastJobCopies = 10;
            Properties.Settings.Default.Save();

            // When started on its own rather than from the print path, the label and page length
            // of the last NEWJOB are restored so that stock accounting keeps working.
            if (calledFromDLL == false)
            {
                // Get Last Job Settings
                nLabelsPerPage = Properties.Settings.Default.LastJobLabelsPerPage;
                nPageLength = Properties.Settings.Default.LastJobPageLength;
            }

            // Get Printer Name
            bool bPrinterFound = false;
            // With no printer passed in, the saved default printer is looked for among the local
            // printers through WMI.
            if (string.IsNullOrEmpty(printer))
            {
                printer = Properties.Settings.Default.DefaultPrinter;
                // The WMI query runs against the local machine's scope and impersonates the
                // current user.
                conn = new ConnectionOptions();
                conn.Authentication = AuthenticationLevel.Default;
                conn.Impersonation = ImpersonationLevel.Impersonate;
                scope = new ManagementScope(@"\\" + Environment.MachineName, conn);
                oq = new ObjectQuery("select * from Win32_Printer");
                searcher = new ManagementObjectSearcher(scope, oq);
                ManagementObjectCollection queryCollection = searcher.Get();
                if (queryCollection != null)
                {
                    foreach (ManagementObject mo in queryCollection)
                    {
                        // Only printers using the configured driver are offered in the combo box;
                        // any other printer is ignored.
                        if (mo.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.DriverName)
                        {
                            comboBoxExPrinter.Items.Add(mo.Properties["Name"].Value.ToString());
                            if (mo.Properties["Name"].Value.ToString() == printer)
                            {
                                bPrinterFound = true;
                                trace.LogMsg("*** Found Printer " + printer);
                            }
                        }
                    }
                }
                // Selecting the saved default in the combo box and calling SetPrinter sets the
                // host and the cartridge files for it.
                if (bPrinterFound == true)
                {
                    for (int i = 0; i < comboBoxExPrinter.Items.Count; i++)
                    {
                        if (comboBoxExPrinter.Items[i].ToString() == Properties.Settings.Default.DefaultPrinter)
                        {
                            comboBoxExPrinter.SelectedIndex = i;
                            SetPrinter();
                            break;
                        }
                    }
                }
                // When the saved default is gone, the first printer with the right driver becomes
                // the new default and is saved. HandleNewPrinter then reads its port.
                if (bPrinterFound == false)
                {
                    trace.LogMsg("*** Did not Find Printer. Looking for another printer" + printer);
                    foreach (ManagementObject mo in queryCollection)
                    {
                        if (mo.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.DriverName)
                        {
                            Properties.Settings.Default.DefaultPrinter = mo.Properties["Name"].Value.ToString();
                            cx1200Status.PrinterName = mo.Properties["Name"].Value.ToString();
                            trace.LogMsg("*** Found another printer" + Properties.Settings.Default.DefaultPrinter);
                            Properties.Settings.Default.Save();
                            bPrinterFound = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                // printer was specified so lets add it to the combo
                bPrinterFound = true;
                // A printer passed in by the caller is trusted as found, becomes the only entry in
                // the combo box and is saved as the default.
                comboBoxExPrinter.Items.Add(printer);
                comboBoxExPrinter.SelectedIndex = 0;
                Properties.Settings.Default.DefaultPrinter = printer;
                SetPrinter();
            }
            // Find out if on HTTP or USB
            if ((bPrinterFound==true)&&(HandleNewPrinter() == false))
            {
                // A printer whose port cannot be read stops the program: the user sees the offline
                // error and the form closes.
                bPrinterFound = false;
                printerOnline = false;
                trace.LogMsg("HandleNewPrinter Failed  ");
                DevComponents.DotNetBar.MessageBoxEx.Show(myStringHandler.GetString("ErrorPrinterOffline"), myStringHandler.GetString("Error"));
                // Returning right after Close means the pipe and the workers below are never
                // started.
                Close();
                return;
            }

            bool bTempSuccess = false;
            // Printers that print to a file have no status to read, so they start offline and do
            // no stock accounting.
            if (IsPrinterSetToFile(printer) == false)
            {
                if (bPrinterFound)
                {
                    try
                    {
                        // First status read, done on the UI thread before the poll worker exists.
                        bTempSuccess = cx1200Status.GetCX1200DataFromWeb();
                    }
                    catch (Exception ex)
                    {
                        trace.LogMsg("Exception calling GetCX1200DataFromWeb.  " + ex.Message);
                        bTempSuccess = false;
                    }
                    if (bTempSuccess == true)
                    {
                        // Get Intinal Page Print
                        if (dwInitialPage == 0) dwInitialPage = cx1200Status.dwTotalPagesPrinted;

                        // Create data from web data or XML file
                        trace.LogMsg("UpdateDataFromXML");
                        // Runs the same merge the poll worker does, then draws the result at once,
                        // so the window does not show empty gauges until the first timer tick.
                        UpdateDataFromXML();
                        UpdateStatus();
                        trace.LogMsg("PRINTER ONLINE");
                        // Marks the printer online so that CHECK can accept jobs.
                        printerOnline = true;
                        // Called only after a good status read; it reads the printer's settings
                        // separately.
                        CheckPrinterSettings();
                    }
                    else
                    {
                        trace.LogMsg("GetCX1200DataFromWeb Failed Printer Offline");
                        printerOnline = false;
                    }
                }
            }

            // Establish Named Pipe
            trace.LogMsg("Setting up Pipes");
            // The client connects to this pipe name. Nothing below runs until the pipe exists.
            myPipes = new NamedPipes();
            while (true)
            {
                // Retries every 3 seconds with no limit. The window does not finish loading until
                // another process gives up the pipe name.
                if (myPipes.SetupPipe(@"\\.\Pipe\CX1200Pipe") == true)
                {
                    trace.LogMsg("Setup CX1200 pipe.");
                    break;
                }
                else
                {
                    // Might be having issued with other programs.  Wait until the pipe can be created
                    Thread.Sleep(3000);
                }
            }
            // Start the updateStatus thread
            trace.LogMsg("backgroundWorkerUpdateStatus Starting...");
            // The poll worker starts only after SetPrinter or HandleNewPrinter has set the host
            // and the cartridge files it will use.
            backgroundWorkerUpdateXML.RunWorkerAsync();
            
            // Build all of the controls in the tabControlPanels
            ctrlContact1 = new CtrlContact();
            // Every tab control fills its panel and passes its title to TitleChangedEventHandler.
            ctrlContact1.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrlContact1.TitleChanged += new CtrlContact.TitleChangedEventHandler(TitleChangedEventHandler);
            ctrlCartridges1 = new CtrlCartridges();
            ctrlCartridges1.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrlCartridges1.TitleChanged += new CtrlCartridges.TitleChangedEventHandler(TitleChangedEventHandler);
            ctrlQuoteTool1 = new CtrlQuoteTool();
            ctrlQuoteTool1.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrlQuoteTool1.TitleChanged += new CtrlQuoteTool.TitleChangedEventHandler(TitleChangedEventHandler);
            ctrlOptions1 = new CtrlOptions();
            ctrlOptions1.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrlOptions1.TitleChanged += new CtrlOptions.TitleChangedEventHandler(TitleChangedEventHandler);
            // Only the Options control raises LanguageChanged.
            ctrlOptions1.LanguageChanged += new CtrlOptions.LanguageChangedEventHandler(LanguageChangedEventHandler);
           
            ctrlBatchPrint1 = new CtrlBatchPrint();
            ctrlBatchPrint1.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrlBatchPrint1.TitleChanged += new CtrlBatchPrint.TitleChangedEventHandler(TitleChangedEventHandler);

            // Add controls to the TabControlPanels
            tabControlPanelBatch.Controls.Add(ctrlBatchPrint1);
            // Each control goes into the panel whose tab shows it; the Offsets tab holds the
            // Options control and the Cost tab holds the Quote Tool.
            tabControlPanelContact.Controls.Add(ctrlContact1);
            tabControlPanelCarts.Controls.Add(ctrlCartridges1);
            tabControlPanelOffsets.Controls.Add(ctrlOptions1);
            tabControlPanelCost.Controls.Add(ctrlQuoteTool1);

            // Start the control watch the named pipe
            trace.LogMsg("backgroundWorkerWatchPipe Starting...");
            // The UI timer and the pipe worker start only now, after the tab controls exist,
            // because UpdateStatus and the pipe worker's progress handler both use the Quote Tool
            // control.
            timerUpdateUI.Start();
            backgroundWorkerWatchPipe.RunWorkerAsync();

            // Stop tracking start time for load process
            TimeSpan ts = DateTime.Now - DateTimeStart;
            string strPathFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPrint\CX1200.ini";
            // A Model value of 1 in the INI file picks the other model's image and title. A
            // missing file or key returns the default 0, which keeps the standard image and title.
            int nVal = GetPrivateProfileInt("CX1200_SETTINGS", "Model", 0, strPathFile);
            if (nVal == 1)
            {
                string resourceName2 = "CX1200Test.Bitmaps.printers.CX1000.png";
                reflectionImage1.Image = new Bitmap(a.GetManifestResourceStream(resourceName2));
                this.Text = "CX1000";
            }
            else
            {
                string resourceName2 = @"CX1200Test.Bitmaps.printers.CX1200.jpg";
                reflectionImage1.Image = new Bitmap(a.GetManifestResourceStream(resourceName2));
                this.Text = "CX1200";
            }
            // Logs how long the load took, measured from just after the window was placed.
            trace.LogMsg("Form Loaded: " + ts.ToString());
        }

        /// <summary>
        /// Places the window at the bottom right of the working area, moved up one window height
        /// for each running process with this name. For example, with a working area 1040 high, a
        /// window 420 high and two copies running, the top edge is 1040 - 840 = 200.
        /// </summary>
        private void SetNewWindowPosition()
        {
            Rectangle rect = SystemInformation.WorkingArea;
            // The count includes this process, so a single copy sits flush with the bottom of the
            // working area.
            int nCount = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;
            System.Drawing.Point aPoint = new System.Drawing.Point(rect.Width - this.Width, rect.Height - (this.Height * nCount));
            Location = aPoint;
        }

        /// <summary>
        /// Returns the first installed cartridge of the given color, or null when none is recorded.
        /// Callers treat null as a missing cartridge.
        /// </summary>
        private XMLCartridge GetCartridge(CartridgeType cartType)
        {
            foreach (XMLCartridge cart in myCarts.installedCartridges)
            {
                if (cart.type == cartType)
                {
                    return cart;
                }
            }
            return null;
        }
        /// <summary>
        /// Same search as GetCartridge, used by CHECK to say which colors are missing.
        /// </summary>
        bool IsCartridgeInstalled(CartridgeType cartType)
        {
            foreach (XMLCartridge cart in myCarts.installedCartridges)
            {
                if (cart.type == cartType)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Loads the gauge image for a color and fill percentage from the embedded resources. It
        /// returns null when the color index is unknown or the resource fails to load.
        /// </summary>
        public Bitmap GetBitmapForCart(int nCart, int nPercent)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            Bitmap bmp = null;
            int roundedValue = 0;
            // Rounds the fill up to the next gauge step. For example, 3 gives 5, 12 gives 15, 15
            // gives 20 and 95 gives 100. Exactly 0, negative values and values over 100 all give
            // the 0 image.
            if (nPercent == 0) roundedValue = 0;
            else if ((nPercent >= 0) && (nPercent < 5)) roundedValue=5;
            else if ((nPercent >= 5) && (nPercent < 15)) roundedValue=15;
            else if ((nPercent >= 15) && (nPercent < 20)) roundedValue=20;
            else if ((nPercent >= 20) && (nPercent < 30)) roundedValue=30;
            else if ((nPercent >= 30) && (nPercent < 40)) roundedValue=40;
            else if ((nPercent >= 40) && (nPercent < 50)) roundedValue=50;
            else if ((nPercent >= 50) && (nPercent < 60)) roundedValue=60;
            else if ((nPercent >= 60) && (nPercent < 70)) roundedValue=70;
            else if ((nPercent >= 70) && (nPercent < 80)) roundedValue=80;
            else if ((nPercent >= 80) && (nPercent < 90)) roundedValue=90;
            else if ((nPercent >= 90) && (nPercent <= 100)) roundedValue=100;
            else roundedValue = 0;

            // Color index 0 is cyan, 1 magenta, 2 yellow and 3 black; any other index leaves bmp
            // null. For example, cyan at 42% loads the cyan_50 image.
            if (nCart == 0)
            {
                string strBitmap = "CX1200Test.Bitmaps.carts.cyan_" + roundedValue.ToString() + ".png";
                try
                {
                    bmp = new Bitmap(a.GetManifestResourceStream(strBitmap));
                }
                catch
                {
                    // A missing image is logged, and the panel simply gets no background.
                    trace.LogError("Error loading " + strBitmap);
                }
            }
            else if (nCart == 1)
            {
                string strBitmap = "CX1200Test.Bitmaps.carts.magenta_" + roundedValue.ToString() + ".png";
                try
                {
                    bmp = new Bitmap(a.GetManifestResourceStream(strBitmap));
                }
                catch
                {
                    trace.LogError("Error loading " + strBitmap);
                }
            }
            else if (nCart == 2)
            {
                string strBitmap = "CX1200Test.Bitmaps.carts.yellow_" + roundedValue.ToString() + ".png";
                try
                {
                    bmp = new Bitmap(a.GetManifestResourceStream(strBitmap));
                }
                catch
                {
                    trace.LogError("Error loading " + strBitmap);
                }
            }
            else if (nCart == 3)
            {
                string strBitmap = "CX1200Test.Bitmaps.carts.black_" + roundedValue.ToString() + ".png";
                try
                {
                    bmp = new Bitmap(a.GetManifestResourceStream(strBitmap));
                }
                catch
                {
                    trace.LogError("Error loading " + strBitmap);
                }
            }
            // The caller owns the returned bitmap. UpdateStatus disposes it when it is replaced on
            // the next refresh.
            return bmp;
        }
        /// <summary>
        /// Redraws the Status tab from the saved cartridge records: job progress in the title,
        /// stock left, the four gauges and their labels, and the page counter. The UI timer runs it
        /// every 4 seconds, and Form1_Load runs it after the first read.
        /// </summary>
        private void UpdateStatus()
        {
            Bitmap bmpBlack = null;
            Bitmap bmpCyan = null;
            Bitmap bmpMagenta = null;
            Bitmap bmpYellow = null;
            int nLength;
            double pagesLeftCyan;
            double pagesLeftMagenta;
            double pagesLeftYellow;
            double pagesLeftBlack;
            try
            {
                // I moved this to the top so that when you wait for the next update you don't see your old copies count down.  Kept the null case for other places that call update status
                if (myCarts != null)
                {
                    // Holds the same lock as the poll worker, so it never reads the records
                    // halfway through a merge and save.
                    lock (myCarts)
                    {
                        // Reloads the records under the lock before drawing; the poll worker is
                        // the one that changes them.
                        myCarts.Refresh();

                        // Pages in this job are the saved page counter minus the counter at job
                        // start. For example, 1250 now and 1200 at start gives 50. A counter below
                        // the start value gives 0, which keeps the unsigned result from wrapping.
                        if (myCarts.nPagesOnPrinter >= dwInitialPage)
                        {
                            dwCurrentPage = (uint)myCarts.nPagesOnPrinter - dwInitialPage;
                        }
                        else
                        {
                            dwCurrentPage = 0;
                        }
                        // Progress is shown only while a job is running.
                        if (nCopiesInJob > 0)
                        {
                            if (Properties.Settings.Default.UseLabelsNotPages == false)
                            {
                                labelXMain.Text = myStringHandler.GetString("PrintingPage") + " " + dwCurrentPage.ToString() + " " + myStringHandler.GetString("of") + " " + nCopiesInJob.ToString();
                            }
                            else
                            {
                                // In label mode both counts are multiplied by labels per page. For
                                // example, 50 pages at 4 labels gives "200 of 400" for a 100-copy
                                // job.
                                labelXMain.Text = myStringHandler.GetString("PrintingLabel") + " " + (dwCurrentPage * nLabelsPerPage).ToString() + " " + myStringHandler.GetString("of") + " " + (nCopiesInJob * nLabelsPerPage).ToString();
                            }
                        }

                        // Marks the job done once its pages are reached. With no job, nCopiesInJob
                        // is 0, so this branch runs on every tick and the Status tab title stays
                        // Idle.
                        if (dwCurrentPage >= nCopiesInJob)
                        {
                            if (nCopiesInJob != 0)
                            {
                                nCopiesInJob = 0;
                            }

                            // Enable the Quote Tool once the print job is done
                            if (ctrlQuoteTool1 != null)
                            {
                                if (ctrlQuoteTool1.AllowQuote == false)
                                {
                                    ctrlQuoteTool1.SetAllowQuote(true);
                                }
                            }
                            // The Idle title is only shown on the Status tab, so the other tabs
                            // keep their own titles.
                            if (tabControl1.SelectedTab == tabItemStatus) labelXMain.Text = myStringHandler.GetString("Idle");
                            Invalidate();
                        }

                        // Get Stock Remaining
                        int nStockLeft = 0;
                        // Stock is stored in feet. In imperial mode it is shown as whole feet,
                        // with negative values shown as 0.
                        if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
                        {
                            if (myCarts.stockRemaining >= 0)
                            {
                                nStockLeft = myCarts.stockRemaining;
                            }
                            else
                            {
                                nStockLeft = 0;
                            }
                            labelXStock.Text = myStringHandler.GetString("StockRemaining") + ": " + nStockLeft.ToString() + " ft";
                        }
                        else
                        {
                            // In metric mode feet are converted to metres and truncated. For
                            // example, 1000 ft gives 304.8, shown as 304 m.
                            double dMeters = myCarts.stockRemaining * .3048;
                            if (dMeters >= 0)
                            {
                                nStockLeft = (int)dMeters;
                            }
                            else
                            {
                                nStockLeft = 0;
                            }
                            labelXStock.Text = myStringHandler.GetString("StockRemaining") + ": " + nStockLeft.ToString() + " m";
                        }
                        // Fill in Images with Correct values
                        pagesLeftCyan = 0;
                        pagesLeftMagenta = 0;
                        pagesLeftYellow = 0;
                        pagesLeftBlack = 0;
                        // The same steps repeat for each color: fill label, pages left, gauge
                        // image. A color with no record shows the empty gauge and the
                        // CartridgeMissing text.
                        XMLCartridge cart = GetCartridge(CartridgeType.CYAN);
                        if (cart != null)
                        {
                            // The fill is truncated before the test, so anything below 1% (such as
                            // 0.7) shows Low instead of 0%.
                            if ((int)cart.currentFill == 0)
                            {
                                labelXCyanLabelsLeft.Text = myStringHandler.GetString("Low");
                            }
                            else
                            {
                                labelXCyanLabelsLeft.Text = ((int)cart.currentFill).ToString() + "%";
                            }
                            nLength = (int)cart.fivePercentCap;
                            if ((cart.lastPrintCoverage != 0) && (cart.currentFill > 0))
                            {
                                // Pages left is the fill fraction times the capacity in
                                // 5%-coverage pages, divided by the last coverage in 5% steps. For
                                // example, 50% fill, a capacity of 2000 and 10% coverage gives 0.5
                                // × 2000 / 2 = 500.
                                pagesLeftCyan = (cart.currentFill / 100) * ((double)nLength / ((double)cart.lastPrintCoverage / 5));
                            }
                            else
                            {
                                pagesLeftCyan = 0;
                            }
                            // The gauge image uses the same fill, rounded up by GetBitmapForCart.
                            bmpCyan = GetBitmapForCart(0,(int)cart.currentFill);
                        }
                        else
                        {
                            // A missing cartridge gets the 0% gauge image.
                            bmpCyan = GetBitmapForCart(0,0);
                            labelXCyanLabelsLeft.Text = myStringHandler.GetString("CartridgeMissing");
                        }

                        // Magenta follows the same steps as cyan.
                        cart = GetCartridge(CartridgeType.MAGENTA);
                        if (cart != null)
                        {
                            if ((int)cart.currentFill == 0)
                            {
                                labelXMagentaLabelsLeft.Text = myStringHandler.GetString("Low");
                            }
                            else
                            {
                                labelXMagentaLabelsLeft.Text = ((int)cart.currentFill).ToString() + "%";
                            }
                            nLength = (int)cart.fivePercentCap;
                            if ((cart.lastPrintCoverage != 0) && (cart.currentFill > 0))
                            {
                                pagesLeftMagenta = (cart.currentFill / 100) * ((double)nLength / ((double)cart.lastPrintCoverage / 5));
                            }
                            else 
                            {
                                pagesLeftMagenta = 0;
                            }
                            bmpMagenta = GetBitmapForCart(1, (int)cart.currentFill);
                        }
                        else
                        {
                            bmpMagenta = GetBitmapForCart(1, 0);
                            labelXMagentaLabelsLeft.Text = myStringHandler.GetString("CartridgeMissing");
                        }

                        // Yellow follows the same steps as cyan.
                        cart = GetCartridge(CartridgeType.YELLOW);
                        if (cart != null)
                        {
                            if ((int)cart.currentFill == 0)
                            {
                                labelXYellowLabelsLeft.Text = myStringHandler.GetString("Low");
                            }
                            else
                            {
                                labelXYellowLabelsLeft.Text = ((int)cart.currentFill).ToString() + "%";
                            }
                            nLength = (int)cart.fivePercentCap;
                            if ((cart.lastPrintCoverage != 0) && (cart.currentFill > 0))
                            {
                                pagesLeftYellow = (cart.currentFill / 100) * ((double)nLength / ((double)cart.lastPrintCoverage / 5));
                            }
                            else
                            {
                                pagesLeftYellow = 0;
                            }
                            bmpYellow = GetBitmapForCart(2, (int)cart.currentFill);
                        }
                        else
                        {
                            bmpYellow = GetBitmapForCart(2, 0);
                            labelXYellowLabelsLeft.Text = myStringHandler.GetString("CartridgeMissing");
                        }

                        // Black follows the same steps as cyan.
                        cart = GetCartridge(CartridgeType.BLACK);
                        if (cart != null)
                        {
                            if ((int)cart.currentFill == 0)
                            {
                                labelXBlkLabelsLeft.Text = myStringHandler.GetString("Low");
                            }
                            else
                            {
                                labelXBlkLabelsLeft.Text = ((int)cart.currentFill).ToString() + "%";
                            }
                            nLength = (int)cart.fivePercentCap;
                            if ((cart.lastPrintCoverage != 0) && (cart.currentFill > 0))
                            {
                                pagesLeftBlack = (cart.currentFill / 100) * ((double)nLength / ((double)cart.lastPrintCoverage / 5));
                            }
                            else
                            {
                                pagesLeftBlack = 0;
                            }
                            bmpBlack = GetBitmapForCart(3, (int)cart.currentFill);
                        }
                        else
                        {
                            bmpBlack = GetBitmapForCart(3, 0);
                            labelXBlkLabelsLeft.Text = myStringHandler.GetString("CartridgeMissing");
                        }

                        // Shows the printer counter saved in the records, not the count for this
                        // job.
                        labelXTotalPagesPrinted.Text = myStringHandler.GetString("TotalPagesPrinted") + " " + myCarts.nPagesOnPrinter.ToString();
                        if (dwCurrentPage < nCopiesInJob)
                        {
                            string strTemp = "<b>" + myStringHandler.GetString("Cyan") + "</b> " + pagesLeftCyan.ToString("N0") + " " + myStringHandler.GetString("PagesLeft") + "<br/>";
                            strTemp += "<b>" + myStringHandler.GetString("Magenta") + "</b> " + pagesLeftMagenta.ToString("N0") + " " + myStringHandler.GetString("PagesLeft") + "<br/>";
                            strTemp += "<b>" + myStringHandler.GetString("Yellow") + "</b> " + pagesLeftYellow.ToString("N0") + " " + myStringHandler.GetString("PagesLeft") + "<br/>";
                            strTemp += "<b>" + myStringHandler.GetString("Black") + "</b> " + pagesLeftBlack.ToString("N0") + " " + myStringHandler.GetString("PagesLeft") + "<br/>";
                        }
                        // The images being replaced were loaded for these panels alone, so they are
                        // released here.
                        if (panelExBlackFill.Style.BackgroundImage != null) panelExBlackFill.Style.BackgroundImage.Dispose();
                        if (panelExMagentaFill.Style.BackgroundImage != null) panelExMagentaFill.Style.BackgroundImage.Dispose();
                        if (panelExYellowFill.Style.BackgroundImage != null) panelExYellowFill.Style.BackgroundImage.Dispose();
                        if (panelExCyanFill.Style.BackgroundImage != null) panelExCyanFill.Style.BackgroundImage.Dispose();
                        panelExBlackFill.Style.BackgroundImage = bmpBlack;
                        panelExMagentaFill.Style.BackgroundImage = bmpMagenta;
                        panelExYellowFill.Style.BackgroundImage = bmpYellow;
                        panelExCyanFill.Style.BackgroundImage = bmpCyan;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error is logged and the redraw is skipped for this tick; the next tick tries
                // again.
                trace.LogMsg("Exception updating status  " + ex.Message);
                return;
            }
            // Asks for a repaint once all the labels and images are set.
            Invalidate();
        }
        // Exit app
        private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Gives the workers up to four half-second waits, about 2 seconds in all, to stop. The
            // do-while checks nLoop 2, 1, 0 and -1 after each wait, and it leaves early once both
            // workers are idle.
            int nLoop = 2;
            // Stop timers
            timerUpdateUI.Stop();
            trace.LogMsg("backgroundWorkerUpdateStatus Stoping...");
            // Cancel threads being ran
            backgroundWorkerUpdateXML.CancelAsync();
            backgroundWorkerWatchPipe.CancelAsync();
            do
            {
                if ((backgroundWorkerUpdateXML.IsBusy == false) && (backgroundWorkerWatchPipe.IsBusy == false)) break;
                // Pumps messages while waiting, so that the workers' completion events can run.
                Application.DoEvents();
                Thread.Sleep(500);
            } while (nLoop-- >= 0);
            // Saves any settings the workers changed, such as the default printer and the last
            // job's values.
            Properties.Settings.Default.Save();
            trace.LogMsg("FormClosing...");
        }
        /// <summary>
        /// Determines whether the printer port is printing to a file instead of a port
        /// </summary>
        /// <param name="sPrinter"></param>
        /// <returns></returns>
        private bool IsPrinterSetToFile(string sPrinter)
        {
            // A port name starting with "file" in any case, such as FILE:, counts as
            // print-to-file. Any failure to read the printer info answers false.
            try
            {
                CX1200Test.PrinterSettings printerSettings = new PrinterSettings();
                PrinterSettings.PRINTER_INFO_2 pi2 = new PrinterSettings.PRINTER_INFO_2();
                printerSettings.GetPrinterInfo(sPrinter, ref pi2);
                if (pi2.pPortName.ToLower().StartsWith("file")) return true;
                else return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Takes the printer from the saved default, reads its port and sets the status reader's
        /// host and the cartridge files (SetHostName). It returns false when the port cannot be read.
        /// </summary>
        private bool HandleNewPrinter()
        {
            CX1200Test.PrinterSettings printerSettings = new PrinterSettings();
            PrinterSettings.PRINTER_INFO_2 pi2 = new PrinterSettings.PRINTER_INFO_2();

            // Always works on the saved default printer, which callers set before calling this.
            printer = Properties.Settings.Default.DefaultPrinter;
            trace.LogMsg("HandleNewPrinter " + printer);
            try
            {
                if (printerSettings.GetPrinterInfo(printer, ref pi2) == true)
                {
                    //Check to see if this is USB port
                    trace.LogMsg("Using printer " + printer + " on port " + pi2.pPortName);

                    string sIp;
                    if (pi2.pPortName.StartsWith("IP_")) sIp = pi2.pPortName.Remove(0, 3);
                    else if (pi2.pPortName.StartsWith("http://")) sIp = pi2.pPortName.Remove(0, 7);
                    else sIp = pi2.pPortName;
                    SetHostName(sIp);
                    trace.LogMsg("Using printer " + printer + " at " + sIp);
                }
                else
                {
                    trace.LogMsg("GetPrinterInfo failed for " + printer);
                    // Returns false both when the printer info call fails and when it throws;
                    // Form1_Load closes the program on false.
                    return false;
                }
            }
            catch (Exception e)
            {
                trace.LogMsg("GetPrinterInfo crash " + e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Points the status reader at the printer's host and, for a printer the poll reads (not
        /// a file printer), the cartridge files at that host's. Under the poll's lock, so that no
        /// poll mixes two printers.
        /// </summary>
        private void SetHostName(string sHost)
        {
            lock (myCarts)
            {
                cx1200Status.HostName = sHost;
                // For a file printer only the host changes, and the previous cartridge files stay
                // in use.
                if (IsPrinterSetToFile(printer) == true) return;
                // Each host gets its own pair of files, so switching printers switches cartridge
                // and stock history. For example, a host named printer1 uses
                // CX1200Carts_printer1.xml and CX1200CartsOld_printer1.xml.
                myCarts.SetFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200Carts_" + sHost + ".xml");
                myOldCarts.SetFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200CartsOld_" + sHost + ".xml");
            }
        }
        /// <summary>
        /// Saves the choice, then sets the UI culture of the calling thread only. Strings fetched
        /// later on that thread come out in the new language. Any language without its own branch
        /// falls through to English.
        /// </summary>
        private void SetLanguage(Languages lang)
        {
            Properties.Settings.Default.CurrentLanguage = (int)lang;
            Properties.Settings.Default.Save();
            if (lang == Languages.Spanish)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_SpanishCulture;
                return;
            }
            if (lang == Languages.German)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_GermanCulture;
                return;
            }
            if (lang == Languages.French)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_FrenchCulture;
                return;
            }
            if (lang == Languages.Italian)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_ItalianCulture;
                return;
            }
            if (lang == Languages.Japanese)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_JapaneseCulture;
                return;
            }
            if (lang == Languages.Korean)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_KoreanCulture;
                return;
            }
            if (lang == Languages.ChineseTrad)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_ChineseTradCulture;
                return;
            }
            if (lang == Languages.ChineseSimp)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_ChineseCulture;
                return;
            }
            else System.Threading.Thread.CurrentThread.CurrentUICulture = m_EnglishCulture;
        }
        /// <summary>
        /// Refreshes the new-stock tooltip and the tab controls' texts. The null checks matter when
        /// it runs before Form1_Load has built the controls.
        /// </summary>
        private void UpdateStrings()
        {
            superTooltip1.SetSuperTooltip(buttonX1, new DevComponents.DotNetBar.SuperTooltipInfo(myStringHandler.GetString("btnNewStock"), "", myStringHandler.GetString("btnNewStockTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Gray));

            if (ctrlCartridges1 != null)
            {
                ctrlCartridges1.UpdateStrings();
            }
            if (ctrlContact1 != null)
            {
                ctrlContact1.UpdateStrings();
            }
            if (ctrlOptions1 != null)
            {
                ctrlOptions1.UpdateStrings();
            }
            if (ctrlQuoteTool1 != null)
            {
                ctrlQuoteTool1.UpdateStrings();
            }
        }
        /// <summary>
        /// Copies one color's values from the last status read into a cartridge record and
        /// recomputes the pages it has left. Each real change is logged.
        /// </summary>
        private void UpdateCartridgeFromData(XMLCartridge cart)
        {
            double dFill = 0;
            string serial = "";
            string install = "";
            uint coverage = 0;
            uint cap = 0;
            uint prints = 0;
            // The fields are picked by cartridge color. A record of any other type is left
            // untouched.
            if (cart.type == CartridgeType.CYAN)
            {
                dFill = cx1200Status.dwFillCyan;
                serial = cx1200Status.tszSerialCyan;
                install = cx1200Status.tszInstallDateCyan;
                coverage = cx1200Status.dwLastPageCoverageCyan;
                cap = cx1200Status.dwCartCapacityIn5PerPagesCyan;
                prints = cx1200Status.dwPagesPrintedCyan;
            }
            else if (cart.type == CartridgeType.MAGENTA)
            {
                dFill = cx1200Status.dwFillMagenta;
                serial = cx1200Status.tszSerialMagenta;
                install = cx1200Status.tszInstallDateMagenta;
                coverage = cx1200Status.dwLastPageCoverageMagenta;
                cap = cx1200Status.dwCartCapacityIn5PerPagesMagenta;
                prints = cx1200Status.dwPagesPrintedMagenta;
            }
            else if (cart.type == CartridgeType.YELLOW)
            {
                dFill = cx1200Status.dwFillYellow;
                serial = cx1200Status.tszSerialYellow;
                install = cx1200Status.tszInstallDateYellow;
                coverage = cx1200Status.dwLastPageCoverageYellow;
                cap = cx1200Status.dwCartCapacityIn5PerPagesYellow;
                prints = cx1200Status.dwPagesPrintedYellow;
            }
            else if (cart.type == CartridgeType.BLACK)
            {
                dFill = cx1200Status.dwFillBlack;
                serial = cx1200Status.tszSerialBlack;
                install = cx1200Status.tszInstallDateBlack;
                coverage = cx1200Status.dwLastPageCoverageBlack;
                cap = cx1200Status.dwCartCapacityIn5PerPagesBlack;
                prints = cx1200Status.dwPagesPrintedBlack;
            }
            else return;

            // Make sure data was good. Do not write bad ata to the card info
            if (cart.currentFill != dFill)
            {
                // Each field is written only when it differs from the record, so the log shows
                // real changes only.
                trace.LogMsg(cart.type.ToString() + " Fill Updated from " + cart.currentFill.ToString() + " to " + dFill.ToString());
                cart.currentFill = dFill;
            }
            if (cart.serial != serial)
            {
                trace.LogMsg(cart.type.ToString() + " Serial Updated from " + cart.serial + " to " + serial);
                cart.serial=serial;
            }
            if (cart.installDate != install)
            {
                cart.installDate = install;
            }
            if (cart.fivePercentCap != cap)
            {
                trace.LogMsg(cart.type.ToString() + " Capacity Updated from " + cart.fivePercentCap.ToString() + " to " + cap.ToString());
                cart.fivePercentCap = cap;
            }
            if (cart.lastPrintCoverage != coverage)
            {
                trace.LogMsg(cart.type.ToString() + " Last Print Coverage Updated from " + cart.lastPrintCoverage.ToString() + " to " + coverage.ToString());
                cart.lastPrintCoverage = coverage;
            }
            // The prints count only ever rises. A lower value from the printer is logged and
            // ignored, so the saved count is never rolled back.
            if (prints > cart.prints)
            {
                trace.LogMsg(cart.type.ToString() + " Prints Updated from " + cart.prints.ToString() + " to " + prints.ToString());
                cart.prints = prints;
            }
            else if (prints < cart.prints)
            {
                trace.LogMsg("** " + cart.type.ToString() + " Prints " + prints.ToString() + " less then saved " + cart.prints.ToString() + " DO NOT UPDATE");
            }
            // Update Carts Rem pages
            int nPrintsRem = 0;
            // Remaining prints use the same formula as the Status tab, truncated to a whole
            // number. For example, 40% fill, a capacity of 3000 and 6% coverage gives 0.4 × 3000 /
            // 1.2 = 1000.
            if (cart.lastPrintCoverage != 0)
            {
                nPrintsRem = (int)((cart.currentFill / 100) * (cart.fivePercentCap / ((double)cart.lastPrintCoverage / 5)));
            }
            else
            {
                nPrintsRem = 0;
            }
            // A zero or negative result is stored as 0. The CHECK message treats a cartridge with
            // lastPrintsRem at or below the job's copies as too low.
            if (nPrintsRem <= 0) cart.lastPrintsRem = 0;
            else cart.lastPrintsRem = (uint)nPrintsRem;
        }

        /// <summary>
        /// Reads status from the printer and merges it into the records: it detects swapped
        /// cartridges, updates each color, charges the stock used since the last read, and saves.
        /// It returns false only when the status read fails, and in that case nothing is changed.
        /// Both callers hold the myCarts lock or run before the poll worker starts.
        /// </summary>
        private bool UpdateDataFromXML()
        {
            // Get the updated status of the Printer
            bool bTempSuccess = false;
            try
            {
                bTempSuccess = cx1200Status.GetCX1200DataFromWeb();
            }
            catch (Exception e)
            {
                trace.LogError("Exception getting status on " + cx1200Status.HostName + "  " + e.Message);
                bTempSuccess = false;
            }

            // A failed read leaves the records as they were; the caller marks the printer offline.
            if (bTempSuccess == false) return bTempSuccess;

            // Update the carts with the correct values
            if (myCarts != null) myCarts.Refresh();

            // Check for a new Cyan Cartridge and if old cyan cart was gone or full move it tot he old carts
            int nCartIndex = myCarts.IsCartridgeInUse(cx1200Status.tszSerialCyan);
            // 99 means no installed cartridge has the serial the printer reports, so the cyan
            // cartridge has been replaced or removed.
            if (nCartIndex == 99)
            {
                //New Cartridge.  Check the list of older carts
                XMLCartridge oCart = myCarts.MoveCartridgeToOldCartridge(CartridgeType.CYAN);
                // The old cyan record, if there was one, moves to the old-cartridge file, and that
                // file is saved at once.
                if (oCart != null)
                {
                    trace.LogMsg("Moving Cyan Cart to Old Carts Table " + cx1200Status.tszSerialCyan);
                    myOldCarts.AddCartridgeToOldList(oCart);
                    myOldCarts.CreateXMLAndSave();
                }
                // An empty serial means no cyan cartridge is fitted. No record is added, so CHECK
                // reports it as missing.
                if (!String.IsNullOrEmpty(cx1200Status.tszSerialCyan))
                {
                    // A cartridge put back in after being removed gets its old record again, so
                    // its counters carry on. Because prints only rise, the saved count is kept.
                    XMLCartridge cart = myOldCarts.IsCartridgeOnOldList(cx1200Status.tszSerialCyan);
                    if (cart == null)
                    {
                        trace.LogMsg("Did not find new Cyan Cartridge on old list");
                        cart = new XMLCartridge(CartridgeType.CYAN);
                    }
                    else
                    {
                        trace.LogMsg("Found new Cyan Cartridge on old list" + cart.ToString());
                    }
                    trace.LogMsg("Status Before New Cyan Cartridge " + cx1200Status.ToString());
                    UpdateCartridgeFromData(cart);
                    myCarts.installedCartridges.Add(cart);
                    trace.LogMsg("Added new Cyan Cartridge " + cart.ToString());
                }
            }
            else
            {
                // A known serial just has its record refreshed in place.
                XMLCartridge cart = (XMLCartridge)myCarts.installedCartridges[nCartIndex];
                UpdateCartridgeFromData(cart);
            }

            // Check for a new Magenta Cartridge and if old Magenta cart was gone or full move it tot he old carts
            nCartIndex = myCarts.IsCartridgeInUse(cx1200Status.tszSerialMagenta);
            // Magenta is handled in the same way as cyan.
            if (nCartIndex == 99)
            {
                //New Cartridge.  Check the list of older carts
                XMLCartridge oCart = myCarts.MoveCartridgeToOldCartridge(CartridgeType.MAGENTA);
                if (oCart != null)
                {
                    trace.LogMsg("Moving Magenta Cart to Old Carts Table " + cx1200Status.tszSerialMagenta);
                    myOldCarts.AddCartridgeToOldList(oCart);
                    myOldCarts.CreateXMLAndSave();
                }
                if (!String.IsNullOrEmpty(cx1200Status.tszSerialMagenta))
                {
                    XMLCartridge cart = myOldCarts.IsCartridgeOnOldList(cx1200Status.tszSerialMagenta);
                    if (cart == null)
                    {
                        trace.LogMsg("Did not find new Magenta Cartridge on old list");
                        cart = new XMLCartridge(CartridgeType.MAGENTA);
                    }
                    else
                    {
                        trace.LogMsg("Found new Magenta Cartridge on old list" + cart.ToString());
                    }
                    trace.LogMsg("Status Before New Magenta Cartridge " + cx1200Status.ToString());
                    UpdateCartridgeFromData(cart);
                    myCarts.installedCartridges.Add(cart);
                    trace.LogMsg("Added new Magenta Cartridge " + cart.ToString());
                }
            }
            else
            {
                XMLCartridge cart = (XMLCartridge)myCarts.installedCartridges[nCartIndex];
                UpdateCartridgeFromData(cart);
            }

            // Check for a new Yellow Cartridge and if old yellow cart was gone or full move it tot he old carts
            nCartIndex = myCarts.IsCartridgeInUse(cx1200Status.tszSerialYellow);
            // Yellow is handled in the same way as cyan.
            if (nCartIndex == 99)
            {
                //New Cartridge.  Check the list of older carts
                XMLCartridge oCart = myCarts.MoveCartridgeToOldCartridge(CartridgeType.YELLOW);
                if (oCart != null)
                {
                    trace.LogMsg("Moving Yellow Cart to Old Carts Table " + cx1200Status.tszSerialYellow);
                    myOldCarts.AddCartridgeToOldList(oCart);
                    myOldCarts.CreateXMLAndSave();
                }
                if (!String.IsNullOrEmpty(cx1200Status.tszSerialYellow))
                {
                    XMLCartridge cart = myOldCarts.IsCartridgeOnOldList(cx1200Status.tszSerialYellow);
                    if (cart == null)
                    {
                        trace.LogMsg("Did not find new Yellow Cartridge on old list");
                        cart = new XMLCartridge(CartridgeType.YELLOW);
                    }
                    else
                    {
                        trace.LogMsg("Found new Yellow Cartridge on old list" + cart.ToString());
                    }
                    trace.LogMsg("Status Before New Yellow Cartridge " + cx1200Status.ToString());
                    UpdateCartridgeFromData(cart);
                    myCarts.installedCartridges.Add(cart);
                    trace.LogMsg("Added new Yellow Cartridge " + cart.ToString());
                }
            }
            else
            {
                XMLCartridge cart = (XMLCartridge)myCarts.installedCartridges[nCartIndex];
                UpdateCartridgeFromData(cart);
            }

            // Check for a new Black Cartridge and if old black cart was gone or full move it tot he old carts
            nCartIndex = myCarts.IsCartridgeInUse(cx1200Status.tszSerialBlack);
            // Black is handled in the same way as cyan.
            if (nCartIndex == 99)
            {
                //New Cartridge.  Check the list of older carts
                XMLCartridge oCart = myCarts.MoveCartridgeToOldCartridge(CartridgeType.BLACK);
                if (oCart != null)
                {
                    trace.LogMsg("Moving Black Cart to Old Carts Table " + cx1200Status.tszSerialBlack);
                    myOldCarts.AddCartridgeToOldList(oCart);
                    myOldCarts.CreateXMLAndSave();
                }
                if (!String.IsNullOrEmpty(cx1200Status.tszSerialBlack))
                {
                    XMLCartridge cart = myOldCarts.IsCartridgeOnOldList(cx1200Status.tszSerialBlack);
                    if (cart == null)
                    {
                        trace.LogMsg("Did not find new Black Cartridge on old list");
                        cart = new XMLCartridge(CartridgeType.BLACK);
                    }
                    else
                    {
                        trace.LogMsg("Found new Black Cartridge on old list" + cart.ToString());
                    }
                    trace.LogMsg("Status Before New Black Cartridge " + cx1200Status.ToString());
                    UpdateCartridgeFromData(cart);
                    myCarts.installedCartridges.Add(cart);
                    trace.LogMsg("Added new Black Cartridge " + cart.ToString());
                }
            }
            else
            {
                XMLCartridge cart = (XMLCartridge)myCarts.installedCartridges[nCartIndex];
                UpdateCartridgeFromData(cart);
            }

            // Deal with Stock Updated Here
            // This assumes that pages on printer has been updated above
            // Get the stock being used
            double dStockUsed = 0;
            // A saved page counter of 0 gives no charge for this read, which keeps a fresh record
            // from charging the printer's whole lifetime counter.
            if (myCarts.nPagesOnPrinter == 0)
            {
                trace.LogMsg("!!! Pages on printer = 0");
                dStockUsed = 0;
            }
            else
            {
                // I feel that the printer needs more time to flush out the clear paper at the end of the job.  I added a fudge factor.
                string strCX1200PathFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPrint\CX1200.ini";
                // Gap length between pages comes from the INI file, with 50 as the default, plus
                // the GapFudgeFactor setting.
                uint gapLength = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "GapLength", 50, strCX1200PathFile);
                gapLength = (uint)(gapLength + Properties.Settings.Default.GapFudgeFactor);
                // Stock used is the new pages times the page length divided by 1200, plus the new
                // pages times the gap divided by 1200, scaled by the stretch factor. For example,
                // 10 pages at length 600 with a gap of 50 gives 5 + 0.42 = 5.42 at a stretch
                // factor of 1.
                dStockUsed = (double)(cx1200Status.dwTotalPagesPrinted - myCarts.nPagesOnPrinter) * nPageLength / 100 / 12;
                dStockUsed += ((cx1200Status.dwTotalPagesPrinted - myCarts.nPagesOnPrinter) * (gapLength / 1200.00));
                dStockUsed *= Properties.Settings.Default.StretchFactorMultiplier;
                if (dStockUsed > 0) trace.LogMsg("!!! Stock Used = " + dStockUsed.ToString() + "(" + cx1200Status.dwTotalPagesPrinted + ", " + myCarts.nPagesOnPrinter + ", " + nPageLength + ", " + Properties.Settings.Default.StretchFactorMultiplier + ")");
            }
            // Add The Header and footer if we think a new Job started
            if (((cx1200Status.dwTotalPagesPrinted - dwInitialPage) != 0) && (jobStarting == true))
            {
                // Cleared at once, so the header and footer are charged only once per NEWJOB.
                jobStarting = false;
                // THis fudge factor is here because we see teh first record or two is short.  it is like we are in the ruler or gap when the job is done
                string strCX1200PathFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPrint\CX1200.ini";
                uint headerAdder;
                uint footerAdder;
                string strPTPrintFile = GetPTPrintInstallLocation() + @"\PTPrint.ini";
                // Target mode is on when the print program's INI file reports a fixed die and
                // proof mode is not 1. If that file is not found, GetPrivateProfileInt returns the
                // default 0, which means target mode is off.
                int nFixedDie = GetPrivateProfileInt("Array", "Using Fixed Die", 0, strPTPrintFile);
                int nProofMode = GetPrivateProfileInt("Preferences", "Use Fixed Die", 0, strPTPrintFile);
                int headerFudge;
                int footerFudge;
                // Outside target mode the header and footer come from the INI file plus the fudge
                // settings; a single-copy job uses the proof lengths (default 3) and any other job
                // uses the normal lengths (default 6).
                if ((nFixedDie == 0) || (nProofMode == 1))
                {
                    trace.LogMsg("Header and Footer varialbe because we are NOT in Target Mode " + strPTPrintFile);
                    headerFudge = Properties.Settings.Default.HeaderFudgeFactor;
                    footerFudge = Properties.Settings.Default.FooterFudgeFactor;
                    // Variables for User to change
                    if (nCopiesInJob == 1)
                    {
                        headerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankProof", 3, strCX1200PathFile);
                        footerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLengthProof", 3, strCX1200PathFile);
                    }
                    else
                    {
                        headerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankHeader", 6, strCX1200PathFile);
                        footerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLength", 6, strCX1200PathFile);
                    }
                }
                else
                {
                    trace.LogMsg("Header and Footer fixed because we are in Target Mode " + strPTPrintFile);
                    headerFudge = 0;
                    footerFudge = 0;
                    headerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "TargetModeHeader", 3, strCX1200PathFile);
                    footerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "TargetModeFooter", 3, strCX1200PathFile);
                }

                // A header length of 128 in the INI file means no header: both the header and its
                // fudge are charged as 0.
                if (headerAdder == 128)
                {
                    headerAdder = 0;
                    headerFudge = 0;
                }

                // Header and footer lengths are added in the same unit as the stock. For example,
                // with the defaults 6 and 6 and no fudge, a multi-copy job adds 12.
                dStockUsed += headerAdder + headerFudge;
                dStockUsed += footerAdder + footerFudge;
                trace.LogMsg("Adding header (" + headerAdder + " + " + headerFudge + ") and trailer (" + footerAdder + " + " + footerFudge + ") into stock used");
            }
            // Decrenet stock reamain by above adjustments
            if (dStockUsed != 0)
            {
                trace.LogMsg("Decrementing Stock Remaining from " + myCarts.stockRemaining.ToString() + " by " + dStockUsed.ToString(m_EnglishCulture));
                // Stock is stored as a whole number, so the result is truncated. For example, 1000
                // - 5.42 = 994.58 is stored as 994.
                myCarts.stockRemaining = (int)(myCarts.stockRemaining - dStockUsed);
            }

            // Set pages printed on the printer = to what we saw.  We may have decremented above 
            if (myCarts.nPagesOnPrinter != (int)cx1200Status.dwTotalPagesPrinted)
            {
                trace.LogMsg("Updating Pages on Printer to  " + ((int)cx1200Status.dwTotalPagesPrinted).ToString(new System.Globalization.CultureInfo("en-US")));
                // The saved counter catches up with the printer, so the next read charges only the
                // pages after this one. Any page movement also counts as activity for the
                // watchdog.
                myCarts.nPagesOnPrinter = (int)cx1200Status.dwTotalPagesPrinted;
                watchdogTimer = 0;
            }
            // Update the values in the XML file
            myCarts.CreateXMLAndSave();
            // The records are saved on every good read, even when nothing changed.
            return bTempSuccess;
        }
        /// <summary>
        /// Every 10 seconds, and under the myCarts lock, reads the printer and updates the records,
        /// then flips printerOnline as the read succeeds or fails. For a print-to-file printer it
        /// only logs once and does no reads.
        /// </summary>
        private void backgroundWorkerUpdateXML_DoWork(object sender, DoWorkEventArgs e)
        {
            trace.LogMsg("Loading Cartridges File " + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200Carts_" + cx1200Status.HostName + ".xml");
            bool bFileOutPrinted = false;
            // Fixes number formatting on this thread to English, whatever the UI language.
            Thread.CurrentThread.CurrentCulture = m_EnglishCulture;
            do
            {
                // The whole read, merge and save runs under the lock, so UpdateStatus, CHECK and
                // the stock button never see half-updated records.
                lock (myCarts)
                {
                    // The printer is tested on each pass, so switching to or from a file printer
                    // takes effect on the next pass.
                    if (IsPrinterSetToFile(printer) == true)
                    {
                        if (bFileOutPrinted == false)
                        {
                            trace.LogMsg("!!!!!!!  PRINT TO FILE  !!!!!!!!");
                            bFileOutPrinted = true;
                        }
                    }
                    else
                    {
                        // Get the data from the printer via a URL or build a local file based on the web data
                        if (!UpdateDataFromXML())
                        {
                            // Online and offline changes are logged only when the state actually
                            // flips.
                            if (printerOnline == true)
                            {
                                trace.LogMsg("!!!!!!!  SETTING PRINTER TO OFFLINE  !!!!!!!!");
                                printerOnline = false;
                            }
                        }
                        else
                        {
                            if (printerOnline == false)
                            {
                                trace.LogMsg("!!!!!!!  SETTING PRINTER TO ONLINE  !!!!!!!!");
                                printerOnline = true;
                            }
                        }    
                    }
                    // Cancellation is tested inside the lock, right after a read, so a close does
                    // not wait through another sleep.
                    if (backgroundWorkerUpdateXML.CancellationPending)
                    {
                        trace.LogMsg("backgroundWorkerUpdateXML Cancelled");
                        e.Cancel = true;
                        return;
                    }
                }
                // Forces a collection on each pass of the loop.
                GC.Collect();

                // With this sleep, a cancellation that arrives during it is noticed by the loop
                // condition about 10 seconds later.
                Thread.Sleep(10000);
            } while (backgroundWorkerUpdateXML.CancellationPending == false);
            trace.LogMsg("backgroundWorkerUpdateXML Cancelled");
            e.Cancel = true;
        }

        /// <summary>
        /// Runs on the UI thread, so UpdateStatus can touch the controls directly.
        /// </summary>
        private void timerUpdateUI_Tick(object sender, EventArgs e)
        {
           UpdateStatus();
        }

        private void timerWatchPipe_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Lets the user enter a new stock length after loading new stock. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void buttonXRefreshStock_Click(object sender, EventArgs e)
        {
            FormNewStock fns = new FormNewStock(myStringHandler.GetString("NewStockTitle"),myStringHandler.GetString("NewStockMsg") , myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
            DialogResult dr = fns.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // The new stock length replaces the stored value outright and is saved at once,
                // under the poll's lock, so that a poll's reload of the file cannot undo it.
                lock (myCarts)
                {
                    myCarts.stockRemaining = fns.nStockLength;
                    myCarts.CreateXMLAndSave();
                }
            }
        }
        private void backgroundWorkerUpdateXML_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            trace.LogMsg("backgroundWorkerUpdateXML STOPPED");
        }

       

        /// <summary>
        /// Serves the named pipe for the lifetime of the form. The outer loop waits for a client,
        /// and the inner loop reads one message at a time and answers it. CLOSE and the serial
        /// request send control back to the outer loop, and a cancellation ends the worker.
        /// </summary>
        private void backgroundWorkerWatchPipe_DoWork(object sender, DoWorkEventArgs e)
        {
            // Number formatting on this thread is fixed to English; the UI culture is set
            // separately before each message is handled.
            Thread.CurrentThread.CurrentCulture = m_EnglishCulture;
            // forever loop trying to connect to client
            while (true)
            {
                trace.LogMsg("Connecting Named Pipe");
                // A failed connect is retried every 3 seconds. Cancellation is checked between
                // attempts.
                if (myPipes.Connect() == false)
                {
                    trace.LogMsg("Named Pipe Connection FAILED");
                    if (backgroundWorkerWatchPipe.CancellationPending)
                    {
                        trace.LogMsg("backgroundWorkerWatchPipe Cancelled");
                        e.Cancel = true;
                        return;
                    }
                    // Sleeps 3 seconds before the next connect attempt.
                    Thread.Sleep(3000);
                    continue;
                }
                else
                {
                    trace.LogMsg("Named Pipe Connected");
                }
                // loop while pipe is open
                trace.LogMsg("Entering Read Loop");
                // Cancellation is checked only here, once per message, so a Read that blocks
                // delays closing until the client sends something.
                while (true)
                {
                    // Cancel if user closes app
                    if (backgroundWorkerWatchPipe.CancellationPending)
                    {
                        trace.LogMsg("backgroundWorkerWatchPipe Cancelled");
                        e.Cancel = true;
                        return;
                    }
                    // Read the pipe
                    string strPipeRead = myPipes.Read();
                    // This worker took the window's language when it started. The dialogs of a
                    // request follow the language chosen since in the Options tab.
                    if (pipeUICulture != null) Thread.CurrentThread.CurrentUICulture = pipeUICulture;
                    // process the commands send in on the pipe
                    if (strPipeRead.StartsWith("CX1200 CONNECT") == true)
                    {
                        // CONNECT is answered straight away and counts as activity for the
                        // watchdog.
                        trace.LogMsg(">>> CX1200 CONNECT");
                        trace.LogMsg("RESET WATCHDOG CHECK");
                        watchdogTimer = 0;
                        backgroundWorkerWatchPipe.ReportProgress(50);
                        myPipes.Write("CX1200 CONNECTED" + '\0');
                        trace.LogMsg("<<< CX1200 CONNECTED");
                    }
                    else if (strPipeRead.StartsWith("CX1200 CLOSE") == true)
                    {
                        trace.LogMsg(">>> CX1200 CLOSE");
                        trace.LogMsg("Disconnecting Pipe");
                        // CLOSE drops the client; after the 3-second pause the outer loop waits
                        // for the next connection.
                        myPipes.Disconnect();
                        break;
                    }
                    else if (strPipeRead.StartsWith("CX1200_GET_SERIAL") == true)
                    {
                        trace.LogMsg(">>> CX1200_GET_SERIAL");
                        // Answers the serial request with a fixed reply and leaves the read loop
                        // for the outer loop.
                        myPipes.Write("SERIAL_FOUND:1234567778899" + '\0');
                        break;
                    }

                    // Get data before we start job.  If copies = 1 then it is the proof print
                    else if (strPipeRead.StartsWith("CX1200 CHECK") == true)
                    {
                        // CHECK decides whether a job may start. Its stages run in order and each
                        // stage runs only while bCheckOK is still true, so the first stage that
                        // answers ends the checks. Every path writes exactly one reply.
                        int nCopies = 1;
                        bool bCheckOK = true;
                        trace.LogMsg(">>> CX1200 CHECK");
                        // Comma-separated fields after the command: 1 copies in job, 2 page
                        // length, 3 labels per page, 4 printer name, 5 proof copies. For example,
                        // "…CHECK,100,600,4,PrinterA,1" gives 100 copies, length 600, 4 labels per
                        // page and 1 proof copy.
                        string[] strValues = strPipeRead.Split(new char[] { ',' });
                        // Because we are watching the wait is not done at the drive.  Be tellojng the appservice to wait here
                        trace.LogMsg("RESET WATCHDOG CHECK");
                        watchdogTimer = 0;
                        // While a variable-data job's queue is still being watched, further CHECKs
                        // are passed with OK VAR and none of the checks below.
                        if (timerVariableData.Enabled)
                        {
                            trace.LogMsg("!! Variable Data Timer is running.  Must be doing a variable data job.  Send Back OK VAR");
                            trace.LogMsg("<<< CX1200 CHECK OK VAR");
                            myPipes.Write("CX1200 CHECK OK VAR" + '\0');
                            bCheckOK = false;
                        }
                        int nFactor = 0;
                     
                        // Each field is read only if the message has it. A bad number keeps the
                        // earlier value through ParsePipeInt, so a short message leaves the later
                        // fields as they were.
                        if (strValues.Length >= 6)
                        {
                            nCopies = ParsePipeInt(strValues[5], nCopies);
                        }
                        if (strValues.Length >= 5)
                        {
                            printer = strValues[4];
                            cx1200Status.PrinterName = printer;
                        }
                        if (strValues.Length >= 4)
                        {
                            nFactor = ParsePipeInt(strValues[3], nFactor);
                        }
                        if (strValues.Length >= 3)
                        {
                            nPageLength = ParsePipeInt(strValues[2], nPageLength);
                        }
                        if (strValues.Length >= 2)
                        {
                            nCopiesInJob = ParsePipeInt(strValues[1], nCopiesInJob);
                        }
                        // PipeField gives an empty string for a field the message lacks, so the
                        // log line never indexes past the array.
                        trace.LogMsg("CX1200 CHECK Params: " + PipeField(strValues, 1) + "," + PipeField(strValues, 2) + "," + PipeField(strValues, 3) + "," + PipeField(strValues, 4));
                        
                        // Set the Labels per page.
                        if (nFactor != 0) nLabelsPerPage = nFactor;
                        else nLabelsPerPage = 1;

                        // Check to see if Default Printers have been changed and update it
                        if (printer != Properties.Settings.Default.DefaultPrinter)
                        {
                            // A printer other than the default becomes the saved default, and
                            // HandleNewPrinter moves the host and the cartridge files to it before
                            // anything is checked.
                            trace.LogMsg("Printer (" + printer + ") changed from default (" + CX1200Test.Properties.Settings.Default.DefaultPrinter + ")");
                            cx1200Status.PrinterName = printer;
                            Properties.Settings.Default.DefaultPrinter = printer;
                            Properties.Settings.Default.Save();
                            HandleNewPrinter();
                        }
                        // Jobs for a file printer are passed with OK FILE, without supply checks.
                        if (IsPrinterSetToFile(printer) == true)
                        {
                            myPipes.Write("CX1200 CHECK OK FILE" + '\0');
                            trace.LogMsg("<<< CX1200 CHECK OK FILE");
                            bCheckOK = false;
                        }
                        if (bCheckOK == true)
                        {
                            // Check to ensure the printer is online
                            trace.LogMsg("CHECK:  Checking that the printer is online");
                            // An offline printer gets a warning and NOT OK. printerOnline reflects
                            // the poll worker's last read, which is at most about 10 seconds old.
                            if (printerOnline == false)
                            {
                                trace.LogMsg("!!!! Warning User " + myStringHandler.GetString("ErrorPrinterOffline"));
                                FormWarn fw = new FormWarn(myStringHandler.GetString("Warning"), myStringHandler.GetString("ErrorPrinterOffline"), true, "", "", "");
                                fw.TopLevel = true;
                                fw.TopMost = true;
                                backgroundWorkerWatchPipe.ReportProgress(10);
                                // Pauses for SleepWhenBringToFront milliseconds before the dialog
                                // is shown.
                                System.Threading.Thread.Sleep(CX1200Test.Properties.Settings.Default.SleepWhenBringToFront);
                                fw.ShowDialog();
                                myPipes.Write("CX1200 CHECK NOT OK" + '\0');
                                trace.LogMsg("<<< CX1200 CHECK NOT OK");
                                bCheckOK = false;
                            }
                        }
                        if (bCheckOK == true)
                        {
                            // Check to ensure all carts are installed and indicate the iage that is missing if one is
                            string strCartError = "";
                            trace.LogMsg("CHECK:  Checking to make sure all carts are installed");
                            // Fewer than four records means at least one color is missing. Each
                            // missing color is listed with its small image, and the job is
                            // refused.
                            if (myCarts.installedCartridges.Count != 4)
                            {
                                if (IsCartridgeInstalled(CartridgeType.CYAN) == false)
                                {
                                    // The image source is an embedded resource name that the
                                    // warning form's markup loads.
                                    strCartError += "<img src=\"CX1200Test.Bitmaps.InkLow_CyanSmall.png\"/>  <b>" + CartridgeType.CYAN.ToString() + " " + myStringHandler.GetString("CartridgeMissing") + "</b><br/>";
                                }
                                if (IsCartridgeInstalled(CartridgeType.MAGENTA) == false)
                                {
                                    strCartError += "<img src=\"CX1200Test.Bitmaps.InkLow_MagentaSmall.png\"/>  <b>" + CartridgeType.MAGENTA.ToString() + " " + myStringHandler.GetString("CartridgeMissing") + "</b><br/>";
                                }
                                if (IsCartridgeInstalled(CartridgeType.YELLOW) == false)
                                {
                                    strCartError += "<img src=\"CX1200Test.Bitmaps.InkLow_YellowSmall.png\"/>  <b>" + CartridgeType.YELLOW.ToString() + " " + myStringHandler.GetString("CartridgeMissing") + "</b><br/>";
                                }
                                if (IsCartridgeInstalled(CartridgeType.BLACK) == false)
                                {
                                    strCartError += "<img src=\"CX1200Test.Bitmaps.InkLow_BlackSmall.png\"/>  <b>" + CartridgeType.BLACK.ToString() + " " + myStringHandler.GetString("CartridgeMissing") + "</b><br/>";
                                }
                                backgroundWorkerWatchPipe.ReportProgress(10);
                                System.Threading.Thread.Sleep(CX1200Test.Properties.Settings.Default.SleepWhenBringToFront);
                                FormWarn fw = new FormWarn(myStringHandler.GetString("WarningCartsMissingTitle"), strCartError, true, "", "", "");
                                fw.TopMost = true;
                                fw.TopLevel = true;
                                fw.ShowDialog();
                                myPipes.Write("CX1200 CHECK NOT OK" + '\0');
                                // A refused job clears the copy count, so the Status tab goes back
                                // to Idle.
                                nCopiesInJob = 0;
                                trace.LogMsg("User decided to abort print");
                                trace.LogMsg("<<< CX1200 CHECK NOT OK");
                                bCheckOK = false;
                            }
                        }

                        if (bCheckOK == true)
                        {
                            // If // of Copies = 1 and this is the app sent then we have the proof so just write
                            // A warning should be indicated if copuies are great then samples
                            if ((CX1200Test.Properties.Settings.Default.RequireProof == true)&&(nCopies == 1))
                            {
                                // The proof check applies only when the RequireProof setting is on
                                // and the client sent 1 in field 5.
                                trace.LogMsg("CHECK: Checking if Proof was missing LastJobCopies: " + Properties.Settings.Default.LastJobCopies+ " Copies in Job: " + nCopiesInJob);
                                // A warning is shown when both this job and the last one have more
                                // than one copy, meaning no single-copy proof came in between. For
                                // example, LastJobCopies 10 after a start and a 100-copy job
                                // brings up the dialog.
                                if (nCopiesInJob > 1 && Properties.Settings.Default.LastJobCopies > 1)
                                {
                                    trace.LogMsg("!!!! Warning User " + myStringHandler.GetString("WarningNoProof"));
                                    FormWarn fw = new FormWarn(myStringHandler.GetString("WarningNoProofTitle"), myStringHandler.GetString("WarningNoProof"), false, myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"), "");
                                    fw.TopMost = true;
                                    fw.TopLevel = true;
                                    backgroundWorkerWatchPipe.ReportProgress(10);
                                    System.Threading.Thread.Sleep(CX1200Test.Properties.Settings.Default.SleepWhenBringToFront);
                                    DialogResult dr = fw.ShowDialog();
                                    // Yes asks the client to print a proof and sets the job to 1
                                    // copy; any other answer refuses the job.
                                    if (dr == DialogResult.Yes)
                                    {
                                        myPipes.Write("CX1200 CHECK PRINT PROOF" + '\0');
                                        trace.LogMsg("<<< CX1200 CHECK PRINT PROOF");
                                        nCopiesInJob = 1;
                                    }
                                    else
                                    {
                                        myPipes.Write("CX1200 CHECK NOT OK" + '\0');
                                        trace.LogMsg("<<< CX1200 CHECK NOT OK");
                                        nCopiesInJob = 0;
                                    }
                                    bCheckOK = false;
                                }
                            }
                            else
                            {
                                trace.LogMsg("CHECK: REQUIRE PROOF TURNED OFF");
                            }
                        }
                        // Check the toner level and ink the reaminign labels and stock used.  Warn if you are not going to make it.
                        if (bCheckOK == true)
                        {
                            // Dump all the values at the start to files.
                            string strWarning = "";
                            trace.LogMsg("CHECK:  Current Toner Levels");
                            // Logs the fill and coverage of every cartridge under the lock. A
                            // failure here is logged and does not stop the check.
                            try
                            {
                                lock (myCarts)
                                {
                                    foreach (XMLCartridge cart in myCarts.installedCartridges)
                                    {
                                        trace.LogMsg(cart.type.ToString() + " Fill: " + cart.currentFill.ToString());
                                        trace.LogMsg(cart.type.ToString() + " LastPrintCoverage: " + ((int)cart.lastPrintCoverage).ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                trace.LogMsg("Exception logging toner levels " + ex.Message);
                            }
                            int nPrintsRemainForJob = -1;
                            bool bWarn = false;
                            // A single-copy job passes without the supply checks.
                            if (nCopiesInJob == 1)
                            {
                                myPipes.Write("CX1200 CHECK OK" + '\0');
                                trace.LogMsg("<<< CX1200 OK");
                            }
                            else
                            {
                                trace.LogMsg("CHECK:  Checking toner levels");
                                lock (myCarts)
                                {
                                    // Calculate what is remaining in the job.  To do this we assume some amount of toner
                                    // is used for each print.  So take the toner left and divide by number of copies in the job
                                    // and check the result agsints greatest color so far.  This indicate how many prints will be done
                                    foreach (XMLCartridge cart in myCarts.installedCartridges)
                                    {
                                        trace.LogMsg(cart.type.ToString() + " Prints Remaining: " + cart.lastPrintsRem.ToString() + " Prints in Job: " + nCopiesInJob.ToString());
                                        // Ink needed is the copies times the coverage in 5% steps,
                                        // as a share of the cartridge capacity, rounded up. For
                                        // example, 500 copies at 10% coverage need 1000
                                        // five-percent pages, which is 25% of a 4000 capacity.
                                        double fivePerPagesInJob = nCopiesInJob * (cart.lastPrintCoverage / 5.00);
                                        double pagePercent = (fivePerPagesInJob / cart.fivePercentCap) * 100;
                                        int pagePercentReq = (int)Math.Ceiling(pagePercent);
                                        trace.LogMsg(cart.type.ToString() + " fivePerPagesInJob: " + fivePerPagesInJob + " nPercentNeeded: " + pagePercentReq);
                                        // A color is low when the prints it has left do not exceed
                                        // the job's copies; the low and the OK colors are both
                                        // listed in the message.
                                        if (cart.lastPrintsRem <= nCopiesInJob)
                                        {
                                            // Not Enought Ink.  Warn User
                                            if (Properties.Settings.Default.UseLabelsNotPages == true)
                                            {
                                                bWarn = true;
                                                strWarning += "<b>" + cart.type.ToString() + " " + myStringHandler.GetString("Low") + " (" + pagePercentReq + "% Required)</b>";
                                                strWarning += " <font color=\"Red\"> " + (cart.lastPrintsRem * nLabelsPerPage).ToString() + " " + myStringHandler.GetString("LabelsRemaining");
                                                strWarning += " , " + (nCopiesInJob * nLabelsPerPage).ToString() + " " + myStringHandler.GetString("LabelsInJob") + "</font><br/>";
                                            }
                                            else
                                            {
                                                bWarn = true;
                                                strWarning += "<b>" + cart.type.ToString() + " " + myStringHandler.GetString("Low") + " (" + pagePercentReq + "% Required)</b>";
                                                strWarning += " <font color=\"Red\"> " + cart.lastPrintsRem + " " + myStringHandler.GetString("PagesRemaining");
                                                strWarning += " , " + nCopiesInJob + " " + myStringHandler.GetString("PagesInJob") + "</font><br/>";
                                            }
                                            // nPrintsRemainForJob keeps the smallest remaining
                                            // count of all the low colors, which is what the
                                            // reduced-print choice offers.
                                            if (nPrintsRemainForJob == -1)
                                            {
                                                nPrintsRemainForJob = (int)cart.lastPrintsRem;
                                            }
                                            else if (cart.lastPrintsRem < nPrintsRemainForJob)
                                            {
                                                nPrintsRemainForJob = (int)cart.lastPrintsRem;
                                            }
                                        }
                                        else
                                        {
                                            if (Properties.Settings.Default.UseLabelsNotPages == true)
                                            {
                                                strWarning += "<b>" + cart.type.ToString() + " " + myStringHandler.GetString("Ok") + " (" + pagePercentReq + "% Required) </b><br/>";
                                            }
                                            else
                                            {
                                                strWarning += "<b>" + cart.type.ToString() + " " + myStringHandler.GetString("Ok") + " (" + pagePercentReq + "% Required) </b><br/>";
                                            }
                                        }
                                    }
                                }
                                // Next calculate if the job can finish based on the stock size.  We need the length in feet.
                                trace.LogMsg("CHECK: Checking Stock Levels");
                                string strCX1200PathFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPrint\CX1200.ini";
                                // The gap is the INI value, 50 by default, plus the GapFudgeFactor
                                // setting, as in the poll's stock charge.
                                uint gapLength = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "GapLength", 50, strCX1200PathFile);
                                gapLength = (uint)(gapLength + Properties.Settings.Default.GapFudgeFactor);
                                double dStockInJob = nCopiesInJob * (gapLength / 1200.00);
                                uint headerAdder;
                                uint footerAdder;
                                string strPTPrintFile = GetPTPrintInstallLocation() + @"\PTPrint.ini";
                                // Target mode is decided the same way as in UpdateDataFromXML and
                                // picks the same header and footer lengths.
                                int nFixedDie = GetPrivateProfileInt("Array", "Using Fixed Die", 0, strPTPrintFile);
                                int nProofMode = GetPrivateProfileInt("Preferences", "Use Fixed Die", 0, strPTPrintFile);
                                int headerFudge;
                                int footerFudge;
                                if ((nFixedDie == 0) || (nProofMode == 1))
                                {
                                    trace.LogMsg("Header and Footer varialbe because we are NOT in Target Mode " + strPTPrintFile);
                                    headerFudge = Properties.Settings.Default.HeaderFudgeFactor;
                                    footerFudge = Properties.Settings.Default.FooterFudgeFactor;
                                    // Variables for User to change
                                    if (nCopiesInJob == 1)
                                    {
                                        headerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankProof", 3, strCX1200PathFile);
                                        footerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLengthProof", 3, strCX1200PathFile);
                                    }
                                    else
                                    {
                                        headerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankHeader", 6, strCX1200PathFile);
                                        footerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLength", 6, strCX1200PathFile);
                                    }
                                }
                                else
                                {
                                    trace.LogMsg("Header and Footer fixed because we are in Target Mode " + strPTPrintFile);
                                    headerFudge = 0;
                                    footerFudge = 0;
                                    headerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "TargetModeHeader", 3, strCX1200PathFile);
                                    footerAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "TargetModeFooter", 3, strCX1200PathFile);
                                }
                                //LOG
                                trace.LogMsg("copies: " + nCopiesInJob + " headerAdder: " + headerAdder + " footerAdder: " + footerAdder + " ini File: " + strCX1200PathFile);
                                // A header of 128 means no header, as in the poll's stock charge.
                                if (headerAdder == 128)
                                {
                                    trace.LogMsg("headerAdder is 128 set header to 0: ");
                                    headerAdder = 0;
                                    headerFudge = 0;
                                }
                                // A footer of 128 is counted as 1, with no fudge.
                                if (footerAdder == 128)
                                {
                                    trace.LogMsg("footerAdder is 128 set header to 0: ");
                                    footerAdder = 1;
                                    footerFudge = 0;
                                }

                                // Stock needed is copies × page length / 1200, plus copies × gap /
                                // 1200, plus the header and footer. For example, 100 copies at
                                // length 600 with a gap of 50 and 6 + 6 gives 50 + 4.17 + 12 =
                                // 66.17 ft.
                                dStockInJob = ((double)nCopiesInJob * nPageLength) / 1200.00;
                                dStockInJob += (nCopiesInJob * (gapLength / 1200.00));
                                dStockInJob += headerAdder + headerFudge;
                                dStockInJob += footerAdder + footerFudge;
                                trace.LogMsg("Stock In Job: " + dStockInJob + "ft = " + (nCopiesInJob * (gapLength / 1200.00)) + " ft + " + (headerAdder + headerFudge) + " ft + " + (footerAdder + footerFudge) + " ft + ");
                                trace.LogMsg("Stock Remaining: " + myCarts.stockRemaining + "ft, Stock in Job: " + dStockInJob + "ft");
                                // Pages the stock can still hold: stock minus header and footer,
                                // divided by one page plus its gap. For example, 1000 ft with a
                                // header and footer of 6 each, length 600 and gap 50 gives 988 /
                                // 0.5417 ≈ 1824 pages.
                                uint nStockInPages = (uint)((myCarts.stockRemaining - headerAdder - footerAdder) / (((double)nPageLength + (double)gapLength) / 1200.00));
                                trace.LogMsg("Stock Remaining Pages: " + nStockInPages);

                                // Stock is low when the job needs more than the stock left minus a
                                // 15 ft reserve; the reserve is taken off the amount shown as
                                // remaining too.
                                if (dStockInJob > (myCarts.stockRemaining - 15))
                                {
                                    if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
                                    {
                                        bWarn = true;
                                        strWarning += "<b>" + myStringHandler.GetString("StockWarning");
                                        // Amounts are shown in feet or metres by the CurrentUnits
                                        // setting, with the same 15 ft reserve taken off.
                                        strWarning += "</b> <font color=\"Red\"> " + (myCarts.stockRemaining - 15).ToString() + " ft " + myStringHandler.GetString("Remaining");
                                        strWarning += " , " + dStockInJob.ToString("N0") + " ft " + myStringHandler.GetString("Required") + "</font><br/>";
                                    }
                                    else
                                    {
                                        bWarn = true;
                                        strWarning += "<b>" + myStringHandler.GetString("StockWarning");
                                        strWarning += "</b> <font color=\"Red\"> " + (((myCarts.stockRemaining - 15) * .3048)).ToString() + " m " + myStringHandler.GetString("Remaining");
                                        strWarning += " , " + (dStockInJob * .3048).ToString("N0") + " m " + myStringHandler.GetString("Required") + "</font><br/>";
                                    }
                                    // A stock shortfall can lower the reduced count below what the
                                    // ink allows.
                                    if (nPrintsRemainForJob == -1)
                                    {
                                        nPrintsRemainForJob = (int)nStockInPages;
                                    }
                                    else if (nStockInPages < nPrintsRemainForJob)
                                    {
                                        nPrintsRemainForJob = (int)nStockInPages;
                                    }
                                }
                                // Setup and send warn dialog
                                // However just the user to warn then allow the print process
                                if (bWarn)
                                {
                                    // Log First
                                    trace.LogMsg("!!!! Warning User " + strWarning);
                                    string strWarnFull;
                                    string strWarnCut;
                                    // Use labels not pagaes
                                    if (CX1200Test.Properties.Settings.Default.UseLabelsNotPages == true)
                                    {
                                        // In label mode the reduced and full counts are multiplied
                                        // by labels per page, and a negative reduced count is
                                        // shown as 0.
                                        int nPrintsForJob = nPrintsRemainForJob * nLabelsPerPage;
                                        if (nPrintsForJob < 0) nPrintsForJob = 0;
                                        strWarnFull = myStringHandler.GetString("PrintAll") + "(" + (nCopiesInJob * nLabelsPerPage).ToString() + ")";
                                        strWarnCut = myStringHandler.GetString("PrintReducedAmount") + "(" + nPrintsForJob.ToString() + ")";
                                        // The template's %btn%, %labels% and %type% are filled
                                        // with the reduced button text, the reduced count and the
                                        // unit word.
                                        strWarning += "<br/>" + myStringHandler.GetString("DoYouWantToContinue2").Replace("%btn%", "\"" + myStringHandler.GetString("PrintReducedAmount") + "\"").Replace("%labels%", nPrintsForJob.ToString()).Replace("%type%", myStringHandler.GetString("labels"));
                                    }
                                    else
                                    {
                                        int nPrintsForJob = nPrintsRemainForJob;
                                        if (nPrintsForJob < 0) nPrintsForJob = 0;
                                        strWarnFull = myStringHandler.GetString("PrintAll") + "(" + nCopiesInJob.ToString() + ")";
                                        strWarnCut = myStringHandler.GetString("PrintReducedAmount") + "(" + nPrintsForJob.ToString() + ")";
                                        strWarning += "<br/>" + myStringHandler.GetString("DoYouWantToContinue2").Replace("%btn%", "\"" + myStringHandler.GetString("PrintReducedAmount") + "\"").Replace("%labels%", nPrintsForJob.ToString()).Replace("%type%", myStringHandler.GetString("pages"));
                                    }
                                    strWarning += "<br/><br/>" + myStringHandler.GetString("NotePrintQuality").Replace("%BUTTON%", myStringHandler.GetString("PrintAll")) + "<br/>";
                                    backgroundWorkerWatchPipe.ReportProgress(10);
                                    System.Threading.Thread.Sleep(CX1200Test.Properties.Settings.Default.SleepWhenBringToFront);
                                    // The warning offers three buttons: print all, abort, and
                                    // print the reduced count.
                                    FormWarn fw = new FormWarn(myStringHandler.GetString("WarningSuppliesLowTitle"), strWarning, false, strWarnFull, myStringHandler.GetString("Abort"), strWarnCut);
                                    fw.TopMost = true;
                                    fw.TopLevel = true;
                                    DialogResult dr = fw.ShowDialog();
                                    // Yes prints everything and Ignore prints the reduced count.
                                    // Any other result aborts and clears the job count.
                                    if (dr == DialogResult.Yes)
                                    {
                                        myPipes.Write("CX1200 CHECK OK" + '\0');
                                        trace.LogMsg("User decided to ignore warning");
                                        trace.LogMsg("<<< CX1200 CHECK OK");
                                    }
                                    else if (dr == DialogResult.Ignore)
                                    {
                                        // The reduced count is appended right after COPIES with no
                                        // separator. For example, 250 prints gives "…CHECK OK
                                        // COPIES250". This reply sends pages, not labels.
                                        myPipes.Write("CX1200 CHECK OK COPIES" + nPrintsRemainForJob.ToString() + '\0');
                                        trace.LogMsg("User decided to print " + nPrintsRemainForJob + " pages");
                                        trace.LogMsg("<<< CX1200 CHECK OK COPIES");
                                    }
                                    else
                                    {
                                        myPipes.Write("CX1200 CHECK NOT OK" + '\0');
                                        nCopiesInJob = 0;
                                        trace.LogMsg("User decided to abort print");
                                        trace.LogMsg("<<< CX1200 CHECK NOT OK");
                                    }
                                }
                                else
                                {
                                    // With no low supply the job is passed with OK.
                                    myPipes.Write("CX1200 CHECK OK" + '\0');
                                    trace.LogMsg("<<< CX1200 OK");
                                }
                            }
                        }
                    }
                    // Signal New Job
                    // Get data before we start job.  If copies = 1 then it is the proof print
                    else if (strPipeRead.StartsWith("CX1200 NEWJOB") == true)
                    {
                        // NEWJOB records a job that is starting, so that its pages and stock can
                        // be tracked, and answers with NEWJOB OK.
                        trace.LogMsg(">>> CX1200 NEWJOB found ");
                        trace.LogMsg("RESET WATCHDOG CHECK");
                        watchdogTimer = 0;
                        // Fields: 1 copies in job, 2 page length, 3 labels per page, 4 printer
                        // name. Fields that are missing or bad keep their previous values.
                        string[] strValues = strPipeRead.Split(new char[] { ',' });
                        int nPageLabelsPerPage = 0;
                        if (strValues.Length >= 5)
                        {
                            printer = strValues[4];
                            cx1200Status.PrinterName = printer;
                        }
                        if (strValues.Length >= 4)
                        {
                            nPageLabelsPerPage = ParsePipeInt(strValues[3], nPageLabelsPerPage);
                        }
                        if (strValues.Length >= 3)
                        {
                            nPageLength = ParsePipeInt(strValues[2], nPageLength);
                        }
                        if (strValues.Length >= 2)
                        {
                            nCopiesInJob = ParsePipeInt(strValues[1], nCopiesInJob);
                        }
                        trace.LogMsg("CX1200 NEWJOB Params: " + PipeField(strValues, 1) + "," + PipeField(strValues, 2) + "," + PipeField(strValues, 3) + "," + PipeField(strValues, 4));
                        
                        // Check to see if Default Printers have been changed and update it
                       
                        if (printer != CX1200Test.Properties.Settings.Default.DefaultPrinter)
                        {
                            // As in CHECK, a different printer becomes the saved default, and its
                            // host and files are switched before the job is recorded.
                            trace.LogMsg("Printer (" + printer + ") changed from default (" + CX1200Test.Properties.Settings.Default.DefaultPrinter + ")");
                            cx1200Status.PrinterName = printer;
                            CX1200Test.Properties.Settings.Default.DefaultPrinter = printer;
                            CX1200Test.Properties.Settings.Default.Save();
                            HandleNewPrinter();
                        }

                        // Set the Labels per page.
                        if (nPageLabelsPerPage != 0) nLabelsPerPage = nPageLabelsPerPage;
                        else nLabelsPerPage = 1;
                        bool bJobOK = true;
                        // File printer jobs are not tracked: no start counter, no header charge
                        // and no saved last-job values.
                        if (IsPrinterSetToFile(printer) == false)
                        {
                            // Tells the next poll to charge this job's header and footer once the
                            // page counter moves.
                            jobStarting = true;
                            // Save info to registry in case we are closed
                            Properties.Settings.Default.LastJobCopies = nCopiesInJob;
                            Properties.Settings.Default.LastJobLabelsPerPage = nLabelsPerPage;
                            Properties.Settings.Default.LastJobPageLength = nPageLength;
                            Properties.Settings.Default.Save();
                            dwCurrentPage = 0;
                            // The job's page count starts from the saved counter, which the poll
                            // keeps equal to the printer's counter.
                            dwInitialPage = (uint)myCarts.nPagesOnPrinter;
                        }
                        trace.LogMsg("CX1200 NEWJOB Finished");
                        // switch to status screen
                        backgroundWorkerWatchPipe.ReportProgress(2);
                        if (bJobOK == true)
                        {
                            backgroundWorkerWatchPipe.ReportProgress(75);
                            // In variable-data mode the queue start file is sent once per run of
                            // the queue watch; a NEWJOB while the timer runs only logs.
                            if (CX1200Test.Properties.Settings.Default.EnableVariableDataMode)
                            {
                                if (!timerVariableData.Enabled)
                                {
                                    trace.LogMsg("!! Send Variable Data Start !!");
                                    nVariableDataCounter = 0;
                                    // Progress 78 starts timerVariableData from the UI thread,
                                    // because ProgressChanged runs on the thread that started the
                                    // worker.
                                    backgroundWorkerWatchPipe.ReportProgress(78);
                                    SetQueuePagesStart();
                                }
                                else
                                {
                                    trace.LogMsg("!! Variable Data timer already started !!");
                                }
                            }
                            // The fuser setting is sent for every job, before the client hears
                            // NEWJOB OK.
                            SetFuserOverride();
                            myPipes.Write("CX1200 NEWJOB OK" + '\0');
                            trace.LogMsg("<<< CX1200 NEWJOB OK");
                        }
                        else
                        {
                            myPipes.Write("CX1200 NEWJOB NOT OK" + '\0');
                            nCopiesInJob = 0;
                            trace.LogMsg("<<< CX1200 NEWJOB NOT OK");
                        }
                    }
                    // Waits 3 seconds after every message before reading the next one.
                    Thread.Sleep(3000);
                }
                Thread.Sleep(3000);
            }
        }
        /// <summary>
        /// Sends the queue stop file raw to the default printer, ending a variable-data run. A
        /// failed send is logged and swallowed.
        /// </summary>
        private void SetQueuePagesEnd()
        {
            trace.LogMsg("SetQueuePagesEnd");
            
            // Turn Off
            trace.LogMsg("SetQueuePagesStop");
            PrintLabel myLabel = new PrintLabel();
            myLabel.sPrinter = CX1200Test.Properties.Settings.Default.DefaultPrinter;
            myLabel.sFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPrint\" + @"\qpstop.pjl";
            trace.LogMsg("Sending file " + myLabel.sFile);
            try
            {
                myLabel.PrintRawFile("CX1200 QE");
            }
            catch (Exception e)
            {
                trace.LogError("Exception Sending file " + myLabel.sFile + "  " + e.Message);
            }
            trace.LogMsg("SetQueuePagesStop Sent");

        }
        /// <summary>
        /// Sends the queue start file raw to the default printer at the start of a variable-data
        /// run. A failed send is logged and swallowed.
        /// </summary>
        private void SetQueuePagesStart()
        {
            trace.LogMsg("SetQueuePagesStart");
            PrintLabel myLabel = new PrintLabel();
            myLabel.sPrinter = CX1200Test.Properties.Settings.Default.DefaultPrinter;
            myLabel.sFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPrint\" + "qpstart.pjl";
            trace.LogMsg("Sending file " + myLabel.sFile);
            try
            {
                myLabel.PrintRawFile("CX1200 QS");
            }
            catch (Exception e)
            {
                trace.LogError("Exception Sending file " + myLabel.sFile + "  " + e.Message);
            }
            trace.LogMsg("SetQueuePagesStart Sent");
        }
        /// <summary>
        /// Sends a fixed byte command to the default printer that carries one adjustable value: 5
        /// when the media reads as glossy, plus the FuserBoost setting.
        /// </summary>
        private void SetFuserOverride()
        {
            int specialDV = 0;
            byte checksum = 0;
            byte[] buffer = new byte[] {0xA5, 0, 0x10, 0x80, 0xA4, 0x5B, 0xA4, 0x5B, 0x10,
							            0xEF, 0xA4, 0x5B, 0x11, 0xEE, 0, 0xFF, 0x13, 0xEC, 
							            0x2E, 0xA5,	0, 0x0F, 0x50, 0xE0, 0xEB,
							            0, 0, 0xC1,	0xF8, 6, 0, 2, 0,
							            0x0B, 0x01, 0x05, 0};

            // Get Factor if not plain.
            if( (cx1200Status.MPFeederType == "Glossy") || ( cx1200Status.MPFeederType == "Custom Type 5" && cx1200Status.CustomType5=="Glossy" ) )
            {
                // Glossy counts either as the feeder type itself, or as Custom Type 5 when that
                // type is set to glossy.
                trace.LogMsg("SetFuserOverride glossy");
                specialDV = 5;
            }
            specialDV += Properties.Settings.Default.FuserBoost;
            // The value goes into byte 35 and is cast to a byte, so values above 255 wrap.
            buffer[35] = (byte)specialDV;
            // The checksum makes bytes 31 to 36 add up to 0 modulo 256. For example, if bytes 31
            // to 35 add up to 0x1A, then 0xFF - 0x1A + 1 = 0xE6 goes into byte 36.
            for (int I = 31; I < 36; I++)
            {
                checksum += buffer[I];
            }
            checksum = (byte)(0xFF - checksum);
            checksum = (byte)(checksum + 0x01);
            buffer[36] = checksum;
            trace.LogMsg("SetFuserOverride called: " + specialDV.ToString() + ", " + checksum.ToString());
            // The bytes are copied to unmanaged memory for the raw send, and that memory is freed
            // after the call.
            IntPtr pPrinterBuffer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(buffer.Length);
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, pPrinterBuffer, buffer.Length);
            PrintLabel.SendBytesToPrinter("FO", CX1200Test.Properties.Settings.Default.DefaultPrinter, pPrinterBuffer, buffer.Length);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pPrinterBuffer);
            trace.LogMsg("FuserOverride Sent");
        }
        /// <summary>
        /// Runs on the UI thread and acts only on progress 2 (a job started) and 78 (start the
        /// variable-data timer).
        /// </summary>
        private void backgroundWorkerWatchPipe_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if(e.ProgressPercentage==2)
            {
                // Disable quote tool once print has begun
                if (ctrlQuoteTool1 != null)
                {
                    ctrlQuoteTool1.SetAllowQuote(false);
                }
                // Switches to the Status tab unless the user is on the Batch tab.
                if (tabControl1.SelectedTab != tabItemBatch) tabControl1.SelectedTab = tabItemStatus;
            }
            if (e.ProgressPercentage == 78)
            {
                trace.LogMsg("Starting Variable Data Timer");
                timerVariableData.Start();
            }
        }
        private void backgroundWorkerWatchPipe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            trace.LogMsg("!!!! backgroundWorkerWatchPipe stopped");
        }
        private void backgroundWorkerUpdateXML_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            trace.LogMsg("Form Closed");
        }

        /// <summary>
        /// Applies the printer chosen in the combo box. For a network port it sets the host, the
        /// cartridge files, the label and the saved default; it returns quietly if the printer info
        /// cannot be read.
        /// </summary>
        private void SetPrinter()
        {
            CX1200Test.PrinterSettings printerSettings = new PrinterSettings();
            PrinterSettings.PRINTER_INFO_2 pi2 = new PrinterSettings.PRINTER_INFO_2();

            if (printerSettings.GetPrinterInfo(comboBoxExPrinter.SelectedItem.ToString(), ref pi2) == false) return;

            // A USB port only changes the label; the printer, host and saved default stay as they
            // were.
            if (pi2.pPortName.StartsWith("USB") == true)
            {
                labelXPrinterAddress.Text = myStringHandler.GetString("on") + " USB";
            }
            else
            {
                string sIp;
                if (pi2.pPortName.StartsWith("IP_")) sIp = pi2.pPortName.Remove(0, 3);
                else if (pi2.pPortName.StartsWith("http://")) sIp = pi2.pPortName.Remove(0, 7);
                else sIp = pi2.pPortName;
                printer = comboBoxExPrinter.SelectedItem.ToString();
                SetHostName(sIp);
                labelXPrinterAddress.Text = myStringHandler.GetString("on") + " " + sIp;
                cx1200Status.PrinterName = comboBoxExPrinter.SelectedItem.ToString();
                CX1200Test.Properties.Settings.Default.DefaultPrinter = comboBoxExPrinter.SelectedItem.ToString();
                CX1200Test.Properties.Settings.Default.Save();
            }
        }
        private void comboBoxExPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPrinter();
        }
        /// <summary>
        /// Lists the document names of the jobs queued for one printer, using WMI. A WMI print job
        /// Name has the form "printer, job id", so the part before the first comma is compared with
        /// the printer name, ignoring case.
        /// </summary>
        public static System.Collections.Specialized.StringCollection GetPrintJobsCollection(string printerName)
        {
            System.Collections.Specialized.StringCollection queue = new System.Collections.Specialized.StringCollection();

            string Query = "SELECT * FROM Win32_PrintJob";
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(Query);
            System.Management.ManagementObjectCollection coll = searcher.Get();

            foreach (System.Management.ManagementObject job in coll)
            {
                string str = job.Properties["Name"].Value.ToString();
                string[] split = str.Split(new char[] { ',' });
                string byPrinter = split[0];
                string fileName = job.Properties["Document"].Value.ToString();
                if (string.Compare(byPrinter,printerName,true)==0)
                {
                    queue.Add(fileName);
                }
            }
            coll.Dispose();
            searcher.Dispose();
            return queue;
        }
        /// <summary>
        /// Ends a variable-data run once the queue has been empty long enough. Each tick with an
        /// empty queue adds one to the counter, and any queued job sets it back to 0. Because of
        /// the post-increment, with an idle time of 5 the stop is sent on the seventh empty tick in
        /// a row.
        /// </summary>
        private void timerVariableData_Tick(object sender, EventArgs e)
        {
            System.Collections.Specialized.StringCollection fileNames = GetPrintJobsCollection(CX1200Test.Properties.Settings.Default.DefaultPrinter);
           
            trace.LogMsg("Variable DATA TIMER " + fileNames.Count + " docs in Q, Counter: " + nVariableDataCounter);
            if (fileNames.Count <= 0)
            {
                if (nVariableDataCounter++ > Properties.Settings.Default.VariableDataIdleTime)
                {
                    trace.LogMsg("Variable DATA Queue Clear send End");
                    SetQueuePagesEnd();
                    timerVariableData.Stop();
                }
            }
            else
            {
                if (nVariableDataCounter != 0)
                {
                    trace.LogMsg("Variable DATA Counter Reset");
                    nVariableDataCounter = 0;
                }
            }
        }
        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Parses an integer from a pipe field using English number rules. Surrounding white space
        /// is allowed, and anything else that does not parse returns defaultValue; for example
        /// "abc" gives the default.
        /// </summary>
        private static int ParsePipeInt(string value, int defaultValue)
        {
            int result;
            if (int.TryParse(value, NumberStyles.Integer, new CultureInfo("en-US"), out result)) return result;
            return defaultValue;
        }
        /// <summary>
        /// Returns the field at index, or an empty string when the message is shorter, for log
        /// lines.
        /// </summary>
        private static string PipeField(string[] values, int index)
        {
            return (index < values.Length) ? values[index] : "";
        }
        /// <summary>
        /// Case-insensitive search for a registry value name.
        /// </summary>
        bool ValueNameExists(string[] valueNames, string valueName)
        {
            foreach (string strTemp in valueNames)
            {
                if (strTemp.ToLower() == valueName.ToLower())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Finds the print program's install folder by scanning the machine's Uninstall keys for a
        /// DisplayName with the prefix in the code. It returns an empty string when none matches,
        /// which leaves the INI path relative and its values at their defaults.
        /// </summary>
        private string GetPTPrintInstallLocation()
        {
            string sReturn = "";
            // Read Uninstall key look for PTPrint and return the install path
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey uns = rk.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            String[] sSnms = uns.GetSubKeyNames();
            foreach (String s in sSnms)
            {
                Microsoft.Win32.RegistryKey uninstallKey = uns.OpenSubKey(s);
                if (ValueNameExists(uninstallKey.GetValueNames(), "DisplayName"))
                {
                    // Only keys that have a DisplayName are read; the first match wins.
                    if (uninstallKey.GetValue("DisplayName").ToString().StartsWith("PTPrint"))
                    {
                        sReturn = uninstallKey.GetValue("InstallLocation").ToString();
                        break;
                    }
                }
                uninstallKey.Close();
            }
            uns.Close();
            return sReturn;
        }

        private void panelExStatusMode_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the window title for the chosen tab. The Status tab has no branch here, because
        /// UpdateStatus writes its title on each tick.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (tabControl1.SelectedTab == tabItemCarts)
            {
                labelXMain.Text = myStringHandler.GetString("Cartridges");
            }
            else if (tabControl1.SelectedTab == tabItemContact)
            {
                labelXMain.Text = myStringHandler.GetString("ContactTechSupport");
            }
            else if (tabControl1.SelectedTab == tabItemCost)
            {
                labelXMain.Text = myStringHandler.GetString("QuoteTool");
            }
            else if (tabControl1.SelectedTab == tabItemOffsets)
            {
                labelXMain.Text = myStringHandler.GetString("Options");
                // Opening the Options tab collapses all of its sections.
                ctrlOptions1.CollapseAll();
            }

            else if (tabControl1.SelectedTab == tabItemBatch)
            {
                labelXMain.Text = myStringHandler.GetString("BatchMode");
            }
        }

        private void buttonXRefresh_Click(object sender, EventArgs e)
        {
        }
        private void labelXPrinterAddress_Click(object sender, EventArgs e)
        {
            
        }

        private void labelXTotalPagesPrinted_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Added this because we could leave the screen open and not know if the program crashed or was idle.  
        /// This will self close afetr 20 minutes if no activity is seen.
        /// So we get activity if we recived events on the named pipe or data on the status file from pplot
        /// In wither case the watchdog timer is rsetaer in the main watch loop.
        /// I set this up so that we could see in the user log when there is no acitivty which might be useful in debugging a job refusing to print
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerIdleWatchdog_Tick(object sender, EventArgs e)
        {
            // A setting of 0 turns the watchdog off completely, and the counter stops too.
            if (Properties.Settings.Default.AutoShutdownAfterMin == 0) return;
            watchdogTimer++;
            // Ticks come every 10 seconds, so six ticks make one minute. For example, 30 ticks
            // gives 5; the form closes once that reaches the AutoShutdownAfterMin setting.
            ulong nMinWatch = (ulong)watchdogTimer / 6;
            if (nMinWatch >= Properties.Settings.Default.AutoShutdownAfterMin)
            {
                trace.LogMsg("WATCHDOG Expired  No Activity for " + Properties.Settings.Default.AutoShutdownAfterMin + " min");
                Close();
            }
            // Each milestone holds for six ticks, so its message is logged on each tick within
            // that minute.
            if (nMinWatch == 5)
            {
                trace.LogMsg("WATCHDOG NO Activity for 5 min");
            }
            else if (nMinWatch == 20)
            {
                trace.LogMsg("WATCHDOG NO Activity for 20 min");
            }
            else if (nMinWatch == 40)
            {
                trace.LogMsg("WATCHDOG NO Activity for 40 min");
            }
            else if (nMinWatch == 60)
            {
                trace.LogMsg("WATCHDOG NO Activity for 60 min");
            }
            else if (nMinWatch == 120)
            {
                trace.LogMsg("WATCHDOG NO Activity for 2 hours");
            }
            else if (nMinWatch == 180)
            {
                trace.LogMsg("WATCHDOG NO Activity for 3 hours");
            }

        }
    }
}
