using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalviVan.Tests
{
    /// <summary>
    /// What the tests share: the program's folder set up as at a start, the T100 stand-in's
    /// state file, a message pump, and clicks on owner-drawn buttons.
    /// </summary>
    public static class TestSupport
    {
        public static readonly string StatePath = Path.Combine(Path.GetTempPath(), "ralvivan-tests-T100_state.txt");

        static TestSupport()
        {
            Environment.SetEnvironmentVariable("T100_STATE", StatePath);
            SetDrive(false);
            RuntimeLog.InitLog();
            LanguageResx.SetDefaultLanguage();
            DataInfoManager.Init();
        }

        /// <summary>
        /// Runs the static set-up once.
        /// </summary>
        public static void Start()
        {
        }

        /// <summary>
        /// Writes the drive's state as the stand-in keeps it.
        /// </summary>
        public static void SetDrive(bool plugged, bool encrypted = false, bool locked = false, string password = "", long total = 62914560, long used = 20971520)
        {
            File.WriteAllText(StatePath, "plugged=" + (plugged ? 1 : 0) + "\nsn=T100SN0001\ntype=T100\ntotal=" + total + "\nused=" + used +
                "\nencrypted=" + (encrypted ? 1 : 0) + "\nlocked=" + (locked ? 1 : 0) + "\npassword=" + password + "\nfirstuse=1\n");
        }

        /// <summary>
        /// Ends a window as the tests leave it: hidden, so its pages' reader threads stop, and no
        /// longer told of drive events. It is not disposed while those threads may still post.
        /// </summary>
        public static void Close(Form form)
        {
            foreach (string name in new[] { "LoginIn", "LoginOut" })
            {
                typeof(DataInfoManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            form.Hide();
            Pump(100);
        }

        public static string DriveValue(string key)
        {
            foreach (string line in File.ReadAllLines(StatePath))
            {
                if (line.StartsWith(key + "="))
                {
                    return line.Substring(key.Length + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// Pumps window messages until the condition holds or the time is up.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            WaitUntil(() => false, milliseconds);
        }

        /// <summary>
        /// A click as the mouse gives it.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static Control Find(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Clicks the named button of the next open form of type T, once it is painted.
        /// </summary>
        public static void ClickWhenShown<T>(string button) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    Control target = form is T ? Find(form, button) : null;
                    if (target != null && target.Visible)
                    {
                        timer.Stop();
                        Click(target);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
