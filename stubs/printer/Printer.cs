// Stand-in for the CX1200 label printer (the device). Usage: mono printer.exe "<printer name>".
// Serves its status pages (label/value tables, as CX1200StatusReader reads them) on 127.0.0.1 at the
// port of its printers.ini entry (Port=IP_127.0.0.1:<port>) and prints the complete jobs of
// $WINHOST_DIR/spool/<printer name>/ in id order, one page a second (a page ends at a form feed or a
// PostScript showpage; content left unended before a UEL or the end is not printed), deleting each job after.
// NPA packets (0xA5, 16-bit length, command, 32-bit values, checksum making the packet's bytes after
// the length sum to zero; also SetFuserOverride's fixed packet) and PJL lines set settings instead.
// State: $WINHOST_DIR/printer-<name>.state (seeded from seed.state), log: $WINHOST_DIR/printer-<name>.log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

class Printer
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly Encoding Bytes = Encoding.GetEncoding(28591);
    static readonly string[] Colours = { "Cyan", "Magenta", "Yellow", "Black" };
    // NPA command codes (as CX1200StatusReader sends them) and the settings their values set.
    static readonly Dictionary<int, string[]> NpaSettings = new Dictionary<int, string[]> {
        { 0x61, new[] { "PelAdder", "PageLength" } }, { 0x62, new[] { "GapLength" } },
        { 0x63, new[] { "FooterLength" } }, { 0x64, new[] { "HeaderLength", "HeaderSpeed" } },
        { 0x65, new[] { "TargetOffset" } }, { 0x50, new[] { "FuserOverride" } } };
    static readonly object stateLock = new object();
    static string stateFile, logFile;

    static void Main(string[] args)
    {
        string dir = Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost";
        string name = args[0], section = null, port = null;
        foreach (string line in File.ReadAllLines(Path.Combine(dir, "printers.ini")).Select(l => l.Trim()))
        {
            if (line.StartsWith("[")) section = line.Trim('[', ']');
            else if (section == name && line.StartsWith("Port=")) port = line.Substring(line.LastIndexOf(':') + 1);
        }
        stateFile = Path.Combine(dir, "printer-" + name + ".state");
        logFile = Path.Combine(dir, "printer-" + name + ".log");
        if (!File.Exists(stateFile)) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.state"), stateFile);
        string spool = Path.Combine(dir, "spool", name);
        Directory.CreateDirectory(spool);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Log("Printer " + name + " at http://127.0.0.1:" + port + "/, queue " + spool + ", state " + stateFile);
        new Thread(() => PrintQueue(spool)) { IsBackground = true }.Start();
        while (true) Serve(listener.GetContext());
    }

    static List<string> Load() { return File.ReadAllLines(stateFile).ToList(); }
    static string Get(List<string> s, string key)
    {
        string line = s.FirstOrDefault(l => l.StartsWith(key + "="));
        return line == null ? "" : line.Substring(key.Length + 1).Trim();
    }
    static double Num(List<string> s, string key) { return double.Parse(Get(s, key), Inv); }
    static void Set(List<string> s, string key, string value)
    {
        int i = s.FindIndex(l => l.StartsWith(key + "="));
        if (i < 0) s.Add(key + "=" + value); else s[i] = key + "=" + value;
    }
    static void Change(Action<List<string>> change)
    {
        lock (stateLock) { List<string> s = Load(); change(s); File.WriteAllLines(stateFile, s); }
    }
    static void Log(string message)
    {
        string line = DateTime.Now.ToString("HH:mm:ss ", Inv) + message;
        Console.WriteLine(line);
        lock (stateLock) File.AppendAllText(logFile, line + Environment.NewLine);
    }

    // The rows of one page from the current state, null for an unknown path.
    static List<string[]> Rows(string path, List<string> s)
    {
        List<string[]> rows = new List<string[]>();
        if (path == "/cgi-bin/dynamic/SuppliesStatus.html")
            foreach (string c in Colours)
            {
                rows.Add(new[] { c + " Cartridge Serial Number", Get(s, c + "Serial") });
                rows.Add(new[] { c + " Cartridge Install Date", Get(s, c + "InstallDate") });
                rows.Add(new[] { c + " Cartridge Level (%)", Num(s, c + "Fill").ToString("0", Inv) });
                rows.Add(new[] { c + " Cartridge Capacity (5% pages)", Get(s, c + "Capacity") });
            }
        else if (path == "/cgi-bin/dynamic/config/reports/devicestatistics.html")
        {
            rows.Add(new[] { "Total Pages Printed", Get(s, "TotalPages") });
            foreach (string c in Colours)
            {
                rows.Add(new[] { c + " Pages Printed", Get(s, c + "Pages") });
                rows.Add(new[] { c + " Last Page Coverage (%)", Get(s, c + "Coverage") });
            }
        }
        else if (path == "/cgi-bin/dynamic/config/reports/deviceinfo.html")
            rows.Add(new[] { "Installed Memory (MB)", Get(s, "MemoryMB") });
        else if (path == "/cgi-bin/dynamic/config/reports/MenusPage.html")
        {
            rows.Add(new[] { "Default Source", Get(s, "DefaultSource") });
            rows.Add(new[] { "MP Feeder Size", Get(s, "MPFeederSize") });
            rows.Add(new[] { "MP Feeder Type", Get(s, "MPFeederType") });
            rows.Add(new[] { "Cartridge Alarm", Get(s, "CartridgeAlarm") });
            rows.Add(new[] { "Custom Type 5", Get(s, "CustomType5") });
        }
        else return null;
        return rows;
    }

    static void Serve(HttpListenerContext context)
    {
        try
        {
            List<string[]> rows;
            lock (stateLock) rows = Rows(context.Request.Url.AbsolutePath, Load());
            StringBuilder html = new StringBuilder("<html><body><table>\n");
            foreach (string[] row in rows ?? new List<string[]>())
                html.Append("<tr><td>" + WebUtility.HtmlEncode(row[0]) + "</td><td>" + WebUtility.HtmlEncode(row[1]) + "</td></tr>\n");
            byte[] body = Encoding.UTF8.GetBytes(html.Append("</table></body></html>\n").ToString());
            context.Response.StatusCode = rows == null ? 404 : 200;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
        catch (Exception e) { Log("Request " + context.Request.Url + " failed: " + e.Message); context.Response.StatusCode = 500; }
        context.Response.Close();
    }

    static void PrintQueue(string spool)
    {
        while (true)
        {
            try
            {
                string done = Directory.GetFiles(spool, "*.done").OrderBy(f => long.Parse(Path.GetFileNameWithoutExtension(f))).FirstOrDefault();
                if (done == null) { Thread.Sleep(200); continue; }
                string job = done.Substring(0, done.Length - 5);
                string title = Path.GetFileName(job) + " (" + (File.Exists(job + ".name") ? File.ReadAllText(job + ".name").Trim() : "") + ")";
                Print(File.Exists(job + ".data") ? Bytes.GetString(File.ReadAllBytes(job + ".data")) : "", title);
                foreach (string ext in new[] { ".data", ".done", ".name" }) File.Delete(job + ext);
            }
            catch (Exception e) { Log("Printing failed: " + e.Message); Thread.Sleep(1000); }
        }
    }

    // d holds the job's bytes, one char per byte.
    static void Print(string d, string job)
    {
        int i = 0, pages = 0;
        while (i < d.Length)
        {
            if (" \t\r\n\x04".IndexOf(d[i]) >= 0) i++;
            else if (d[i] == '\xA5' && i + 3 <= d.Length)
            {
                int n = d[i + 1] << 8 | d[i + 2];
                Npa(d.Substring(i + 3, Math.Min(n, d.Length - i - 3)));
                i += 3 + n;
            }
            else if (string.CompareOrdinal(d, i, "\x1B%-12345X", 0, 9) == 0) i += 9;
            else if (string.CompareOrdinal(d, i, "@PJL", 0, 4) == 0)
            {
                int end = d.IndexOf('\n', i);
                if (end < 0) end = d.Length;
                Pjl(d.Substring(i, end - i).Trim());
                i = end + 1;
            }
            else
            {
                // A page ends at the first form feed or showpage; content unended before the next UEL is dropped.
                int uel = d.IndexOf("\x1B%-12345X", i, StringComparison.Ordinal);
                int ff = d.IndexOf('\f', i), show = d.IndexOf("showpage", i, StringComparison.Ordinal);
                int end = Math.Min(ff < 0 ? int.MaxValue : ff + 1, show < 0 ? int.MaxValue : show + 8);
                if (end > (uel < 0 ? d.Length : uel)) { i = uel < 0 ? d.Length : uel; continue; }
                i = end;
                Thread.Sleep(1000);
                PrintPage();
                Log("Printed page " + ++pages + " of job " + job);
            }
        }
    }

    static void PrintPage()
    {
        Change(s =>
        {
            Set(s, "TotalPages", (Num(s, "TotalPages") + 1).ToString(Inv));
            foreach (string c in Colours.Where(c => Get(s, c + "Serial") != ""))
            {
                Set(s, c + "Pages", (Num(s, c + "Pages") + 1).ToString(Inv));
                double fill = Num(s, c + "Fill") - 100.0 * Num(s, c + "Coverage") / 5 / Num(s, c + "Capacity");
                Set(s, c + "Fill", Math.Max(0, fill).ToString("0.####", Inv));
            }
        });
    }

    // p is one packet after its length. SetFuserOverride's packet 0x50 carries one value byte
    // before its checksum, which sums the packet's last six bytes to zero.
    static void Npa(string p)
    {
        string[] names;
        bool fuser = p.Length == 15 && p[0] == 0x50;
        int[] values = fuser ? new int[] { p[13] }
            : Enumerable.Range(0, Math.Max(0, p.Length - 2) / 4).Select(k => p[1 + 4 * k] << 24 | p[2 + 4 * k] << 16 | p[3 + 4 * k] << 8 | p[4 + 4 * k]).ToArray();
        if (p.Length == 0 || !NpaSettings.TryGetValue(p[0], out names) || names.Length != values.Length
            || p.Skip(fuser ? 9 : 0).Sum(c => (int)c) % 256 != 0)
        {
            Log("NPA packet " + BitConverter.ToString(Bytes.GetBytes(p)) + " is not a setting: ignored");
            return;
        }
        Change(s =>
        {
            for (int k = 0; k < names.Length; k++)
            {
                string value = names[k] == "TargetOffset" ? (values[k] / 100.0).ToString(Inv) : values[k].ToString(Inv);
                Set(s, names[k], value);
                Log("NPA 0x" + ((int)p[0]).ToString("X2") + " " + names[k] + "=" + value);
            }
        });
    }

    static void Pjl(string line)
    {
        Match m = Regex.Match(line, @"^@PJL\s+(SET|DEFAULT)\s+([^=\s]+)\s*=\s*(.*)$", RegexOptions.IgnoreCase);
        if (m.Success) Change(s => Set(s, "PJL." + m.Groups[2].Value.ToUpperInvariant(), m.Groups[3].Value.Trim()));
        Log("PJL " + line.Substring(4).Trim() + (m.Success ? " (applied)" : ""));
    }
}
