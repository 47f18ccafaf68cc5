using System;
using System.Windows.Forms;
using RalviVan.DataInter;
using Xunit;

namespace RalviVan.Tests
{
    /// <summary>
    /// The drive's jobs through the main window and its pages, on the T100 stand-in.
    /// </summary>
    public class DriveTests : IDisposable
    {
        private DorderixMainForm form;
        private mainpage page;

        public DriveTests()
        {
            TestSupport.Start();
            Encrypt.delaytime = 10;
        }

        public void Dispose()
        {
            if (form != null)
            {
                TestSupport.Close(form);
            }
            TestSupport.SetDrive(false);
            TestSupport.Pump(300);
        }

        private void Open()
        {
            form = new DorderixMainForm();
            form.Show();
            page = TestSupport.Field<mainpage>(form, "m_mainpage");
        }

        private T View<T>(string name) where T : Control
        {
            return TestSupport.Field<T>(page, name);
        }

        private void WaitFor(string view)
        {
            Assert.True(TestSupport.WaitUntil(() => View<Form>(view).Visible), view);
        }

        private DorderixTabButton Tab
        {
            get { return (DorderixTabButton)form.Controls["btnMain"]; }
        }

        /// <summary>
        /// Runs the action and gives the text of the tip it showed, or null.
        /// </summary>
        private static string TipOf(Action action)
        {
            string text = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is DorderixTipForm && text == null)
                    {
                        text = open.Text;
                    }
                }
            };
            timer.Start();
            action();
            TestSupport.WaitUntil(() => text != null, 3000);
            timer.Stop();
            TestSupport.WaitUntil(() => Application.OpenForms.Count == 1, 3000);
            return text;
        }

        private static void Type(Control view, string box, string text)
        {
            ((DorderixPassWord)TestSupport.Find(view, box)).SetText(text);
        }

        private static void Press(Control view, string button)
        {
            TestSupport.Click(TestSupport.Find(view, button));
        }

        [Fact]
        public void PluggedUnpluggedAndPluggedAgainDriveIsFollowed()
        {
            Open();
            Assert.True(TestSupport.WaitUntil(() => Tab.ForText == LanguageResx.GetLanResx("nodeviceTip3")));
            TestSupport.SetDrive(true);
            WaitFor("m_unencrypt");
            Assert.Equal("T100", Tab.ForText);
            Assert.Equal("T100", Database.QueryDeviceInfoTablebyDeviceSN("T100SN0001", "DeviceType"));
            TestSupport.SetDrive(false);
            Assert.True(TestSupport.WaitUntil(() => TestSupport.Find(page, "panelNoDevice").Visible && Tab.ForText == LanguageResx.GetLanResx("nodeviceTip3")));
            TestSupport.SetDrive(true);
            WaitFor("m_unencrypt");
            Assert.Equal("T100", page.gettype());
        }

        [Fact]
        public void CapacityComesFromTheSectorCountsAndAFailedReadCanBeRefreshed()
        {
            TestSupport.SetDrive(true, total: 3355443, used: 1048576);
            Assert.True(DataInfoManager.DeviceInter.FindDevice());
            DeviceInfo info = new DeviceInfo();
            Assert.True(DiskInfo.SearchDeviceInfo(ref info));
            double total = 0, use = 0;
            Assert.True(DiskInfo.GetPartInfo(ref total, ref use));
            Assert.Equal(1.6, total);
            Assert.Equal(0.5, use);
            Assert.Equal("3355443", Database.QueryDeviceInfoTablebyDeviceSN("T100SN0001", "totalsize"));
            Assert.Equal("1048576", Database.QueryDeviceInfoTablebyDeviceSN("T100SN0001", "usingsize"));

            // A locked partition cannot be read: the read fails and keeps the stored counts.
            TestSupport.SetDrive(true, encrypted: true, locked: true, password: "abcd1234");
            Assert.False(DiskInfo.GetPartInfo(ref total, ref use));
            Assert.Equal("3355443", Database.QueryDeviceInfoTablebyDeviceSN("T100SN0001", "totalsize"));
            TestSupport.SetDrive(true, total: 3221225472, used: 2147483648);
            Assert.True(DiskInfo.GetPartInfo(ref total, ref use));
            Assert.Equal(1536.0, total);
            Assert.Equal(1024.0, use);

            // The view ends in its error text while the drive is locked; refresh reads again.
            TestSupport.SetDrive(true, encrypted: true, locked: true, password: "abcd1234");
            Form host = new Form();
            {
                Unlock view = new Unlock();
                view.GetType().GetField("delayTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, 10);
                view.TopLevel = false;
                view.Parent = host;
                host.Show();
                view.Show();
                Control refresh = TestSupport.Find(view, "btRefreshSize");
                Assert.True(TestSupport.WaitUntil(() => refresh.Visible));
                TestSupport.SetDrive(true, encrypted: true, password: "abcd1234");
                TestSupport.Click(refresh);
                Assert.True(TestSupport.WaitUntil(() => !refresh.Visible));

                // Shown again, it retries failed reads as many times as on its first show.
                view.Hide();
                view.GetType().GetField("delayTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, 1000);
                TestSupport.SetDrive(true, encrypted: true, locked: true, password: "abcd1234");
                view.Show();
                TestSupport.Pump(300);
                TestSupport.SetDrive(true, encrypted: true, password: "abcd1234");
                Assert.True(TestSupport.WaitUntil(() => TestSupport.Field<double>(view, "total") == 30, 3000));
                Assert.False(refresh.Visible);
                TestSupport.Close(host);

                // A read that ends after the view was closed has nothing left to repaint.
                view.Dispose();
                view.GetType().GetMethod("RefreshPanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, null);
            }
        }

        [Fact]
        public void EncryptionIsTurnedOnWithTwoMatchingPasswords()
        {
            TestSupport.SetDrive(true);
            Open();
            WaitFor("m_unencrypt");
            ((CheckBox)TestSupport.Find(View<Form>("m_unencrypt"), "ckEncrypt")).Checked = true;
            WaitFor("m_openEncrypt");
            Form open = View<Form>("m_openEncrypt");
            Type(open, "dorderixPassWord1", "abcd1234");
            Type(open, "dorderixPassWord2", "abcd1235");
            Assert.Equal(LanguageResx.GetLanResx("pswTip4"), TipOf(() => Press(open, "btSave")));
            Assert.Equal("0", TestSupport.DriveValue("encrypted"));

            Press(open, "btCancel");
            WaitFor("m_unencrypt");
            ((CheckBox)TestSupport.Find(View<Form>("m_unencrypt"), "ckEncrypt")).Checked = true;
            WaitFor("m_openEncrypt");
            Type(open, "dorderixPassWord1", "abcd1234");
            Type(open, "dorderixPassWord2", "abcd1234");
            TestSupport.SetDrive(true, encrypted: true, password: "other123");
            Assert.Equal(LanguageResx.GetLanResx("encryptTip1"), TipOf(() => Press(open, "btSave")));

            TestSupport.SetDrive(true);
            Type(open, "dorderixPassWord1", "abcd1234");
            Type(open, "dorderixPassWord2", "abcd1234");
            Press(open, "btSave");
            WaitFor("m_unlock");
            Assert.Equal("1", TestSupport.DriveValue("encrypted"));
            Assert.Equal("abcd1234", TestSupport.DriveValue("password"));
        }

        [Fact]
        public void LockedDriveUnlocksWithTheRightPasswordOnly()
        {
            TestSupport.SetDrive(true, encrypted: true, locked: true, password: "abcd1234");
            Open();
            WaitFor("m_pswConfirm");
            Assert.True(DataInfoManager.isDisLock);
            Form view = View<Form>("m_pswConfirm");
            Type(view, "dorderixPassWord1", "wrong123");
            Assert.Equal(LanguageResx.GetLanResx("pswTip3"), TipOf(() => Press(view, "btOk")));
            Assert.Equal("1", TestSupport.DriveValue("locked"));
            Type(view, "dorderixPassWord1", "abcd1234");
            Press(view, "btOk");
            WaitFor("m_unlock");
            Assert.Equal("0", TestSupport.DriveValue("locked"));
            Assert.False(DataInfoManager.isDisLock);
        }

        [Fact]
        public void PasswordIsChangedOnlyWithTheRightOldOneAndTwoMatchingNewOnes()
        {
            TestSupport.SetDrive(true, encrypted: true, password: "abcd1234");
            Open();
            WaitFor("m_unlock");
            Press(View<Form>("m_unlock"), "btset");
            WaitFor("m_encryptSet");
            Press(View<Form>("m_encryptSet"), "btChangePsw");
            WaitFor("m_changepsw");
            Form view = View<Form>("m_changepsw");
            Func<string, string, string, string> save = (old, psw1, psw2) =>
            {
                Type(view, "dorderixPassWord1", old);
                Type(view, "dorderixPassWord2", psw1);
                Type(view, "dorderixPassWord3", psw2);
                return TipOf(() => Press(view, "btSave"));
            };
            Assert.Equal(LanguageResx.GetLanResx("pswTip14"), save("wrong123", "newpsw12", "newpsw12"));
            // A verification of an earlier save that answered only after its wait gave up.
            TestSupport.Field<System.Threading.EventWaitHandle>(view, "wh").Set();
            view.GetType().GetField("isRightPsw", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, true);
            Assert.Equal(LanguageResx.GetLanResx("pswTip14"), save("wrong123", "newpsw12", "newpsw12"));
            Assert.Equal(LanguageResx.GetLanResx("pswTip4"), save("abcd1234", "newpsw12", "newpsw13"));
            TestSupport.SetDrive(true, encrypted: true, locked: true, password: "abcd1234");
            Assert.Equal(LanguageResx.GetLanResx("pswTip13"), save("abcd1234", "newpsw12", "newpsw12"));
            TestSupport.SetDrive(true, encrypted: true, password: "abcd1234");
            Assert.Null(save("abcd1234", "newpsw12", "newpsw12"));
            WaitFor("m_unlock");
            Assert.True(Encrypt.PasswordVerify("newpsw12"));
            Assert.False(Encrypt.PasswordVerify("abcd1234"));
        }

        [Fact]
        public void EncryptionIsTurnedOffWithTheRightPasswordOnly()
        {
            TestSupport.SetDrive(true, encrypted: true, password: "abcd1234");
            Open();
            WaitFor("m_unlock");
            Press(View<Form>("m_unlock"), "btset");
            WaitFor("m_encryptSet");
            ((CheckBox)TestSupport.Find(View<Form>("m_encryptSet"), "ckEncrypt")).Checked = false;
            WaitFor("m_pswConfirm");
            Form view = View<Form>("m_pswConfirm");
            Press(view, "btCancel");
            WaitFor("m_encryptSet");
            Press(View<Form>("m_encryptSet"), "btChangePsw");
            WaitFor("m_changepsw");
            ((CheckBox)TestSupport.Find(View<Form>("m_changepsw"), "ckEncrypt")).Checked = false;
            WaitFor("m_pswConfirm");
            Type(view, "dorderixPassWord1", "wrong123");
            Assert.Equal(LanguageResx.GetLanResx("pswTip3"), TipOf(() => Press(view, "btOk")));
            Assert.Equal("1", TestSupport.DriveValue("encrypted"));
            Type(view, "dorderixPassWord1", "abcd1234");
            Press(view, "btOk");
            WaitFor("m_unencrypt");
            Assert.Equal("0", TestSupport.DriveValue("encrypted"));
            Assert.False(DataInfoManager.isCloseEncrypt);
        }

        [Fact]
        public void UndecidedAnswersAreRetriedThenTakenAsNo()
        {
            TestSupport.SetDrive(false);
            Assert.False(DataInfoManager.DeviceInter.FindDevice());
            Assert.Equal(Status.Err, DataInfoManager.DeviceInter.GetPartIsEncrypt(-1));
            Assert.False(Encrypt.IsEncrypt());
            Assert.Equal(0, Encrypt.failecount);
            Assert.False(Encrypt.IsLock());
            Assert.Equal(0, Encrypt.failecount);
        }
    }
}
