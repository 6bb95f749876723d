using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CX1200Test;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using Xunit;
using static CX1200Test.Tests.Dialogs;

namespace CX1200Test.Tests
{
    // The Cartridges tab as Form1 hosts it, against the printer stand-in.
    public class CartridgesTabTests : IClassFixture<PrinterStandIn>
    {
        // CtrlCartridges reads the sticker template from the program's folder (Application.StartupPath),
        // which in the test host is the host's folder: the setting names the test's copy relative to it.
        static readonly string Template = string.Concat(Enumerable.Repeat("../", Application.StartupPath.Count(c => c == '/')))
            + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CartridgeLabel.ps").TrimStart('/');
        /// <summary>
        /// The test expects the filled-in sticker to be written here and reads it back after each
        /// print.
        /// </summary>
        static readonly string Sticker = Path.GetTempPath() + "TorlafenCartLabel.ps";
        readonly PrinterStandIn printer;

        /// <summary>
        /// xUnit builds a new instance per test, so the printer and feet units (CurrentUnits 0) are
        /// set again before each one. Template climbs to the root with one "../" per slash in
        /// StartupPath, then appends the absolute test path. For example, a StartupPath of
        /// /usr/lib/mono gives "../../../" followed by the test folder path without its leading
        /// slash.
        /// </summary>
        public CartridgesTabTests(PrinterStandIn printer)
        {
            this.printer = printer;
            Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            Settings.Default.CurrentUnits = 0;
            Settings.Default.Save();
            Settings.Default["CartridgeLabelFile"] = Template;
        }

        /// <summary>
        /// Field fetches the hosted control by its member name on Form1.
        /// </summary>
        static RunningProgram StartOnCartridges(out CtrlCartridges carts)
        {
            RunningProgram program = new RunningProgram();
            program.ShowTab("tabItemCarts");
            carts = (CtrlCartridges)program.Field("ctrlCartridges1");
            return program;
        }

        // Type, serial, ... of each row of one of the control's lists.
        static string[][] Rows(RunningProgram program, CtrlCartridges carts, string list)
        {
            // Runs on the UI thread because ListView items belong to it. Column 1 of each row
            // holds the serial, which is what the tests match on.
            return program.Ui(() => Part<ListView>(carts, list).Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray());
        }

        [Fact]
        public void ListsFollowTheCartridgeFilesAndDeleteHidesTheSelectedOldCartridge()
        {
            CtrlCartridges carts;
            using (RunningProgram program = StartOnCartridges(out carts))
            {
                // The swapped serial gets a random suffix, so rows left by earlier runs cannot
                // satisfy the wait.
                string old = printer.Get("CyanSerial"), swapped = "CY-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                StartTests.WaitFor(() => Rows(program, carts, "listViewExInstalled").Any(r => r[1] == old), "installed cartridges listed");

                printer.Set("CyanSerial", swapped);
                StartTests.WaitFor(() => Rows(program, carts, "listViewExInstalled").Any(r => r[1] == swapped)
                    && Rows(program, carts, "listViewExOld").Any(r => r[1] == old), "the swap listed");

                // The old-cartridges page is shown before its row is selected and Delete is
                // clicked.
                program.Ui(() => Part<DevComponents.DotNetBar.TabControl>(carts, "tabControl1").SelectedTab = Part<TabItem>(carts, "tabItemOldCartridges"));
                program.Ui(() =>
                {
                    foreach (ListViewItem item in Part<ListView>(carts, "listViewExOld").Items) item.Selected = item.SubItems[1].Text == old;
                    Part<ButtonX>(carts, "buttonXDeleteOldCartridge").PerformClick();
                    // Ui takes a function, so the action returns a dummy value.
                    return 0;
                });

                Assert.DoesNotContain(Rows(program, carts, "listViewExOld"), r => r[1] == old);
                XElement hidden = XDocument.Load(RunningProgram.DataFolder + "/CX1200CartsOld_" + printer.Host + ".xml")
                    .Descendants("Cartridge").Single(c => (string)c.Element("serial") == old);
                Assert.Equal("False", (string)hidden.Element("showInOldCarts"));

                // The next swap saves the old list again and the hidden cartridge stays hidden.
                printer.Set("CyanSerial", old + "-next");
                // The previously swapped serial appearing in the old list proves that list was
                // rebuilt after the second swap.
                StartTests.WaitFor(() => Rows(program, carts, "listViewExOld").Any(r => r[1] == swapped), "the next swap listed");
                Assert.DoesNotContain(Rows(program, carts, "listViewExOld"), r => r[1] == old);
            }
        }

        [Fact]
        public void StockStickerIsFilledInAndPrintedAsOnePage()
        {
            CtrlCartridges carts;
            using (RunningProgram program = StartOnCartridges(out carts))
            {
                StartTests.WaitFor(() => Rows(program, carts, "listViewExInstalled").Length == 4, "installed cartridges listed");
                string log = Path.ChangeExtension(printer.StateFile, ".log");
                int before = File.ReadAllLines(log).Count(l => l.EndsWith("(CX1200 Stickers)"));
                // With feet units, each installed cartridge should contribute its fill and its
                // serial, and the stock should contribute a feet line. For example, a fill of 50
                // gives "(50% Full) show".
                string[] expected = XMLCartridges.Instance.installedCartridges.Cast<XMLCartridge>()
                    .SelectMany(c => new[] { "(" + c.currentFill.ToString("N0") + "% Full) show", "(" + c.serial + ") show" })
                    .Concat(new[] { "(" + XMLCartridges.Instance.stockRemaining + " ft) show" }).ToArray();
                bool pictured = false;

                // Answering replies to the dialog the click raises. Here it must be a warning
                // carrying an image, which is dismissed with OK before printing goes on.
                Answering(program, box =>
                {
                    pictured = box.Controls.OfType<PictureBox>().Any(p => p.Image != null);
                    ((Button)box.Controls["buttonOK"]).PerformClick();
                }, () => Part<ButtonX>(carts, "buttonXPrintStockSticker").PerformClick());

                Assert.True(pictured, "the warning shows its image");
                string[] sticker = File.ReadAllLines(Sticker);
                // Except is empty only when every expected line appears somewhere in the sticker.
                Assert.Empty(expected.Except(sticker));
                // The test expects the current short date on exactly four lines.
                Assert.Equal(4, sticker.Count(l => l == "(" + DateTime.Now.ToShortDateString() + ") show"));
                // The job counts as done once the log has gained a sticker line and the spool
                // holds no pending .name files.
                StartTests.WaitFor(() => File.ReadAllLines(log).Count(l => l.EndsWith("(CX1200 Stickers)")) > before
                    && Directory.GetFiles(Path.GetDirectoryName(printer.StateFile) + "/spool/" + PrinterStandIn.Name, "*.name").Length == 0, "the sticker printed");
                string[] printed = File.ReadAllLines(log).Where(l => l.EndsWith("(CX1200 Stickers)")).Skip(before).ToArray();
                // The sticker must go out as a single job of one page.
                Assert.Single(printed);
                Assert.Contains("Printed page 1 of job", printed[0]);

                // A sticker that cannot be sent is reported, and the last job's copies stay.
                Settings.Default.LastJobCopies = 3;
                Settings.Default["CartridgeLabelFile"] = "NoSuchLabel.ps";
                string shown = null;
                Answering(program, box =>
                {
                    shown = box.Controls.OfType<Label>().First().Text;
                    ((Button)box.Controls["buttonOK"]).PerformClick();
                }, () => Part<ButtonX>(carts, "buttonXPrintStockSticker").PerformClick());
                Assert.StartsWith("Error sending file", shown);
                Assert.Equal(3, Settings.Default.LastJobCopies);
            }
        }

        [Fact]
        public void StickerDropsTheLinesOfAMissingColourAndGivesMetres()
        {
            // The control is built directly, with no running program. It gets a store with no
            // yellow cartridge, 100 ft of stock, and metric units (CurrentUnits 1).
            string file = Path.Combine(Path.GetTempPath(), "cx1200-tests-sticker.xml");
            File.Delete(file);
            XMLCartridges store = XMLCartridges.Instance;
            store.SetFile(file);
            foreach (CartridgeType type in new[] { CartridgeType.CYAN, CartridgeType.MAGENTA, CartridgeType.BLACK })
            {
                store.installedCartridges.Add(new XMLCartridge(type) { serial = type + "-1", currentFill = 50 });
            }
            store.stockRemaining = 100;
            Settings.Default.CurrentUnits = 1;
            CX1200StatusReader.Instance.PrinterName = PrinterStandIn.Name;
            try
            {
                CtrlCartridges carts = new CtrlCartridges();
                // Reflection injects the prepared store into the private carts field, then calls
                // the private PrintAllStickers.
                typeof(CtrlCartridges).GetField("carts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(carts, store);
                typeof(CtrlCartridges).GetMethod("PrintAllStickers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(carts, null);
            }
            finally
            {
                // Units go back to feet even if printing throws, so later tests see feet.
                Settings.Default.CurrentUnits = 0;
            }

            string[] sticker = File.ReadAllLines(Sticker);
            // Waiting for the spool to empty keeps this job from still being pending in the next
            // test.
            StartTests.WaitFor(() => Directory.GetFiles(Path.GetDirectoryName(printer.StateFile) + "/spool/" + PrinterStandIn.Name, "*.name").Length == 0, "the sticker printed");
            // 100 ft × 0.3048 gives the expected 30.48 m.
            Assert.Contains("(30.48 m) show", sticker);
            Assert.Contains("(MAGENTA-1) show", sticker);
            // The Yellow heading line stays, but the three lines after it are bare movetos with no
            // text shown, and the Black line follows directly.
            int yellow = Array.IndexOf(sticker, "18 100 moveto (Yellow) show 80 100 moveto");
            Assert.Equal(new[] { "140 100 moveto", "230 100 moveto", "18 80 moveto (Black) show 80 80 moveto" }, sticker.Skip(yellow + 1).Take(3));
        }
    }
}
