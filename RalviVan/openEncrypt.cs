/*
 * Form that collects a password twice and starts encryption with it, reporting the outcome to its
 * owner through three events. On load it replaces its texts with localized strings and wires both
 * password boxes, so each edit re-validates them and Tab alternates focus between them. The save
 * button is enabled only while both boxes hold text that passes
 * DataInfoManager.CheckPasswordFormat. Saving also requires the two texts to match before
 * Encrypt.StartEncrypt is called. Returning, cancelling, unchecking the switch, a successful save
 * and becoming visible all reset the inputs through clearControl, which leaves save disabled and
 * the switch checked.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Security.Cryptography;
using RalviVan.Properties;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace RalviVan
{
    public partial class openEncrypt : Form
    {
        public openEncrypt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Added to the form width when label1 is centred in OpenEncrypt_Paint.
        /// </summary>
        private int woffset = 5;
        private int hoffset = 5;

        /// <summary>
        /// Each event is raised with a new object as sender and empty EventArgs. returnUnencrypt
        /// fires on return or cancel, unencrySet when the switch is turned off, and encrysuccess
        /// after StartEncrypt reports success.
        /// </summary>
        public event DataInfoManager.changePageEventHandle returnUnencrypt;
        public event DataInfoManager.changePageEventHandle unencrySet;
        public event DataInfoManager.changePageEventHandle encrysuccess;

        private void OpenEncrypt_Load(object sender, EventArgs e)
        {

             ApplyResource();
            // Both boxes feed enableBt, so the save button state is recomputed whenever either
            // text changes.
            dorderixPassWord1.ChangeText += new DorderixPassWord.TextChangeHandle(enableBt);
            dorderixPassWord2.ChangeText += new DorderixPassWord.TextChangeHandle(enableBt);

            // Tab in the second box focuses the first and Tab in the first focuses the second, so
            // Tab cycles between just these two boxes.
            dorderixPassWord2.Tabpress += new DorderixPassWord.TextChangeHandle(changeFocusTo1);
            dorderixPassWord1.Tabpress += new DorderixPassWord.TextChangeHandle(changeFocusTo2);

        } 
        /// <summary>
        /// Overwrites the designer texts with strings looked up by key from LanguageResx.
        /// </summary>
        public void ApplyResource()
        {
            label1.Text = LanguageResx.GetLanResx("set");

            label3.Text = LanguageResx.GetLanResx("pswTip5");
            
            dorderixLabel1.ForText= LanguageResx.GetLanResx("note1");

            dorderixPassWord1.EmptyTextTip = LanguageResx.GetLanResx("PasswordRule");
            dorderixPassWord2.EmptyTextTip = LanguageResx.GetLanResx("pswTip2");

            btCancel.ForText = LanguageResx.GetLanResx("cancel");
            btSave.ForText = LanguageResx.GetLanResx("save");
        }
        /// <summary>
        /// Returns true only when the box text is non-empty and passes
        /// DataInfoManager.CheckPasswordFormat; the index argument does not affect the result.
        /// </summary>
        private bool checkpswControl(DorderixPassWord hkpsw, int index)
        {
            string strPwd = hkpsw.GetText();// 获取平台密码框中的文本

            if (String.IsNullOrEmpty(strPwd))
            {
                return false;
            }
            else
            {
                if (!DataInfoManager.CheckPasswordFormat(strPwd))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 按钮是否可用控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enableBt(object sender, EventArgs e)
        {
            try
            {
                // Only the format is checked here; whether the two passwords match is decided in
                // BtSave_Click, so a well-formed but mismatched pair still enables the button.
                if (checkpswControl(dorderixPassWord1, 1) && checkpswControl(dorderixPassWord2, 2))//1为密码1文本框，2为密码2文本框
                {
                    btSave.Enabled = true;
                }
                else
                {
                    btSave.Enabled = false;
                }
            }

            catch (Exception ex)
            {
                // Failures are logged with the declaring class, method name and source line rather
                // than thrown, and btSave keeps whatever state it had.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }

        #region 点击事件
        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtReturn_Click(object sender, EventArgs e)
        {
            clearControl();
            if (returnUnencrypt != null)
            {
                returnUnencrypt(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// 加密方式选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
             
            // Only the change to unchecked acts. clearControl sets Checked back to true, so if
            // that raises this handler again, it falls through without effect.
            if (!ckEncrypt.Checked)
            {
                clearControl();
                if (unencrySet != null)
                {
                    unencrySet(new object(), new EventArgs());
                }
                
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtCancel_Click(object sender, EventArgs e)
        {
            clearControl();
            if (returnUnencrypt != null)
            {
                returnUnencrypt(new object(), new EventArgs());
            }
        }


        private void changeFocusTo1(object sender, EventArgs e)
        {
            dorderixPassWord1.Focus();

        }

        private void changeFocusTo2(object sender, EventArgs e)
        {
            dorderixPassWord2.Focus();

        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSave_Click(object sender, EventArgs e)
        {
             
              
            // Both boxes are checked again at click time; if either now fails, the button is
            // disabled and nothing is saved.
            if (checkpswControl(dorderixPassWord1, 1) && checkpswControl(dorderixPassWord2, 2))
            {
                string psw1 = dorderixPassWord1.GetText();
                string psw2 = dorderixPassWord2.GetText();
                // This is an ordinal, case-sensitive string comparison, so Abc123 and abc123 count
                // as different.
                if (psw1 == psw2)
                {
                 
                       bool success = Encrypt.StartEncrypt(psw1, -1);
                       if (success)
                       {
                           clearControl();
                           if (encrysuccess != null)
                           {
                            encrysuccess(new object(), new EventArgs());
                           }
                       }
                       else
                       {
                           // The tip is centred over this form. With this form at 595x515 and a
                           // 300x150 tip, point is ((595-300)/2, (515-150)/2) = (147, 182), which
                           // is then converted to screen coordinates.
                           DorderixTipForm tip = new DorderixTipForm(LanguageResx.GetLanResx("encryptTip1"), 2);
                           tip.StartPosition = FormStartPosition.Manual;
                           Point point = new Point((this.Width - tip.Width) / 2, (this.Height - tip.Height) / 2);
                           tip.Location = this.PointToScreen(point);
                           tip.ShowInTaskbar = false;
                           tip.ShowDialog();
                       }
                }

                else
                {
                    DorderixTipForm tip = new DorderixTipForm(LanguageResx.GetLanResx("pswTip4"), 2);
                    tip.StartPosition = FormStartPosition.Manual;
                    Point point = new Point((this.Width - tip.Width) / 2, (this.Height - tip.Height) / 2);
                   // The mismatch tip is placed at a fixed client point at Y 245. Its X depends on
                   // the UI language: 170 for Chinese and 150 otherwise.
                   Point point2 = new Point(0, 245);
                    if (DataInfoManager.isChinese())
                     {
                        point2 = new Point(170, 245);
                     }
                    else
                     {
                         point2 = new Point(150, 245);
                     }


                   tip.Location = this.PointToScreen(point2);
                    tip.ShowInTaskbar = false;
                    tip.ShowDialog();
                } 
            }
            else
            {
                btSave.Enabled = false;
            }
        }


        /// <summary>
        /// Clearing whenever the form becomes visible means a reopened page never shows passwords
        /// typed earlier.
        /// </summary>
        private void OpenEncrypt_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                clearControl();
            }
        }

        /// <summary>
        /// 清理界面
        /// </summary>
        private void clearControl()
        {
            // Empties both boxes, disables save and turns the switch back on, which restores the
            // state the designer sets up.
            dorderixPassWord1.SetText("");
            dorderixPassWord2.SetText("");
            btSave.Enabled = false;
            ckEncrypt.Checked = true;
        }

      

        #endregion

        private void BtCancel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Repaints the panel white, draws the shadow resource at its top-left corner, then draws
        /// the localized mode hint at (34, 40). Later draws cover earlier ones, so this order keeps
        /// the text above the shadow.
        /// </summary>
        private void Panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.Clear(Color.White);

            Bitmap bigBmp = new Bitmap(Resources.shadow);
            graphics.DrawImage(bigBmp, 0, 0);
            // The bitmap, font and brush are created anew on every repaint, so each one is
            // disposed right after use.
            bigBmp.Dispose();

            Font drawFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Color textColor = Color.FromArgb(123, 129, 149);
            SolidBrush drawBrush = new SolidBrush(textColor);



            string protocolTip = LanguageResx.GetLanResx("modeTip1");
            graphics.DrawString(protocolTip, drawFont, drawBrush, new Point(34, 40));
            drawFont.Dispose();
            drawBrush.Dispose();
        }

        private void OpenEncrypt_Paint(object sender, PaintEventArgs e)
        {
            // Recentres the title on each repaint. With Width 595, woffset 5 and a label width of
            // 52, X = (595 + 5 - 52) / 2 = 274, and the designer's Y is kept.
            label1.Location = new System.Drawing.Point((this.Width + woffset - label1.Width) / 2, label1.Location.Y);
        }
    }
}
