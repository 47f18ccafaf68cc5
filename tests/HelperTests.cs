using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using RalviVan.DataInter;
using Xunit;

namespace RalviVan.Tests
{
    public class HelperTests
    {
        public HelperTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void PackageManyZipPacksTheStreamsAndSavesTheArchive()
        {
            Dictionary<string, Stream> streams = new Dictionary<string, Stream>
            {
                { "C:\\logs\\a.txt", new MemoryStream(Encoding.UTF8.GetBytes("first")) },
                { "b.txt", new MemoryStream(Encoding.UTF8.GetBytes("second")) }
            };
            Stream zip = null;
            string name = ServerMsg.PackageManyZip(streams, ref zip, false);
            string saved = Path.Combine(Application.StartupPath, name);
            Assert.True(File.Exists(saved));
            MemoryStream read = new MemoryStream();
            zip.CopyTo(read);
            Assert.Equal(File.ReadAllBytes(saved), read.ToArray());
            using (ZipFile archive = new ZipFile(zip))
            {
                Assert.Equal("first", new StreamReader(archive.GetInputStream(archive.GetEntry("a.txt"))).ReadToEnd());
                Assert.Equal("second", new StreamReader(archive.GetInputStream(archive.GetEntry("b.txt"))).ReadToEnd());
            }
            File.Delete(saved);
        }

        [Theory]
        [InlineData("abc1", true)]
        [InlineData("ABCdef123456", true)]
        [InlineData("abc", false)]
        [InlineData("abcdefghij123", false)]
        [InlineData("ab_12", false)]
        [InlineData("", false)]
        public void PasswordFormatIsFourToTwelveLettersOrDigits(string password, bool valid)
        {
            Assert.Equal(valid, DataInfoManager.CheckPasswordFormat(password));
        }

        [Fact]
        public void SkipGuideIsKeptPerDrive()
        {
            DeviceInfo info = new DeviceInfo();
            info.DeviceSN = "SKIP0001";
            info.DeviceType = "T100";
            DataInfoManager.SetDeviceInfo(info);
            DataInfoManager.Setisskipguide(true);
            Assert.True(DataInfoManager.isskipguide("SKIP0001"));
            Assert.False(DataInfoManager.isskipguide("OTHER0001"));
            DataInfoManager.Setisskipguide(false);
            Assert.False(DataInfoManager.isskipguide("SKIP0001"));
        }

        [Fact]
        public void HiddenButtonClearsTheFirstUseFlag()
        {
            TestSupport.SetDrive(true);
            Assert.True(DataInfoManager.DeviceInter.FindDevice());
            using (DorderixMainForm form = new DorderixMainForm())
            {
                Control button = form.Controls["dorderixButton2"];
                Assert.False(button.Visible);
                TestSupport.Click(button);
            }
            Assert.Equal("0", TestSupport.DriveValue("firstuse"));
            TestSupport.SetDrive(false);
        }

        [Fact]
        public void SliderReportsItsValueWhileDragged()
        {
            using (Form host = new Form())
            {
                SAScoll slider = new SAScoll();
                slider.Size = new Size(20, 200);
                host.Controls.Add(slider);
                host.Show();
                TestSupport.Pump(200);
                List<int> values = new List<int>();
                slider.SASValueChange += (s, v) => values.Add(v);
                Point start = slider.PointToScreen(new Point(10, 20));
                Cursor.Position = start;
                slider.SAScoll_MouseDown(slider, new MouseEventArgs(MouseButtons.Left, 1, 10, 20, 0));
                Cursor.Position = new Point(start.X, start.Y + 60);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 10, 80, 0) });
                Assert.NotEmpty(values);
                Assert.InRange(values[values.Count - 1], 1, 100);
                Assert.Equal(values[values.Count - 1], slider.SAValue);
            }
        }

        [Fact]
        public void ProgressBarFillsItsShareInEachLayout()
        {
            using (DorderixProgressBar bar = new DorderixProgressBar())
            using (Bitmap image = new Bitmap(100, 8))
            {
                bar.Size = new Size(100, 8);
                bar.SetProgressStep(50);
                bar.DrawToBitmap(image, new Rectangle(0, 0, 100, 8));
                Assert.Equal(ColorTranslator.FromHtml("#335EA8").ToArgb(), image.GetPixel(20, 4).ToArgb());

                // A step too small to fill one pixel of a narrow gradient bar.
                bar.IsChangeColor = true;
                bar.Size = new Size(50, 8);
                bar.SetProgressStep(1);
                bar.DrawToBitmap(image, new Rectangle(0, 0, 50, 8));
            }
        }

        [Fact]
        public void TipBoxBreaksItsTextIntoItsLines()
        {
            using (DorderixSetPartTipBox box = new DorderixSetPartTipBox())
            {
                string[] lines = box.Controls[0].Text.Split('\n');
                Assert.Equal(DataInfoManager.isChinese() ? 2 : 4, lines.Length);
                Assert.Equal(LanguageResx.GetLanResx("SetPartTip13").Length, string.Join(" ", lines).Length);
            }
        }
    }
}
