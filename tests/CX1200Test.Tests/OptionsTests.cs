/*
 * Drives the Options tab inside the running window. Controls are reached through private fields of
 * ctrlOptions1 and set on the UI thread. Message boxes are answered through Dialogs.Answering, and
 * results are read from three places: the program's CX1200.ini, Settings.Default after Reload, and
 * values the PrinterStandIn fixture reports. The constructor saves a known baseline (units 0,
 * proof required, fixture printer) before each test. Each test restores what it changed, the ini
 * text or settings, in finally, so tests do not depend on run order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Xunit;
using static CX1200Test.Tests.Dialogs;

namespace CX1200Test.Tests
{
    // The Options tab as Form1 hosts it, against the printer stand-in and the program's CX1200.ini.
    public class OptionsTests : IClassFixture<PrinterStandIn>
    {
        /// <summary>
        /// The program's own ini in its data folder. Tests edit it through the program and put the
        /// saved text back afterwards.
        /// </summary>
        static readonly string Ini = RunningProgram.DataFolder + "/CX1200.ini";
        /// <summary>
        /// Kept so tests can read values the printer received, such as HeaderLength or
        /// FuserOverride.
        /// </summary>
        readonly PrinterStandIn printer;

        /// <summary>
        /// Runs before every test, because xUnit makes a new instance per test. Save writes these
        /// values to disk, so the program reads them at start and a later Reload does not bring
        /// back a previous test's values.
        /// </summary>
        public OptionsTests(PrinterStandIn printer)
        {
            this.printer = printer;
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.CurrentUnits = 0;
            Settings.Default.RequireProof = true;
            Settings.Default.Save();
        }

        // The program started with its Options tab chosen.
        static RunningProgram StartOnOptions()
        {
            // The caller owns the returned program and disposes it with using.
            RunningProgram program = new RunningProgram();
            program.ShowTab("tabItemOffsets");
            return program;
        }

        static T Options<T>(RunningProgram program, string name)
        {
            // Private field name of the Options control, for example "integerInputHeader".
            return Part<T>(program.Field("ctrlOptions1"), name);
        }

        // Runs action on the UI thread, answering each message box it shows with button; gives
        // the messages.
        static List<string> Answering(RunningProgram program, string button, Action action)
        {
            // Filled on the UI thread by the answer callback. It is read only after
            // Dialogs.Answering returns, which happens once the action has ended.
            List<string> messages = new List<string>();
            Dialogs.Answering(program, box =>
            {
                // The box's first Label is taken as its message text.
                messages.Add(box.Controls.OfType<Label>().First().Text);
                ((Button)box.Controls["button" + button]).PerformClick();
            }, action);
            return messages;
        }

        static string IniValue(string key)
        {
            // Matching on key + "=" keeps "FooterLength" from also matching "FooterLengthProof=5".
            // Single throws if the key is missing or appears twice, so a duplicated key fails the
            // test.
            return File.ReadAllLines(Ini).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).Single();
        }

        static void Run(string file, string args)
        {
            // Waits for the tool to finish but ignores its exit code. A chattr that cannot run
            // leaves only chmod in effect.
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false })) p.WaitForExit();
        }

        [Fact]
        public void UnitsAreSavedAndShownInTheStatusQuoteAndOptionsValues()
        {
            try
            {
                using (RunningProgram program = StartOnOptions())
                {
                    // Index 1 selects the metric units that the asserts below expect as mm and m.
                    program.Ui(() => Options<ComboBoxEx>(program, "comboBoxExUnits").SelectedIndex = 1);
                    // Refreshes the status labels such as labelXStock, which otherwise would not
                    // show the new units yet.
                    program.Call("UpdateStatus");
                    // Showing the Cost tab brings ctrlQuoteTool1 up, so its roll-length units
                    // label is checked as shown.
                    program.ShowTab("tabItemCost");

                    Assert.Equal("mm", program.Ui(() => Options<LabelX>(program, "labelXVertOffsetUnits").Text));
                    Assert.EndsWith(" m", program.Ui(() => ((LabelX)program.Field("labelXStock")).Text));
                    Assert.Equal("m", program.Ui(() => Part<LabelX>(program.Field("ctrlQuoteTool1"), "labelXRollLengthUnits").Text));
                }
                // Reload reads the saved file, so CurrentUnits equal to 1 proves the change was
                // saved, not only held in memory.
                Settings.Default.Reload();
                Assert.Equal(1, Settings.Default.CurrentUnits);
            }
            finally
            {
                Settings.Default.CurrentUnits = 0;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void SetAllWritesHeaderAndFooterToTheIniWithTheirMapping()
        {
            // Saved whole and written back in finally, because Set All rewrites the ini.
            string saved = File.ReadAllText(Ini);
            try
            {
                using (RunningProgram program = StartOnOptions())
                {
                    // The values are set inside the action so that they, and the click, happen on
                    // the UI thread.
                    List<string> messages = Answering(program, "OK", () =>
                    {
                        Options<IntegerInput>(program, "integerInputHeader").Value = 0;
                        Options<IntegerInput>(program, "integerInputFooter").Value = 0;
                        Options<IntegerInput>(program, "integerInputProofHeader").Value = 8;
                        Options<IntegerInput>(program, "integerInputProofFooter").Value = 5;
                        Options<ButtonX>(program, "buttonXSetAll").PerformClick();
                    });
                    // No box means every value was accepted, 0 included.
                    Assert.Empty(messages);
                    // A header of 0 is written as 128, not 0 − PrinterInternalHeader.
                    Assert.Equal("128", IniValue("BlankHeader"));
                    // A footer of 0 is written as FooterZeroValue.
                    Assert.Equal(Settings.Default.FooterZeroValue.ToString(), IniValue("FooterLength"));
                    // The proof header is stored minus PrinterInternalHeader, like the main
                    // header. The proof footer 5 is stored unchanged.
                    Assert.Equal((8 - Settings.Default.PrinterInternalHeader).ToString(), IniValue("BlankProof"));
                    Assert.Equal("5", IniValue("FooterLengthProof"));
                }
            }
            finally
            {
                File.WriteAllText(Ini, saved);
            }
        }

        // A header below MinimumHeader is raised to it with its message; a CX1200.ini that cannot
        // be written (read-only for a user, immutable for root) fails the read-back check.
        [Fact]
        public void HeaderBelowTheMinimumAndAnUnwritableIniShowTheirMessages()
        {
            // Restored in finally after the file is made writable again.
            string saved = File.ReadAllText(Ini);
            try
            {
                using (RunningProgram program = StartOnOptions())
                {
                    IntegerInput header = Options<IntegerInput>(program, "integerInputHeader");
                    List<string> messages = Answering(program, "OK", () =>
                    {
                        header.Value = Settings.Default.MinimumHeader - 1;
                        Options<ButtonX>(program, "buttonXSetAll").PerformClick();
                    });
                    // Exactly one box, with the range text built from MinimumHeader.
                    Assert.Equal("Valid values are:  0 or " + Settings.Default.MinimumHeader + " or greater", messages.Single());
                    // After raising, the ini holds MinimumHeader − PrinterInternalHeader, the same
                    // offset as in the previous test.
                    Assert.Equal((Settings.Default.MinimumHeader - Settings.Default.PrinterInternalHeader).ToString(), IniValue("BlankHeader"));
                    // The control itself is moved up to the minimum, not only the written value.
                    Assert.Equal(Settings.Default.MinimumHeader, program.Ui(() => header.Value));

                    // Captured after the first Set All, so the check below shows that the second
                    // one changed nothing.
                    string before = File.ReadAllText(Ini);
                    // a-w stops writing for an ordinary user. Root ignores these bits, so the
                    // immutable flag set next is what stops root.
                    Run("chmod", "a-w " + Ini);
                    Run("chattr", "+i " + Ini);
                    messages = Answering(program, "OK", () =>
                    {
                        header.Value = 12;
                        Options<ButtonX>(program, "buttonXSetAll").PerformClick();
                    });
                    // Contains rather than Single: the unwritable file may raise other boxes
                    // beside the read-back error.
                    Assert.Contains(StringHandlerST.Instance.GetString("NEW_ErrorSettingValue"), messages);
                    Assert.Equal(before, File.ReadAllText(Ini));
                }
            }
            finally
            {
                // The immutable flag must go first, because while it is set even chmod on the file
                // is refused.
                Run("chattr", "-i " + Ini);
                Run("chmod", "u+w " + Ini);
                File.WriteAllText(Ini, saved);
            }
        }

        [Fact]
        public void ManualPageLengthSetSendsItsPacketsAndSavesTheLength()
        {
            // Saved before the start so the program opens with a known 11 and the final Reload
            // proves the new value was saved.
            Settings.Default.AdvDefaultPageLength = 11;
            Settings.Default.Save();
            try
            {
                using (RunningProgram program = StartOnOptions())
                {
                    DoubleInput length = Options<DoubleInput>(program, "doubleInputManualPageLength");
                    // The input's range comes from the MinPageSize and MaxPageSize settings.
                    Assert.Equal(Settings.Default.MinPageSize, program.Ui(() => length.MinValue));
                    Assert.Equal(Settings.Default.MaxPageSize, program.Ui(() => length.MaxValue));
                    program.Ui(() =>
                    {
                        // 12.5 is expected to reach the printer as PageLength 1250.
                        length.Value = 12.5;
                        Options<ButtonX>(program, "buttonXSetManualLength").PerformClick();
                        return 0;
                    });
                    // The header packet is the one waited for, up to 100 × 100 ms. The page, gap
                    // and footer values are then checked without further waiting.
                    for (int i = 0; printer.Get("HeaderLength") != IniValue("BlankHeader"); i++)
                    {
                        Assert.True(i < 100, "the packets did not reach the printer");
                        Thread.Sleep(100);
                    }
                    Assert.Equal("1250", printer.Get("PageLength"));
                    // The gap and footer sent are the ini's values, not values from the Options
                    // tab.
                    Assert.Equal(IniValue("GapLength"), printer.Get("GapLength"));
                    Assert.Equal(IniValue("FooterLength"), printer.Get("FooterLength"));
                }
                Settings.Default.Reload();
                Assert.Equal(12.5, Settings.Default.AdvDefaultPageLength);
            }
            finally
            {
                Settings.Default.AdvDefaultPageLength = 11;
                Settings.Default.Save();
            }
        }

        // Low, Normal and High are stored as 0, 5 and 10; a stored value off that scale shows
        // Normal. The next job's fuser packet adds the boost (the stand-in's paper is glossy: +5).
        [Fact]
        public void FuserBoostIsStoredByIndexAndSentWithTheNextJob()
        {
            try
            {
                using (RunningProgram program = StartOnOptions())
                {
                    ComboBoxEx boost = Options<ComboBoxEx>(program, "comboBoxExFuserBoost");
                    // Each index maps to index × 5: 0 gives 0, 1 gives 5, 2 gives 10.
                    foreach (int index in new[] { 0, 1, 2 })
                    {
                        program.Ui(() => boost.SelectedIndex = index);
                        // The setting changes as soon as the selection does, with no Set button.
                        Assert.Equal(index * 5, Settings.Default.FuserBoost);
                    }
                    // The boost is now 10 after the last index, so the printer should report 10 +
                    // 5 = 15.
                    program.Call("SetFuserOverride");
                    for (int i = 0; printer.Get("FuserOverride") != "15"; i++)
                    {
                        Assert.True(i < 100, "the fuser packet did not reach the printer");
                        Thread.Sleep(100);
                    }

                    // 20 is off the 0/5/10 scale. UpdateStrings reloads the combo from the
                    // setting, which shows Normal at index 1.
                    Settings.Default.FuserBoost = 20;
                    program.Ui(() => { ((CtrlOptions)program.Field("ctrlOptions1")).UpdateStrings(); return 0; });
                    Assert.Equal(1, program.Ui(() => boost.SelectedIndex));
                }
            }
            finally
            {
                // 5, Normal, is the value put back for other tests.
                Settings.Default.FuserBoost = 5;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void UncheckingRequireProofAsksAndOnlyYesTurnsItOff()
        {
            try
            {
                using (RunningProgram program = StartOnOptions())
                {
                    CheckBoxX proof = Options<CheckBoxX>(program, "checkBoxXNoProof");
                    // Unchecking raises exactly one question. No puts the box back to checked and
                    // leaves the setting true.
                    Assert.Single(Answering(program, "No", () => proof.Checked = false));
                    Assert.True(program.Ui(() => proof.Checked));
                    Assert.True(Settings.Default.RequireProof);

                    // The same question answered Yes keeps the box unchecked.
                    Assert.Single(Answering(program, "Yes", () => proof.Checked = false));
                    Assert.False(program.Ui(() => proof.Checked));
                }
                // Reload proves that Yes saved false.
                Settings.Default.Reload();
                Assert.False(Settings.Default.RequireProof);
            }
            finally
            {
                Settings.Default.RequireProof = true;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void PanelsCollapseEachOtherAndChoosingTheTabCollapsesThem()
        {
            using (RunningProgram program = StartOnOptions())
            {
                // The four panels are named by their field numbers and given roles by this test.
                ExpandablePanel stretch = Options<ExpandablePanel>(program, "expandablePanel1");
                ExpandablePanel header = Options<ExpandablePanel>(program, "expandablePanel2");
                ExpandablePanel advanced = Options<ExpandablePanel>(program, "expandablePanel3");
                ExpandablePanel target = Options<ExpandablePanel>(program, "expandablePanel4");
                // advanced is open first, so the next step shows that opening stretch closes it.
                program.Ui(() => advanced.Expanded = true);
                program.Ui(() => stretch.Expanded = true);
                Assert.False(program.Ui(() => advanced.Expanded || target.Expanded || header.Expanded));
                program.Ui(() => header.Expanded = true);
                Assert.False(program.Ui(() => stretch.Expanded));

                DevComponents.DotNetBar.TabControl tabs = (DevComponents.DotNetBar.TabControl)program.Field("tabControl1");
                // Leaving the tab and returning collapses every panel, including header, which was
                // open.
                program.Ui(() => tabs.SelectedTab = (TabItem)program.Field("tabItemStatus"));
                program.Ui(() => tabs.SelectedTab = (TabItem)program.Field("tabItemOffsets"));
                Assert.False(program.Ui(() => stretch.Expanded || header.Expanded || advanced.Expanded || target.Expanded));
            }
        }
    }
}
