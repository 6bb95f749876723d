/*
 * Exercises the cartridge stores against XML files in a shared temp folder. Each test binds a
 * process-wide store instance to a fresh file with SetFile, changes its lists or counters in
 * memory, then saves and reads back through Refresh, RefreshOldCarts or SetFile itself. The
 * asserts rely on SetFile loading the bound file in place of whatever an earlier test left in the
 * singleton.
 */
using System.IO;
using CX1200Test;
using Xunit;

// The program's stores and forms are process-wide singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CX1200Test.Tests
{
    public class CartridgeStoreTests
    {
        /// <summary>
        /// Deletes any file left by an earlier run, so the store starts from a missing file;
        /// File.Delete does not throw when the file is absent.
        /// </summary>
        static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cx1200-tests");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            File.Delete(file);
            return file;
        }

        /// <summary>
        /// Sets only the fields the asserts read, plus an install date.
        /// </summary>
        static XMLCartridge Cart(CartridgeType type, string serial, double fill)
        {
            XMLCartridge cart = new XMLCartridge(type);
            cart.serial = serial;
            cart.currentFill = fill;
            cart.installDate = "1/2/2026";
            return cart;
        }

        [Fact]
        public void SavedCartridgesStockAndPagesReadBack()
        {
            XMLCartridges carts = XMLCartridges.Instance;
            string file = TempFile("carts.xml");
            carts.SetFile(file);
            carts.installedCartridges.Add(Cart(CartridgeType.MAGENTA, "M-1", 42.5));
            carts.stockRemaining = 777;
            carts.nPagesOnPrinter = 1234;
            Assert.True(carts.CreateXMLAndSave());

            // Stock is zeroed before Refresh, so the 777 asserted below can only come from the
            // saved file.
            carts.stockRemaining = 0;
            carts.Refresh();

            // Assert.Single means Refresh replaced the in-memory list rather than appending the
            // saved cartridge to it.
            XMLCartridge cart = Assert.IsType<XMLCartridge>(Assert.Single(carts.installedCartridges));
            Assert.Equal(CartridgeType.MAGENTA, cart.type);
            Assert.Equal("M-1", cart.serial);
            Assert.Equal(42.5, cart.currentFill);
            Assert.Equal(777, carts.stockRemaining);
            Assert.Equal(1234, carts.nPagesOnPrinter);

            // A file that cannot be read keeps the cartridges for the next save.
            File.WriteAllText(file, "<Cartridges><InstalledCartridges>");
            carts.Refresh();
            Assert.Equal("M-1", Assert.IsType<XMLCartridge>(Assert.Single(carts.installedCartridges)).serial);
        }

        /// <summary>
        /// Both comma and dot decimal separators are expected to give 1250. "1250,75" gives 1250
        /// rather than 1251, so the fraction is dropped, not rounded.
        /// </summary>
        [Theory]
        [InlineData("1250,75")]
        [InlineData("1250.5")]
        public void StockWithDecimalPartKeepsWholeFeet(string stock)
        {
            string file = TempFile("stock.xml");
            File.WriteAllText(file, "<Cartridges><InstalledCartridges/><StockRemaining>" + stock + "</StockRemaining></Cartridges>");
            XMLCartridges.Instance.SetFile(file);
            Assert.Equal(1250, XMLCartridges.Instance.stockRemaining);
        }

        [Fact]
        public void RemovedCartridgeLeavesInstalledListAndUnknownSerialIs99()
        {
            XMLCartridges carts = XMLCartridges.Instance;
            carts.SetFile(TempFile("move.xml"));
            carts.installedCartridges.Add(Cart(CartridgeType.CYAN, "C-1", 10));
            carts.installedCartridges.Add(Cart(CartridgeType.BLACK, "K-1", 20));

            // IsCartridgeInUse returns the list index, so C-1 is at 0 and K-1 at 1. A serial that
            // is not installed gives 99.
            Assert.Equal(1, carts.IsCartridgeInUse("K-1"));
            Assert.Equal(99, carts.IsCartridgeInUse("K-2"));

            // The removed cartridge is returned with a removal date. A second move of the same
            // colour finds none and returns null.
            XMLCartridge moved = carts.MoveCartridgeToOldCartridge(CartridgeType.CYAN);
            Assert.Equal("C-1", moved.serial);
            Assert.False(string.IsNullOrEmpty(moved.removalDate));
            Assert.Equal(99, carts.IsCartridgeInUse("C-1"));
            Assert.Null(carts.MoveCartridgeToOldCartridge(CartridgeType.CYAN));
        }

        [Fact]
        public void HiddenOldCartridgeIsFlaggedInTheFile()
        {
            XMLCartridgesOld old = XMLCartridgesOld.Instance;
            old.SetFile(TempFile("old.xml"));
            old.AddCartridgeToOldList(Cart(CartridgeType.YELLOW, "Y-1", 5));
            old.AddCartridgeToOldList(Cart(CartridgeType.YELLOW, "Y-2", 6));
            Assert.True(old.CreateXMLAndSave());

            // The hide flag must survive a reload from the file. Y-2 stays shown, and Assert.Same
            // shows that both lookups return the same object.
            old.SetHideOldCart("Y-1");
            old.RefreshOldCarts();

            Assert.False(old.GetOldCartridge("Y-1").showInOldCarts);
            Assert.True(old.GetOldCartridge("Y-2").showInOldCarts);
            Assert.Same(old.GetOldCartridge("Y-2"), old.IsCartridgeOnOldList("Y-2"));
        }
    }
}
