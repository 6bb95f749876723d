// Stand-in for PTPrint, the label print program the CX1200 status monitor finds, starts and drives.
//   mono PTPrint.exe --install    installs into $WINHOST_DIR/ptprint: PTPrint.exe there is this program bundled with
//                                 the Mono runtime by mkbundle into one native executable (Mono names a process after
//                                 its executable file, so a managed PTPrint.exe would run as "mono-sgen" and never
//                                 pass the monitor's process check), PTPrint.ini is copied there if missing, and
//                                 HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PTPrint gets DisplayName
//                                 and InstallLocation = that folder
//   mono PTPrint.exe --uninstall  removes that entry
//   PTPrint.exe                   owns the window of class CadlinkWClass (stubs/win32) and answers the registered
//                                 messages "PTPrint Replace Links" (loads [ReplaceLinks] LoadCDL, PageCopies, Printer
//                                 from the PTPrint.ini beside it) and "PTPrint Print Now" (spools the loaded file
//                                 PageCopies times to that printer as one raw job, one page per copy ending in a
//                                 form feed; the answer comes once the job is spooled). Run with the winhost env.
//                                 Logs to its output and to PTPrint.log beside it.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;

class PTPrint
{
    const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PTPrint";
    const uint WM_SHOWWINDOW = 0x18;

    delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    [DllImport("libwin32")] static extern int WinHostServeWindow(string className, WndProc proc);
    [DllImport("user32.dll")] static extern uint RegisterWindowMessage(string name);
    [DllImport("kernel32")] static extern uint GetPrivateProfileString(string section, string key, string def, StringBuilder value, int size, string file);

    // Under plain mono the assembly's own path (a "\" in it is the monitor's separator); in the bundle only
    // the process's executable knows the folder.
    static readonly string Exe = typeof(PTPrint).Assembly.Location.Replace('\\', '/');
    static readonly string Dir = Path.GetDirectoryName(Exe.Contains("/") ? Exe : Process.GetCurrentProcess().MainModule.FileName);
    static readonly string Ini = Path.Combine(Dir, "PTPrint.ini");
    static uint replaceLinks, printNow;
    static string loadedFile, loadedPrinter;
    static int loadedCopies;

    static int Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "--install")
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("WINHOST_DIR") ?? "/tmp/winhost", "ptprint");
            string bundle = Path.Combine(dir, "PTPrint.bundle"), exe = Path.Combine(dir, "PTPrint.exe");
            Directory.CreateDirectory(dir);
            Process mkbundle = Process.Start(new ProcessStartInfo("mkbundle", "--simple --runtime \"" + Process.GetCurrentProcess().MainModule.FileName
                + "\" --nodeps --i18n none -o \"" + bundle + "\" \"" + Exe + "\"") { UseShellExecute = false });
            mkbundle.WaitForExit();
            if (mkbundle.ExitCode != 0 || !File.Exists(bundle)) return 1;
            File.Delete(exe);
            File.Move(bundle, exe);
            if (!File.Exists(Path.Combine(dir, "PTPrint.ini"))) File.Copy(Ini, Path.Combine(dir, "PTPrint.ini"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey))
            {
                key.SetValue("DisplayName", "PTPrint (stand-in)");
                key.SetValue("InstallLocation", dir);
            }
            Console.WriteLine("Installed PTPrint at " + dir);
            return 0;
        }
        if (args.Length > 0 && args[0] == "--uninstall")
        {
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            Console.WriteLine("Uninstalled PTPrint");
            return 0;
        }
        replaceLinks = RegisterWindowMessage("PTPrint Replace Links");
        printNow = RegisterWindowMessage("PTPrint Print Now");
        WndProc proc = WindowProc;
        int served = 0;
        Thread window = new Thread(() => served = WinHostServeWindow("CadlinkWClass", proc)) { IsBackground = true };
        window.Start();
        Log("Window CadlinkWClass open, settings " + Ini);
        window.Join();
        Log("Window CadlinkWClass could not be served (another PTPrint window is open?)");
        GC.KeepAlive(proc);
        return served == 0 ? 0 : 1;
    }

    static IntPtr WindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        try
        {
            if (msg == WM_SHOWWINDOW)
            {
                Log("WM_SHOWWINDOW " + wParam + (wParam.ToInt64() == 2 ? " (minimised)" : ""));
            }
            else if (msg == replaceLinks)
            {
                loadedFile = Read("LoadCDL");
                loadedCopies = int.Parse(Read("PageCopies"));
                loadedPrinter = Read("Printer");
                Log("Replace Links: loaded " + loadedFile + ", " + loadedCopies + " copies, printer " + loadedPrinter);
                return (IntPtr)1;
            }
            else if (msg == printNow)
            {
                return (IntPtr)(Print() ? 1 : 0);
            }
            else
            {
                Log("Message 0x" + msg.ToString("X") + " ignored");
            }
        }
        catch (Exception e)
        {
            Log("Message 0x" + msg.ToString("X") + " failed: " + e.Message);
        }
        return IntPtr.Zero;
    }

    static string Read(string key)
    {
        StringBuilder value = new StringBuilder(1024);
        GetPrivateProfileString("ReplaceLinks", key, "", value, value.Capacity, Ini);
        return value.ToString();
    }

    // One raw job: per copy, one page holding the file's bytes and a form feed.
    static bool Print()
    {
        if (loadedFile == null)
        {
            Log("Print Now: nothing loaded");
            return false;
        }
        string file = loadedFile.Replace('\\', '/');
        byte[] page = File.ReadAllBytes(file);
        Array.Resize(ref page, page.Length + 1);
        page[page.Length - 1] = (byte)'\f';
        bool ok = RawJob.Send(loadedPrinter, Path.GetFileName(file), loadedCopies, i => page);
        Log("Print Now: " + loadedFile + " x " + loadedCopies + " to " + loadedPrinter + (ok ? " spooled" : " FAILED"));
        return ok;
    }

    static void Log(string s)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " PTPrint: " + s);
        File.AppendAllText(Path.Combine(Dir, "PTPrint.log"), DateTime.Now.ToString("HH:mm:ss") + " " + s + "\n");
    }
}
