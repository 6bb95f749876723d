using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace CX1200Test
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form = new Form1();
            // Element 0 is the executable path, so the caller's arguments start at index 1.
            string[] argCmd = Environment.GetCommandLineArgs();

            // Defaults
            form.nPageLength = 1100;
            form.nCopiesInJob = 0;
            form.nLabelsPerPage = 1;

            // If the printer is the 5th commanded arguement then let's use that.
            if (argCmd.Length >= 5)
            {
                form.printer = argCmd[4];
            }

            // If the Labels Per Page is the 4th commanded arguement then let's use that.
            if (argCmd.Length >= 4)
            {
                // Convert.ToInt32 throws on non-numeric text, ending the program before any window
                // opens.
                form.nLabelsPerPage = Convert.ToInt32(argCmd[3]);
            }

            // If the Page Length is the 3rd commanded arguement then let's use that.
            if (argCmd.Length >= 3)
            {
                form.nPageLength = Convert.ToInt32(argCmd[2]);
            }

            // If the nCopiesInJob arguement exists then we were called from the dll, otherwise we were not.
            if (argCmd.Length >= 2)
            {
                form.calledFromDLL = true;
                form.nCopiesInJob = Convert.ToInt32(argCmd[1]);
            }
            else
            {
                form.calledFromDLL = false;
            }

            Thread.CurrentThread.Name = "CX1200Test";

            // Before major version 6, a count of same-named processes detects a second copy
            // instead of a mutex.
            if (System.Environment.OSVersion.Version.Major < 6)
            {
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    return;
                }
            }
            else
            {
                bool mutexCreated;
                // The out value is true only when this call created the mutex, so false means
                // another copy already holds it.
                Mutex mutex = new Mutex(true, @"Local\CX1200Test", out mutexCreated);
                // Either a held mutex or a second same-named process makes this copy exit without
                // showing its form.
                if (!mutexCreated || Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    // Keeps the mutex referenced until this exit.
                    GC.KeepAlive(mutex);
                    return;
                }
            }

            Application.Run(form);
        }
    }
}
