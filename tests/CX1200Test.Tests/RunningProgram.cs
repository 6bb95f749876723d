using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CX1200Test;

namespace CX1200Test.Tests
{
    // The program's main window started as Program.Main starts it (its arguments set on Form1 the
    // same way), shown on a UI thread of its own. Disposing closes it and frees its named pipe,
    // which a closed window's worker would otherwise keep listening on inside the test process.
    // In the test host the program's own folder (Application.StartupPath) is the host's, so the
    // files that Form1 copies from there at a first start are put in its data folder beforehand.
    public sealed class RunningProgram : IDisposable
    {
        public Form1 Form;
        readonly Thread ui;

        // Arguments as the driver passes them: copies, page length, labels per page, printer.
        public RunningProgram(params string[] args)
        {
            Directory.CreateDirectory(DataFolder);
            foreach (string file in new[] { "CX1200.ini", "StretchCalibration.ps", "qpstart.pjl", "qpstop.pjl" })
            {
                if (!File.Exists(Path.Combine(DataFolder, file)))
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(DataFolder, file));
                }
            }
            ManualResetEvent shown = new ManualResetEvent(false);
            Exception failure = null;
            ui = new Thread(delegate()
            {
                try
                {
                    Form = new Form1();
                    Form.nPageLength = args.Length >= 2 ? Convert.ToInt32(args[1]) : 1100;
                    Form.nLabelsPerPage = args.Length >= 3 ? Convert.ToInt32(args[2]) : 1;
                    Form.nCopiesInJob = args.Length >= 1 ? Convert.ToInt32(args[0]) : 0;
                    Form.calledFromDLL = args.Length >= 1;
                    if (args.Length >= 4) Form.printer = args[3];
                    Form.Shown += delegate { shown.Set(); };
                    // Mono's WinForms posts every SynchronizationContext.Post (a worker's progress
                    // signals) through one control made on the process's first UI thread; each
                    // window here has a thread of its own, so that control is remade on this one.
                    Control posts = new Control();
                    posts.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, posts);
                    Application.Run(Form);
                }
                catch (Exception e)
                {
                    failure = e;
                    shown.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!shown.WaitOne(60000)) throw new TimeoutException("the main window did not show");
            if (failure != null) throw failure;
        }

        // Runs f on the window's UI thread.
        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        // Chooses one of the window's tabs, as a click on it does.
        public void ShowTab(string tabItem)
        {
            Ui(() => ((DevComponents.DotNetBar.TabControl)Field("tabControl1")).SelectedTab = (DevComponents.DotNetBar.TabItem)Field(tabItem));
        }

        public object Field(string name)
        {
            return typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return Ui(() => typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args));
        }

        public static string DataFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/PTI/PTPrint"; }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Form.Invoke(new MethodInvoker(Form.Close));
            ui.Join(30000);
            object pipes = Field("myPipes");
            if (pipes != null)
            {
                ((IDisposable)pipes.GetType().GetField("fStream", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pipes)).Dispose();
            }
        }
    }
}
