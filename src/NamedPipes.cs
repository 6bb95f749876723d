using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.IO;

namespace CX1200Test
{
    /// <summary>
    /// Server end of one named pipe, exchanging ASCII messages in blocks of up to 200 bytes.
    /// </summary>
    class NamedPipes
    {
        FileStream fStream;
        SafeFileHandle clientPipeHandle;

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
        public NamedPipes()
        {
            trace = TracerST.Instance;
        }

        public bool SetupPipe(string sPipe)
        {
            try
            {
                // Pipe mode 0 is a byte stream with byte read mode and blocking waits. 255 allows
                // unlimited instances, 200 is the buffer size each way, and timeout 0 takes the
                // system default.
                clientPipeHandle = CreateNamedPipe(sPipe,
                     0x00000003 | // read/write access 
                     0x40000000,  // overlapped 
                     0,
                     255, 200,
                     200,
                     0,
                     IntPtr.Zero);
                
                if (clientPipeHandle.IsInvalid)
                {
                    return false;
                }
                // isAsync must be true because the handle was created with the overlapped flag.
                // The 200-byte buffer matches the pipe's.
                fStream = new FileStream(clientPipeHandle, FileAccess.ReadWrite, 200, true);
                return true;
            }
            catch (Exception ex)
            {
                trace.LogError("Exception SetupPipe " + ex.Message);
                return false;
            }
        }

        public bool Disconnect()
        {
            DisconnectNamedPipe(clientPipeHandle);
            return true;
        }

        public bool Connect()
        {
            // Must follow a successful SetupPipe and come before Read or Write.
            ConnectNamedPipe(clientPipeHandle, IntPtr.Zero);
            return true;
        }

        public string Read()
        {
            // One read returns at most 200 bytes, so longer messages arrive over several calls.
            byte[] readBuffer = new byte[200];
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();

            try
            {
                int bytesRead = fStream.Read(readBuffer, 0, 200);

                // Zero bytes read means the client closed its end. An empty string is also
                // returned on any read exception, so callers cannot tell the two apart.
                if (bytesRead != 0)
                {
                    return encoder.GetString(readBuffer);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        public void Write(string message)
        {
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            // Characters outside ASCII are encoded as '?'.
            byte[] messageBuffer = encoder.GetBytes(message);

            try
            {
               fStream.Write(messageBuffer, 0, messageBuffer.Length);
               // Flush pushes the bytes into the pipe now instead of leaving them in the
               // FileStream buffer.
               fStream.Flush();
            }
            catch (Exception e)
            {
                trace.LogError("Exception Writing pipe " + e.Message);
            }
        }
    }
}
