using System;
using System.IO;
using System.Windows.Forms;
using CX1200Test;
using Xunit;

namespace CX1200Test.Tests
{
    public class StartTests : IClassFixture<PrinterStandIn>
    {
        readonly PrinterStandIn printer;

        public StartTests(PrinterStandIn printer)
        {
            this.printer = printer;
        }

        [Fact]
        public void WithoutArgumentsTheSavedPrinterIsFoundByDriverNameAndRead()
        {
            Properties.Settings.Default.DefaultPrinter = PrinterStandIn.Name;
            using (RunningProgram program = new RunningProgram())
            {
                Assert.True((bool)program.Field("printerOnline"));
                Assert.Equal(printer.Host, CX1200StatusReader.Instance.HostName);
                Assert.True(File.Exists(RunningProgram.DataFolder + "/CX1200Carts_" + printer.Host + ".xml"));
            }
        }
    }
}
