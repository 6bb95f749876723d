/*
 * Checks that TracerST, set up on a log already past one megabyte, starts the file over when it
 * writes: only the two new lines remain, the first ending in its message and the second containing
 * ERROR failed.
 */
using System.IO;
using CX1200Test;
using Xunit;

namespace CX1200Test.Tests
{
    public class TraceLogTests
    {
        [Fact]
        public void LogPastOneMegabyteStartsOver()
        {
            string log = Path.Combine(Path.GetTempPath(), "cx1200-trace.log");
            File.WriteAllText(log, new string('x', 1049600));
            TracerST trace = TracerST.Instance;
            trace.SetupTraceSource("CX1200Tests", log);

            trace.LogMsg("after truncation");
            trace.LogError("failed");

            string[] lines = File.ReadAllLines(log);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("after truncation", lines[0]);
            Assert.Contains("ERROR failed", lines[1]);
        }
    }
}
