/*
 * Runs the printer program for one printers.ini section of its own and lets tests read and edit
 * the key=value lines of its state file. Host is set by a field initializer before any constructor
 * body runs, so the section text already carries the port. The constructor appends that section,
 * deletes any old state file, starts the process under mono and waits until the new state file
 * exists and the port accepts a connection. Dispose kills the process and cuts the exact section
 * text out of printers.ini again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CX1200Test.Tests
{
    // Runs the printer stand-in (stubs/printer) for a printers.ini entry of its own on a free port,
    // with a fresh state file, and removes the entry again when disposed. Named Name unless a test
    // asks for another printer of the driver.
    public sealed class PrinterStandIn : IDisposable
    {
        public const string Name = "CX1200 StatusTest";
        public readonly string Host = "127.0.0.1:" + FreePort();
        readonly string dir = Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost";
        readonly string name, entry;
        readonly Process process;

        public PrinterStandIn() : this(Name)
        {
        }

        internal PrinterStandIn(string name)
        {
            this.name = name;
            // The leading newline keeps the section off the file's last line. Dispose removes this
            // exact string, so it must not change after it is appended.
            entry = "\n[" + name + "]\nDriver=CX1200 Label Printer\nPort=IP_" + Host + "\n";
            File.AppendAllText(Path.Combine(dir, "printers.ini"), entry);
            // With the old file gone, the wait below can only end once the new process has written
            // a fresh state file.
            File.Delete(StateFile);
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "CX1200.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/printer/bin/printer.exe") + "\" \"" + name + "\"") { UseShellExecute = false });
            // Up to 300 tries of 100 ms, about 30 seconds, before the start counts as failed.
            for (int i = 0; !File.Exists(StateFile) || !Listening(); i++)
            {
                if (i == 300) throw new TimeoutException("printer stand-in did not start");
                Thread.Sleep(100);
            }
        }

        public string StateFile
        {
            get { return Path.Combine(dir, "printer-" + name + ".state"); }
        }

        // A value of the state file, null while the file lacks it.
        public string Get(string key)
        {
            // The "=" in the prefix keeps "CyanFill" from matching a longer key. The line
            // "CyanFill=37" gives "37", and only the first matching line counts.
            return File.ReadAllLines(StateFile).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();
        }

        public void Set(string key, string value)
        {
            // Rewrites the whole file and replaces only existing lines; a key that is not yet in
            // the file is not added.
            File.WriteAllLines(StateFile, File.ReadAllLines(StateFile).Select(l => l.StartsWith(key + "=") ? key + "=" + value : l).ToArray());
        }

        public static int FreePort()
        {
            // Port 0 makes the system pick a free port. The listener is stopped again so that the
            // printer process can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        bool Listening()
        {
            try
            {
                // A connection that succeeds on Host's port means the process is listening; a
                // refused one throws SocketException and the caller waits further.
                using (new TcpClient("127.0.0.1", int.Parse(Host.Split(':')[1]))) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            process.Kill();
            string ini = Path.Combine(dir, "printers.ini");
            // Removes exactly the text the constructor appended, so other sections and edits made
            // elsewhere in the file stay.
            File.WriteAllText(ini, File.ReadAllText(ini).Replace(entry, ""));
        }
    }
}
