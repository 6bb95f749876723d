// Stand-in for the CX1200 printer's Windows driver: the client of the status monitor's named pipe CX1200Pipe
// (served by Form1.backgroundWorkerWatchPipe_DoWork) and the program that starts the monitor (Program.Main reads
// its arguments). Run with the winhost env sourced (. stubs/win32/winhost.sh).
//   mono driver.exe job <copies> <pageLength> <labelsPerPage> <printer> [copiesFlag, default 1]
//       Starts the monitor unless it runs (mono $CX1200_EXE, default <repo>/src/bin/Debug/net48/CX1200Test.exe,
//       with copies, pageLength, labelsPerPage, printer; its output appended to $WINHOST_DIR/CX1200Test.out),
//       waits for the pipe, sends CONNECT and CHECK, and unless the CHECK reply is NOT OK sends NEWJOB with the
//       copies the reply allows; after NEWJOB OK spools the job to the printer through winspool (one job, one
//       page ending in a form feed per copy); then CLOSE. Exit code 0 when the job was spooled, 2 when it was
//       refused, 1 on failure.
//   mono driver.exe send "<message>" ...
//       Connects (no monitor start) and sends each message in turn, reading a reply after each but CX1200 CLOSE.
// Every message sent and every reply (its text up to the NUL) is printed.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;

class Driver
{
    static int Main(string[] args)
    {
        try
        {
            if (args.Length >= 2 && args[0] == "send")
            {
                using (NamedPipeClientStream pipe = Connect(10000))
                {
                    for (int i = 1; i < args.Length; i++)
                    {
                        Send(pipe, args[i]);
                        if (!args[i].StartsWith("CX1200 CLOSE")) Reply(pipe);
                    }
                }
                return 0;
            }
            if (args.Length >= 5 && args[0] == "job")
            {
                return Job(int.Parse(args[1]), args[2], args[3], args[4], args.Length > 5 ? args[5] : "1");
            }
            Console.Error.WriteLine("usage: driver.exe job <copies> <pageLength> <labelsPerPage> <printer> [copiesFlag]\n"
                + "       driver.exe send \"<message>\" ...");
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("driver: " + e.Message);
        }
        return 1;
    }

    static int Job(int copies, string pageLength, string labelsPerPage, string printer, string copiesFlag)
    {
        if (!MonitorRunning())
        {
            string exe = Environment.GetEnvironmentVariable("CX1200_EXE") ?? Path.GetFullPath(Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory, "../../../src/bin/Debug/net48/CX1200Test.exe"));
            // Its output goes to a file: the monitor outlives the driver, and would hold a caller's pipe open.
            string output = Path.Combine(Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost", "CX1200Test.out");
            Console.WriteLine("Starting mono " + exe + " " + copies + " " + pageLength + " " + labelsPerPage + " \"" + printer + "\" (output in " + output + ")");
            Process.Start(new ProcessStartInfo("/bin/sh", "-c 'exec mono \"$0\" \"$@\" >>\"" + output + "\" 2>&1' \"" + exe + "\" "
                + copies + " " + pageLength + " " + labelsPerPage + " \"" + printer + "\"") { UseShellExecute = false });
        }
        using (NamedPipeClientStream pipe = Connect(120000))
        {
            Send(pipe, "CX1200 CONNECT");
            Reply(pipe);
            Send(pipe, "CX1200 CHECK," + copies + "," + pageLength + "," + labelsPerPage + "," + printer + "," + copiesFlag);
            string check = Reply(pipe);
            int pages = -1;
            if (check.StartsWith("CX1200 CHECK OK COPIES")) pages = int.Parse(check.Substring(22));
            else if (check.StartsWith("CX1200 CHECK PRINT PROOF")) pages = 1;
            else if (check.StartsWith("CX1200 CHECK OK")) pages = copies;
            int result = 2;
            if (pages >= 0)
            {
                Send(pipe, "CX1200 NEWJOB," + pages + "," + pageLength + "," + labelsPerPage + "," + printer);
                if (Reply(pipe).StartsWith("CX1200 NEWJOB OK"))
                {
                    result = Spool(printer, pages, pageLength, labelsPerPage) ? 0 : 1;
                    Console.WriteLine(result == 0 ? "Spooled " + pages + " pages to " + printer : "Could not spool to " + printer);
                }
            }
            Send(pipe, "CX1200 CLOSE");
            return result;
        }
    }

    // Mono names every managed process after its runtime (mono-sgen), so the monitor is found by its command line.
    static bool MonitorRunning()
    {
        foreach (string dir in Directory.GetDirectories("/proc"))
        {
            try
            {
                foreach (string arg in File.ReadAllText(dir + "/cmdline").Split('\0'))
                {
                    if (arg.EndsWith("CX1200Test.exe", StringComparison.OrdinalIgnoreCase)) return true;
                }
            }
            catch (Exception) { }
        }
        return false;
    }

    static NamedPipeClientStream Connect(int timeout)
    {
        NamedPipeClientStream pipe = new NamedPipeClientStream(".", "CX1200Pipe", PipeDirection.InOut);
        pipe.Connect(timeout);
        return pipe;
    }

    static void Send(NamedPipeClientStream pipe, string message)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(message);
        pipe.Write(bytes, 0, bytes.Length);
        pipe.Flush();
        Console.WriteLine(">>> " + message);
    }

    // One reply is one read, its text ending at the first NUL. The monitor may show a dialog before answering.
    static string Reply(NamedPipeClientStream pipe)
    {
        byte[] buffer = new byte[200];
        int n = pipe.Read(buffer, 0, buffer.Length);
        if (n == 0) throw new IOException("the monitor closed the pipe");
        string reply = Encoding.ASCII.GetString(buffer, 0, n);
        reply = reply.IndexOf('\0') >= 0 ? reply.Substring(0, reply.IndexOf('\0')) : reply;
        Console.WriteLine("<<< " + reply);
        return reply;
    }

    static bool Spool(string printer, int pages, string pageLength, string labelsPerPage)
    {
        return RawJob.Send(printer, "CX1200 driver job", pages, i => Encoding.ASCII.GetBytes("Page " + i + " of " + pages
            + ", length " + pageLength + "/1200 in, " + labelsPerPage + " labels per page\r\n\f"));
    }
}
