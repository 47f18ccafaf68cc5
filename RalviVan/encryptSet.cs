/*
 * Shows the encryption settings page: an on/off switch and a change-password button, with each
 * user action passed to the host only by raising an event. Turning the switch off raises
 * toCloseEncryptSet and then puts the switch back on, so the page never leaves it off. The paint
 * handlers keep the layout right: they center the title and widen the button for non-Chinese text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Security.Principal;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;

namespace RalviVan
{
    public partial class encryptSet : Form
    {
        /// <summary>
        /// Each event is raised only when it has a subscriber, with a new sender object and empty
        /// arguments.
        /// </summary>
        public event DataInfoManager.changePageEventHandle returnUnlock;
        public event DataInfoManager.changePageEventHandle toCloseEncryptSet;
        public event DataInfoManager.changePageEventHandle toChangePsw;

        /// <summary>
        /// Added to the form width when the title is centered.
        /// </summary>
        int woffset = 5;
        int hoffset = 5;

        public encryptSet()
        {
            InitializeComponent();
        }

        private void EncryptSet_Load(object sender, EventArgs e)
        {
            this.ApplyResource();
        }

        public void ApplyResource()
        {
            label1.Text = LanguageResx.GetLanResx("set");
            btChangePsw.ForText = LanguageResx.GetLanResx("pswTip12");
        }

        private void BtReturn_Click(object sender, EventArgs e)
        {
            if (returnUnlock != null)
            {
                returnUnlock(new object(), new EventArgs());
            }
        }

        private void CkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            if (ckEncrypt.Checked == false)
            {
                if (toCloseEncryptSet != null)
                {
                    toCloseEncryptSet(new object(), new EventArgs());
                }
                // Setting Checked again raises CheckedChanged once more, but the Checked == false
                // guard makes that second call do nothing.
                ckEncrypt.Checked = true;
            }
        }

        private void BtChangePsw_Click(object sender, EventArgs e)
        {
            if (toChangePsw != null)
            {
                toChangePsw(new object(), new EventArgs());
            }
        }

        private void DorderixPanel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);

            using (Bitmap shadow = new Bitmap(Properties.Resources.shadow))
            {
                g.DrawImage(shadow, 0, 0);
            }
            Font f = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Color cf = Color.FromArgb(123, 129, 149);
            SolidBrush sf = new SolidBrush(cf);
            string str = LanguageResx.GetLanResx("modeTip1");
            g.DrawString(str, f, sf, new Point(34, 40));
            f.Dispose();
            sf.Dispose();
            if (!DataInfoManager.isChinese())
            {
                // Non-Chinese text needs more room, so the button grows to 130 px and stays 34 px
                // from the panel's right edge. For a 500 px panel, x = 500 - 34 - 130 = 336.
                btChangePsw.Size = new System.Drawing.Size(130, btChangePsw.Size.Height);
                btChangePsw.Location = new System.Drawing.Point(dorderixPanel1.Width - 34 - btChangePsw.Width, btChangePsw.Location.Y);

            }
        }

        private void EncryptSet_Paint(object sender, PaintEventArgs e)
        {
            // Centers the title on each paint. For a width of 595 and a label 52 px wide: (595 + 5
            // - 52) / 2 = 274.
            label1.Location = new Point((this.Width + woffset - label1.Width) / 2, label1.Location.Y);
        }
    }
}
