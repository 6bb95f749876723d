/*
 * Runs CX1200StatusReader against a PrinterStandIn that all tests in the class share, and checks
 * each value read or sent against the state the printer object reports through Get and Set. The
 * reader is one shared Instance. xUnit builds a new test object for every test, so the constructor
 * points the reader back at the fixture's host and printer name each time, which undoes the
 * unreachable-host test's change. Reads return a bool and fill the reader's public fields and
 * properties. Sent settings are checked by polling the printer's state, since they may land after
 * the send calls return.
 */
using System;
using System.Diagnostics;
using System.Threading;
using CX1200Test;
using Xunit;

namespace CX1200Test.Tests
{
    // CX1200StatusReader against the printer stand-in.
    public class StatusReaderTests : IClassFixture<PrinterStandIn>
    {
        readonly PrinterStandIn printer;
        /// <summary>
        /// Shared Instance, so anything one test sets on it carries over into the next unless the
        /// constructor resets it.
        /// </summary>
        readonly CX1200StatusReader reader = CX1200StatusReader.Instance;

        public StatusReaderTests(PrinterStandIn printer)
        {
            this.printer = printer;
            reader.HostName = printer.Host;
            reader.PrinterName = PrinterStandIn.Name;
        }

        /// <summary>
        /// Reads a public instance field by name through reflection, so the colour loop can build
        /// names like tszSerialCyan; a misspelt or non-public name makes GetField return null and
        /// the test throws.
        /// </summary>
        object Field(string name)
        {
            return typeof(CX1200StatusReader).GetField(name).GetValue(reader);
        }

        [Fact]
        public void ValuesReadMatchThePrintersState()
        {
            Assert.True(reader.GetCX1200DataFromWeb());
            // The printer keeps its state as strings, so numeric fields are compared in their
            // ToString form.
            Assert.Equal(printer.Get("TotalPages"), reader.dwTotalPagesPrinted.ToString());
            foreach (string c in new[] { "Cyan", "Magenta", "Yellow", "Black" })
            {
                Assert.Equal(printer.Get(c + "Serial"), Field("tszSerial" + c));
                Assert.Equal(printer.Get(c + "InstallDate"), Field("tszInstallDate" + c));
                Assert.Equal(printer.Get(c + "Fill"), Field("dwFill" + c).ToString());
                Assert.Equal(printer.Get(c + "Coverage"), Field("dwLastPageCoverage" + c).ToString());
                Assert.Equal(printer.Get(c + "Capacity"), Field("dwCartCapacityIn5PerPages" + c).ToString());
                Assert.Equal(printer.Get(c + "Pages"), Field("dwPagesPrinted" + c).ToString());
            }
            Assert.True(reader.GetCX1200SettingsFromWeb());
            Assert.Equal(printer.Get("DefaultSource"), reader.DefaultSource);
            Assert.Equal(printer.Get("MPFeederSize"), reader.MPFeederSize);
            Assert.Equal(printer.Get("MPFeederType"), reader.MPFeederType);
            Assert.Equal(printer.Get("CartridgeAlarm"), reader.CartridgeAlarm);
            Assert.Equal(printer.Get("CustomType5"), reader.CustomType5);
        }

        [Fact]
        public void ASwappedCartridgeIsSeenOnTheNextRead()
        {
            printer.Set("MagentaSerial", "MA-NEW-1");
            Assert.True(reader.GetCX1200DataFromWeb());
            Assert.Equal("MA-NEW-1", reader.tszSerialMagenta);
            // An emptied serial must read back as the empty string, not keep the previous
            // cartridge's value.
            printer.Set("MagentaSerial", "");
            Assert.True(reader.GetCX1200DataFromWeb());
            Assert.Equal("", reader.tszSerialMagenta);
        }

        [Fact]
        public void AnUnreachablePrinterReadsAsFalse()
        {
            // Uses a loopback port taken from FreePort; both reads must report the failure by
            // returning false rather than throwing.
            reader.HostName = "127.0.0.1:" + PrinterStandIn.FreePort();
            Assert.False(reader.GetCX1200DataFromWeb());
            Assert.False(reader.GetCX1200SettingsFromWeb());
        }

        [Fact]
        public void MemoryIsUpgradedOnlyAboveTheStandard()
        {
            // Boundary pair: StandardMemoryMB + 1 counts as upgraded, but exactly StandardMemoryMB
            // does not.
            printer.Set("MemoryMB", (CX1200StatusReader.StandardMemoryMB + 1).ToString());
            Assert.True(reader.IsMemoryUpgraded());
            printer.Set("MemoryMB", CX1200StatusReader.StandardMemoryMB.ToString());
            Assert.False(reader.IsMemoryUpgraded());
        }

        [Fact]
        public void SentSettingsReachThePrinter()
        {
            // Going by the asserts below, SetPageLength(7, 1125) lands as PelAdder 7 and
            // PageLength 1125, and SendPrintHeader(2, 100) lands as HeaderLength 2 and HeaderSpeed
            // 100.
            reader.SetPageLength(7, 1125);
            reader.SendGapNPA(61);
            reader.SendFooterLength(9);
            reader.SendPrintHeader(2, 100);
            reader.SendTargetOffset(-1.25);
            // The printer applies the packets in the order sent.
            Stopwatch wait = Stopwatch.StartNew();
            while (printer.Get("TargetOffset") != "-1.25" && wait.Elapsed.TotalSeconds < 20) Thread.Sleep(100);
            // Only TargetOffset, the last packet sent, is polled (every 100 ms, for up to 20 s);
            // because packets apply in order, once it shows, the earlier ones are in place. A
            // timeout falls through and fails at the TargetOffset assert.
            Assert.Equal("7", printer.Get("PelAdder"));
            Assert.Equal("1125", printer.Get("PageLength"));
            Assert.Equal("61", printer.Get("GapLength"));
            Assert.Equal("9", printer.Get("FooterLength"));
            Assert.Equal("2", printer.Get("HeaderLength"));
            Assert.Equal("100", printer.Get("HeaderSpeed"));
            Assert.Equal("-1.25", printer.Get("TargetOffset"));
        }
    }
}
