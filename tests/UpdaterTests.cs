using System;
using System.IO;
using System.Windows.Forms;
using ralvivanupdate;
using Xunit;

namespace RalviVan.Tests
{
    public class UpdaterTests
    {
        private readonly string update = Path.Combine(Application.StartupPath, "update");

        public UpdaterTests()
        {
            TestSupport.Start();
            if (Directory.Exists(update))
            {
                Directory.Delete(update, true);
            }
            Directory.CreateDirectory(update);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WithoutAnInstallerTheWarningShowsAndOkClosesTheWindow(bool noUpdateFolder)
        {
            if (noUpdateFolder)
            {
                Directory.Delete(update, true);
            }
            WelcomeFormtt form = new WelcomeFormtt();
            form.Show();
            bool warned = false;
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer();
            watch.Interval = 100;
            watch.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    Control ok = open is DorderixMessageBox ? TestSupport.Find(open, "dorderixBtnOK") : null;
                    if (ok != null && ok.Visible)
                    {
                        // Shown by the window's own thread; looked at before OK closes it.
                        warned = open.Text == LanguageResx.GetLanResx("updatetipstitleAf") && !open.InvokeRequired;
                        watch.Stop();
                        TestSupport.Click(ok);
                        return;
                    }
                }
            };
            watch.Start();
            Assert.True(TestSupport.WaitUntil(() => form.IsDisposed || !form.Visible, 15000));
            Assert.True(warned);
        }

        [Fact]
        public void InstallerRunsItsFilesAreCopiedAndTheFinishViewShowsTheVersionAndNotes()
        {
            string installed = Path.Combine(Path.GetTempPath(), "RalviVanSetup");
            if (Directory.Exists(installed))
            {
                Directory.Delete(installed, true);
            }
            File.Delete(Path.Combine(Application.StartupPath, "readme.txt"));
            File.Copy(Path.Combine(Application.StartupPath, "server", "new.exe"), Path.Combine(update, "new.exe"));
            UpdateClass.IniWriteValue("updateinfo", "version", "1.1.0");
            UpdateClass.IniWriteValue("updateinfo", "desc", "修复已知问题\\\\n提升稳定性-Fixed known problems\\\\nMore stable");

            WelcomeFormtt form = new WelcomeFormtt();
            form.Show();
            Control start = TestSupport.Find(form, "dorderixButtonStart");
            Assert.True(TestSupport.WaitUntil(() => start.Visible, 40000));
            Assert.Equal(installed, DataInfoManager.IniReadValue("Param", "path"));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "readme.txt")));
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "update.ini")));
            Assert.False(File.Exists(Path.Combine(update, "new.exe")));
            Assert.Equal(LanguageResx.GetLanResx("currentAf") + " 1.1.0", TestSupport.Find(form, "labelcurrent").Text);
            bool chinese = LanguageResx.GetLanguage() == LanguageResx.Language.CN;
            Assert.Equal(chinese ? "修复已知问题" : "Fixed known problems", TestSupport.Find(form, "labeltips1").Text);
            Assert.Equal(chinese ? "提升稳定性" : "More stable", TestSupport.Find(form, "labeltips2").Text);
            Assert.False(TestSupport.Find(form, "labeltips3").Visible);

            TestSupport.Click(TestSupport.Find(form, "buttonClose"));
            Assert.True(TestSupport.WaitUntil(() => form.IsDisposed || !form.Visible));
        }

        [Fact]
        public void CopyLeavesOutUpdateIniAndKeepsSubfolders()
        {
            string source = Path.Combine(Path.GetTempPath(), "ralvivan-copy-source");
            string target = Path.Combine(Path.GetTempPath(), "ralvivan-copy-target");
            foreach (string dir in new[] { source, target })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            Directory.CreateDirectory(Path.Combine(source, "lang"));
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(source, "RalviVan.exe.config"), "new");
            File.WriteAllText(Path.Combine(source, "update.ini"), "[update]");
            File.WriteAllText(Path.Combine(source, "lang", "zh.txt"), "中文");
            File.WriteAllText(Path.Combine(target, "RalviVan.exe.config"), "old");

            WelcomeFormtt form = new WelcomeFormtt();
            form.Show();
            form.copyfile(source, target);
            TestSupport.ClickWhenShown<DorderixMessageBox>("dorderixBtnOK");
            Assert.True(TestSupport.WaitUntil(() => form.IsDisposed, 15000));
            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "RalviVan.exe.config")));
            Assert.Equal("中文", File.ReadAllText(Path.Combine(target, "lang", "zh.txt")));
            Assert.False(File.Exists(Path.Combine(target, "update.ini")));
        }
    }
}
