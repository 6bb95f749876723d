/*
 * Serves the server end of a named pipe that carries ASCII text. SetupPipe creates the stream,
 * Connect blocks until a client attaches, Read and Write then exchange text, and Disconnect frees
 * the pipe so Connect can wait for the next client. Every call shares the single fStream, so
 * SetupPipe must succeed first. Failures are logged through the shared tracer and returned as
 * false or an empty string, except in Disconnect.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.IO.Pipes;

namespace CX1200Test
{
    class NamedPipes
    {
        /// <summary>
        /// Null until SetupPipe succeeds; before that, Connect, Read and Write catch the resulting
        /// exception, but Disconnect throws it to the caller.
        /// </summary>
        NamedPipeServerStream fStream;

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateNamedPipe(
                     String pipeName,
                     uint dwOpenMode,
                     uint dwPipeMode,
                     uint nMaxInstances,
                     uint nOutBufferSize,
                     uint nInBufferSize,
                     uint nDefaultTimeOut,
                     IntPtr lpSecurityAttributes);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int ConnectNamedPipe(
                  SafeFileHandle hNamedPipe,
                  IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int DisconnectNamedPipe(
                  SafeFileHandle hNamedPipe);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int GetNamedPipeClientComputerName(
                                  SafeFileHandle hNamedPipe,
                                  String ClientComputerName,
                                  uint ClientComputerNameLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string pipeName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes,IntPtr hTemplate);
        
        TracerST trace;
        /// <summary>
        /// The tracer is the process-wide singleton, so these log lines land in the same log as
        /// those of other classes.
        /// </summary>
        public NamedPipes()
        {
            trace = TracerST.Instance;
        }

        /// <summary>
        /// For "\\.\pipe\Test" the stream is named "Test"; a name with no backslash gives
        /// LastIndexOf -1, so the whole string is used.
        /// </summary>
        public bool SetupPipe(string sPipe)
        {
            try
            {
                // Mono cannot wrap a Windows pipe handle in a FileStream, so the same pipe (the name
                // after the last backslash) is served by NamedPipeServerStream: a byte stream with
                // unlimited instances and a 200-byte buffer each way.
                fStream = new NamedPipeServerStream(sPipe.Substring(sPipe.LastIndexOf('\\') + 1),
                     PipeDirection.InOut,
                     NamedPipeServerStream.MaxAllowedServerInstances,
                     PipeTransmissionMode.Byte,
                     PipeOptions.Asynchronous,
                     200, 200);
                return true;
            }
            catch (Exception ex)
            {
                trace.LogError("Exception SetupPipe " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A pipe with no connected client is left alone, so repeated calls do nothing more; any
        /// exception from Disconnect itself reaches the caller.
        /// </summary>
        public bool Disconnect()
        {
            if (fStream.IsConnected) fStream.Disconnect();
            return true;
        }

        public bool Connect()
        {
            // Must follow a successful SetupPipe and come before Read or Write. A pipe that is still
            // connected stays with its client, as ConnectNamedPipe leaves it.
            try
            {
                // WaitForConnection blocks the calling thread despite the Asynchronous option.
                if (!fStream.IsConnected) fStream.WaitForConnection();
                return true;
            }
            catch (Exception ex)
            {
                trace.LogError("Exception Connect " + ex.Message);
                return false;
            }
        }

        public string Read()
        {
            byte[] readBuffer = new byte[200];
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();

            try
            {
                // At most 200 bytes come back per call, so a longer message needs several reads;
                // zero bytes means the client closed its end.
                int bytesRead = fStream.Read(readBuffer, 0, readBuffer.Length);

                if (bytesRead != 0)
                {
                    return encoder.GetString(readBuffer, 0, bytesRead);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                // An error also yields "", so callers cannot tell it apart from a closed pipe.
                return "";
            }
        }

        public void Write(string message)
        {
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            // ASCIIEncoding turns each character above 127 into '?'.
            byte[] messageBuffer = encoder.GetBytes(message);

            try
            {
               fStream.Write(messageBuffer, 0, messageBuffer.Length);
               // Flush pushes the bytes into the pipe now.
               fStream.Flush();
            }
            catch (Exception e)
            {
                // The error is only logged, so the caller does not learn that the message was
                // lost.
                trace.LogError("Exception Writing pipe " + e.Message);
            }
        }
    }
}
