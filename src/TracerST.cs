using System;
using System.Diagnostics;

namespace CX1200Test
{
    /// <summary>
    /// Singleton that writes time-stamped lines to the program's log file through MyTraceListener.
    /// Nothing is written until SetupTraceSource names the file.
    /// </summary>
    public class TracerST
    {
        // instance thread safty
        private static readonly TracerST instance = new TracerST();

        private MyTraceListener listener;

        private TracerST()
        {
        }

        // Singleton functionality.
        public static TracerST Instance
        {
            get
            {
                return instance;
            }
        }

        public void SetupTraceSource(string name, string file)
        {
            if (listener != null) listener.Close();
            listener = new MyTraceListener(file);
            listener.Name = name;
        }

        public void LogMsg(string msg)
        {
            WriteLine(msg);
        }

        public void LogError(string msg)
        {
            WriteLine("ERROR " + msg);
        }

        /// <summary>
        /// One line per message, flushed at once so the log is current if the program ends.
        /// </summary>
        private void WriteLine(string msg)
        {
            lock (this)
            {
                if (listener == null) return;
                listener.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + msg);
                listener.Flush();
            }
        }
    }
}
