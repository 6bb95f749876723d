/*
 * Lets a user view and change printer settings kept in CX1200.ini, in PTPrint.ini (located through
 * the registry) and in the application's Settings, and sends some of them straight to the printer
 * through the shared CX1200StatusReader. Load fills the controls from those three sources and only
 * then sets fLoaded, so handlers that must ignore the initial fill can tell it apart from user
 * changes. The Set buttons turn the shown values back into stored units (tenths of millimetres,
 * inches, or header lengths less PrinterInternalHeader) and write them with the Win32 profile
 * functions; header, footer and target-mode writes are then read back and compared. The four
 * expandable panels behave as an accordion, and language or unit changes are saved to Settings and
 * refresh the text or the offset fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.DotNetBar;

namespace CX1200Test
{
    public partial class CtrlOptions : UserControl
    {
        /// <summary>
        /// Shared string lookup used for every translated caption; UpdateStrings and the error
        /// messages read from it.
        /// </summary>
        private StringHandlerST myStringHandler;
        private TracerST trace;
        /// <summary>
        /// False until the last step of CtrlOptions_Load; checkBoxXNoProof_CheckedChangedEx checks
        /// it so that setting the box from Settings during Load neither prompts nor saves.
        /// </summary>
        private bool fLoaded;
        /// <summary>
        /// Shared printer link; page length, gap, footer, header and target offset commands all go
        /// out through this one instance.
        /// </summary>
        private CX1200StatusReader cx1200Status;

        public CtrlOptions()
        {
            // InitializeComponent must run first, because every later step and every handler
            // touches the designer-created controls.
            InitializeComponent();
            Title = "";
            fLoaded = false;

            // Both helpers are singletons, so this control shares its strings and its trace log
            // with the rest of the program.
            myStringHandler = StringHandlerST.Instance;
            trace = TracerST.Instance;

            cx1200Status = CX1200StatusReader.Instance;
        }

        public string Title { get; set; }

        /// <summary>
        /// Rewrites every caption from the string handler and rebuilds the unit and fuser-boost
        /// lists, so it can run again after a language change without adding duplicate entries.
        /// </summary>
        public void UpdateStrings()
        {
            ////Unit
            labelXUnits.Text = myStringHandler.GetString("Units");
            //Header and Footer
            expandablePanel2.TitleText = myStringHandler.GetString("HeaderFooter");
            //Language
            labelX1.Text = myStringHandler.GetString("Language");
            //Stretch Calibration
            expandablePanel1.TitleText = myStringHandler.GetString("StretchCalibration");
            buttonXSetStretch.Text = myStringHandler.GetString("Set");
            labelXStretchCalLabel.Text = myStringHandler.GetString("CalibrationValue");
            buttonXCalibrateStretch.Text = myStringHandler.GetString("PrintCalibration");
            //Advanced
            expandablePanel3.TitleText = myStringHandler.GetString("Advanced");
            labelXHeaderLength.Text = myStringHandler.GetString("NEW_HeaderLength");
            labelXFooterLength.Text = myStringHandler.GetString("NEW_FooterLength");
            labelXProofHeader.Text = myStringHandler.GetString("NEW_ProofHeaderLength");
            labelXProofFooter.Text = myStringHandler.GetString("NEW_ProofFooterLength");
            labelXManualPageLength.Text = myStringHandler.GetString("ManualPageLength");
            labelXFuserBoost.Text = myStringHandler.GetString("NEW_FuserTemp");

            // The fuser list is cleared and refilled in index order 0 Low, 1 Normal, 2 High; that
            // order must match the index-times-five mapping in
            // comboBoxExFuserTemp_SelectedIndexChanged.
            comboBoxExFuserBoost.Items.Clear();
            comboBoxExFuserBoost.Items.Add(myStringHandler.GetString("Low"));
            comboBoxExFuserBoost.Items.Add(myStringHandler.GetString("NEW_Normal"));
            comboBoxExFuserBoost.Items.Add(myStringHandler.GetString("NEW_High"));
            comboBoxExUnits.Items.Clear();
            comboBoxExUnits.Items.Add(myStringHandler.GetString("English"));
            comboBoxExUnits.Items.Add(myStringHandler.GetString("Metric"));
            // Unit index 0 is English and 1 is Metric. Assigning the index here can raise
            // comboBoxExUnits_SelectedIndexChanged, which saves the units and reloads the offset
            // fields.
            comboBoxExUnits.SelectedIndex = CX1200Test.Properties.Settings.Default.CurrentUnits;

            try
            {
                // The stored boost is a multiple of five, so dividing by five gives the list
                // index: 0 → Low, 5 → Normal, 10 → High.
                comboBoxExFuserBoost.SelectedIndex = CX1200Test.Properties.Settings.Default.FuserBoost / 5;
            }
            catch
            {
                // A stored value that yields an index the list rejects, such as 20 → 4, ends up
                // here and falls back to Normal.
                comboBoxExFuserBoost.SelectedIndex = 1;
            }

            //Target Mode Offset
            buttonXSetTargetOffset.Text = myStringHandler.GetString("Set");
            expandablePanel4.TitleText = myStringHandler.GetString("TargetModeOffset");
            checkBoxXEnableTargetMode.Text = myStringHandler.GetString("TargetEnableMode");

            buttonXSetManualLength.Text = myStringHandler.GetString("Set");
            buttonXSetAll.Text = myStringHandler.GetString("Set");
            checkBoxXNoProof.Text = myStringHandler.GetString("RequireProofPrint");
        }

        #region imports

        //KERNEL32.DLL
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileIntA")]
        private static extern int GetPrivateProfileInt(string sectionName, string keyName, int defaultVal, string fileName);

        /// <summary>
        /// Writes one key into an INI file, creating the section or key if it is missing; the
        /// handlers never look at the return value and instead read the key back to check it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", SetLastError = true)]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads a key as text into the caller's buffer, returning lpDefault when the key or file
        /// is absent; it is used for the horizontal offset because that value has a fractional
        /// part.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Ansi)]
        static extern uint GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           System.Text.StringBuilder lpReturnedString,
           uint nSize,
           string lpFileName);

       
        #endregion

        /// <summary>
        /// Loads the vertical target offset from CX1200.ini and the horizontal offset from
        /// PTPrint.ini and shows both in the current units. The target offset is stored as an
        /// integer count of tenths of a millimetre, and the horizontal offset as inches in en-US
        /// text.
        /// </summary>
        public void UpdateTargetOffsets()
        {
            string PTPrintIniFile = GetPTPrintInstallLocation() + "\\" + "PTPrint.ini";
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";

            //Get the target offset setting
            int targetOffsetTenths = GetPrivateProfileInt("CX1200_SETTINGS", "TargetOffset", 0, CX1200IniFile);
            // Tenths to millimetres, for example 254 → 25.4 mm.
            double targetOffset = targetOffsetTenths / 10.0;
            doubleInputTargetOffset.Value = targetOffset;

            //Get the horz offset setting
            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            GetPrivateProfileString("Array", "Center Offset", "0.0", sb, 256, PTPrintIniFile);
            string horzOffsetString = sb.ToString();
            double HorzOffset = 0.0;
            try
            {
                // Parsing with en-US means a '.' decimal point is expected whatever the user's
                // locale; text that cannot be parsed leaves the offset at 0.0.
                HorzOffset = Convert.ToDouble(horzOffsetString, m_EnglishCulture);
            }
            catch (Exception)
            {
            }

            // English display: the horizontal inches are shown as they are and the millimetre
            // target is divided by 25.4, so 25.4 mm shows as 1.00 in, with a step of 0.01.
            if (Properties.Settings.Default.CurrentUnits == (int)InputValueST.UNIT.EN)
            {
                doubleInputHorzOffset.Value = HorzOffset; 
                doubleInputTargetOffset.Value = targetOffset / 25.4;
                labelHorzOffsetUnits.Text = "in";
                labelXVertOffsetUnits.Text = "in";
                doubleInputTargetOffset.Increment = 0.01;
            }
            else
            {
                // Metric display: horizontal inches are multiplied by 25.4 (0.5 in → 12.7 mm) and
                // the target millimetres are shown directly, with a step of 0.1.
                doubleInputHorzOffset.Value = HorzOffset * 25.4;
                doubleInputTargetOffset.Value = targetOffset; 
                labelHorzOffsetUnits.Text = "mm";
                labelXVertOffsetUnits.Text = "mm";
                doubleInputTargetOffset.Increment = 0.1;
            }
        }

        /// <summary>
        /// Closes all four panels. Each panel's ExpandedChanged handler only acts when its own
        /// panel is expanded, so this causes no extra cascade.
        /// </summary>
        public void CollapseAll()
        {
            expandablePanel1.Expanded = false;
            expandablePanel2.Expanded = false;
            expandablePanel3.Expanded = false;
            expandablePanel4.Expanded = false;
        }

        #region event definitions
        //Language event
        public delegate void LanguageChangedEventHandler(object sender, System.EventArgs e);
        public event LanguageChangedEventHandler LanguageChanged;
        /// <summary>
        /// The new language is saved and the captions refreshed only when some handler is attached
        /// to LanguageChanged; with no subscriber, nothing happens.
        /// </summary>
        protected virtual void OnLanguageChanged(EventArgs e)
        {
            if (LanguageChanged != null)
            {
                // List index + 1 gives the Languages value, matching the "CurrentLanguage - 1"
                // used to select the list in Load; 0 in Settings means that no language has been
                // chosen.
                Languages newLanguage = (Languages)(comboBoxExLanguages.SelectedIndex + 1);
                Properties.Settings.Default.CurrentLanguage = (int)newLanguage;
                Properties.Settings.Default.Save();
                // Subscribers run after the setting is saved, so they can read the new
                // CurrentLanguage, and before UpdateStrings refreshes this control's own captions.
                LanguageChanged(this, e);

                UpdateStrings();
            }
        }

        //Title event
        public delegate void TitleChangedEventHandler(object sender, StringEventArgs e);
        public event TitleChangedEventHandler TitleChanged;
        /// <summary>
        /// Forwards a title change to any subscriber, passing this control as the sender.
        /// </summary>
        protected virtual void OnTitleChanged(StringEventArgs e)
        {

            if (TitleChanged != null)
            {
                TitleChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Fills every panel from storage, in order: footer minimums, header and footer lengths
        /// from CX1200.ini, the proof checkbox, the translated captions, the page length limits,
        /// target-mode state from PTPrint.ini, then the language and calibration-letter lists. The
        /// last step sets fLoaded.
        /// </summary>
        private void CtrlOptions_Load(object sender, EventArgs e)
        {
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";
            // The footer minimums come from Settings and are applied before the stored footer
            // lengths are assigned further down.
            integerInputFooter.MinValue = CX1200Test.Properties.Settings.Default.FooterMinValue;
            integerInputProofFooter.MinValue = CX1200Test.Properties.Settings.Default.FooterMinValue;

            // Raw INI values as the printer-side file holds them: header values still have
            // PrinterInternalHeader removed, and 128 marks a blank header that is switched off.
            uint blankHeader = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankHeader", 7, CX1200IniFile);
            uint currentFooter = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLength", 4, CX1200IniFile);

            uint BlankProofHeader = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankProof", 7, CX1200IniFile);
            uint ProofFooter = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLengthProof", 4, CX1200IniFile);

            //***********************Begin NEW*************************
            expandablePanel2.TitleText = myStringHandler.GetString("HeaderFooter");

            checkBoxXNoProof.Text = myStringHandler.GetString("RequireProofPrint");
            // fLoaded is still false at this point, so the CheckedChangedEx handler ignores this
            // assignment and shows no warning.
            if (Properties.Settings.Default.RequireProof)
            {
                checkBoxXNoProof.Checked = true;
            }
            else
            {
                checkBoxXNoProof.Checked = false;
            }

            // The calibration letter list and its Set button stay disabled until a calibration
            // page has been sent by buttonXCalibrateStretch_Click.
            comboBoxExCalValues.Enabled = false;
            buttonXSetStretch.Enabled = false;

            this.Update();

            UpdateStrings();

            trace.LogMsg("Load: Got Header and Footer ");
            //Get the current settings if available from CX1200.ini
            {
                // A stored header of 128 shows as 0 (off); any other value is shown with
                // PrinterInternalHeader added back. With an internal header of 2, a stored 3 shows
                // as 5, which is the inverse of SetHeader.
                integerInputFooter.Value = (int)currentFooter;
                if (blankHeader == 128)
                {
                    integerInputHeader.Value = 0;
                }
                else
                {
                    integerInputHeader.Value = (int)((uint)blankHeader + (uint)CX1200Test.Properties.Settings.Default.PrinterInternalHeader);
                }

                integerInputProofFooter.Value = (int)ProofFooter;
                if (BlankProofHeader == 128)
                {
                    integerInputProofHeader.Value = 0;
                }
                else
                {
                    integerInputProofHeader.Value = (int)((uint)BlankProofHeader + (uint)CX1200Test.Properties.Settings.Default.PrinterInternalHeader);
                } 
            }

            // The saved default page length is shown, and the editor's range is then taken from
            // Settings instead of the designer's 8.5–14.
            doubleInputManualPageLength.Value = CX1200Test.Properties.Settings.Default.AdvDefaultPageLength;
            doubleInputManualPageLength.MinValue = CX1200Test.Properties.Settings.Default.MinPageSize;
            doubleInputManualPageLength.MaxValue = CX1200Test.Properties.Settings.Default.MaxPageSize;

            string PTPrintIniFile = GetPTPrintInstallLocation() + "\\" + "PTPrint.ini";
            //****************Begin target mode code*********************************
            int check = GetPrivateProfileInt("Array", "Using Fixed Die", 0, PTPrintIniFile);
            // A default of 99 shows that the Preferences key is missing. When it is present,
            // target mode is on only if "Using Fixed Die" is non-zero and "Use Fixed Die" is not
            // 1. Header and footer editing is blocked while target mode is on.
            int checkOldVersion = GetPrivateProfileInt("Preferences", "Use Fixed Die", 99, PTPrintIniFile);
            if (checkOldVersion != 99)
            {
                if (check != 0 && checkOldVersion != 1)//if target mode
                {
                    checkBoxXEnableTargetMode.Checked = true;
                    expandablePanel2.Enabled = false;//disable header/footer adjustments
                }
                else
                {
                    checkBoxXEnableTargetMode.Checked = false;
                    expandablePanel2.Enabled = true;
                }
                // Offsets are loaded only in this branch; when the key is absent the whole
                // target-mode panel is disabled and keeps its designer values.
                UpdateTargetOffsets();
            }
            else //This is an old verion of PTPrint and the target mode is not supported
            {
                {
                    trace.LogError("OldUsingFixedDie not found.  Old PTPrint is installed.");
                }
                expandablePanel4.Enabled = false;
            }
            //****************End target mode code*********************************
            comboBoxExLanguages.Items.Add("English");
            // Language names are added in their own scripts. Their order must follow the Languages
            // enumeration, because the list index plus one is saved as CurrentLanguage.
            comboBoxExLanguages.Items.Add("Español");
            comboBoxExLanguages.Items.Add("Deutsch");
            comboBoxExLanguages.Items.Add("Français");
            comboBoxExLanguages.Items.Add("Italiano");
            comboBoxExLanguages.Items.Add("日本語");
			comboBoxExLanguages.Items.Add("한국어");
            comboBoxExLanguages.Items.Add("中文(简体)");
            comboBoxExLanguages.Items.Add("繁體中文");

            
            if(CX1200Test.Properties.Settings.Default.CurrentLanguage != 0)
            {
                // Selecting the saved language raises SelectedIndexChanged, but the index equals
                // CurrentLanguage - 1, so no LanguageChanged event is raised during Load.
                comboBoxExLanguages.SelectedIndex = CX1200Test.Properties.Settings.Default.CurrentLanguage - 1;
            }

            // Letters A–Z are the choices read off the printed calibration page;
            // buttonXSetStretch_Click turns the first character of the chosen letter into a
            // stretch percentage.
            comboBoxExCalValues.Items.Add("A");
            comboBoxExCalValues.Items.Add("B");
            comboBoxExCalValues.Items.Add("C");
            comboBoxExCalValues.Items.Add("D");
            comboBoxExCalValues.Items.Add("E");
            comboBoxExCalValues.Items.Add("F");
            comboBoxExCalValues.Items.Add("G");
            comboBoxExCalValues.Items.Add("H");
            comboBoxExCalValues.Items.Add("I");
            comboBoxExCalValues.Items.Add("J");
            comboBoxExCalValues.Items.Add("K");
            comboBoxExCalValues.Items.Add("L");
            comboBoxExCalValues.Items.Add("M");
            comboBoxExCalValues.Items.Add("N");
            comboBoxExCalValues.Items.Add("O");
            comboBoxExCalValues.Items.Add("P");
            comboBoxExCalValues.Items.Add("Q");
            comboBoxExCalValues.Items.Add("R");
            comboBoxExCalValues.Items.Add("S");
            comboBoxExCalValues.Items.Add("T");
            comboBoxExCalValues.Items.Add("U");
            comboBoxExCalValues.Items.Add("V");
            comboBoxExCalValues.Items.Add("W");
            comboBoxExCalValues.Items.Add("X");
            comboBoxExCalValues.Items.Add("Y");
            comboBoxExCalValues.Items.Add("Z");
            // Set only after every control has its starting value, so later checkbox changes are
            // treated as user actions.
            fLoaded = true;
        }
        
        /// <summary>
        /// Saves the chosen unit index at once and redisplays both offsets converted to that unit.
        /// </summary>
        private void comboBoxExUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.CurrentUnits = comboBoxExUnits.SelectedIndex;
            Properties.Settings.Default.Save();
            UpdateTargetOffsets();
        }

        private void comboBoxExDisplayType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sends a manual page setup to the printer in this order: page length, gap, footer,
        /// header. Every value except the page length comes from CX1200.ini, using the defaults
        /// given here when a key is missing.
        /// </summary>
        private void buttonXSetManualLength_Click(object sender, EventArgs e)
        {
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";
            //these values will always be in English - even if the inches in ptprint.ini are metric
            uint pelAdder = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "PelAdder", 5, CX1200IniFile);
            // These defaults differ from the ones Load uses for the same keys; they only matter
            // when the key is absent from CX1200.ini.
            uint gap = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "GapLength", 50, CX1200IniFile);
            uint blankHeader = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankHeader", 3, CX1200IniFile);
            uint blankHeaderProof = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankProof", 2, CX1200IniFile);
            uint headerSpeed = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "HeaderSpeed", 67, CX1200IniFile);
            uint ftrLength = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLength", 4, CX1200IniFile);
            // Page length goes to the printer in hundredths, for example 11.00 → 1100; the cast
            // truncates any further digits.
            uint manualPageLength = (uint)(doubleInputManualPageLength.Value * 100.0);
            trace.LogMsg("!!!! Sending Manual Page Length " + manualPageLength.ToString() + " pelAdder " + pelAdder.ToString());
            cx1200Status.SetPageLength(pelAdder, manualPageLength);
            trace.LogMsg("!!!! Sending Manual Gap " + gap.ToString());
            cx1200Status.SendGapNPA(gap);
            trace.LogMsg("!!!! Sending Manual Footer Length " + ftrLength.ToString());
            cx1200Status.SendFooterLength(ftrLength);
            trace.LogMsg("!!!! Sending Manual Header Length " + blankHeader.ToString() + " Header Speed " + headerSpeed.ToString());
            cx1200Status.SendPrintHeader(blankHeader, headerSpeed);

            // The shown length is saved as the new default only when it differs, which avoids a
            // Settings save on every click.
            if (doubleInputManualPageLength.Value != CX1200Test.Properties.Settings.Default.AdvDefaultPageLength)
            {
                CX1200Test.Properties.Settings.Default.AdvDefaultPageLength = doubleInputManualPageLength.Value;
                CX1200Test.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Turns the header field back into the value CX1200.ini stores: 0 becomes 128 (off),
        /// values below MinimumHeader are raised to the minimum with a message, and any other value
        /// has PrinterInternalHeader removed. Afterwards the key is read back to check the write.
        /// </summary>
        private void SetHeader()
        {
            bool showErrorMessage = true;
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";

            int blankHeader;

            blankHeader = integerInputHeader.Value;
            if (blankHeader == 0) //blank headers off
            {
                // 128 is the stored marker for "blank header off", and Load turns it back into 0.
                blankHeader = 128;
            }
            else if (blankHeader < CX1200Test.Properties.Settings.Default.MinimumHeader)
            {
                // An entry from 1 up to MinimumHeader - 1 is replaced by the minimum; the field is
                // reset, and the readback error message is suppressed because the user has already
                // been told.
                blankHeader = CX1200Test.Properties.Settings.Default.MinimumHeader - CX1200Test.Properties.Settings.Default.PrinterInternalHeader;
                MessageBoxEx.Show("Valid values are:  0 or " + CX1200Test.Properties.Settings.Default.MinimumHeader.ToString() + " or greater");
                integerInputHeader.Value = CX1200Test.Properties.Settings.Default.MinimumHeader;
                showErrorMessage = false;
            }
            else //NEW: subtract off the bottom margin to insure proper print alignment
            {
                // For example, an entry of 5 with PrinterInternalHeader 2 stores 3.
                blankHeader = blankHeader - CX1200Test.Properties.Settings.Default.PrinterInternalHeader;
            }

            WritePrivateProfileString("CX1200_SETTINGS", "BlankHeader", blankHeader.ToString(), CX1200IniFile);
            // The default of 7 only shows up if the key cannot be read. A mismatch puts the stored
            // figure back into the field and reports a failed write.
            uint currentHeader = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankHeader", 7, CX1200IniFile);  //Read back the value for verification

            if ((showErrorMessage == true) && (currentHeader != blankHeader))//NEW -check return
            {
                integerInputHeader.Value = (int)currentHeader;
                MessageBoxEx.Show(myStringHandler.GetString("NEW_ErrorSettingValue"));
            }
        }

        /// <summary>
        /// Writes the footer length to CX1200.ini, with 0 replaced by FooterZeroValue, and then
        /// reads it back; a mismatch puts the stored value into the field and shows an error.
        /// </summary>
        private void SetFooter()
        {
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";

            int currentFooter = integerInputFooter.Value;
            if (currentFooter == 0) //blank footers off
            {
                currentFooter = CX1200Test.Properties.Settings.Default.FooterZeroValue;
            }
            WritePrivateProfileString("CX1200_SETTINGS", "FooterLength", currentFooter.ToString(), CX1200IniFile);
            uint currentFooterValue = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLength", 4, CX1200IniFile);  //Read back the value for verification

            if (currentFooterValue != currentFooter)//NEW -check return
            {
                integerInputFooter.Value = (int)currentFooterValue;
                MessageBoxEx.Show(myStringHandler.GetString("NEW_ErrorSettingValue"));
            }
        }

        /// <summary>
        /// Works like SetHeader but for the proof print: the key is BlankProof, with the same 128
        /// "off" marker, the same minimum rule and the same PrinterInternalHeader offset.
        /// </summary>
        private void SetProofHeader()
        {
            bool showErrorMessage = true;
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";

            int blankHeader;

            blankHeader = integerInputProofHeader.Value;
            if (blankHeader == 0) //blank headers off
            {
                blankHeader = 128;
            }
            else if (blankHeader < CX1200Test.Properties.Settings.Default.MinimumHeader)
            {
                blankHeader = CX1200Test.Properties.Settings.Default.MinimumHeader - CX1200Test.Properties.Settings.Default.PrinterInternalHeader;
                MessageBoxEx.Show("Valid values are:  0 or " + CX1200Test.Properties.Settings.Default.MinimumHeader.ToString() + " or greater");
                integerInputProofHeader.Value = CX1200Test.Properties.Settings.Default.MinimumHeader;
                showErrorMessage = false;
            }
            else //NEW: subtract off the bottom margin to insure proper print alignment
            {
                blankHeader = blankHeader - CX1200Test.Properties.Settings.Default.PrinterInternalHeader;
            }

            WritePrivateProfileString("CX1200_SETTINGS", "BlankProof", blankHeader.ToString(), CX1200IniFile);

            // The readback default here is 4, while Load uses 7 for the same key; the default only
            // matters when the key cannot be read.
            uint currentProofHeader = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "BlankProof", 4, CX1200IniFile);  //Read back the value for verification

            if ((showErrorMessage == true) && (currentProofHeader != blankHeader))//NEW -check return
            {
                integerInputProofHeader.Value = (int)currentProofHeader;
                MessageBoxEx.Show(myStringHandler.GetString("NEW_ErrorSettingValue"));
            }
        }

        /// <summary>
        /// Works like SetFooter for the FooterLengthProof key: 0 becomes FooterZeroValue, and a
        /// readback mismatch restores the field and reports an error.
        /// </summary>
        private void SetProofFooter()
        {
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";

            int currentProofFooter = integerInputProofFooter.Value;
            if (currentProofFooter == 0) //blank footers off
            {
                currentProofFooter = CX1200Test.Properties.Settings.Default.FooterZeroValue;
            }

            WritePrivateProfileString("CX1200_SETTINGS", "FooterLengthProof", currentProofFooter.ToString(), CX1200IniFile);
            uint currentProofFooterValue = (uint)GetPrivateProfileInt("CX1200_SETTINGS", "FooterLengthProof", 4, CX1200IniFile);  //Read back the value for verification

            if (currentProofFooterValue != currentProofFooter)//NEW -check return
            {
                integerInputProofFooter.Value = (int)currentProofFooterValue;
                MessageBoxEx.Show(myStringHandler.GetString("NEW_ErrorSettingValue"));
            }
        }

        /// <summary>
        /// Case-insensitive membership test, used so that GetValue("DisplayName") is called only on
        /// uninstall entries that actually have that value.
        /// </summary>
        private bool ValueNameExists(string[] valueNames, string valueName)
        {
            foreach (string v in valueNames)
            {
                if (v.ToLower() == valueName.ToLower())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the InstallLocation of the first Uninstall entry whose DisplayName starts with
        /// "PTPrint", or "" when none is found or it has none. Callers append "\PTPrint.ini"
        /// either way.
        /// </summary>
        private string GetPTPrintInstallLocation()
        {
            string loc = "";
            RegistryKey regLocalMachine = Registry.LocalMachine;
            // The loop stops at the first match, so if several entries start with "PTPrint",
            // whichever the registry lists first wins. Each opened subkey is closed on both the
            // match path and the skip path.
            RegistryKey regKeys = regLocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            string[] subKeys = regKeys.GetSubKeyNames();
            foreach (string subKeyName in subKeys)
            {
                RegistryKey subKey = regKeys.OpenSubKey(subKeyName);
                if (ValueNameExists(subKey.GetValueNames(), "DisplayName"))
                    if (subKey.GetValue("DisplayName").ToString().StartsWith("PTPrint"))
                    {
                        loc = subKey.GetValue("InstallLocation", "").ToString();
                        subKey.Close();
                        break;
                    }
                subKey.Close();
            }
            regKeys.Close();
            return loc;
        }


        /// <summary>
        /// Turns the chosen calibration letter into a stretch percentage, saves it to Settings as a
        /// multiplier and to PTPrint.ini as text. The letter list and Set are disabled again and
        /// the calibrate button re-enabled, so a new page has to be printed before the next letter.
        /// </summary>
        private void buttonXSetStretch_Click(object sender, EventArgs e)
        {
            double currentStretch = 0.0;
            double correctionAmount = 10.0;
            // Set does nothing until a letter has been chosen.
            if (comboBoxExCalValues.SelectedItem == null) return;
            string currentItem = comboBoxExCalValues.SelectedItem.ToString();
            // The letter's distance from 'U' sets the correction: 'U' → 10.00, 'A' → 10 - 0.20 =
            // 9.80, 'Z' → 10.05.
            correctionAmount = (((Convert.ToInt32(currentItem[0])) - (Convert.ToInt32('U')))*.01) + 10.0;

            string PTPrintInstallLocation = GetPTPrintInstallLocation();
            string PTPrintIniFile = PTPrintInstallLocation + "\\" + "PTPrint.ini";

            // Nothing is written when PTPrint's install location is not found; the same empty test
            // below chooses between the error message and the success message.
            if (!String.IsNullOrEmpty(PTPrintInstallLocation))
            {
                // Percentage stretch from the correction: 9.80 → (0.20/10)×100 = 2.00, multiplier
                // 1.02; 10.05 → -0.50, multiplier 0.995; 'U' → 0.
                currentStretch = ((10.0-correctionAmount)/10.0)*100.0;
                Properties.Settings.Default.StretchFactorMultiplier = (1.0 + currentStretch/100.0);
                Properties.Settings.Default.Save();
                // Written with two decimals and an en-US '.' separator, the same format
                // UpdateTargetOffsets and the horizontal offset use when reading PTPrint.ini.
                WritePrivateProfileString("PrinterProperties", "Stretch Factor", currentStretch.ToString("N2",m_EnglishCulture), PTPrintIniFile);
            }
            comboBoxExCalValues.Enabled = false;
            buttonXSetStretch.Enabled = false;
            if (String.IsNullOrEmpty(PTPrintInstallLocation)) MessageBoxEx.Show(myStringHandler.GetString("NEW_ErrorSettingValue"));
            else MessageBoxEx.Show(myStringHandler.GetString("NEW_StretchSuccess") + " " + currentItem);
            buttonXCalibrateStretch.Enabled = true;
            this.Update();
        }        

        /// <summary>
        /// Fixed en-US culture used for every number written to or parsed from PTPrint.ini, so the
        /// decimal separator is always '.' whatever the user's locale.
        /// </summary>
        System.Globalization.CultureInfo m_EnglishCulture = new System.Globalization.CultureInfo("en-US");
        private void buttonXCalibrateStretch_Click(object sender, EventArgs e)
        {
            // This button is re-enabled by buttonXSetStretch_Click after a calibration letter has
            // been applied, or at once when the file could not be sent.
            buttonXCalibrateStretch.Enabled = false;
            // Fixed header and page-length values are sent before the calibration file, so that
            // the page prints with a known layout.
            cx1200Status.SendPrintHeader(3, 100);
            cx1200Status.SetPageLength(7, 1125);
            PrintLabel myLabel = new PrintLabel();
            // The calibration file name comes from Settings and is looked for in the same common
            // application data folder as CX1200.ini.
            string stretchCalibrationFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\" + Properties.Settings.Default.StretchCalibrationFile;

            myLabel.sFile = stretchCalibrationFile;
            myLabel.sPrinter = cx1200Status.PrinterName;
            try
            {
                trace.LogMsg("Sending Stretch Calibration " + stretchCalibrationFile);
                // The file is sent as raw printer data under the given job name; only after this
                // returns are the letter list and its Set button enabled.
                myLabel.PrintRawFile("CX1200 Calibration");

                labelXStretchCalLabel.Visible = true;
                comboBoxExCalValues.Enabled = true;
                buttonXSetStretch.Enabled = true;
                this.Update();
            }
            catch (Exception ex)
            {
                // A failed send shows the file path and logs the exception text; the letter
                // controls stay disabled.
                MessageBoxEx.Show("Error sending file " + stretchCalibrationFile);
                trace.LogMsg("Exception Sending Stretch Calibration " + stretchCalibrationFile + "  " + ex.Message);
                // Nothing was printed, so the calibration can be tried again.
                buttonXCalibrateStretch.Enabled = true;
            }
            
        }

        /// <summary>
        /// Stores index × 5 (Low 0, Normal 5, High 10), the inverse of the division in
        /// UpdateStrings. It only changes the Settings object; Save is not called here.
        /// </summary>
        private void comboBoxExFuserTemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBoxExFuserBoost.SelectedIndex;
            Properties.Settings.Default.FuserBoost = (index * 5);
        }

        private void comboBoxExLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        //This forces the expandable panels to close like an accordion
        private void expandablePanel1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // Accordion behaviour: opening this panel closes the other three. Their own handlers
            // then see Expanded false and do nothing, so the closing stops after one round.
            if(expandablePanel1.Expanded == true)
            {
                expandablePanel3.Expanded = false;
                expandablePanel4.Expanded = false;
                expandablePanel2.Expanded = false;
            }
        }

        private void expandablePanel3_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (expandablePanel3.Expanded == true)
            {
                expandablePanel1.Expanded = false;
                expandablePanel4.Expanded = false;
                expandablePanel2.Expanded = false;
            }
        }

        private void checkBoxXNoProof_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the cancellable event so that a refused change can be undone before it takes
        /// effect. Checked means a proof print is required, whatever the control's name suggests.
        /// </summary>
        private void checkBoxXNoProof_CheckedChangedEx(object sender, CheckBoxXChangeEventArgs e)
        {
            if (fLoaded)
            {
                if (checkBoxXNoProof.Checked)
                {
                    Properties.Settings.Default.RequireProof = true;
                    Properties.Settings.Default.Save(); 
                }
                else
                {
                    // Turning the requirement off needs confirmation. Answering No cancels the
                    // uncheck, so the box stays checked and RequireProof keeps its saved value.
                    DialogResult result = MessageBoxEx.Show("The proof print allows us to predict how much toner will be used on a job.  If you disable this the toner calculation will not be done and you will be responsible for determining if you have enough toner for the job.  Are you sure you want to turn this off?",
                        "Warning", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No)
                    {
                        //cancel the change from here
                        e.Cancel = true;
                    }
                    else
                    {
                        Properties.Settings.Default.RequireProof = false;
                        Properties.Settings.Default.Save();
                    }
                }   	
            }
        }

        private void comboBoxExLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            //only fire if the selected index changes
            if ((comboBoxExLanguages.SelectedIndex) != (CX1200Test.Properties.Settings.Default.CurrentLanguage - 1))
            {
                // The guard compares with the saved language, so re-selecting the current
                // language, as Load does, does not raise LanguageChanged.
                OnLanguageChanged(null);
            }
        }

        private void checkBoxXVariableData_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Converts the shown target offset to tenths of a millimetre for CX1200.ini: 1.00 in →
        /// 25.4 mm → 254, or 12.3 mm → 123, cut off by the int cast. It also sends the shown value
        /// to the printer and then reloads both offset fields from the files.
        /// </summary>
        private void buttonXSetTargetOffset_Click(object sender, EventArgs e)
        {
            string CX1200IniFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPrint\\CX1200.ini";
            int offset;
            double offsetInches;
            if (Properties.Settings.Default.CurrentUnits == (int)InputValueST.UNIT.EN)
            {
                offsetInches = doubleInputTargetOffset.Value * 25.4;
                offset = (int)(offsetInches * 10.0);
            }
            else
            {
                offset = (int)(doubleInputTargetOffset.Value * 10.0);
            }
            WritePrivateProfileString("CX1200_SETTINGS", "TargetOffset", offset.ToString(), CX1200IniFile);
            cx1200Status.SendTargetOffset(doubleInputTargetOffset.Value);
            UpdateTargetOffsets();
        }

        /// <summary>
        /// Writes target mode to PTPrint.ini only when the box and the file disagree. Setting the
        /// box to match the file, as Load and the failure branch below do, raises this event but
        /// writes nothing.
        /// </summary>
        private void checkBoxXEnableTargetMode_CheckedChanged(object sender, EventArgs e)
        {
            string PTPrintIniFile = GetPTPrintInstallLocation() + "\\" + "PTPrint.ini";
            int check = GetPrivateProfileInt("Array", "Using Fixed Die", 0, PTPrintIniFile);

            if (((check == 0) && (checkBoxXEnableTargetMode.Checked == true)) ||
                ((check == 1) && (checkBoxXEnableTargetMode.Checked == false)))
            {
                int setVal = 0;
                try //We're writing to PTPrint.ini - this will fail if the app is running by a non-admin user
                {
                    if (checkBoxXEnableTargetMode.Checked == true)
                    {
                        // Turning target mode on writes only if PTPrint.ini already exists.
                        // Otherwise the readback returns the default 0, which differs from 1, so
                        // the error branch runs and unchecks the box.
                        if (File.Exists(PTPrintIniFile))
                            WritePrivateProfileString("Array", "Using Fixed Die", "1", PTPrintIniFile);
                        setVal = 1;
                    }
                    else
                    {
                        WritePrivateProfileString("Array", "Using Fixed Die", "0", PTPrintIniFile);
                        setVal = 0;
                    }
                }
                catch (Exception) { }
                
                // The readback decides the outcome. On a match the header/footer panel is
                // collapsed and locked for target mode, or expanded and unlocked without it.
                uint newValue = (uint)GetPrivateProfileInt("Array", "Using Fixed Die", 0, PTPrintIniFile);  //Read back the value for verification
                if (newValue == setVal)
                {	
                    if(setVal == 1)//if target mode
                    {
                        expandablePanel2.Expanded = false;
                        expandablePanel2.Enabled = false;//disable header/footer adjustments
                    }
                    else
                    {
                        expandablePanel2.Expanded = true;
                        expandablePanel2.Enabled = true;
                    }
                }
                else
                {
                    MessageBoxEx.Show(myStringHandler.GetString("NEW_ErrorSettingValue"));
                    // On a mismatch the box is set back to what the file holds; the re-raised
                    // event then finds them in agreement and stops.
                    if (newValue == 0)
                        checkBoxXEnableTargetMode.Checked = false;
                    else
                        checkBoxXEnableTargetMode.Checked = true;
                }
            }
        }

        /// <summary>
        /// Accordion behaviour for the target-offset panel: opening it closes the other three.
        /// </summary>
        private void expandablePanel4_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (expandablePanel4.Expanded == true)
            {
                expandablePanel1.Expanded = false;
                expandablePanel3.Expanded = false;
                expandablePanel2.Expanded = false;
            }
        }

        private void expandablePanel1_Click(object sender, EventArgs e)
        {

        }

        private void doubleInputDashLength_ValueChanged(object sender, EventArgs e)
        {

        }

        private void doubleInputSpaceLength_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accordion behaviour for the header/footer panel: opening it closes the other three.
        /// </summary>
        private void expandablePanel2_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (expandablePanel2.Expanded == true)
            {
                expandablePanel1.Expanded = false;
                expandablePanel3.Expanded = false;
                expandablePanel4.Expanded = false;
            }
        }

        /// <summary>
        /// The horizontal offset is always stored in inches in PTPrint.ini, so a metric entry is
        /// divided by 25.4 (12.7 mm → 0.5 in) and written as en-US text before both fields are
        /// reloaded.
        /// </summary>
        private void buttonXSetHorzOffset_Click(object sender, EventArgs e)
        {
            double horzOffsetInches;
            if (Properties.Settings.Default.CurrentUnits == (int)InputValueST.UNIT.EN)
            {
                horzOffsetInches = doubleInputHorzOffset.Value;
            }
            else
            {
                horzOffsetInches = doubleInputHorzOffset.Value / 25.4;
            }

            string PTPrintIniFile = GetPTPrintInstallLocation() + "\\" + "PTPrint.ini";

            WritePrivateProfileString("Array", "Center Offset", horzOffsetInches.ToString(m_EnglishCulture), PTPrintIniFile);

            UpdateTargetOffsets();
        }

        private void buttonXSetProofFooter_Click(object sender, EventArgs e)
        {

        }

        #region Set All Fuctions
        /// <summary>
        /// Writes all four lengths one after another. Each Set method does its own checks and
        /// readback, so one failing value does not stop the rest and each failure can show its own
        /// message.
        /// </summary>
        private void buttonXSetAll_Click(object sender, EventArgs e)
        {
            SetHeader();
            SetFooter();
            SetProofFooter();
            SetProofHeader();
        }
        #endregion
    }
}
