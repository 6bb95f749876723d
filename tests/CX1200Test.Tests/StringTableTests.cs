/*
 * Checks StringHandlerST.Instance lookups: known keys return their table text
 * (WarnPrintStockSticker holds the %pict% token), and an unknown key returns null rather than an
 * empty string.
 */
using CX1200Test;
using Xunit;

namespace CX1200Test.Tests
{
    public class StringTableTests
    {
        [Fact]
        public void KeysAreFoundInTheStringTable()
        {
            StringHandlerST strings = StringHandlerST.Instance;
            Assert.Contains("%pict%", strings.GetString("WarnPrintStockSticker"));
            Assert.False(string.IsNullOrEmpty(strings.GetString("Idle")));
            Assert.Null(strings.GetString("NoSuchKey"));
        }
    }
}
