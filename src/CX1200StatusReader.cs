using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CX1200Test
{
    /// <summary>
    /// Singleton that reads the printer's cartridge, page count, memory and menu values from its
    /// web pages, and sends it settings as NPA packets in raw print jobs.
    /// </summary>
    public class CX1200StatusReader
    {
        // Memory the printer ships with, in MB. More than this is an upgrade.
        public const uint StandardMemoryMB = 256;

        // NPA command codes, one per setting.
        public const byte NPA_PAGE_LENGTH = 0x61;
        public const byte NPA_GAP = 0x62;
        public const byte NPA_FOOTER_LENGTH = 0x63;
        public const byte NPA_PRINT_HEADER = 0x64;
        public const byte NPA_TARGET_OFFSET = 0x65;

        // Values of the last reading. Fill and coverage are in percent, capacity in pages at 5%
        // coverage. An absent cartridge has an empty serial.
        public uint dwFillCyan, dwFillMagenta, dwFillYellow, dwFillBlack;
        public string tszSerialCyan, tszSerialMagenta, tszSerialYellow, tszSerialBlack;
        public string tszInstallDateCyan, tszInstallDateMagenta, tszInstallDateYellow, tszInstallDateBlack;
        public uint dwLastPageCoverageCyan, dwLastPageCoverageMagenta, dwLastPageCoverageYellow, dwLastPageCoverageBlack;
        public uint dwCartCapacityIn5PerPagesCyan, dwCartCapacityIn5PerPagesMagenta, dwCartCapacityIn5PerPagesYellow, dwCartCapacityIn5PerPagesBlack;
        public uint dwPagesPrintedCyan, dwPagesPrintedMagenta, dwPagesPrintedYellow, dwPagesPrintedBlack;
        public uint dwTotalPagesPrinted;

        // Menu settings of the last GetCX1200SettingsFromWeb.
        public string DefaultSource, MPFeederSize, MPFeederType, CartridgeAlarm, CustomType5;

        private TracerST trace;

        private static readonly CX1200StatusReader instance = new CX1200StatusReader();
        private CX1200StatusReader()
        {
            trace = TracerST.Instance;
        }

        // Singleton functionality.
        public static CX1200StatusReader Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Name of the printer the NPA packets are sent to.
        /// </summary>
        public string PrinterName
        {
            get;
            set;
        }

        /// <summary>
        /// Host of the printer's web pages, with ":port" when it is not 80.
        /// </summary>
        public string HostName
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the cartridges and page counts. It returns false when the printer cannot be
        /// reached or a page lacks a value.
        /// </summary>
        public bool GetCX1200DataFromWeb()
        {
            try
            {
                Dictionary<string, string> supplies = ReadPage("SuppliesStatus.html");
                Dictionary<string, string> statistics = ReadPage("config/reports/devicestatistics.html");
                dwTotalPagesPrinted = uint.Parse(statistics["Total Pages Printed"], CultureInfo.InvariantCulture);
                ReadCartridge("Cyan", supplies, statistics, ref dwFillCyan, ref tszSerialCyan, ref tszInstallDateCyan,
                    ref dwLastPageCoverageCyan, ref dwCartCapacityIn5PerPagesCyan, ref dwPagesPrintedCyan);
                ReadCartridge("Magenta", supplies, statistics, ref dwFillMagenta, ref tszSerialMagenta, ref tszInstallDateMagenta,
                    ref dwLastPageCoverageMagenta, ref dwCartCapacityIn5PerPagesMagenta, ref dwPagesPrintedMagenta);
                ReadCartridge("Yellow", supplies, statistics, ref dwFillYellow, ref tszSerialYellow, ref tszInstallDateYellow,
                    ref dwLastPageCoverageYellow, ref dwCartCapacityIn5PerPagesYellow, ref dwPagesPrintedYellow);
                ReadCartridge("Black", supplies, statistics, ref dwFillBlack, ref tszSerialBlack, ref tszInstallDateBlack,
                    ref dwLastPageCoverageBlack, ref dwCartCapacityIn5PerPagesBlack, ref dwPagesPrintedBlack);
            }
            catch (Exception e)
            {
                trace.LogError("GetCX1200DataFromWeb " + HostName + "  " + e.Message);
                return false;
            }
            return true;
        }

        private void ReadCartridge(string colour, Dictionary<string, string> supplies, Dictionary<string, string> statistics,
            ref uint fill, ref string serial, ref string installDate, ref uint coverage, ref uint capacity, ref uint pages)
        {
            fill = uint.Parse(supplies[colour + " Cartridge Level (%)"], CultureInfo.InvariantCulture);
            serial = supplies[colour + " Cartridge Serial Number"];
            installDate = supplies[colour + " Cartridge Install Date"];
            capacity = uint.Parse(supplies[colour + " Cartridge Capacity (5% pages)"], CultureInfo.InvariantCulture);
            coverage = uint.Parse(statistics[colour + " Last Page Coverage (%)"], CultureInfo.InvariantCulture);
            pages = uint.Parse(statistics[colour + " Pages Printed"], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the menu settings that CheckPrinterSettings compares. It returns false when the
        /// page cannot be read.
        /// </summary>
        public bool GetCX1200SettingsFromWeb()
        {
            try
            {
                Dictionary<string, string> menus = ReadPage("config/reports/MenusPage.html");
                DefaultSource = menus["Default Source"];
                MPFeederSize = menus["MP Feeder Size"];
                MPFeederType = menus["MP Feeder Type"];
                CartridgeAlarm = menus["Cartridge Alarm"];
                CustomType5 = menus["Custom Type 5"];
            }
            catch (Exception e)
            {
                trace.LogError("GetCX1200SettingsFromWeb " + HostName + "  " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the printer has more than the standard memory. False also when it cannot
        /// be read.
        /// </summary>
        public bool IsMemoryUpgraded()
        {
            try
            {
                Dictionary<string, string> info = ReadPage("config/reports/deviceinfo.html");
                return uint.Parse(info["Installed Memory (MB)"], CultureInfo.InvariantCulture) > StandardMemoryMB;
            }
            catch (Exception e)
            {
                trace.LogError("IsMemoryUpgraded " + HostName + "  " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Fetches one page under cgi-bin/dynamic and returns its table rows as label to value.
        /// Throws when the printer does not answer within httpTimeout seconds.
        /// </summary>
        private Dictionary<string, string> ReadPage(string page)
        {
            Dictionary<string, string> rows = new Dictionary<string, string>();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + HostName + "/cgi-bin/dynamic/" + page);
            request.Timeout = Properties.Settings.Default.httpTimeout * 1000;
            request.ReadWriteTimeout = request.Timeout;
            // No connection is left open between polls (under Mono an open one can abort the exit).
            request.KeepAlive = false;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                foreach (Match row in Regex.Matches(reader.ReadToEnd(), @"<tr>\s*<td>(.*?)</td>\s*<td>(.*?)</td>\s*</tr>"))
                {
                    rows[WebUtility.HtmlDecode(row.Groups[1].Value)] = WebUtility.HtmlDecode(row.Groups[2].Value);
                }
            }
            return rows;
        }

        public void SetPageLength(uint pelAdder, uint length)
        {
            SendNPA(NPA_PAGE_LENGTH, pelAdder, length);
        }

        public void SendGapNPA(uint gap)
        {
            SendNPA(NPA_GAP, gap);
        }

        public void SendFooterLength(uint length)
        {
            SendNPA(NPA_FOOTER_LENGTH, length);
        }

        public void SendPrintHeader(uint header, uint speed)
        {
            SendNPA(NPA_PRINT_HEADER, header, speed);
        }

        /// <summary>
        /// The offset goes in hundredths of the unit it is given in.
        /// </summary>
        public void SendTargetOffset(double offset)
        {
            SendNPA(NPA_TARGET_OFFSET, (uint)(int)Math.Round(offset * 100.0));
        }

        /// <summary>
        /// Sends one NPA packet to the printer as a raw job: 0xA5, the count of the bytes that
        /// follow (16 bits, high byte first), the command, each value as 32 bits high byte first,
        /// and a checksum, the two's-complement negation of the byte sum from the command on.
        /// </summary>
        private void SendNPA(byte command, params uint[] values)
        {
            byte[] buffer = new byte[5 + 4 * values.Length];
            buffer[0] = 0xA5;
            buffer[1] = (byte)((buffer.Length - 3) >> 8);
            buffer[2] = (byte)(buffer.Length - 3);
            buffer[3] = command;
            byte checksum = command;
            for (int I = 4; I < buffer.Length - 1; I++)
            {
                buffer[I] = (byte)(values[(I - 4) / 4] >> (24 - 8 * ((I - 4) % 4)));
                checksum += buffer[I];
            }
            buffer[buffer.Length - 1] = (byte)(0x100 - checksum);
            IntPtr pPrinterBuffer = Marshal.AllocCoTaskMem(buffer.Length);
            Marshal.Copy(buffer, 0, pPrinterBuffer, buffer.Length);
            bool bSent = PrintLabel.SendBytesToPrinter("NPA", PrinterName, pPrinterBuffer, buffer.Length);
            Marshal.FreeCoTaskMem(pPrinterBuffer);
            trace.LogMsg("NPA 0x" + command.ToString("X2") + " " + string.Join(",", values) + (bSent ? " sent to " : " NOT sent to ") + PrinterName);
        }

        /// <summary>
        /// The values of the last reading, one per line.
        /// </summary>
        public override string ToString()
        {
            string str = "Host " + HostName + Environment.NewLine + "Total Pages Printed " + dwTotalPagesPrinted + Environment.NewLine;
            str += CartridgeString("Cyan", dwFillCyan, tszSerialCyan, tszInstallDateCyan, dwLastPageCoverageCyan, dwCartCapacityIn5PerPagesCyan, dwPagesPrintedCyan);
            str += CartridgeString("Magenta", dwFillMagenta, tszSerialMagenta, tszInstallDateMagenta, dwLastPageCoverageMagenta, dwCartCapacityIn5PerPagesMagenta, dwPagesPrintedMagenta);
            str += CartridgeString("Yellow", dwFillYellow, tszSerialYellow, tszInstallDateYellow, dwLastPageCoverageYellow, dwCartCapacityIn5PerPagesYellow, dwPagesPrintedYellow);
            str += CartridgeString("Black", dwFillBlack, tszSerialBlack, tszInstallDateBlack, dwLastPageCoverageBlack, dwCartCapacityIn5PerPagesBlack, dwPagesPrintedBlack);
            return str;
        }

        private static string CartridgeString(string colour, uint fill, string serial, string installDate, uint coverage, uint capacity, uint pages)
        {
            return colour + " Serial " + serial + Environment.NewLine + colour + " Install Date " + installDate + Environment.NewLine
                + colour + " Fill " + fill + "%" + Environment.NewLine + colour + " Last Page Coverage " + coverage + "%" + Environment.NewLine
                + colour + " Capacity " + capacity + " pages at 5%" + Environment.NewLine + colour + " Pages Printed " + pages + Environment.NewLine;
        }
    }
}
