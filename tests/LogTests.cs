using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RalviVan.Tests
{
    public class LogTests
    {
        public LogTests()
        {
            TestSupport.Start();
        }

        private static string[] LogFiles()
        {
            return Directory.GetFiles(Application.StartupPath, "HSlog_*.log");
        }

        [Fact]
        public void LinesAreEncodedAndANewFileStartsAfterThousandLines()
        {
            // A new file name needs a new second.
            Thread.Sleep(1100);
            int before = LogFiles().Length;
            for (int i = 0; i < 1001; i++)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "plain marker " + i);
            }
            Assert.True(LogFiles().Length > before);
            string[] lines = LogFiles().SelectMany(File.ReadAllLines).ToArray();
            Assert.DoesNotContain(lines, l => l.Contains("plain marker"));
            Assert.All(lines.Where(l => l.Length > 0), l => Assert.Equal(0, Convert.FromBase64String(l).Length % 16));
        }

        [Fact]
        public void EndingTheLogBeforeAnyLineWasWrittenIsQuiet()
        {
            // As in a program that has not written a line yet.
            typeof(RuntimeLog).GetField("m_streamLog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            RuntimeLog.Dispose();
        }

        [Fact]
        public void FilesOlderThanSevenDaysAreDeletedAtStart()
        {
            string old = Path.Combine(Application.StartupPath, "HSlog_" + DateTime.Now.AddDays(-9).ToString("yyyy-MM-dd-HH-mm-ss") + ".log");
            string recent = Path.Combine(Application.StartupPath, "HSlog_" + DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd-HH-mm-ss") + ".log");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            RuntimeLog.InitLog();
            Assert.True(TestSupport.WaitUntil(() => !File.Exists(old)));
            Assert.True(File.Exists(recent));
            File.Delete(recent);
        }
    }
}
