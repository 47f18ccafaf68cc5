/*
 * Runs an update installer found in the update folder next to the executable, while the window
 * shows staged progress and then a finished view. The work runs on a background thread, and a 500
 * ms UI timer drives the display. The two share only updatestatus and finishstatus: the thread
 * sets the first once the installer has exited and the second after copying and cleanup. The timer
 * reads them only from its 41st tick on. If no installer is found, or an exception occurs, the
 * thread marshals to the UI thread to show a warning and close the form.
 */
using ralvivanupdate.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RalviVan;

namespace ralvivanupdate
{
    public class FirstForm1 : Form
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Window message number for system commands; combined below with SC_MOVE and HTCAPTION to
        /// start a drag of the borderless window.
        /// </summary>
        public const int WM_SYSCOMMAND = 274;

        public const int SC_MOVE = 61456;

        public const int HTCAPTION = 2;

        private Panel panel1;

        /// <summary>
        /// Count of timer ticks since construction; at 500 ms per tick, 40 ticks is about 20
        /// seconds.
        /// </summary>
        public int nums = 0;

        /// <summary>
        /// Set by the background thread once the installer process has exited; read by the timer on
        /// the UI thread.
        /// </summary>
        private bool updatestatus = false;

        /// <summary>
        /// Set by the background thread after the file copy and installer deletion; together with
        /// updatestatus it triggers the finished view.
        /// </summary>
        private bool finishstatus = false;

        private DorderixButton dorderixButtonStart;

        private System.Windows.Forms.Label labelversion;

        private System.Windows.Forms.Label labeltips3;

        private System.Windows.Forms.Label labeltips2;

        private System.Windows.Forms.Label labeltips1;

        private System.Windows.Forms.Label labelcurrent;

        private System.Windows.Forms.Label label3;

        private Panel panel2;

        private DorderixButton buttonmini;

        private DorderixButton buttonClose;

        private System.Windows.Forms.Label labelico;

        private System.Windows.Forms.Label label2;

        private DorderixButton cancelbutton;

        private RichTextBox richTextBox1;

        private DorderixProgressBar dorderixProgressBar1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Timer timer1;

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every later step touches its controls. The
        /// start button stays hidden and the close button disabled until the timer switches to the
        /// finished view.
        /// </summary>
        public FirstForm1()
        {
            this.InitializeComponent();
            // Overrides the designer's opaque grey with a mostly transparent one (alpha 26).
            this.dorderixProgressBar1.BackColor = Color.FromArgb(26, 151, 151, 151);
            this.Setprocess(0);
            base.TopMost = true;
            this.nums = 0;
            this.timer1.Enabled = true;
            // Runs after Setprocess(0), so the percentage written there is replaced by the plain
            // status text until the timer's tenth tick.
            this.ApplyResource();
            this.dorderixButtonStart.Visible = false;
            this.buttonClose.Enabled = false;
            Thread thread = new Thread(new ThreadStart(this.updatethread));
            // A background thread does not keep the process alive if the window exits while the
            // installer is still running.
            thread.IsBackground = true;
            thread.Start();
        }

        public void ApplyResource()
        {
            this.richTextBox1.Text = LanguageResx.GetLanResx("UpdateingAf");
            // The trailing space separates this text from the version that init appends.
            this.labelcurrent.Text = LanguageResx.GetLanResx("currentAf") + " ";
            this.dorderixButtonStart.ForText = LanguageResx.GetLanResx("openexeAf");
            this.Text = LanguageResx.GetLanResx("updatetipstitleAf");
            base.Refresh();
        }

        /// <summary>
        /// Runs off the UI thread, so the blocking wait for the installer does not freeze the
        /// window. It writes only the two status flags; every UI change goes through Invoke.
        /// </summary>
        public void updatethread()
        {
            try
            {
                string updatepath = Application.StartupPath + "\\update";
                DirectoryInfo directoryInfo = new DirectoryInfo(updatepath);
                // A missing update folder yields no files, which takes the same path as having no
                // installer.
                FileInfo[] files = directoryInfo.Exists ? directoryInfo.GetFiles() : new FileInfo[0];
                string updatesetuppath = "";
                for (int j = 0; j < files.Length; j++)
                {
                    // Takes the first name containing ".exe" anywhere, in the order GetFiles
                    // returns them.
                    if (files[j].Name.Contains(".exe"))
                    {
                        updatesetuppath = files[j].FullName;
                        break;
                    }
                }
                // Both outcomes wait until the window is up, so the warning box shows above it.
                Thread.Sleep(2000);
                if (updatesetuppath != "")
                {
                    // Starts the installer with the " /S" argument and blocks this thread until it
                    // exits.
                    Process process = Process.Start(updatesetuppath, " /S");
                    process.WaitForExit();
                    process.Dispose();
                    this.updatestatus = true;
                    // When the ini "Param" section holds a path, that directory tree is copied
                    // over the startup folder after installation.
                    string path = DataInfoManager.IniReadValue("Param", "path");
                    if (!string.IsNullOrEmpty(path))
                    {
                        this.copyfile(path, Application.StartupPath);
                    }
                    // A failed delete is ignored, so finishstatus is still set and the finished
                    // view still appears.
                    try
                    {
                        File.Delete(updatesetuppath);
                    }
                    catch
                    {
                    }
                    this.finishstatus = true;
                }
                else
                {
                    // The window's own thread shows the warning and closes the window.
                    base.Invoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            this.timer1.Enabled = false;
                            // Any result other than OK exits the whole application; OK closes only
                            // this form.
                            if (DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("updatefailedAf"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.OK, null) != DorderixDialogResult.OK)
                            {
                                Application.Exit();
                            }
                            else
                            {
                                base.Close();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
            }
            catch (Exception exception)
            {
                // The installer did not start or the update folder could not be read: the update
                // failed, as without an installer.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, exception.ToString(), false, "business");
                // Invoke can itself throw, for example if the window is already gone, so it is
                // wrapped separately.
                try
                {
                    base.Invoke(new MethodInvoker(delegate
                    {
                        this.timer1.Enabled = false;
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("updatefailedAf"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.OK, null);
                        base.Close();
                    }));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Recursively copies every file from souredir into destdir, overwriting existing files and
        /// skipping any file named update.ini at any depth. For example, souredir\a\b.dll becomes
        /// destdir\a\b.dll. A failed file is logged and the loop moves on. A failure to list a
        /// directory silently abandons that subtree only.
        /// </summary>
        public void copyfile(string souredir, string destdir)
        {
            try
            {
                Directory.CreateDirectory(destdir);
                string[] files = Directory.GetFiles(souredir, "*.*");
                if (files.Length != 0)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        string file = files[i];
                        try
                        {
                            if (Path.GetFileName(file) == "update.ini")
                            {
                                continue;
                            }
                            File.Copy(file, destdir + "\\" + Path.GetFileName(file), true);
                        }
                        catch (Exception exception)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, exception.ToString(), false, "business");
                        }
                    }
                }
                // Each subdirectory is recreated under destdir with the same last name, then
                // handled by the same method.
                string[] directories = Directory.GetDirectories(souredir);
                for (int j = 0; j < directories.Length; j++)
                {
                    string lastDirName = Path.GetFileName(directories[j]);
                    this.copyfile(directories[j], destdir + "\\" + lastDirName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fires every 500 ms. Ticks 10, 20 and 30 set 10%, 30% and 60%, at about 5, 10 and 15
        /// seconds. From tick 41 on, the bar shows 80% while the installer is still running and 90%
        /// after it exits but before cleanup ends. Once both flags are true, the form switches to
        /// the finished view. Even a fast install therefore shows the finished view no sooner than
        /// about 20.5 seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                this.nums++;
                if (this.nums == 10)
                {
                    this.Setprocess(10);
                }
                else if (this.nums == 20)
                {
                    this.Setprocess(30);
                }
                else if (this.nums == 30)
                {
                    this.Setprocess(60);
                }
                if (this.nums > 40)
                {
                    if (this.updatestatus)
                    {
                        if (this.finishstatus)
                        {
                            // The timer stops first, so the view switch runs only once.
                            this.timer1.Enabled = false;
                            this.Setprocess(100);
                            this.panel1.BackgroundImage = Resources.finish;
                            // Enlarging panel1 to the whole form covers the progress bar and
                            // status text, which sit on the form rather than the panel.
                            this.panel1.Size = base.Size;
                            this.labelcurrent.Visible = true;
                            this.panel2.Visible = true;
                            this.label3.Visible = true;
                            this.dorderixButtonStart.Visible = true;
                            this.buttonClose.ButtonBackColor = Color.White;
                            this.buttonClose.ButtonMouseDownBackColor = Color.White;
                            this.buttonClose.ButtonMouseOverBackColor = Color.White;
                            this.buttonClose.Enabled = true;
                            this.buttonmini.ButtonBackColor = Color.White;
                            this.buttonmini.ButtonMouseDownBackColor = Color.White;
                            this.buttonmini.ButtonMouseOverBackColor = Color.White;
                            this.richTextBox1.Visible = false;
                            this.label2.Visible = false;
                            // Fills in the version and release notes on labels that this step has
                            // just made visible.
                            this.init();
                            this.dorderixProgressBar1.Visible = false;
                        }
                        else
                        {
                            this.Setprocess(90);
                        }
                    }
                    else
                    {
                        this.Setprocess(80);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clamps values above 100 but not below 0. Refresh repaints at once, since the caller is a
        /// timer handler on the UI thread.
        /// </summary>
        public void Setprocess(int step)
        {
            if (step > 100)
            {
                step = 100;
            }
            this.dorderixProgressBar1.SetProgressStep(step);
            this.richTextBox1.Text = LanguageResx.GetLanResx("UpdateingAf") + step.ToString() + "%";
            base.Refresh();
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (base.WindowState == FormWindowState.Maximized)
                {
                    return;
                }
                FirstForm1.ReleaseCapture();
                // Releasing mouse capture and sending SC_MOVE plus HTCAPTION (61458) makes Windows
                // move the window as if its caption were dragged.
                FirstForm1.SendMessage(base.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }

        /// <summary>
        /// The form closes before the executable starts; the handler still goes on to
        /// Process.Start. If the executable is missing, the click does nothing.
        /// </summary>
        private void dorderixButtonStart_Click(object sender, EventArgs e)
        {
            string path = Application.StartupPath + "\\RalviVan.exe";
            if (File.Exists(path))
            {
                base.Close();
                Process.Start(path);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch
            {
            }
        }

        private void buttonmini_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        private void WelcomeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Process[] processes = Process.GetProcesses();
                for (int i = 0; i < processes.Length; i++)
                {
                    Process process = processes[i];
                    if (process.ProcessName.Equals("new", StringComparison.CurrentCultureIgnoreCase))
                    {
                        process.Kill();
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads version and desc from the "updateinfo" section. The version is appended to
        /// labelcurrent, which is then centred in panel1. desc must split on "-" into exactly two
        /// parts: the first for the CN language, the second for any other. Any other count, such as
        /// a hyphen inside the text, shows no notes.
        /// </summary>
        public void init()
        {
            string version = DataInfoManager.IniReadValueentry("updateinfo", "version");
            string desc = DataInfoManager.IniReadValueentry("updateinfo", "desc");
            List<System.Windows.Forms.Label> labels = new List<System.Windows.Forms.Label>()
            {
                this.labeltips1,
                this.labeltips2,
                this.labeltips3
            };
            if (!string.IsNullOrEmpty(version))
            {
                this.labelcurrent.Text = this.labelcurrent.Text + version;
                this.labelcurrent.Location = new Point((this.panel1.Width - this.labelcurrent.Width) / 2, this.labelcurrent.Location.Y);
            }
            if (!string.IsNullOrEmpty(desc))
            {
                string[] descs = desc.Split(new string[] { "-" }, StringSplitOptions.None);
                if (descs.Length == 2)
                {
                    // The chosen part splits on the literal characters backslash, backslash, n.
                    // For example, "a\\nb-c\\nd\\ne\\nf" in English yields c, d and e, and f is
                    // dropped because only three labels exist.
                    string[] descarr = (LanguageResx.GetLanguage() == LanguageResx.Language.CN ? descs[0].Split(new string[] { "\\\\n" }, StringSplitOptions.None) : descs[1].Split(new string[] { "\\\\n" }, StringSplitOptions.None));
                    int length = Math.Min(descarr.Length, labels.Count);
                    for (int i = 0; i < length; i++)
                    {
                        labels[i].Visible = true;
                        // The literal sequence of two backslashes and a bar becomes a space. Each
                        // label is then centred on the form width, using its width after the new
                        // text is set.
                        labels[i].Text = descarr[i].Replace("\\\\|", " ");
                        labels[i].Location = new Point((base.Width - labels[i].Width) / 2, labels[i].Location.Y);
                    }
                }
            }
        }

        private void panel1_MouseDown_1(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (base.WindowState == FormWindowState.Maximized)
                {
                    return;
                }
                FirstForm1.ReleaseCapture();
                FirstForm1.SendMessage(base.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panel1 holds the caption buttons, icon and finished-view controls. The
        /// progress bar, status text, cancel button and label1 are direct children of the form, and
        /// the timer is set to 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FirstForm1));
            this.panel1 = new Panel();
            this.dorderixButtonStart = new DorderixButton();
            this.labelversion = new System.Windows.Forms.Label();
            this.labeltips3 = new System.Windows.Forms.Label();
            this.labeltips2 = new System.Windows.Forms.Label();
            this.labeltips1 = new System.Windows.Forms.Label();
            this.labelcurrent = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new Panel();
            this.buttonmini = new DorderixButton();
            this.buttonClose = new DorderixButton();
            this.labelico = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cancelbutton = new DorderixButton();
            this.richTextBox1 = new RichTextBox();
            this.dorderixProgressBar1 = new DorderixProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.White;
            this.panel1.BackgroundImage = Resources.InstallingBG01;
            componentResourceManager.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.dorderixButtonStart);
            this.panel1.Controls.Add(this.labelversion);
            this.panel1.Controls.Add(this.labeltips3);
            this.panel1.Controls.Add(this.labeltips2);
            this.panel1.Controls.Add(this.labeltips1);
            this.panel1.Controls.Add(this.labelcurrent);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.buttonmini);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.labelico);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Name = "panel1";
            this.panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown_1);
            this.dorderixButtonStart.BackColor = SystemColors.ButtonHighlight;
            this.dorderixButtonStart.BorderBackColor = Color.Gray;
            this.dorderixButtonStart.BorderBackColorLeft = Color.FromArgb(73, 119, 240);
            this.dorderixButtonStart.BorderMouseDownBackColor = Color.FromArgb(97, 141, 252);
            this.dorderixButtonStart.BorderMouseDownBackColorLeft = Color.FromArgb(73, 119, 240);
            this.dorderixButtonStart.BorderMouseOverBackColor = Color.FromArgb(97, 141, 252);
            this.dorderixButtonStart.BorderMouseOverBackColorLeft = Color.FromArgb(73, 119, 240);
            this.dorderixButtonStart.ButtonBackColor = Color.FromArgb(85, 168, 223);
            this.dorderixButtonStart.ButtonBackColorLeft = Color.FromArgb(95, 120, 248);
            this.dorderixButtonStart.ButtonbackImage = null;
            this.dorderixButtonStart.ButtonImagePosition = new Point(0, 0);
            this.dorderixButtonStart.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixButtonStart.ButtonMouseDownBackColor = Color.FromArgb(85, 168, 223);
            this.dorderixButtonStart.ButtonMouseDownBackColorLeft = Color.FromArgb(95, 120, 248);
            this.dorderixButtonStart.ButtonMouseDownImage = null;
            this.dorderixButtonStart.ButtonMouseOverBackColor = Color.FromArgb(85, 168, 223);
            this.dorderixButtonStart.ButtonMouseOverBackColorLeft = Color.FromArgb(73, 102, 255);
            this.dorderixButtonStart.ButtonMouseOverImage = null;
            this.dorderixButtonStart.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.dorderixButtonStart.EnableBackColorLeft = Color.FromArgb(222, 208, 191);
            this.dorderixButtonStart.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.dorderixButtonStart.EnableBorderColorLeft = Color.FromArgb(53, 53, 53);
            this.dorderixButtonStart.EnableForColor = Color.FromArgb(192, 155, 155);
            this.dorderixButtonStart.EnableImage = null;
            componentResourceManager.ApplyResources(this.dorderixButtonStart, "dorderixButtonStart");
            this.dorderixButtonStart.ForBackColor = Color.White;
            this.dorderixButtonStart.ForMouseDownBackColor = Color.White;
            this.dorderixButtonStart.ForMouseOverBackColor = Color.White;
            this.dorderixButtonStart.ForText = "立即体验";
            this.dorderixButtonStart.ForTextPosition = new Point(46, 13);
            this.dorderixButtonStart.HasBorder = false;
            this.dorderixButtonStart.Highlight = false;
            this.dorderixButtonStart.IsChangingColor = true;
            this.dorderixButtonStart.IsLeftAlign = false;
            this.dorderixButtonStart.IsRoundRect = true;
            this.dorderixButtonStart.Name = "dorderixButtonStart";
            this.dorderixButtonStart.Radius = 4;
            this.dorderixButtonStart.Click += new EventHandler(this.dorderixButtonStart_Click);
            componentResourceManager.ApplyResources(this.labelversion, "labelversion");
            this.labelversion.BackColor = Color.Transparent;
            this.labelversion.ForeColor = Color.FromArgb(213, 213, 213);
            this.labelversion.Name = "labelversion";
            componentResourceManager.ApplyResources(this.labeltips3, "labeltips3");
            this.labeltips3.BackColor = Color.Transparent;
            this.labeltips3.ForeColor = Color.FromArgb(123, 129, 149);
            this.labeltips3.Name = "labeltips3";
            componentResourceManager.ApplyResources(this.labeltips2, "labeltips2");
            this.labeltips2.BackColor = Color.Transparent;
            this.labeltips2.ForeColor = Color.FromArgb(123, 129, 149);
            this.labeltips2.Name = "labeltips2";
            componentResourceManager.ApplyResources(this.labeltips1, "labeltips1");
            this.labeltips1.BackColor = Color.Transparent;
            this.labeltips1.ForeColor = Color.FromArgb(123, 129, 149);
            this.labeltips1.Name = "labeltips1";
            componentResourceManager.ApplyResources(this.labelcurrent, "labelcurrent");
            this.labelcurrent.BackColor = Color.Transparent;
            this.labelcurrent.ForeColor = Color.FromArgb(213, 213, 213);
            this.labelcurrent.Name = "labelcurrent";
            componentResourceManager.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = Color.FromArgb(87, 161, 227);
            this.label3.Name = "label3";
            this.panel2.BackgroundImage = Resources.finishtubiao;
            componentResourceManager.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.buttonmini.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.buttonmini, "buttonmini");
            this.buttonmini.BorderBackColor = Color.Transparent;
            this.buttonmini.BorderBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonmini.BorderMouseDownBackColor = Color.Transparent;
            this.buttonmini.BorderMouseDownBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonmini.BorderMouseOverBackColor = Color.Transparent;
            this.buttonmini.BorderMouseOverBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonmini.ButtonBackColor = Color.FromArgb(32, 42, 82);
            this.buttonmini.ButtonBackColorLeft = Color.FromArgb(171, 125, 67);
            this.buttonmini.ButtonbackImage = Resources.min_normal1;
            this.buttonmini.ButtonImagePosition = new Point(0, 0);
            this.buttonmini.ButtonImageSize = new System.Drawing.Size(24, 24);
            this.buttonmini.ButtonMouseDownBackColor = Color.FromArgb(32, 42, 82);
            this.buttonmini.ButtonMouseDownBackColorLeft = Color.FromArgb(132, 91, 40);
            this.buttonmini.ButtonMouseDownImage = Resources.min_down1;
            this.buttonmini.ButtonMouseOverBackColor = Color.FromArgb(32, 42, 82);
            this.buttonmini.ButtonMouseOverBackColorLeft = Color.FromArgb(177, 125, 67);
            this.buttonmini.ButtonMouseOverImage = Resources.min_hot1;
            this.buttonmini.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.buttonmini.EnableBackColorLeft = Color.FromArgb(222, 208, 191);
            this.buttonmini.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.buttonmini.EnableBorderColorLeft = Color.FromArgb(53, 53, 53);
            this.buttonmini.EnableForColor = Color.FromArgb(192, 155, 155);
            this.buttonmini.EnableImage = Resources.min_nouse1;
            this.buttonmini.ForBackColor = Color.White;
            this.buttonmini.ForeColor = Color.Transparent;
            this.buttonmini.ForMouseDownBackColor = Color.White;
            this.buttonmini.ForMouseOverBackColor = Color.White;
            this.buttonmini.ForText = "";
            this.buttonmini.ForTextPosition = new Point(51, 18);
            this.buttonmini.HasBorder = false;
            this.buttonmini.Highlight = false;
            this.buttonmini.IsChangingColor = false;
            this.buttonmini.IsLeftAlign = false;
            this.buttonmini.IsRoundRect = false;
            this.buttonmini.Name = "buttonmini";
            this.buttonmini.Radius = 0;
            this.buttonmini.Click += new EventHandler(this.buttonmini_Click);
            this.buttonClose.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BorderBackColor = Color.Transparent;
            this.buttonClose.BorderBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonClose.BorderMouseDownBackColor = Color.Transparent;
            this.buttonClose.BorderMouseDownBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonClose.BorderMouseOverBackColor = Color.Transparent;
            this.buttonClose.BorderMouseOverBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonClose.ButtonBackColor = Color.FromArgb(32, 42, 82);
            this.buttonClose.ButtonBackColorLeft = Color.FromArgb(171, 125, 67);
            this.buttonClose.ButtonbackImage = Resources.close_normal1;
            this.buttonClose.ButtonImagePosition = new Point(0, 0);
            this.buttonClose.ButtonImageSize = new System.Drawing.Size(24, 24);
            this.buttonClose.ButtonMouseDownBackColor = Color.FromArgb(32, 42, 82);
            this.buttonClose.ButtonMouseDownBackColorLeft = Color.FromArgb(132, 91, 40);
            this.buttonClose.ButtonMouseDownImage = Resources.close_down1;
            this.buttonClose.ButtonMouseOverBackColor = Color.FromArgb(32, 42, 82);
            this.buttonClose.ButtonMouseOverBackColorLeft = Color.FromArgb(177, 125, 67);
            this.buttonClose.ButtonMouseOverImage = Resources.close_hot1;
            this.buttonClose.EnableBackColor = Color.FromArgb(34, 42, 82);
            this.buttonClose.EnableBackColorLeft = Color.FromArgb(222, 208, 191);
            this.buttonClose.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.buttonClose.EnableBorderColorLeft = Color.FromArgb(53, 53, 53);
            this.buttonClose.EnableForColor = Color.FromArgb(192, 155, 155);
            this.buttonClose.EnableImage = Resources.close_nouse1;
            this.buttonClose.ForBackColor = Color.White;
            this.buttonClose.ForeColor = Color.Transparent;
            this.buttonClose.ForMouseDownBackColor = Color.White;
            this.buttonClose.ForMouseOverBackColor = Color.White;
            this.buttonClose.ForText = "";
            this.buttonClose.ForTextPosition = new Point(51, 18);
            this.buttonClose.HasBorder = false;
            this.buttonClose.Highlight = false;
            this.buttonClose.IsChangingColor = false;
            this.buttonClose.IsLeftAlign = false;
            this.buttonClose.IsRoundRect = false;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Radius = 0;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            componentResourceManager.ApplyResources(this.labelico, "labelico");
            this.labelico.BackColor = Color.Transparent;
            this.labelico.ForeColor = Color.White;
            this.labelico.Image = Resources.tubiao;
            this.labelico.Name = "labelico";
            this.label2.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.White;
            this.label2.Image = Resources.header;
            this.label2.Name = "label2";
            this.cancelbutton.BackColor = SystemColors.ButtonHighlight;
            this.cancelbutton.BorderBackColor = Color.FromArgb(81, 163, 255);
            this.cancelbutton.BorderBackColorLeft = Color.FromArgb(73, 119, 240);
            this.cancelbutton.BorderMouseDownBackColor = Color.FromArgb(81, 163, 255);
            this.cancelbutton.BorderMouseDownBackColorLeft = Color.FromArgb(73, 119, 240);
            this.cancelbutton.BorderMouseOverBackColor = Color.FromArgb(81, 163, 255);
            this.cancelbutton.BorderMouseOverBackColorLeft = Color.FromArgb(73, 119, 240);
            this.cancelbutton.ButtonBackColor = Color.White;
            this.cancelbutton.ButtonBackColorLeft = Color.FromArgb(171, 125, 67);
            this.cancelbutton.ButtonbackImage = null;
            this.cancelbutton.ButtonImagePosition = new Point(0, 0);
            this.cancelbutton.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.cancelbutton.ButtonMouseDownBackColor = Color.FromArgb(232, 242, 253);
            this.cancelbutton.ButtonMouseDownBackColorLeft = Color.FromArgb(132, 91, 40);
            this.cancelbutton.ButtonMouseDownImage = null;
            this.cancelbutton.ButtonMouseOverBackColor = Color.FromArgb(195, 223, 253);
            this.cancelbutton.ButtonMouseOverBackColorLeft = Color.FromArgb(177, 125, 67);
            this.cancelbutton.ButtonMouseOverImage = null;
            this.cancelbutton.EnableBackColor = Color.White;
            this.cancelbutton.EnableBackColorLeft = Color.FromArgb(222, 208, 191);
            this.cancelbutton.EnableBorderColor = Color.FromArgb(197, 197, 197);
            this.cancelbutton.EnableBorderColorLeft = Color.FromArgb(53, 53, 53);
            this.cancelbutton.EnableForColor = Color.FromArgb(197, 197, 197);
            this.cancelbutton.EnableImage = null;
            componentResourceManager.ApplyResources(this.cancelbutton, "cancelbutton");
            this.cancelbutton.ForBackColor = Color.FromArgb(81, 163, 255);
            this.cancelbutton.ForMouseDownBackColor = Color.FromArgb(81, 163, 255);
            this.cancelbutton.ForMouseOverBackColor = Color.FromArgb(81, 163, 255);
            this.cancelbutton.ForText = "取消";
            this.cancelbutton.ForTextPosition = new Point(70, 18);
            this.cancelbutton.HasBorder = true;
            this.cancelbutton.Highlight = false;
            this.cancelbutton.IsChangingColor = false;
            this.cancelbutton.IsLeftAlign = false;
            this.cancelbutton.IsRoundRect = true;
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Radius = 4;
            this.richTextBox1.BorderStyle = BorderStyle.None;
            componentResourceManager.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.ForeColor = Color.FromArgb(85, 168, 223);
            this.richTextBox1.Name = "richTextBox1";
            this.dorderixProgressBar1.BackColor = Color.FromArgb(151, 151, 151);
            this.dorderixProgressBar1.HideProgressText = true;
            this.dorderixProgressBar1.IsRoundRect = true;
            componentResourceManager.ApplyResources(this.dorderixProgressBar1, "dorderixProgressBar1");
            this.dorderixProgressBar1.Name = "dorderixProgressBar1";
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.cancelbutton);
            base.Controls.Add(this.richTextBox1);
            base.Controls.Add(this.dorderixProgressBar1);
            this.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FirstForm1";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public delegate void BtnEventHandle(object sender, EventArgs e);
    }
}
