/*
 * Exercises the stretch calibration and target-mode controls of the program's Options tab end to
 * end, with PrinterStandIn as the printer. Every test runs inside OnOptions, which starts a
 * RunningProgram on that tab and snapshots CX1200.ini and PTPrint.ini. Afterwards it restores both
 * files along with the units and stretch settings. Controls are found by name inside the
 * ctrlOptions1 field and touched only through program.Ui, and message boxes are answered and
 * counted by Answering. Outcomes are read back from INI key=value lines, from the printer's state
 * and from the controls themselves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Microsoft.Win32;
using Xunit;
using static CX1200Test.Tests.Dialogs;
using static CX1200Test.Tests.StartTests;

namespace CX1200Test.Tests
{
    // The Options tab's stretch calibration and target mode panels as Form1 hosts them, against the
    // printer stand-in, the program's CX1200.ini and the installed PTPrint stand-in's PTPrint.ini.
    public class StretchAndTargetTests : IClassFixture<PrinterStandIn>
    {
        static readonly string Ini = RunningProgram.DataFolder + "/CX1200.ini";
        /// <summary>
        /// WINHOST_DIR chooses the folder that holds ptprint/PTPrint.ini; without it, /tmp/winhost
        /// is used.
        /// </summary>
        static readonly string PTPrintIni = (Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost") + "/ptprint/PTPrint.ini";
        readonly PrinterStandIn printer;

        public StretchAndTargetTests(PrinterStandIn printer)
        {
            this.printer = printer;
            // Runs before every test, so each one starts with the fixture printer as default and
            // units 0 (inches); the metric test switches to 1 itself.
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.CurrentUnits = 0;
            Settings.Default.Save();
        }

        /// <summary>
        /// Returns the text after key= on the one line that starts with it; Single throws if the
        /// key is missing or repeated, and spaces around = would make the key miss.
        /// </summary>
        static string Value(string file, string key)
        {
            return File.ReadAllLines(file).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).Single();
        }

        /// <summary>
        /// Passes the program's ctrlOptions1 field and a control's designer name to Part, so every
        /// Options control is reached the same way.
        /// </summary>
        static T Options<T>(RunningProgram program, string name)
        {
            return Part<T>(program.Field("ctrlOptions1"), name);
        }

        /// <summary>
        /// Runs chattr on PTPrint.ini and waits for it to finish: +i sets the immutable attribute
        /// so writes fail, and -i clears it.
        /// </summary>
        static void Run(string args)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chattr", args + " \"" + PTPrintIni + "\"") { UseShellExecute = false }).WaitForExit();
        }

        // Starts the program on its Options tab, runs test, and puts the INI files and settings back.
        static void OnOptions(Action<RunningProgram> test)
        {
            using (RunningProgram program = new RunningProgram())
            {
                // Snapshot taken after the program has started and before the tab is shown, so the
                // restore puts back the files as they stood at that point.
                string ini = File.ReadAllText(Ini), ptprint = File.ReadAllText(PTPrintIni);
                try
                {
                    program.ShowTab("tabItemOffsets");
                    test(program);
                }
                finally
                {
                    // Clears the immutable attribute first, because after a test that ran chattr
                    // +i the restoring write below would fail; this finally runs before the using
                    // disposes the program.
                    Run("-i");
                    File.WriteAllText(Ini, ini);
                    File.WriteAllText(PTPrintIni, ptprint);
                    // Saved so that the next test's program starts in inches with a stretch
                    // multiplier of 1.
                    Settings.Default.CurrentUnits = 0;
                    Settings.Default.StretchFactorMultiplier = 1;
                    Settings.Default.Save();
                }
            }
        }

        // Runs action on the UI thread, pressing OK on each message box; gives their texts.
        static List<string> Answering(RunningProgram program, Action action)
        {
            // Each box contributes the text of its first Label; callers check the count with
            // Single or Empty, so an unexpected extra box fails the test.
            List<string> messages = new List<string>();
            Dialogs.Answering(program, box =>
            {
                messages.Add(box.Controls.OfType<Label>().First().Text);
                ((Button)box.Controls["buttonOK"]).PerformClick();
            }, action);
            return messages;
        }

        static void Click(RunningProgram program, Func<double> enter, string button)
        {
            // enter runs on the UI thread just before the click, within the same Ui call. It is a
            // Func<double> so assignments like target.Value = 0.5 fit, and () => 0 enters nothing;
            // the trailing 0 gives Ui a result.
            program.Ui(() => { enter(); Options<ButtonX>(program, button).PerformClick(); return 0; });
        }

        // Chooses the letter and presses Set; gives the stretch written to PTPrint.ini.
        static string SetLetter(RunningProgram program, string letter)
        {
            // Exactly one message box is expected per Set; the raw Stretch Factor text is
            // returned, so callers compare formatted strings such as 2.00.
            Assert.Single(Answering(program, () =>
            {
                Options<ComboBoxEx>(program, "comboBoxExCalValues").SelectedItem = letter;
                Options<ButtonX>(program, "buttonXSetStretch").PerformClick();
            }));
            return Value(PTPrintIni, "Stretch Factor");
        }

        [Fact]
        public void PrintCalibrationSendsItsPacketsAndFileThenALetterSetsTheStretch()
        {
            // The printer writes its print log beside its state file, named after the printer; the
            // test waits there for the calibration page.
            string log = Path.Combine(Path.GetDirectoryName(printer.StateFile), "printer-" + PrinterStandIn.Name + ".log");
            OnOptions(program =>
            {
                ComboBoxEx letters = Options<ComboBoxEx>(program, "comboBoxExCalValues");
                ButtonX calibrate = Options<ButtonX>(program, "buttonXCalibrateStretch");
                // The letter box stays disabled until a calibration has gone out.
                Assert.False(program.Ui(() => letters.Enabled));
                // A calibration file that cannot be sent leaves the button ready for another try.
                Settings.Default["StretchCalibrationFile"] = "NoSuchCalibration.ps";
                // The finally puts the setting back so a failed assert cannot leave the bad file
                // name behind; the one message must start with Error sending file.
                try { Assert.StartsWith("Error sending file", Answering(program, () => calibrate.PerformClick()).Single()); }
                finally { Settings.Default["StretchCalibrationFile"] = "StretchCalibration.ps"; }
                // After the failed send, the calibrate button is usable again and the letters are
                // still locked.
                Assert.True(program.Ui(() => calibrate.Enabled && !letters.Enabled));
                Click(program, () => 0, "buttonXCalibrateStretch");
                // The calibration's packets set PageLength 1125, HeaderSpeed 100 and PelAdder 7,
                // the same values the status reader test sends by hand.
                WaitFor(() => printer.Get("PageLength") == "1125" && printer.Get("HeaderSpeed") == "100", "the packets did not reach the printer");
                Assert.Equal("7", printer.Get("PelAdder"));
                WaitFor(() => File.ReadAllText(log).Contains("(CX1200 Calibration)"), "the calibration file was not printed");
                // Once the calibration page is in the log, the letter box and Set are enabled.
                Assert.True(program.Ui(() => letters.Enabled && Options<ButtonX>(program, "buttonXSetStretch").Enabled));
                // Set before a letter is chosen does nothing.
                Click(program, () => 0, "buttonXSetStretch");

                // Counting from U, A is 20 letters earlier at +0.10 % each, so the stretch is 2.00
                // % and the multiplier is 1 + 2.00 / 100 = 1.02.
                Assert.Equal("2.00", SetLetter(program, "A"));
                // Reload drops in-memory values and reads the stored settings, so this checks what
                // was saved.
                Settings.Default.Reload();
                Assert.Equal(1.02, Settings.Default.StretchFactorMultiplier, 6);
            });
        }

        // Letters step by 0.01 of 10 around U: U is no stretch, Z is -0.5 %.
        [Fact]
        public void StretchLetterIsAPercentageAroundU()
        {
            OnOptions(program =>
            {
                // U is the zero point, giving 0.00 and 1.0; Z is five letters on at -0.10 % each,
                // giving -0.50 % and 1 - 0.005 = 0.995.
                foreach (var letter in new[] { Tuple.Create("U", "0.00", 1.0), Tuple.Create("Z", "-0.50", 0.995) })
                {
                    // No calibration runs here, so both controls are enabled directly.
                    program.Ui(() => Options<ButtonX>(program, "buttonXSetStretch").Enabled = Options<ComboBoxEx>(program, "comboBoxExCalValues").Enabled = true);
                    Assert.Equal(letter.Item2, SetLetter(program, letter.Item1));
                    Assert.Equal(letter.Item3, Settings.Default.StretchFactorMultiplier, 6);
                }
            });
        }

        // The box writes Using Fixed Die and disables the header/footer panel while on; a
        // PTPrint.ini that cannot be written fails the read-back and the box goes back.
        [Fact]
        public void TargetModeBoxWritesUsingFixedDieAndLocksHeaderAndFooter()
        {
            OnOptions(program =>
            {
                CheckBoxX box = Options<CheckBoxX>(program, "checkBoxXEnableTargetMode");
                ExpandablePanel headerFooter = Options<ExpandablePanel>(program, "expandablePanel2");
                foreach (bool on in new[] { true, false })
                {
                    // No message box may appear on a toggle; Using Fixed Die follows the box as 1
                    // or 0, and the header/footer panel is enabled only while the box is off.
                    Assert.Empty(Answering(program, () => box.Checked = on));
                    Assert.Equal(on ? "1" : "0", Value(PTPrintIni, "Using Fixed Die"));
                    Assert.Equal(!on, program.Ui(() => headerFooter.Enabled));
                }
                // Makes PTPrint.ini immutable so the next write fails; OnOptions clears the
                // attribute before restoring the file.
                Run("+i");
                // The failure shows as a single box with the string table's NEW_ErrorSettingValue
                // text, and the check box is left unchecked.
                Assert.Equal(StringHandlerST.Instance.GetString("NEW_ErrorSettingValue"), Answering(program, () => box.Checked = true).Single());
                Assert.False(program.Ui(() => box.Checked));
            });
        }

        // In inches: the target offset goes to CX1200.ini in tenths of a millimetre and to the
        // printer, the horizontal offset to PTPrint.ini in inches; both are shown back.
        [Fact]
        public void OffsetSetsWriteTheirIniUnitsAndSendTheTargetOffset()
        {
            OnOptions(program =>
            {
                DoubleInput target = Options<DoubleInput>(program, "doubleInputTargetOffset");
                DoubleInput horizontal = Options<DoubleInput>(program, "doubleInputHorzOffset");
                Click(program, () => target.Value = 0.5, "buttonXSetTargetOffset");
                // Inches to tenths of a millimetre: 0.5 × 25.4 = 12.7 mm, stored as 127.
                Assert.Equal("127", Value(Ini, "TargetOffset"));
                // The printer's TargetOffset shows the entered 0.5 unchanged.
                WaitFor(() => printer.Get("TargetOffset") == "0.5", "the target offset packet did not reach the printer");
                Click(program, () => horizontal.Value = 1.25, "buttonXSetHorzOffset");
                Assert.Equal("1.25", Value(PTPrintIni, "Center Offset"));
                // Both inputs keep showing the values entered once their sets are done.
                Assert.Equal(0.5, program.Ui(() => target.Value), 6);
                Assert.Equal(1.25, program.Ui(() => horizontal.Value), 6);
            });
        }

        // Entered in millimetres, the offsets keep the INI files' units; switched, they show in inches.
        [Fact]
        public void MetricOffsetsAreStoredInTheIniUnitsAndShownInInches()
        {
            // Saved before the program starts so that it opens in millimetres; OnOptions puts 0
            // back afterwards.
            Settings.Default.CurrentUnits = 1;
            Settings.Default.Save();
            OnOptions(program =>
            {
                DoubleInput target = Options<DoubleInput>(program, "doubleInputTargetOffset");
                DoubleInput horizontal = Options<DoubleInput>(program, "doubleInputHorzOffset");
                Click(program, () => target.Value = 10, "buttonXSetTargetOffset");
                Click(program, () => horizontal.Value = 25.4, "buttonXSetHorzOffset");
                // 10 mm is stored as 100 tenths of a millimetre, and 25.4 mm becomes 1 inch in
                // Center Offset.
                Assert.Equal("100", Value(Ini, "TargetOffset"));
                Assert.Equal("1", Value(PTPrintIni, "Center Offset"));
                // Index 0 switches the display to inches: 10 mm shows as 10 / 25.4 ≈ 0.3937 and
                // 25.4 mm shows as 1.0.
                program.Ui(() => Options<ComboBoxEx>(program, "comboBoxExUnits").SelectedIndex = 0);
                Assert.Equal(10 / 25.4, program.Ui(() => target.Value), 6);
                Assert.Equal(1.0, program.Ui(() => horizontal.Value), 6);
            });
        }

        [Fact]
        public void WithoutPTPrintInstalledTheTargetPanelIsDisabled()
        {
            const string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PTPrint";
            try
            {
                // An entry without its folder counts as no install.
                using (RegistryKey entry = Registry.LocalMachine.OpenSubKey(key, true)) entry.DeleteValue("InstallLocation");
                OnOptions(program => Assert.False(program.Ui(() => Options<ExpandablePanel>(program, "expandablePanel4").Enabled)));
                // With the whole Uninstall entry gone, the panel is disabled as well.
                Registry.LocalMachine.DeleteSubKeyTree(key);
                OnOptions(program => Assert.False(program.Ui(() => Options<ExpandablePanel>(program, "expandablePanel4").Enabled)));
            }
            finally
            {
                // Recreates the entry with InstallLocation pointing at the folder that holds
                // PTPrint.ini.
                using (RegistryKey entry = Registry.LocalMachine.CreateSubKey(key))
                {
                    entry.SetValue("DisplayName", "PTPrint (stand-in)");
                    entry.SetValue("InstallLocation", Path.GetDirectoryName(PTPrintIni));
                }
            }
        }
    }
}
