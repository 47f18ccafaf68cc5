using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalviVan.Tests
{
    public class DialogTests
    {
        public DialogTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void WarningBoxReturnsTheButtonClicked()
        {
            TestSupport.ClickWhenShown<DorderixMessageBox>("BtnOK");
            Assert.Equal(DorderixDialogResult.OK, DorderixMessageBox.ShowWarningMessageBox("text", "caption", DorderixMessageBoxButtons.OKCancel, (Form)null));
            TestSupport.ClickWhenShown<DorderixMessageBox>("BtnCancel");
            Assert.Equal(DorderixDialogResult.Cancel, DorderixMessageBox.ShowWarningMessageBox("text", DorderixMessageBoxButtons.OKCancel, true));
            TestSupport.ClickWhenShown<DorderixMessageBox>("dorderixBtnOK");
            Assert.Equal(DorderixDialogResult.OK, DorderixMessageBox.ShowWarningMessageBox("text", DorderixMessageBoxButtons.OK, true));
        }

        [Fact]
        public void AFirstLineWithoutSpacesBreaksBeforeTheSpaceThatFollowsIt()
        {
            using (DorderixMessageBox box = new DorderixMessageBox())
            using (Bitmap image = new Bitmap(350, 210))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font("Microsoft YaHei", 13, FontStyle.Regular, GraphicsUnit.Point, 134))
            {
                // The shortest run of letters as wide as a line, then a space.
                int n = 1;
                while (g.MeasureString(new string('a', n), font).Width < box.m_nTextMaxWidth)
                {
                    n++;
                }
                MethodInfo measure = typeof(DorderixMessageBox).GetMethod("GettextHeight", BindingFlags.NonPublic | BindingFlags.Instance);
                int height = (int)measure.Invoke(box, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 350, 210)), new string('a', n) + " bbb", font, Color.Black });
                Assert.Equal(2 * (int)g.MeasureString(new string('a', n - 1), font).Height, height);
            }
        }

        [Fact]
        public void TipClosesItselfAfterItsSeconds()
        {
            Stopwatch watch = Stopwatch.StartNew();
            using (DorderixTipForm tip = new DorderixTipForm(LanguageResx.GetLanResx("pswTip4"), 1))
            {
                tip.ShowDialog();
            }
            Assert.InRange(watch.ElapsedMilliseconds, 900, 5000);
        }

        [Fact]
        public void PagesShowAndHideTheLoadingOverlay()
        {
            TestSupport.SetDrive(true);
            DorderixMainForm form = new DorderixMainForm();
            try
            {
                form.Show();
                LoadingPanel overlay = (LoadingPanel)form.Controls["loadingPanel1"];
                mainpage page = TestSupport.Field<mainpage>(form, "m_mainpage");
                bool shown = false;
                overlay.VisibleChanged += (s, e) => shown |= overlay.Visible;
                Assert.True(TestSupport.WaitUntil(() => page.gettype() == "T100"));
                Assert.True(TestSupport.WaitUntil(() => shown && !overlay.Visible));
            }
            finally
            {
                TestSupport.Close(form);
            }
            TestSupport.SetDrive(false);
        }
    }
}
