using System;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// View of an unencrypted drive: the capacity view of Unlock, with the security-mode switch
    /// (off) in place of the Set button. Switching it on raises openEncrypt.
    /// </summary>
    public class unencrypt : Unlock
    {
        private DorderixCheck ckEncrypt;
        private System.Windows.Forms.Label label2;

        public event DataInfoManager.changePageEventHandle openEncrypt;

        public unencrypt()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Controls["label1"].Text = LanguageResx.GetLanResx("encryptTip3");
            this.Controls["btset"].Visible = false;
            this.label2.Text = LanguageResx.GetLanResx("modeTip1");
        }

        private void CkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            // Only switching on is acted on. The switch goes back off at once, so it is off
            // again whenever this page comes back.
            if (this.ckEncrypt.Checked)
            {
                this.ckEncrypt.Checked = false;
                if (this.openEncrypt != null)
                {
                    this.openEncrypt(new object(), new EventArgs());
                }
            }
        }

        private void InitializeComponent()
        {
            this.ckEncrypt = new DorderixCheck();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // label2
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label2.Location = new System.Drawing.Point(210, 255);
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            // ckEncrypt
            this.ckEncrypt.BackColor = System.Drawing.Color.White;
            this.ckEncrypt.bText = false;
            this.ckEncrypt.bUserMode = false;
            this.ckEncrypt.Checked = false;
            this.ckEncrypt.clrCir = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ckEncrypt.clrOpen = System.Drawing.Color.FromArgb(85, 168, 223);
            this.ckEncrypt.clrOpenleft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.ckEncrypt.clrShut = System.Drawing.Color.FromArgb(216, 216, 216);
            this.ckEncrypt.D = 24;
            this.ckEncrypt.iArc = 24;
            this.ckEncrypt.isChangeColor = true;
            this.ckEncrypt.Location = new System.Drawing.Point(330, 248);
            this.ckEncrypt.Name = "ckEncrypt";
            this.ckEncrypt.Size = new System.Drawing.Size(56, 28);
            this.ckEncrypt.TabIndex = 7;
            this.ckEncrypt.CheckedChanged += new System.EventHandler(this.CkEncrypt_CheckedChanged);
            // unencrypt
            this.Controls.Add(this.ckEncrypt);
            this.Controls.Add(this.label2);
            this.Name = "unencrypt";
            this.Text = "unencrypt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
