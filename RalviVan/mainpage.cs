using System;
using System.Drawing;
using System.Windows.Forms;
using RalviVan.DataInter;

namespace RalviVan
{
    /// <summary>
    /// Drive page of the main window. It hosts the drive's views as child forms, shows one at a
    /// time, and moves between them on the events they raise; with no drive it shows its own
    /// no-drive view.
    /// </summary>
    public class mainpage : Form
    {
        private System.Windows.Forms.Panel panelNoDevice;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        private Unlock m_unlock = new Unlock();
        private encryptSet m_encryptSet = new encryptSet();
        private changepsw m_changepsw = new changepsw();
        private openEncrypt m_openEncrypt = new openEncrypt();
        private unencrypt m_unencrypt = new unencrypt();
        private pswConfirm m_pswConfirm = new pswConfirm();
        /// <summary>
        /// Type of the drive shown, "" while there is none.
        /// </summary>
        private string m_strDeviceType = "";
        /// <summary>
        /// Usage statistics are collected for the first drive of a launch only.
        /// </summary>
        private bool m_bBuriedPointDone = false;

        /// <summary>
        /// Raised with the device type string as sender.
        /// </summary>
        public event DataInfoManager.changeHomebtnEventHandle changehomebtn;
        public event DataInfoManager.LoadingPanelEventHandle ShowOpaqueLayer1;
        public event DataInfoManager.LoadingPanelEventHandle HideOpaqueLayer1;

        public mainpage()
        {
            this.InitializeComponent();
        }

        private void Mainpage_Load(object sender, EventArgs e)
        {
            foreach (Form page in this.GetPages())
            {
                page.TopLevel = false;
                page.Parent = this;
                page.Dock = DockStyle.Fill;
            }
            this.label1.Text = LanguageResx.GetLanResx("nodeviceTip1");
            this.label2.Text = LanguageResx.GetLanResx("nodeviceTip2");
            this.m_unlock.encrySet += new DataInfoManager.changePageEventHandle(this.ToEncryptSet);
            this.m_encryptSet.returnUnlock += new DataInfoManager.changePageEventHandle(this.ToUnlock);
            this.m_encryptSet.toChangePsw += new DataInfoManager.changePageEventHandle(this.ToChangePsw);
            this.m_encryptSet.toCloseEncryptSet += new DataInfoManager.changePageEventHandle(this.ToCloseEncrypt);
            this.m_changepsw.toCloseEncryptSet += new DataInfoManager.changePageEventHandle(this.ToCloseEncrypt);
            this.m_changepsw.returnUnlock += new DataInfoManager.changePageEventHandle(this.ToUnlock);
            this.m_changepsw.changePswSuccess += new DataInfoManager.changePageEventHandle(this.ToUnlock);
            this.m_changepsw.returnEncryptSet += new DataInfoManager.changePageEventHandle(this.ToEncryptSet);
            this.m_openEncrypt.returnUnencrypt += new DataInfoManager.changePageEventHandle(this.ToUnencrypt);
            this.m_openEncrypt.unencrySet += new DataInfoManager.changePageEventHandle(this.ToUnencrypt);
            this.m_openEncrypt.encrysuccess += new DataInfoManager.changePageEventHandle(this.DriveChanged);
            this.m_unencrypt.openEncrypt += new DataInfoManager.changePageEventHandle(this.ToOpenEncrypt);
            this.m_pswConfirm.unlockSuccess += new DataInfoManager.changePageEventHandle(this.DriveChanged);
            this.m_pswConfirm.closeSuccess += new DataInfoManager.changePageEventHandle(this.DriveChanged);
            this.m_pswConfirm.returnEncryptSet += new DataInfoManager.changePageEventHandle(this.ToEncryptSet);
            // Posted, so the search starts once the main window has subscribed to its events.
            this.BeginInvoke(new MethodInvoker(this.showNoDevice));
        }

        private Form[] GetPages()
        {
            return new Form[] { this.m_unlock, this.m_encryptSet, this.m_changepsw, this.m_openEncrypt, this.m_unencrypt, this.m_pswConfirm };
        }

        /// <summary>
        /// Shows one view and hides the others; null shows the no-drive view.
        /// </summary>
        private void ShowView(Form view)
        {
            foreach (Form page in this.GetPages())
            {
                if (page != view)
                {
                    page.Hide();
                }
            }
            this.panelNoDevice.Visible = view == null;
            if (view != null)
            {
                view.Show();
            }
        }

        /// <summary>
        /// Reads the plugged drive and shows the view its state calls for, then watches its link.
        /// </summary>
        public void showDevice()
        {
            if (this.ShowOpaqueLayer1 != null)
            {
                this.ShowOpaqueLayer1(this, new EventArgs());
            }
            DeviceInfo devinfo = new DeviceInfo();
            if (DiskInfo.SearchDeviceInfo(ref devinfo))
            {
                this.m_strDeviceType = DataInfoManager.GetDeviceType();
                this.ShowDriveView();
                DataInfoManager.Linkthread();
                if (!this.m_bBuriedPointDone)
                {
                    this.m_bBuriedPointDone = true;
                    BuriedPoint.uploadBuriedPointInfo();
                }
            }
            else
            {
                this.showNoDevice();
            }
            if (this.HideOpaqueLayer1 != null)
            {
                this.HideOpaqueLayer1(this, new EventArgs());
            }
        }

        private void ShowDriveView()
        {
            DataInfoManager.isDisLock = false;
            if (!Encrypt.IsEncrypt(-1))
            {
                this.ShowView(this.m_unencrypt);
            }
            else if (Encrypt.IsLock(-1))
            {
                DataInfoManager.isDisLock = true;
                this.m_pswConfirm.SetCloseMode(false);
                this.ShowView(this.m_pswConfirm);
            }
            else
            {
                this.ShowView(this.m_unlock);
            }
        }

        /// <summary>
        /// No-drive view; searches for the drive until it is plugged.
        /// </summary>
        public void showNoDevice()
        {
            this.m_strDeviceType = "";
            DataInfoManager.isDisLock = false;
            this.ShowView(null);
            DataInfoManager.Loginoutthread();
            if (this.changehomebtn != null)
            {
                this.changehomebtn(this.m_strDeviceType, new EventArgs());
            }
        }

        public string gettype()
        {
            return this.m_strDeviceType;
        }

        private void ToUnlock(object sender, EventArgs e)
        {
            this.ShowView(this.m_unlock);
        }

        private void ToEncryptSet(object sender, EventArgs e)
        {
            this.ShowView(this.m_encryptSet);
        }

        private void ToChangePsw(object sender, EventArgs e)
        {
            this.ShowView(this.m_changepsw);
        }

        private void ToOpenEncrypt(object sender, EventArgs e)
        {
            this.ShowView(this.m_openEncrypt);
        }

        private void ToUnencrypt(object sender, EventArgs e)
        {
            this.ShowView(this.m_unencrypt);
        }

        private void ToCloseEncrypt(object sender, EventArgs e)
        {
            this.m_pswConfirm.SetCloseMode(true);
            this.ShowView(this.m_pswConfirm);
        }

        /// <summary>
        /// After encryption was turned on or off or the drive was unlocked: the drive is read
        /// again, its view shown with repeated capacity reads, and the tab told its type.
        /// </summary>
        private void DriveChanged(object sender, EventArgs e)
        {
            this.m_unlock.isfirst = true;
            this.m_unencrypt.isfirst = true;
            this.ShowDriveView();
            if (this.changehomebtn != null)
            {
                this.changehomebtn(this.m_strDeviceType, new EventArgs());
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelNoDevice = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelNoDevice.SuspendLayout();
            this.SuspendLayout();
            // pictureBox1
            this.pictureBox1.BackgroundImage = global::RalviVan.Properties.Resources.phddNo;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(237, 120);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 120);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // label1
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label1.Location = new System.Drawing.Point(0, 270);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(595, 30);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label2
            this.label2.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label2.Location = new System.Drawing.Point(0, 310);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(595, 24);
            this.label2.TabIndex = 2;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // panelNoDevice
            this.panelNoDevice.Controls.Add(this.pictureBox1);
            this.panelNoDevice.Controls.Add(this.label1);
            this.panelNoDevice.Controls.Add(this.label2);
            this.panelNoDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNoDevice.Name = "panelNoDevice";
            this.panelNoDevice.TabIndex = 0;
            // mainpage
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.panelNoDevice);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "mainpage";
            this.Text = "mainpage";
            this.Load += new System.EventHandler(this.Mainpage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelNoDevice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
