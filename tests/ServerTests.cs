using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RalviVan.DataInter;
using Xunit;

namespace RalviVan.Tests
{
    /// <summary>
    /// Update check and download, error reports and usage statistics, against the server
    /// stand-in that tests/run starts (its uploads in bin/test-server/uploads).
    /// </summary>
    public class ServerTests
    {
        public ServerTests()
        {
            TestSupport.Start();
            ThreadManager.ServerMsgstart();
        }

        /// <summary>
        /// The stored uploads (fields.json of each) that contain the text.
        /// </summary>
        private static string[] Uploads(string text)
        {
            string folder = Path.Combine(Application.StartupPath, "test-server", "uploads");
            return Directory.GetDirectories(folder).OrderBy(d => d)
                .Where(d => File.Exists(Path.Combine(d, "fields.json")))
                .Select(d => File.ReadAllText(Path.Combine(d, "fields.json")))
                .Where(f => f.Contains(text)).ToArray();
        }

        private static string[] WaitForUploads(string text, int count = 1)
        {
            TestSupport.WaitUntil(() => Uploads(text).Length >= count, 15000);
            return Uploads(text);
        }

        [Fact]
        public void UpdatePageFindsTheNewerVersionAndItIsDownloadedAndChecked()
        {
            Form host = new Form();
            updateMainPage page = new updateMainPage();
            int overlays = 0;
            page.ShowOpaqueLayer1 += (s, e) => overlays++;
            page.HideOpaqueLayer1 += (s, e) => overlays++;
            page.TopLevel = false;
            page.Parent = host;
            host.Show();
            page.Show();
            Control state = TestSupport.Find(page, "labelState");
            Assert.True(TestSupport.WaitUntil(() => state.Text == LanguageResx.GetLanResx("updateTip5") + "1.1.0", 15000), state.Text);
            Assert.Equal(DataInfoManager.isChinese() ? "修复已知问题" + Environment.NewLine + "提升稳定性" : "Fixed known problems" + Environment.NewLine + "More stable", TestSupport.Find(page, "labelNote").Text);
            Assert.Equal(LanguageResx.GetLanResx("updateTip2") + update.GetCurrentVersion(), TestSupport.Find(page, "labelVersion").Text);
            Assert.Equal(2, overlays);
            Assert.Equal("1.1.0", DataInfoManager.IniReadValueentry("updateinfo", "version"));

            // Update now, then Cancel before the progress is polled.
            Control updateNow = TestSupport.Find(page, "btUpdate");
            Assert.True(updateNow.Visible);
            TestSupport.Click(updateNow);
            Control progress = TestSupport.Find(page, "dorderixProgressBar1");
            Assert.True(progress.Visible);
            TestSupport.Click(TestSupport.Find(page, "btCancel"));
            Assert.False(progress.Visible);
            Assert.True(updateNow.Enabled);
            TestSupport.Close(host);

            string file = Path.Combine(Application.StartupPath, "update", "new.exe");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            Assert.False(update.LocalisNewest());
            update.startdownload();
            int rate = 0;
            Assert.True(TestSupport.WaitUntil(() => update.GetDownloadRate(ref rate) && rate == 100 && update.LocalisNewest()));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Application.StartupPath, "server", "new.exe")), File.ReadAllBytes(file));
            File.Delete(file);
        }

        [Fact]
        public void ADownloadThatBreaksOffOrCannotStartIsAFailure()
        {
            RequestManager.GetNewVersionMsg();
            NewversionInfo info = UpdateClass.m_NewversionInfo;
            double size = info.firmwareSize;
            string url = info.m_Downurl;
            int rate = 0;
            try
            {
                // The server's file ends before the size it advertised.
                info.firmwareSize = size + 100000;
                update.startdownload();
                Assert.True(TestSupport.WaitUntil(() => !UpdateClass.isdowning));
                Assert.False(update.GetDownloadRate(ref rate));

                info.firmwareSize = size;
                info.m_Downurl = "https://localhost:1/download/new.exe";
                update.startdownload();
                Assert.True(TestSupport.WaitUntil(() => !UpdateClass.isdowning));
                Assert.False(update.GetDownloadRate(ref rate));
            }
            finally
            {
                info.firmwareSize = size;
                info.m_Downurl = url;
                File.Delete(Path.Combine(Application.StartupPath, "update", "new.exe"));
            }
        }

        [Fact]
        public void ABadTokenAnswerCountsAsTheCurrentVersion()
        {
            string secret = ServerMsg.SECRET;
            try
            {
                ServerMsg.SECRET = "not the secret";
                RequestManager.GetNewVersionMsg();
                Assert.Equal(update.GetCurrentVersion(), UpdateClass.m_NewversionInfo.m_Version);
                Assert.False(update.versioncompare(UpdateClass.m_NewversionInfo.m_Version));
            }
            finally
            {
                ServerMsg.SECRET = secret;
                RequestManager.GetNewVersionMsg();
            }
        }

        [Theory]
        [InlineData("1.0.1", true)]
        [InlineData("1.1.0", true)]
        [InlineData("2.0.0", true)]
        [InlineData("1.0.0", false)]
        [InlineData("0.9.9", false)]
        [InlineData("1.1", false)]
        [InlineData("a.b.c", false)]
        public void OnlyAHigherThreePartVersionIsNewer(string version, bool newer)
        {
            Assert.Equal(newer, update.versioncompare(version));
        }

        [Fact]
        public void ReportedLogLinesAndCrashesReachTheServerWithAValidToken()
        {
            string marker = "report " + Guid.NewGuid();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, marker, true, "business");
            string upload = WaitForUploads(marker).Single();
            Assert.Contains("\"valid\": true", upload);
            Assert.Contains("\"logType\": \"stat\"", upload);
            Assert.Contains("\"errorMsg\": \"" + marker + "\"", upload);

            RequestManager.SendMSGTOServer("", "error", "business", 7, marker + " with file", false, "C:\\logs\\HSlog.zip", new MemoryStream(Encoding.UTF8.GetBytes("zipped log")));
            upload = WaitForUploads(marker + " with file").Single();
            Assert.Contains("\"files\": [\n  \"HSlog.zip\"", upload);
            string folder = Directory.GetDirectories(Path.Combine(Application.StartupPath, "test-server", "uploads")).OrderBy(d => d).Last(d => File.Exists(Path.Combine(d, "fields.json")) && File.ReadAllText(Path.Combine(d, "fields.json")).Contains(marker + " with file"));
            Assert.Equal("zipped log", File.ReadAllText(Path.Combine(folder, "HSlog.zip")));

            // Crash reports: one in 300 s, GDI+ errors left out.
            MethodInfo report = typeof(Program).GetMethod("ReportError", BindingFlags.NonPublic | BindingFlags.Static);
            DataInfoManager.lastexcptionspan = 0;
            report.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new Exception("GDI+ " + marker)) });
            report.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("crash " + marker)) });
            report.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("second " + marker)) });
            Assert.Contains("exception", WaitForUploads("crash " + marker).Single());
            TestSupport.Pump(1000);
            Assert.Empty(Uploads("GDI+ " + marker));
            Assert.Empty(Uploads("second " + marker));
        }

        [Fact]
        public void AFailedUploadIsTriedThreeTimesMore()
        {
            UploadParameterType request = new UploadParameterType();
            request.Url = "https://localhost:1/log/upload";
            request.PostParameters.Add("errorMsg", "unreachable");
            ThreadManager.AddServeceRequest(request);
            Assert.True(TestSupport.WaitUntil(() => request.nRetry == 3));
            TestSupport.Pump(1000);
            Assert.Equal(3, request.nRetry);
        }

        [Fact]
        public void UsageStatisticsAreCountedStoredAndReportedAtMostOnceAWeek()
        {
            TestSupport.SetDrive(true);
            DeviceInfo info = new DeviceInfo();
            info.DeviceSN = "BP" + DateTime.Now.Ticks;
            info.DeviceType = "T100";
            DataInfoManager.SetDeviceInfo(info);
            string opened = Database.QueryUsingInfoTable("opentimes").FirstOrDefault() ?? "0";
            // The open count is reported once a day; this run's report is due.
            Database.UpdateUsingInfoTable("uploadtime", "");

            BuriedPoint.uploadBuriedPointInfo();
            Assert.Contains("\"valid\": true", WaitForUploads("devicesn：" + info.DeviceSN).Single());
            Assert.NotEmpty(WaitForUploads("Opentimes:"));
            Assert.True(TestSupport.WaitUntil(() => Database.QueryUsingInfoTable("opentimes")[0] == (int.Parse(opened) + 1).ToString()));
            Assert.NotEmpty(Database.QueryDeviceInfoTablebyDeviceSN(info.DeviceSN, "uploadtime"));
            Assert.Contains(Database.GetBasicInfoFromDataBase(), row => row.Contains("|" + Application.StartupPath + "|96"));

            BuriedPoint.uploadBuriedPointInfo();
            TestSupport.Pump(2000);
            Assert.Single(Uploads("devicesn：" + info.DeviceSN));
            TestSupport.SetDrive(false);
        }
    }
}
