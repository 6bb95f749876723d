using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace CX1200Test
{
    public class MyTraceListener : DelimitedListTraceListener
    {
        string sLogFile;
        object LogLock = new object();

        /// <summary>
        /// The base class opens the named file itself. sLogFile keeps the same path so the size
        /// check and truncation hit that file.
        /// </summary>
        public MyTraceListener(string sFile) : base(sFile)
        {
            // Store the passed in file in a local variable so that we only write to
            // one file.
            sLogFile = sFile;
        }

        public override void WriteLine(string message)
        {
            // One lock keeps the size check, truncation and write together across threads. Size
            // counts whole kilobytes, so 1,049,599 bytes gives 1024 and is kept, while 1,049,600
            // gives 1025 and truncates.
            lock (LogLock) //-V3020
            {
                // If this point is reached, we can try to write the message to the file.
                // Check to see if the file is larger than a pre-determined size, and act
                // accordingly.
                FileInfo fileInfo = new FileInfo(sLogFile);

                // If the log is too large (1 meg)
                if (fileInfo.Exists && (fileInfo.Length / 1024) > 1024)
                {
                    // close the trace
                    this.Close();

                    // Delete the file by overwriting it.
                    try
                    {
                        // The listener's writer was closed just above so this open can truncate
                        // the file. The base write then reopens it.
                        FileStream tmpStream = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                        tmpStream.Close();
                    }
                    catch (Exception)
                    {
                        // Failed to overwrite the file, so return.
                        return;
                    }
                }

                // Call the old routine to write to the file
                // This will open it, write the line, and then close the file.
                // It will check the flags on Trace to see if it should write,
                // and if the traceOutputOptions are set for that.
                try
                {
                    // If truncation failed, the message is dropped. A failed write is also
                    // swallowed, so logging never throws to the caller.
                    base.WriteLine(message);
                }
                catch (Exception)
                {
                    // Failed to write the line, so return.
                    return;
                }
            }
        }
    }
}
