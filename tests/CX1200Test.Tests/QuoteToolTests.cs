/*
 * Tests the quote control hosted on Form1's cost tab and the control on its own. Before each test
 * the constructor writes and saves fixed prices, roll, units and last-job values, so every window
 * quotes from the same numbers. The hosted tests start a RunningProgram, open the cost tab and
 * poll the total-cost label through the UI thread until the expected figures appear. They then
 * check a print job's effect on the quote, the saving of edited values, the JPEG report and
 * printing through the print dialog. The theory builds a control by hand with its own cartridge
 * store to check how coverage scales yield and how the roll is priced.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Xunit;
using static CX1200Test.Tests.Dialogs;

namespace CX1200Test.Tests
{
    // The Quote tool as Form1 hosts it, against the printer stand-in (cartridges at 6, 8, 5 and 10 %
    // coverage, each yielding 15000 pages at 5 %), and its arithmetic on its own.
    public class QuoteToolTests : IClassFixture<PrinterStandIn>
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so these values are reset each time. Save
        /// writes them to disk, so a later Reload starts from them unless the program saves others.
        /// </summary>
        public QuoteToolTests(PrinterStandIn printer)
        {
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.CurrentUnits = 0;
            Settings.Default.RequireProof = false;
            Settings.Default.BlackTonerCost = 80;
            Settings.Default.ColorTonerCost = 80;
            Settings.Default.RollCostFt = 60;
            Settings.Default.RollLengthFt = 1000;
            Settings.Default.LastJobLabelsPerPage = 1;
            // An 11 in page (1100 hundredths) at one label per page, which the expected totals
            // below depend on.
            Settings.Default.LastJobPageLength = 1100;
            Settings.Default.Save();
        }

        /// <summary>
        /// Opens the window, selects the cost tab and hands back the quote control taken from
        /// Form1's field.
        /// </summary>
        static RunningProgram StartOnQuote(out CtrlQuoteTool quote)
        {
            RunningProgram program = new RunningProgram();
            program.ShowTab("tabItemCost");
            quote = (CtrlQuoteTool)program.Field("ctrlQuoteTool1");
            return program;
        }

        static string Total(RunningProgram program, CtrlQuoteTool quote)
        {
            // The label belongs to the window's thread, so its text is read through Ui.
            return program.Ui(() => Part<LabelX>(quote, "labelXTotalCost").Text);
        }

        [Fact]
        public void CostPerLabelWaitsWhileAJobPrintsAndFollowsTheJobOnceItEnds()
        {
            CtrlQuoteTool quote;
            using (RunningProgram program = StartOnQuote(out quote))
            {
                // Toner 80/7500 + 80/12500 + 80/9375 + 80/15000, stock 60 per 12000 in times 11 in.
                StartTests.WaitFor(() => Total(program, quote).Contains("0.0309") && Total(program, quote).Contains("0.0859"), "the quote for the last job");
                Assert.Contains("12500.0", program.Ui(() => Part<LabelX>(quote, "labelXInkDetails").Text));

                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "CX1200.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
                // The driver's output and errors are redirected so that a timeout can put them
                // into the failure message.
                Process driver = Process.Start(new ProcessStartInfo("mono", "\"" + root + "/stubs/driver/bin/driver.exe\" job 3 1150 1 \"" + PrinterStandIn.Name + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // While the job prints, the total shows the waiting text in place of a price.
                try { StartTests.WaitFor(() => Total(program, quote) == StringHandlerST.Instance.GetString("NEW_WaitingForPrinting"), "waiting while the job prints"); }
                catch (TimeoutException) { driver.WaitForExit(60000); throw new Exception("DEBUG " + Total(program, quote) + " | " + driver.StandardOutput.ReadToEnd() + driver.StandardError.ReadToEnd()); }
                // Quoting stays switched off while the job runs.
                Assert.False(quote.AllowQuote);
                // Waits for the driver to end before expecting the quote for its job.
                driver.WaitForExit();

                // The job's 11.5 in page: stock 0.0575, total 0.0884.
                StartTests.WaitFor(() => Total(program, quote).Contains("0.0884"), "the quote for the new job");
                // Once the new quote is shown, quoting is allowed again.
                Assert.True(quote.AllowQuote);
            }
        }

        [Fact]
        public void PricesAndRollValuesAreSaved()
        {
            CtrlQuoteTool quote;
            using (RunningProgram program = StartOnQuote(out quote))
            {
                // Ui needs a Func with a result, hence the return 0 below.
                program.Ui(() =>
                {
                    Part<DoubleInput>(quote, "doubleInputBlackToner").Value = 95;
                    Part<DoubleInput>(quote, "doubleInputColorToner").Value = 85;
                    Part<DoubleInput>(quote, "doubleInputLabelStock").Value = 70;
                    Part<DoubleInput>(quote, "doubleInputRollLength").Value = 800;
                    return 0;
                });
            }
            // Reload reads the settings from disk, so this passes only if the edits were saved,
            // not merely held in memory.
            Settings.Default.Reload();
            Assert.Equal(new[] { 95.0, 85, 70, 800 }, new[] { Settings.Default.BlackTonerCost, Settings.Default.ColorTonerCost, Settings.Default.RollCostFt, Settings.Default.RollLengthFt });
        }

        [Fact]
        public void SaveReportWritesTheCapturedControlAsJpeg()
        {
            // The file at this fixed path is deleted first, so the bitmap read below can only be
            // the one this test saved.
            string file = Path.Combine(Path.GetTempPath(), "cx1200-tests-quote.jpg");
            File.Delete(file);
            CtrlQuoteTool quote;
            using (RunningProgram program = StartOnQuote(out quote))
            {
                // Waits for the quote so the capture holds the figures and not an empty control.
                StartTests.WaitFor(() => Total(program, quote).Contains("0.0859"), "the quote shown");
                // The dialog handler types the path into the focused control and accepts it, and
                // the button click opens the dialog.
                Answering(program, dialog =>
                {
                    dialog.ActiveControl.Text = file;
                    ((Button)dialog.AcceptButton).PerformClick();
                }, () => Part<ButtonX>(quote, "buttonXSaveReport").PerformClick());

                using (Bitmap saved = new Bitmap(file))
                {
                    // The image must have the control's client size, so the capture is neither
                    // cropped nor scaled.
                    Assert.Equal(program.Ui(() => quote.ClientSize), saved.Size);
                    // Samples every 7th pixel in row order: sample i is pixel i × 7, at x = i × 7
                    // % Width and y = i × 7 / Width. With Width 100, sample 15 is pixel 105, at
                    // (5, 1).
                    Color[] pixels = Enumerable.Range(0, saved.Width * saved.Height / 7).Select(i => saved.GetPixel(i * 7 % saved.Width, i * 7 / saved.Width)).ToArray();
                    // More than half of the samples brighter than 0.9 and more than 1 % darker
                    // than 0.3.
                    Assert.True(pixels.Count(c => c.GetBrightness() > 0.9) > pixels.Length / 2, "mostly the control's white background");
                    Assert.True(pixels.Count(c => c.GetBrightness() < 0.3) > pixels.Length / 100, "with its dark text");
                }
            }
        }

        // Under Mono the print dialog prints through CUPS: the start command's cups-pdf printer PDF,
        // the default, writes the job to ~/PDF.
        [Fact]
        public void PrintQuotePrintsTheCapturedControlThroughThePrintDialog()
        {
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(pdfs);
            // The files that were there before, so Except below finds only the PDF this print
            // makes.
            string[] before = Directory.GetFiles(pdfs);
            CtrlQuoteTool quote;
            using (RunningProgram program = StartOnQuote(out quote))
            {
                StartTests.WaitFor(() => Total(program, quote).Contains("0.0859"), "the quote shown");
                // The print dialog is accepted with its default printer.
                Answering(program, dialog => ((Button)dialog.AcceptButton).PerformClick(), () => Part<ButtonX>(quote, "buttonXPrintQuote").PerformClick());
                Size size = program.Ui(() => quote.ClientSize);

                string pdf = null;
                // Waits until a new file appears and holds "%%EOF", the PDF end marker, so a
                // partly written file is not read.
                StartTests.WaitFor(() => (pdf = Directory.GetFiles(pdfs).Except(before).FirstOrDefault()) != null && File.ReadAllText(pdf).Contains("%%EOF"), "the printed PDF");
                string text = File.ReadAllText(pdf);
                // One page, holding an image whose width and height equal the control's client
                // size.
                Assert.Contains("/Count 1", text);
                Assert.Matches(@"/Subtype\s*/Image[^>]*/Width\s+" + size.Width + @"\s*/Height\s+" + size.Height, text);
            }
        }

        // Coverage scales the 5 % yield (4 % gives 18750 pages, 7 % 10714.3), the page length counts
        // hundredths of an inch and the roll is priced per foot or metre.
        [Theory]
        [InlineData(0, 1000, "(11.5 in) = 0.0690")]
        [InlineData(1, 300, "(292.1 mm) = 0.0701")]
        public void QuoteScalesYieldByCoverageAndPricesTheRollInItsUnit(int units, double roll, string stock)
        {
            // A fixed temp file for the cartridge store, deleted first so no earlier run's content
            // is loaded.
            string file = Path.Combine(Path.GetTempPath(), "cx1200-tests-quote.xml");
            File.Delete(file);
            XMLCartridges store = XMLCartridges.Instance;
            store.SetFile(file);
            store.installedCartridges.Add(new XMLCartridge(CartridgeType.CYAN) { lastPrintCoverage = 4 });
            store.installedCartridges.Add(new XMLCartridge(CartridgeType.BLACK) { lastPrintCoverage = 7 });
            // Feet or metres are set before the control computes its quote, and go back to feet
            // once SetAllowQuote has run, so later tests see feet.
            Settings.Default.CurrentUnits = units;
            Settings.Default.LastJobPageLength = 1150;

            CtrlQuoteTool quote = new CtrlQuoteTool();
            // Points the control's private carts field at the store filled above.
            typeof(CtrlQuoteTool).GetField("carts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(quote, store);
            Part<DoubleInput>(quote, "doubleInputBlackToner").Value = 75;
            Part<DoubleInput>(quote, "doubleInputColorToner").Value = 90;
            Part<DoubleInput>(quote, "doubleInputLabelStock").Value = 72;
            Part<DoubleInput>(quote, "doubleInputRollLength").Value = roll;
            Part<IntegerInput>(quote, "integerInputLabelsPerPage").Value = 1;
            // The details label is read only after quoting has been allowed.
            quote.SetAllowQuote(true);
            Settings.Default.CurrentUnits = 0;
            Settings.Default.Save();

            string details = Part<LabelX>(quote, "labelXInkDetails").Text;
            // 4 % coverage gives 15000 × 5 / 4 = 18750 labels, and 90 / 18750 = 0.0048 shows as
            // $0.005; 7 % gives 10714.3 labels, and 75 / 10714.3 = 0.0070.
            Assert.Contains("$0.005 per label, 18750.0 labels", details);
            Assert.Contains("$0.007 per label, 10714.3 labels", details);
            // In feet the roll holds 12000 in, and 72 / 12000 × 11.5 = 0.0690. In metres 300 m is
            // 300000 mm, 11.5 in is 292.1 mm, and 72 / 300000 × 292.1 = 0.0701.
            Assert.EndsWith(stock, details);
        }
    }
}
