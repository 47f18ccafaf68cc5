using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Software update page. Each time it is shown it checks the network and asks the server for
    /// the newest version; a newer one can be downloaded with progress and cancel, and once the
    /// download checks out the updater is started.
    /// </summary>
    public class updateMainPage : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label labelNote;
        private DorderixProgressBar dorderixProgressBar1;
        private DorderixButton btUpdate;
        private DorderixButton btCancel;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public event DataInfoManager.LoadingPanelEventHandle ShowOpaqueLayer1;
        public event DataInfoManager.LoadingPanelEventHandle HideOpaqueLayer1;

        public updateMainPage()
        {
            this.InitializeComponent();
        }

        private void UpdateMainPage_Load(object sender, EventArgs e)
        {
            this.label1.Text = LanguageResx.GetLanResx("updateTip1");
            this.labelVersion.Text = LanguageResx.GetLanResx("updateTip2") + update.GetCurrentVersion();
            this.btUpdate.ForText = LanguageResx.GetLanResx("updateTip6");
            this.btCancel.ForText = LanguageResx.GetLanResx("cancel");
        }

        private void UpdateMainPage_VisibleChanged(object sender, EventArgs e)
        {
            // A running download keeps its view; otherwise every visit checks again.
            if (this.Visible && !this.timer1.Enabled)
            {
                this.labelState.Text = LanguageResx.GetLanResx("updateTip3");
                this.labelNote.Text = "";
                this.btUpdate.Visible = false;
                Thread thread = new Thread(new ThreadStart(this.CheckThread));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void CheckThread()
        {
            if (this.ShowOpaqueLayer1 != null)
            {
                this.ShowOpaqueLayer1(this, new EventArgs());
            }
            bool isNet = update.isPingNormal();
            if (this.HideOpaqueLayer1 != null)
            {
                this.HideOpaqueLayer1(this, new EventArgs());
            }
            if (!isNet)
            {
                this.BeginInvoke(new MethodInvoker(this.ShowNoNet));
                return;
            }
            // Returns once the server has answered with a version.
            update.checkThread();
            this.BeginInvoke(new MethodInvoker(this.ShowVersion));
        }

        private void ShowNoNet()
        {
            this.labelState.Text = LanguageResx.GetLanResx("updateTip7");
        }

        private void ShowVersion()
        {
            string newest = update.GetNewestVersion();
            if (update.versioncompare(newest))
            {
                this.labelState.Text = LanguageResx.GetLanResx("updateTip5") + newest;
                string[] notes = update.GetUpdateNote();
                this.labelNote.Text = notes == null ? "" : string.Join(Environment.NewLine, notes);
                this.btUpdate.Enabled = true;
                this.btUpdate.Visible = true;
            }
            else
            {
                this.labelState.Text = LanguageResx.GetLanResx("updateTip4");
            }
        }

        private void BtUpdate_Click(object sender, EventArgs e)
        {
            if (update.LocalisNewest())
            {
                update.startUpdate();
                return;
            }
            update.startdownload();
            this.btUpdate.Enabled = false;
            this.btCancel.Visible = true;
            this.dorderixProgressBar1.SetProgressStep(0);
            this.dorderixProgressBar1.Visible = true;
            this.timer1.Start();
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            update.canceDownload();
            this.EndDownload();
        }

        private void EndDownload()
        {
            this.timer1.Stop();
            this.dorderixProgressBar1.Visible = false;
            this.btCancel.Visible = false;
            this.btUpdate.Enabled = true;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            int rate = 0;
            if (!update.GetDownloadRate(ref rate))
            {
                this.EndDownload();
                this.labelState.Text = LanguageResx.GetLanResx("updateTip8");
                return;
            }
            this.dorderixProgressBar1.SetProgressStep(Math.Min(rate, 100));
            // The file is taken only once it is complete and its MD5 is the server's.
            if (rate >= 100 && update.LocalisNewest())
            {
                this.timer1.Stop();
                update.startUpdate();
            }
        }

        private void UpdateMainPage_Paint(object sender, PaintEventArgs e)
        {
            this.label1.Location = new Point((this.Width - this.label1.Width) / 2, this.label1.Location.Y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.dorderixProgressBar1 = new DorderixProgressBar();
            this.btUpdate = new DorderixButton();
            this.btCancel = new DorderixButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label1.Location = new System.Drawing.Point(250, 30);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // labelVersion
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(48, 58, 110);
            this.labelVersion.Location = new System.Drawing.Point(60, 110);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(475, 24);
            this.labelVersion.TabIndex = 1;
            // labelState
            this.labelState.ForeColor = System.Drawing.Color.FromArgb(48, 58, 110);
            this.labelState.Location = new System.Drawing.Point(60, 145);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(475, 24);
            this.labelState.TabIndex = 2;
            // labelNote
            this.labelNote.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.labelNote.Location = new System.Drawing.Point(60, 180);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(475, 150);
            this.labelNote.TabIndex = 3;
            // dorderixProgressBar1
            this.dorderixProgressBar1.BackColor = System.Drawing.Color.FromArgb(234, 235, 241);
            this.dorderixProgressBar1.BarColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.dorderixProgressBar1.BorderColor = System.Drawing.Color.FromArgb(234, 235, 241);
            this.dorderixProgressBar1.Location = new System.Drawing.Point(60, 350);
            this.dorderixProgressBar1.Name = "dorderixProgressBar1";
            this.dorderixProgressBar1.Size = new System.Drawing.Size(475, 7);
            this.dorderixProgressBar1.TabIndex = 4;
            this.dorderixProgressBar1.Visible = false;
            // btUpdate
            this.btUpdate.ButtonBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btUpdate.ButtonBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btUpdate.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btUpdate.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btUpdate.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btUpdate.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 102, 255);
            this.btUpdate.EnableBackColor = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btUpdate.EnableBackColorLeft = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btUpdate.EnableForColor = System.Drawing.Color.White;
            this.btUpdate.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btUpdate.ForBackColor = System.Drawing.Color.White;
            this.btUpdate.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btUpdate.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btUpdate.IsChangingColor = true;
            this.btUpdate.IsRoundRect = true;
            this.btUpdate.Location = new System.Drawing.Point(323, 400);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Radius = 6;
            this.btUpdate.Size = new System.Drawing.Size(144, 50);
            this.btUpdate.TabIndex = 5;
            this.btUpdate.Visible = false;
            this.btUpdate.Click += new System.EventHandler(this.BtUpdate_Click);
            // btCancel
            this.btCancel.ButtonBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(93, 100, 123);
            this.btCancel.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btCancel.ForBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btCancel.IsRoundRect = true;
            this.btCancel.Location = new System.Drawing.Point(135, 400);
            this.btCancel.Name = "btCancel";
            this.btCancel.Radius = 6;
            this.btCancel.Size = new System.Drawing.Size(144, 50);
            this.btCancel.TabIndex = 6;
            this.btCancel.Visible = false;
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // timer1
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // updateMainPage
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btUpdate);
            this.Controls.Add(this.dorderixProgressBar1);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "updateMainPage";
            this.Text = "updateMainPage";
            this.Load += new System.EventHandler(this.UpdateMainPage_Load);
            this.VisibleChanged += new System.EventHandler(this.UpdateMainPage_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UpdateMainPage_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
