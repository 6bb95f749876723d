/*
 * Checks three things about language. Choosing a language on the Options tab relabels the tab and
 * stores the choice. A start with CurrentLanguage 0 takes the system UI culture. A job warning
 * sent over the pipe comes in a language chosen after the start. Each test saves
 * Settings.Default.CurrentLanguage first and restores and saves it in finally, since the program
 * itself changes that setting. Language choices go through FromMessageLoop so they run as a
 * click's handler would. Labels are read through Part from private fields of ctrlOptions1.
 */
using System;
using System.Globalization;
using System.Threading;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;
using static CX1200Test.Tests.Dialogs;

namespace CX1200Test.Tests
{
    /// <summary>
    /// The PrinterStandIn fixture is shared by all tests of the class. xUnit builds a new
    /// LanguageTests for each test, so the constructor runs before every program start.
    /// </summary>
    public class LanguageTests : IClassFixture<PrinterStandIn>
    {
        // "Units" in each language, in the order the Options tab offers them.
        static readonly string[] Units = { "Units", "Unidades", "Einheiten", "Unités", "Unità", "単位", "단위", "单位", "單位" };

        public LanguageTests(PrinterStandIn printer)
        {
            // Points the program at the fixture's printer before the test's RunningProgram starts.
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
        }

        static void ChooseOptionsTab(RunningProgram program)
        {
            // tabItemOffsets is the tab that hosts ctrlOptions1, the Options control whose fields
            // the tests read.
            program.ShowTab("tabItemOffsets");
        }

        // Runs action from the window's message loop, as a click's handler runs: Mono runs an
        // Invoke'd delegate under the caller's culture and puts the window thread's back after it.
        static void FromMessageLoop(RunningProgram program, Action action)
        {
            // Signalled from the timer's tick after action ends, so the caller blocks until action
            // has really run. If action throws, the event stays unset and the 30 s assert fails.
            ManualResetEvent done = new ManualResetEvent(false);
            program.Ui(() =>
            {
                // Program.Ui only queues the timer and returns. The 1 ms tick then fires later
                // from the message loop, outside the Invoke, which is the point of this helper.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 1 };
                // The timer is disposed on its first tick, so action runs once.
                timer.Tick += delegate { timer.Dispose(); action(); done.Set(); };
                timer.Start();
                return 0;
            });
            Assert.True(done.WaitOne(30000));
        }

        [Fact]
        public void ChoosingALanguageRelabelsInIt()
        {
            int saved = Settings.Default.CurrentLanguage;
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    ChooseOptionsTab(program);
                    ComboBoxEx languages = Part<ComboBoxEx>(program.Field("ctrlOptions1"), "comboBoxExLanguages");
                    // Counts down through all languages, ending on index 0, whose label is
                    // "Units".
                    for (int i = Units.Length - 1; i >= 0; i--)
                    {
                        // The closure captures the loop variable i. This is sound here only
                        // because FromMessageLoop waits until the action has run before i changes.
                        FromMessageLoop(program, () => languages.SelectedIndex = i);
                        // Stored language numbers are the combo index plus one. For example, index
                        // 2 is stored as 3, with "Einheiten". The value 0 means no language yet,
                        // as the next test uses.
                        Assert.Equal(i + 1, Settings.Default.CurrentLanguage);
                        Assert.Equal(Units[i], program.Ui(() => Part<LabelX>(program.Field("ctrlOptions1"), "labelXUnits").Text));
                    }
                }
            }
            finally
            {
                Settings.Default.CurrentLanguage = saved;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void AFirstStartTakesTheSystemLanguage()
        {
            int saved = Settings.Default.CurrentLanguage;
            // 0 makes the start behave as a first start, so the program has to choose a language
            // itself.
            Settings.Default.CurrentLanguage = 0;
            // Threads without a culture of their own, including the UI thread, then report German
            // as their UI culture.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("de-DE");
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    ChooseOptionsTab(program);
                    Assert.Equal((int)Languages.German, Settings.Default.CurrentLanguage);
                    Assert.Equal("Einheiten", program.Ui(() => Part<LabelX>(program.Field("ctrlOptions1"), "labelXUnits").Text));
                }
            }
            finally
            {
                // null restores the process default so later tests see the real system culture.
                CultureInfo.DefaultThreadCurrentUICulture = null;
                Settings.Default.CurrentLanguage = saved;
                Settings.Default.Save();
            }
        }

        // The pipe worker took the window's language when it started; a job's warning comes in
        // the language chosen since.
        [Fact]
        public void AJobWarningAfterAChangeIsInTheChosenLanguage()
        {
            int saved = Settings.Default.CurrentLanguage;
            bool proof = Settings.Default.RequireProof;
            // Starts in English so that the worker captures English at start-up and the later
            // French choice is a real change.
            Settings.Default.CurrentLanguage = (int)Languages.English;
            // With proof required, a 5-copy check raises the no-proof warning that this test
            // reads.
            Settings.Default.RequireProof = true;
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    ChooseOptionsTab(program);
                    // Combo index is language number minus one.
                    FromMessageLoop(program, () => Part<ComboBoxEx>(program.Field("ctrlOptions1"), "comboBoxExLanguages").SelectedIndex = (int)Languages.French - 1);
                    using (PipeClient pipe = new PipeClient())
                    {
                        string warning;
                        // Answering No to the no-proof warning makes the check refuse.
                        Assert.Equal("CX1200 CHECK NOT OK", pipe.AskAndAnswer("CX1200 CHECK,5,1100,1," + PrinterStandIn.Name + ",1", "buttonXNo", out warning));
                        // The expected text comes from the same resource manager for fr-FR, so the
                        // test does not fix the French wording.
                        Assert.Equal(StringHandlerST.Instance.ResManager.GetString("WarningNoProof", new CultureInfo("fr-FR")), warning);
                    }
                }
            }
            finally
            {
                Settings.Default.CurrentLanguage = saved;
                Settings.Default.RequireProof = proof;
                Settings.Default.Save();
            }
        }
    }
}
