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
    public class FirstForm : Form
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        public int nums = 0;
        private bool updatestatus = false;
        private bool finishstatus = false;

        private System.ComponentModel.IContainer components = null;
        private DorderixProgressBar dorderixProgressBar1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DorderixButton cancelbutton;
        private DorderixButton dorderixButtonStart;
        private System.Windows.Forms.Label labelico;
        private DorderixButton buttonClose;
        private DorderixButton buttonmini;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelversion;
        private System.Windows.Forms.Label labeltips3;
        private System.Windows.Forms.Label labeltips2;
        private System.Windows.Forms.Label labeltips1;
        private System.Windows.Forms.Label labelcurrent;
        private System.Windows.Forms.Label label3;

        public FirstForm()
        {
            InitializeComponent();
            dorderixProgressBar1.BackColor = Color.FromArgb(26, 151, 151, 151);
            this.Setprocess(0);
            TopMost = true;
            nums = 0;
            timer1.Enabled = true;
            this.ApplyResource();//根据系统语言显示
            dorderixButtonStart.Visible = false;    //立即体验按钮不可见
            buttonClose.Enabled = false;
            Thread updateThread = new Thread(updatethread);
            updateThread.IsBackground = true;
            updateThread.Start();
        }
        public void ApplyResource()
        {
            richTextBox1.Text = LanguageResx.GetLanResx("UpdateingAf");
            labelcurrent.Text = LanguageResx.GetLanResx("currentAf") + " ";
            dorderixButtonStart.ForText = LanguageResx.GetLanResx("openexeAf");
            this.Text = LanguageResx.GetLanResx("updatetipstitleAf");
            this.Refresh();
        }
        public void updatethread()
        {
            try
            {
                string updatepath = Application.StartupPath + "\\update";
                DirectoryInfo directoryInfo = new DirectoryInfo(updatepath);
                FileInfo[] allsubInfo = directoryInfo.Exists ? directoryInfo.GetFiles() : new FileInfo[0];
                string updatesetuppath = "";
                for (int i = 0; i < allsubInfo.Length; i++)
                {
                    FileInfo s = allsubInfo[i];
                    if (s.Name.Contains(".exe"))
                    {
                        updatesetuppath = s.FullName;
                        break;
                    }
                }

                // Both outcomes wait until the window is up, so the warning box shows above it.
                Thread.Sleep(2000);
                if (updatesetuppath != "")
                {
                    Process process = System.Diagnostics.Process.Start(updatesetuppath," /S");
                    process.WaitForExit();
                    process.Dispose();

                    updatestatus = true;
                    string path = DataInfoManager.IniReadValue("Param", "path");
                    if (!string.IsNullOrEmpty(path))
                    {
                        copyfile(path, Application.StartupPath);
                    }
                    try
                    {
                        File.Delete(updatesetuppath);
                    }
                    catch
                    {
                    }
                    finishstatus = true;
                }
                else
                {
                    // The window's own thread shows the warning and closes the window.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            this.timer1.Enabled = false;
                            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("updatefailedAf"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.OK, null);
                            if (result == DorderixDialogResult.OK)
                            {
                                this.Close();  
                            }
                            else
                            {
                                System.Windows.Forms.Application.Exit();
                            }

                        }
                        catch (Exception)
                        {
                        }
                    }));

                }
            }
            catch (Exception ex)
            {
                // The installer did not start or the update folder could not be read: the update
                // failed, as without an installer.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.timer1.Enabled = false;
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("updatefailedAf"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.OK, null);
                        this.Close();
                    }));
                }
                catch (Exception)
                {
                }
            }
        }

        public void copyfile(string souredir, string destdir)
        {
            
            try
            {
                string[] getFile = Directory.GetFiles(souredir, "*.*");
                if (getFile.Length != 0)
                {
                    foreach (var item in getFile)
                    {
                        try
                        {
                            if(Path.GetFileName(item)=="update.ini")
                            {
                                continue;
                            }
                            File.Copy(item, destdir + "\\" + Path.GetFileName(item), true);
                        }
                        catch (Exception ep)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ep.ToString(), false, "business");
                        }
                    }
                }
                string[] dir = Directory.GetDirectories(souredir);
                foreach (string dirs in dir)   
                {
                    string dirName = Path.GetFileName(dirs);
                    copyfile(dirs, destdir + "\\" + dirName);
                }
            }
            catch (Exception)
            {
               
            }
        }
        
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                nums++;
                if (this.nums == 10)
                {
                    this.Setprocess(10);
                }
                else if (nums == 20)
                {
                    this.Setprocess(30);
                }
                else if (this.nums == 30)
                {
                    this.Setprocess(60);
                }
                if (nums > 40)
                {
                    if (this.updatestatus)
                    {
                        if (this.finishstatus) //更新成功了
                        {
                            this.timer1.Enabled = false;
                            Setprocess(100);
                            panel1.BackgroundImage = Properties.Resources.finish;
                            panel1.Size = this.Size;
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
                            this.init();
                            this.dorderixProgressBar1.Visible = false;
                        }
                        else
                        {
                            Setprocess(90);
                        }
                    }
                    else
                    {
                        Setprocess(80);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Setprocess(int step)
        {
            if (step > 100)
            {
                step = 100;
            }
            dorderixProgressBar1.SetProgressStep(step);
            this.richTextBox1.Text = LanguageResx.GetLanResx("UpdateingAf") + step.ToString() + "%";
            this.Refresh();
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    return;
                }
                else
                {
                    ReleaseCapture();  
                    SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }
            }
        }
        private void dorderixButtonStart_Click(object sender, EventArgs e)
        {
            string path = Application.StartupPath + "\\RalviVan.exe";
            if (File.Exists(path))
            {
                Close();
                Process.Start(path);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void buttonmini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void WelcomeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process process in processes)
                {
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


        public void init()
        {
            string version = DataInfoManager.IniReadValueentry("updateinfo", "version");
            string desc = DataInfoManager.IniReadValueentry("updateinfo", "desc");
            List<Label> desclist = new List<Label>();
            desclist.Add(labeltips1);
            desclist.Add(labeltips2);
            desclist.Add(labeltips3);
            if (!string.IsNullOrEmpty(version))
            {
                labelcurrent.Text += version;
                labelcurrent.Location = new Point((panel1.Width - labelcurrent.Width) / 2, labelcurrent.Location.Y);
            }

            if (!string.IsNullOrEmpty(desc))
            {
                string[] descs = desc.Split(new string[] { "-" }, StringSplitOptions.None);
                if (descs.Length == 2)
                {
                    string[] descarr;
                    if (LanguageResx.GetLanguage() == LanguageResx.Language.CN)
                    {
                        descarr = descs[0].Split(new string[] { "\\\\n" }, StringSplitOptions.None);
                    }
                    else
                    {
                        descarr = descs[1].Split(new string[] { "\\\\n" }, StringSplitOptions.None);
                    }
                    int arrlength = Math.Min(descarr.Length, desclist.Count);
                    for (int i = 0; i < arrlength; i++)
                    {
                        desclist[i].Visible = true;
                        desclist[i].Text = descarr[i].Replace("\\\\|", " ");
                        desclist[i].Location = new Point((this.Width - desclist[i].Width) / 2, desclist[i].Location.Y);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeFormtt));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelversion = new System.Windows.Forms.Label();
            this.labeltips3 = new System.Windows.Forms.Label();
            this.labeltips2 = new System.Windows.Forms.Label();
            this.labeltips1 = new System.Windows.Forms.Label();
            this.labelcurrent = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelico = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelbutton = new DorderixButton();
            this.dorderixProgressBar1 = new DorderixProgressBar();
            this.dorderixButtonStart = new DorderixButton();
            this.buttonmini = new DorderixButton();
            this.buttonClose = new DorderixButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.ForeColor = Color.FromArgb(85, 168, 223);
            this.richTextBox1.Name = "richTextBox1";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.BackgroundImage = Properties.Resources.InstallingBG01;
            resources.ApplyResources(this.panel1, "panel1");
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
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // labelversion
            // 
            resources.ApplyResources(this.labelversion, "labelversion");
            this.labelversion.BackColor = Color.Transparent;
            this.labelversion.ForeColor = Color.FromArgb(213, 213, 213);
            this.labelversion.Name = "labelversion";
            // 
            // labeltips3
            // 
            resources.ApplyResources(this.labeltips3, "labeltips3");
            this.labeltips3.BackColor = Color.Transparent;
            this.labeltips3.ForeColor = Color.FromArgb(123, 129, 149);
            this.labeltips3.Name = "labeltips3";
            // 
            // labeltips2
            // 
            resources.ApplyResources(this.labeltips2, "labeltips2");
            this.labeltips2.BackColor = Color.Transparent;
            this.labeltips2.ForeColor = Color.FromArgb(123, 129, 149);
            this.labeltips2.Name = "labeltips2";
            // 
            // labeltips1
            // 
            resources.ApplyResources(this.labeltips1, "labeltips1");
            this.labeltips1.BackColor = Color.Transparent;
            this.labeltips1.ForeColor = Color.FromArgb(123, 129, 149);
            this.labeltips1.Name = "labeltips1";
            // 
            // labelcurrent
            // 
            resources.ApplyResources(this.labelcurrent, "labelcurrent");
            this.labelcurrent.BackColor = Color.Transparent;
            this.labelcurrent.ForeColor = Color.FromArgb(213, 213, 213);
            this.labelcurrent.Name = "labelcurrent";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = Color.FromArgb(87, 161, 227);
            this.label3.Name = "label3";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = Properties.Resources.finishtubiao;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelico
            // 
            resources.ApplyResources(this.labelico, "labelico");
            this.labelico.BackColor = Color.Transparent;
            this.labelico.ForeColor = Color.White;
            this.labelico.Image = Properties.Resources.tubiao;
            this.labelico.Name = "labelico";
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.White;
            this.label2.Image = Properties.Resources.header;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cancelbutton
            // 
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
            this.cancelbutton.ButtonImageSize = new Size(25, 25);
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
            resources.ApplyResources(this.cancelbutton, "cancelbutton");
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
            // 
            // dorderixProgressBar1
            // 
            this.dorderixProgressBar1.BackColor = Color.FromArgb(151, 151, 151);
            this.dorderixProgressBar1.HideProgressText = true;
            this.dorderixProgressBar1.IsRoundRect = true;
            resources.ApplyResources(this.dorderixProgressBar1, "dorderixProgressBar1");
            this.dorderixProgressBar1.Name = "dorderixProgressBar1";
            // 
            // dorderixButtonStart
            // 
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
            this.dorderixButtonStart.ButtonImageSize = new Size(25, 25);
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
            resources.ApplyResources(this.dorderixButtonStart, "dorderixButtonStart");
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
            this.dorderixButtonStart.Click += new System.EventHandler(this.dorderixButtonStart_Click);
            // 
            // buttonmini
            // 
            this.buttonmini.BackColor = Color.Transparent;
            resources.ApplyResources(this.buttonmini, "buttonmini");
            this.buttonmini.BorderBackColor = Color.Transparent;
            this.buttonmini.BorderBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonmini.BorderMouseDownBackColor = Color.Transparent;
            this.buttonmini.BorderMouseDownBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonmini.BorderMouseOverBackColor = Color.Transparent;
            this.buttonmini.BorderMouseOverBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonmini.ButtonBackColor = Color.FromArgb(32, 42, 82);
            this.buttonmini.ButtonBackColorLeft = Color.FromArgb(171, 125, 67);
            this.buttonmini.ButtonbackImage = Properties.Resources.min_normal1;
            this.buttonmini.ButtonImagePosition = new Point(0, 0);
            this.buttonmini.ButtonImageSize = new Size(24, 24);
            this.buttonmini.ButtonMouseDownBackColor = Color.FromArgb(32, 42, 82);
            this.buttonmini.ButtonMouseDownBackColorLeft = Color.FromArgb(132, 91, 40);
            this.buttonmini.ButtonMouseDownImage = Properties.Resources.min_down1;
            this.buttonmini.ButtonMouseOverBackColor = Color.FromArgb(32, 42, 82);
            this.buttonmini.ButtonMouseOverBackColorLeft = Color.FromArgb(177, 125, 67);
            this.buttonmini.ButtonMouseOverImage = Properties.Resources.min_hot1;
            this.buttonmini.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.buttonmini.EnableBackColorLeft = Color.FromArgb(222, 208, 191);
            this.buttonmini.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.buttonmini.EnableBorderColorLeft = Color.FromArgb(53, 53, 53);
            this.buttonmini.EnableForColor = Color.FromArgb(192, 155, 155);
            this.buttonmini.EnableImage = Properties.Resources.min_nouse1;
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
            this.buttonmini.Click += new System.EventHandler(this.buttonmini_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.Transparent;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BorderBackColor = Color.Transparent;
            this.buttonClose.BorderBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonClose.BorderMouseDownBackColor = Color.Transparent;
            this.buttonClose.BorderMouseDownBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonClose.BorderMouseOverBackColor = Color.Transparent;
            this.buttonClose.BorderMouseOverBackColorLeft = Color.FromArgb(73, 119, 240);
            this.buttonClose.ButtonBackColor = Color.FromArgb(32, 42, 82);
            this.buttonClose.ButtonBackColorLeft = Color.FromArgb(171, 125, 67);
            this.buttonClose.ButtonbackImage = Properties.Resources.close_normal1;
            this.buttonClose.ButtonImagePosition = new Point(0, 0);
            this.buttonClose.ButtonImageSize = new Size(24, 24);
            this.buttonClose.ButtonMouseDownBackColor = Color.FromArgb(32, 42, 82);
            this.buttonClose.ButtonMouseDownBackColorLeft = Color.FromArgb(132, 91, 40);
            this.buttonClose.ButtonMouseDownImage = Properties.Resources.close_down1;
            this.buttonClose.ButtonMouseOverBackColor = Color.FromArgb(32, 42, 82);
            this.buttonClose.ButtonMouseOverBackColorLeft = Color.FromArgb(177, 125, 67);
            this.buttonClose.ButtonMouseOverImage = Properties.Resources.close_hot1;
            this.buttonClose.EnableBackColor = Color.FromArgb(34, 42, 82);
            this.buttonClose.EnableBackColorLeft = Color.FromArgb(222, 208, 191);
            this.buttonClose.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.buttonClose.EnableBorderColorLeft = Color.FromArgb(53, 53, 53);
            this.buttonClose.EnableForColor = Color.FromArgb(192, 155, 155);
            this.buttonClose.EnableImage = Properties.Resources.close_nouse1;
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
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FirstForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.dorderixProgressBar1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WelcomeForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WelcomeForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public delegate void BtnEventHandle(object sender, EventArgs e);
    }
}
