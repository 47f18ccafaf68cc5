using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RalviVan.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void MainWindowOpensInItsNoDriveLookWithItsDatabase()
        {
            TestSupport.SetDrive(false);
            DorderixMainForm form = new DorderixMainForm();
            try
            {
                form.Show();
                DorderixTabButton tab = (DorderixTabButton)form.Controls["btnMain"];
                Assert.True(TestSupport.WaitUntil(() => tab.ForText == LanguageResx.GetLanResx("nodeviceTip3")));
                Assert.Equal(new Size(800, 600), form.ClientSize);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.Equal(new Point(0x38, 10), tab.ForTextPosition);
                Assert.Equal(LanguageResx.GetLanResx("updateTip1"), ((DorderixTabButton)form.Controls["btnUpdate"]).ForText);
                Assert.True(TestSupport.Find(form, "panelNoDevice").Visible);
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "data.hsdata")));
                foreach (string table in new[] { "deviceinfo", "basicinfotable", "usinginfotable" })
                {
                    Assert.True(Database.m_db.IsTableExist(table), table);
                }
            }
            finally
            {
                TestSupport.Close(form);
            }
        }

        [Theory]
        [InlineData("zh_TW.UTF-8", LanguageResx.Language.CN)]
        [InlineData("en_US.UTF-8", LanguageResx.Language.EN)]
        public void LanguageFollowsTheSystemUiLanguage(string lang, LanguageResx.Language expected)
        {
            string before = Environment.GetEnvironmentVariable("LANG");
            try
            {
                Environment.SetEnvironmentVariable("LANG", lang);
                LanguageResx.SetDefaultLanguage();
                Assert.Equal(expected, LanguageResx.GetLanguage());
            }
            finally
            {
                Environment.SetEnvironmentVariable("LANG", before);
                LanguageResx.SetDefaultLanguage();
            }
        }
    }
}
