using System.IO;
using System.Windows.Forms;
using ralvivanupdate;
using Xunit;

namespace RalviVan.Tests
{
    public class UpdaterTests
    {
        public UpdaterTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void WithoutAnInstallerTheWarningShowsAndOkClosesTheWindow()
        {
            string update = Path.Combine(Application.StartupPath, "update");
            if (Directory.Exists(update))
            {
                Directory.Delete(update, true);
            }
            Directory.CreateDirectory(update);
            WelcomeFormtt form = new WelcomeFormtt();
            form.Show();
            bool warned = false;
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer();
            watch.Interval = 100;
            watch.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    warned |= open is DorderixMessageBox && open.Text == LanguageResx.GetLanResx("updatetipstitleAf");
                }
            };
            watch.Start();
            TestSupport.ClickWhenShown<DorderixMessageBox>("dorderixBtnOK");
            Assert.True(TestSupport.WaitUntil(() => form.IsDisposed || !form.Visible, 15000));
            watch.Stop();
            Assert.True(warned);
        }
    }
}
