using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CX1200Test.Tests
{
    static class Dialogs
    {
        // Starts action on the program's UI thread and hands each dialog it shows (a visible form
        // other than the main window) once to answer, on that thread, until the action returns.
        public static void Answering(RunningProgram program, Action<Form> answer, Action action)
        {
            bool done = false;
            HashSet<Form> answered = new HashSet<Form>();
            program.Form.BeginInvoke(new MethodInvoker(() => { try { action(); } finally { done = true; } }));
            for (int i = 0; !done; i++)
            {
                if (i == 600) throw new TimeoutException("the action did not end");
                Thread.Sleep(100);
                program.Ui(() =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != program.Form && f.Visible && answered.Add(f)).ToList())
                    {
                        answer(form);
                    }
                    return 0;
                });
            }
        }

        // A private field of a control, such as a child control.
        public static T Part<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
