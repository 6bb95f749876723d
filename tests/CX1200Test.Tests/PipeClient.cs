using System;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CX1200Test;

namespace CX1200Test.Tests
{
    // The driver's end of the monitor's pipe CX1200Pipe: sends a request and reads its reply (one
    // read, the text up to the NUL). Requests that show a warning are asked in the background while
    // the test answers the FormWarn.
    public sealed class PipeClient : IDisposable
    {
        readonly NamedPipeClientStream pipe = new NamedPipeClientStream(".", "CX1200Pipe", PipeDirection.InOut);

        public PipeClient()
        {
            pipe.Connect(30000);
        }

        public void Send(string message)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(message);
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
        }

        public string Ask(string message)
        {
            Send(message);
            byte[] buffer = new byte[200];
            string reply = Encoding.ASCII.GetString(buffer, 0, pipe.Read(buffer, 0, buffer.Length));
            return reply.IndexOf('\0') >= 0 ? reply.Substring(0, reply.IndexOf('\0')) : reply + "(no NUL)";
        }

        // Asks, waits for the warning the request shows, clicks its button (buttonXYes, buttonXNo,
        // buttonXReduced or buttonXOk) and returns the reply; warning gets the dialog's message text.
        public string AskAndAnswer(string message, string button, out string warning)
        {
            Task<string> reply = Task.Run(() => Ask(message));
            FormWarn form = null;
            for (int i = 0; form == null; i++)
            {
                if (i == 300 || reply.IsCompleted) throw new TimeoutException("no warning shown for " + message + (reply.IsCompleted ? ", replied " + reply.Result : ""));
                Thread.Sleep(100);
                form = Application.OpenForms.OfType<FormWarn>().FirstOrDefault(f => f.Visible);
            }
            warning = (string)form.Invoke(new Func<string>(() => Child(form, "labelXMsg").Text));
            form.Invoke(new MethodInvoker(() => ((Button)Child(form, button)).PerformClick()));
            if (!reply.Wait(30000)) throw new TimeoutException("no reply to " + message);
            return reply.Result;
        }

        static Control Child(Control form, string name)
        {
            return (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public void Dispose()
        {
            pipe.Dispose();
        }
    }
}
