using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Password page of an encrypted drive. In unlock mode it unlocks a locked drive
    /// (Encrypt.unlock); in close mode it turns encryption off (Encrypt.EndEncrypt) and has a
    /// Cancel button back to the settings. A wrong password shows a tip and changes nothing.
    /// </summary>
    public class pswConfirm : Form
    {
        private System.Windows.Forms.Label label1;
        private DorderixPassWord dorderixPassWord1;
        private DorderixButton btOk;
        private DorderixButton btCancel;
        private System.ComponentModel.IContainer components = null;
        private bool m_bCloseMode = false;
        private int woffset = 5;

        public event DataInfoManager.changePageEventHandle unlockSuccess;
        public event DataInfoManager.changePageEventHandle closeSuccess;
        public event DataInfoManager.changePageEventHandle returnEncryptSet;

        public pswConfirm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// true: close-encryption page; false: unlock page.
        /// </summary>
        public void SetCloseMode(bool isClose)
        {
            this.m_bCloseMode = isClose;
            this.ApplyResource();
            this.btCancel.Visible = isClose;
            this.dorderixPassWord1.SetText("");
            this.btOk.Enabled = false;
        }

        public void ApplyResource()
        {
            this.label1.Text = LanguageResx.GetLanResx(this.m_bCloseMode ? "pswTip10" : "pswTip1");
            this.dorderixPassWord1.EmptyTextTip = LanguageResx.GetLanResx("PasswordRule");
            this.btOk.ForText = LanguageResx.GetLanResx(this.m_bCloseMode ? "ok" : "unlock");
            this.btCancel.ForText = LanguageResx.GetLanResx("cancel");
        }

        private void PswConfirm_Load(object sender, EventArgs e)
        {
            this.dorderixPassWord1.ChangeText += new DorderixPassWord.TextChangeHandle(this.enableBt);
            this.dorderixPassWord1.Enterpress += new DorderixPassWord.TextChangeHandle(this.BtOk_Click);
        }

        private void enableBt(object sender, EventArgs e)
        {
            this.btOk.Enabled = DataInfoManager.CheckPasswordFormat(this.dorderixPassWord1.GetText());
        }

        private void BtOk_Click(object sender, EventArgs e)
        {
            string psw = this.dorderixPassWord1.GetText();
            if (!DataInfoManager.CheckPasswordFormat(psw))
            {
                return;
            }
            bool success;
            if (this.m_bCloseMode)
            {
                // The heartbeat counts the drive as connected while it is being closed.
                DataInfoManager.isCloseEncrypt = true;
                success = Encrypt.EndEncrypt(psw, -1);
                DataInfoManager.isCloseEncrypt = false;
            }
            else
            {
                success = Encrypt.unlock(psw, -1);
            }
            this.dorderixPassWord1.SetText("");
            if (!success)
            {
                DorderixTipForm tip = new DorderixTipForm(LanguageResx.GetLanResx("pswTip3"), 2);
                tip.StartPosition = FormStartPosition.Manual;
                tip.Location = this.PointToScreen(new Point((this.Width - tip.Width) / 2, (this.Height - tip.Height) / 2));
                tip.ShowInTaskbar = false;
                tip.ShowDialog();
                return;
            }
            DataInfoManager.changePageEventHandle done = this.m_bCloseMode ? this.closeSuccess : this.unlockSuccess;
            if (done != null)
            {
                done(new object(), new EventArgs());
            }
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            this.dorderixPassWord1.SetText("");
            if (this.returnEncryptSet != null)
            {
                this.returnEncryptSet(new object(), new EventArgs());
            }
        }

        private void PswConfirm_Paint(object sender, PaintEventArgs e)
        {
            this.label1.Location = new Point((this.Width + woffset - this.label1.Width) / 2, this.label1.Location.Y);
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
            this.dorderixPassWord1 = new DorderixPassWord();
            this.btOk = new DorderixButton();
            this.btCancel = new DorderixButton();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label1.Location = new System.Drawing.Point(200, 120);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // dorderixPassWord1
            this.dorderixPassWord1._BorderColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord1._ErrorBorderColor = System.Drawing.Color.FromArgb(255, 119, 119);
            this.dorderixPassWord1._TextSize = new System.Drawing.Size(300, 25);
            this.dorderixPassWord1._UnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.dorderixPassWord1.EmptyTextTipColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord1.EmptyTextTipFont = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord1.EmptyTextTipFont2 = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord1.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord1.Location = new System.Drawing.Point(83, 200);
            this.dorderixPassWord1.Name = "dorderixPassWord1";
            this.dorderixPassWord1.Radius = 3;
            this.dorderixPassWord1.Size = new System.Drawing.Size(436, 45);
            this.dorderixPassWord1.TabIndex = 1;
            // btOk
            this.btOk.ButtonBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btOk.ButtonBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btOk.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btOk.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btOk.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btOk.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 102, 255);
            this.btOk.EnableBackColor = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btOk.EnableBackColorLeft = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btOk.EnableForColor = System.Drawing.Color.White;
            this.btOk.Enabled = false;
            this.btOk.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btOk.ForBackColor = System.Drawing.Color.White;
            this.btOk.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btOk.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btOk.IsChangingColor = true;
            this.btOk.IsRoundRect = true;
            this.btOk.Location = new System.Drawing.Point(323, 300);
            this.btOk.Name = "btOk";
            this.btOk.Radius = 6;
            this.btOk.Size = new System.Drawing.Size(144, 50);
            this.btOk.TabIndex = 2;
            this.btOk.Click += new System.EventHandler(this.BtOk_Click);
            // btCancel
            this.btCancel.ButtonBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(93, 100, 123);
            this.btCancel.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btCancel.ForBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btCancel.IsRoundRect = true;
            this.btCancel.Location = new System.Drawing.Point(135, 300);
            this.btCancel.Name = "btCancel";
            this.btCancel.Radius = 6;
            this.btCancel.Size = new System.Drawing.Size(144, 50);
            this.btCancel.TabIndex = 3;
            this.btCancel.Visible = false;
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // pswConfirm
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.dorderixPassWord1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "pswConfirm";
            this.Text = "pswConfirm";
            this.Load += new System.EventHandler(this.PswConfirm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PswConfirm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
