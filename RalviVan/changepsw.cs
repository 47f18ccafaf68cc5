/*
 * A borderless WinForms page for changing a password, with boxes for the current, new and
 * confirmed password, a switch, and buttons that raise events so a host can swap pages. Save is
 * enabled only while all three boxes hold text that passes DataInfoManager.CheckPasswordFormat.
 * Saving runs on the UI thread: it verifies the current password on a worker thread, waits up to
 * two seconds on a shared ManualResetEvent, and then compares the new and confirm texts before
 * calling Encrypt.changePsw. Visible texts come from LanguageResx, and the paint handlers shift
 * the layout when DataInfoManager.isChinese is false.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace RalviVan
{
    public class changepsw : Form
    {
        private System.Windows.Forms.Label label1;
        private DorderixButton btReturn;
        private DorderixCheck ckEncrypt;
        private DorderixButton btChangePsw;
        private DorderixButton btCancel;
        private DorderixButton btSave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DorderixPassWord dorderixPassWord1;
        private DorderixPassWord dorderixPassWord2;
        private DorderixPassWord dorderixPassWord3;
        private System.Windows.Forms.Panel panel1;
        private DorderixLabel dorderixLabel1;

        /// <summary>
        /// Raised by both the return and cancel buttons after the boxes are cleared, and only when
        /// a handler is attached; the sender is always a fresh object.
        /// </summary>
        public event DataInfoManager.changePageEventHandle returnUnlock;
        /// <summary>
        /// Raised by the change-password link button after the boxes are cleared.
        /// </summary>
        public event DataInfoManager.changePageEventHandle returnEncryptSet;
        /// <summary>
        /// Raised when the user switches ckEncrypt off; the switch is turned back on before this
        /// fires.
        /// </summary>
        public event DataInfoManager.changePageEventHandle toCloseEncryptSet;
        /// <summary>
        /// Raised only after Encrypt.changePsw returns true and the boxes have been cleared.
        /// </summary>
        public event DataInfoManager.changePageEventHandle changePswSuccess;

        /// <summary>
        /// Shared with the verification thread, which sets it when its result is ready;
        /// ModifyPasswordEvent resets it before starting that thread and waits on it with a
        /// timeout.
        /// </summary>
        private ManualResetEvent wh = new ManualResetEvent(false);
        /// <summary>
        /// Written by PasswordVerifyth on a worker thread and read on the UI thread after the wait,
        /// so it is only meaningful once wh has been set.
        /// </summary>
        private bool isRightPsw = false;
        /// <summary>
        /// Added to the form width when centering the title: with a width of 595 and a label width
        /// of 52, x = (595 + 5 - 52) / 2 = 274.
        /// </summary>
        private int woffset = 5;
        private int hoffset = 5;
        private IContainer components = null;

        public changepsw()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies the localized texts, then hooks every box's ChangeText to enableBt so the Save
        /// state follows each edit.
        /// </summary>
        private void Changepsw_Load(object sender, EventArgs e)
        {
            this.ApplyResource();
            this.dorderixPassWord1.ChangeText += new DorderixPassWord.TextChangeHandle(this.enableBt);
            this.dorderixPassWord2.ChangeText += new DorderixPassWord.TextChangeHandle(this.enableBt);
            this.dorderixPassWord3.ChangeText += new DorderixPassWord.TextChangeHandle(this.enableBt);
        }

        /// <summary>
        /// Returns true only when the box text is non-empty and passes CheckPasswordFormat; the
        /// index argument does not affect the result.
        /// </summary>
        private bool checkpswControl(DorderixPassWord hkpsw, int index)
        {
            string value = hkpsw.GetText();
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (!DataInfoManager.CheckPasswordFormat(value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Save is enabled only if all three boxes pass, and the &amp;&amp; stops at the first
        /// failing box. Any exception is logged with the class, method and line number and does not
        /// propagate.
        /// </summary>
        private void enableBt(object sender, EventArgs e)
        {
            try
            {
                if (this.checkpswControl(this.dorderixPassWord1, 1) && this.checkpswControl(this.dorderixPassWord2, 2) && this.checkpswControl(this.dorderixPassWord3, 3))
                {
                    this.btSave.Enabled = true;
                }
                else
                {
                    this.btSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }

        /// <summary>
        /// Overwrites the Chinese designer defaults with resource lookups by key; the empty-box
        /// hints use separate keys from the labels.
        /// </summary>
        public void ApplyResource()
        {
            this.label1.Text = LanguageResx.GetLanResx("set");
            this.label3.Text = LanguageResx.GetLanResx("pswTip6");
            this.label4.Text = LanguageResx.GetLanResx("pswTip8");
            this.label5.Text = LanguageResx.GetLanResx("pswTip9");
            this.dorderixLabel1.ForText = LanguageResx.GetLanResx("note1");
            this.dorderixPassWord1.EmptyTextTip = LanguageResx.GetLanResx("pswTip7");
            this.dorderixPassWord2.EmptyTextTip = LanguageResx.GetLanResx("PasswordRule");
            this.dorderixPassWord3.EmptyTextTip = LanguageResx.GetLanResx("pswTip11");
            this.btCancel.ForText = LanguageResx.GetLanResx("cancel");
            this.btSave.ForText = LanguageResx.GetLanResx("save");
            this.btChangePsw.ForText = LanguageResx.GetLanResx("pswTip12");
        }

        /// <summary>
        /// Behaves the same as Cancel: the typed passwords are discarded before the host is told to
        /// go back.
        /// </summary>
        private void BtReturn_Click(object sender, EventArgs e)
        {
            this.clearControl();
            if (this.returnUnlock != null)
            {
                this.returnUnlock(new object(), new EventArgs());
            }
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            this.clearControl();
            if (this.returnUnlock != null)
            {
                this.returnUnlock(new object(), new EventArgs());
            }
        }

        private void BtChangePsw_Click(object sender, EventArgs e)
        {
            this.clearControl();
            if (this.returnEncryptSet != null)
            {
                this.returnEncryptSet(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Reacts only when the switch is unchecked. Setting Checked back to true raises
        /// CheckedChanged again, but that nested call sees Checked true and does nothing, so the
        /// host event fires once.
        /// </summary>
        private void CkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ckEncrypt.Checked)
            {
                this.clearControl();
                this.ckEncrypt.Checked = true;
                if (this.toCloseEncryptSet != null)
                {
                    this.toCloseEncryptSet(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// The worker thread only posts ModifyPasswordEvent back to the UI thread with BeginInvoke,
        /// so the save logic runs after this click handler has returned.
        /// </summary>
        private void BtSave_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(this.ModifyThread));
            thread.IsBackground = true;
            thread.Start();
        }

        private void ModifyThread()
        {
            base.BeginInvoke(new MethodInvoker(this.ModifyPasswordEvent));
        }

        /// <summary>
        /// Runs on the UI thread. It re-validates the boxes because their text may have changed
        /// since Save was enabled. While the current password is checked, Save stays disabled; it
        /// is re-enabled on every failure path.
        /// </summary>
        private void ModifyPasswordEvent()
        {
            if (this.checkpswControl(this.dorderixPassWord1, 1) && this.checkpswControl(this.dorderixPassWord2, 2) && this.checkpswControl(this.dorderixPassWord3, 3))
            {
                this.btSave.Enabled = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "计时00000", false, "business");
                // A verification that finished after an earlier wait had given up leaves its
                // result behind; it is dropped so only this save's verification counts.
                this.isRightPsw = false;
                this.wh.Reset();
                Thread thread = new Thread(new ThreadStart(this.PasswordVerifyth));
                thread.IsBackground = true;
                thread.Start();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "计时1111111", false, "business");
                // Blocks the UI thread for at most 2000 ms and returns early once PasswordVerifyth
                // sets wh. The return value is ignored: a timeout leaves isRightPsw false and
                // leads to the pswTip14 tip.
                this.wh.WaitOne(2000);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "计时22222222", false, "business");
                // Leaves the event unsignaled for the next save, whether the wait ended by a
                // signal or by timeout.
                this.wh.Reset();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "计时333333", false, "business");
                if (this.isRightPsw)
                {
                    // The flag is consumed here so a later save cannot reuse this success.
                    this.isRightPsw = false;
                    string newPassword = this.dorderixPassWord2.GetText();
                    string confirmPassword = this.dorderixPassWord3.GetText();
                    // This is an ordinal string comparison, so the confirm box must match exactly,
                    // including case.
                    if (newPassword == confirmPassword)
                    {
                        this.btSave.Enabled = true;
                        // On success, clearControl empties the boxes and disables Save again
                        // before the host is notified; on failure, the pswTip13 tip is shown
                        // modally.
                        if (Encrypt.changePsw(newPassword, -1))
                        {
                            this.clearControl();
                            if (this.changePswSuccess != null)
                            {
                                this.changePswSuccess(new object(), new EventArgs());
                            }
                        }
                        else
                        {
                            DorderixTipForm form = new DorderixTipForm(LanguageResx.GetLanResx("pswTip13"), 2);
                            form.StartPosition = FormStartPosition.Manual;
                            // Centers the tip over the form in client coordinates, then converts
                            // them to screen coordinates. For example, a 595-wide form and a
                            // 300-wide tip give x = (595 - 300) / 2 = 147.
                            System.Drawing.Point location = new System.Drawing.Point((this.Width - form.Width) / 2, (this.Height - form.Height) / 2);
                            form.Location = this.PointToScreen(location);
                            form.ShowInTaskbar = false;
                            form.ShowDialog();
                        }
                    }
                    else
                    {
                        DorderixTipForm form2 = new DorderixTipForm(LanguageResx.GetLanResx("pswTip4"), 2);
                        form2.StartPosition = FormStartPosition.Manual;
                        // The mismatch tip uses a fixed client point at y 245, just below the top
                        // of the new-password box at y 239. The x value depends on the language:
                        // 170 for Chinese and 150 otherwise.
                        System.Drawing.Point location2 = new System.Drawing.Point(0, 245);
                        if (DataInfoManager.isChinese())
                        {
                            location2 = new System.Drawing.Point(170, 245);
                        }
                        else
                        {
                            location2 = new System.Drawing.Point(150, 245);
                        }
                        form2.Location = this.PointToScreen(location2);
                        form2.ShowInTaskbar = false;
                        form2.ShowDialog();
                        this.btSave.Enabled = true;
                    }
                }
                else
                {
                    DorderixTipForm form3 = new DorderixTipForm(LanguageResx.GetLanResx("pswTip14"), 2);
                    form3.StartPosition = FormStartPosition.Manual;
                    System.Drawing.Point location3 = new System.Drawing.Point((this.Width - form3.Width) / 2, (this.Height - form3.Height) / 2);
                    form3.Location = this.PointToScreen(location3);
                    form3.ShowInTaskbar = false;
                    form3.ShowDialog();
                    this.btSave.Enabled = true;
                }
            }
            else
            {
                // If the boxes fail validation at save time, Save is switched off and nothing else
                // happens.
                this.btSave.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads the current-password box from there. isRightPsw is
        /// written before Set, so the waiting UI thread sees the result once it wakes.
        /// </summary>
        private void PasswordVerifyth()
        {
            string password = this.dorderixPassWord1.GetText();
            this.isRightPsw = Encrypt.PasswordVerify(password, -1);
            this.wh.Set();
        }

        /// <summary>
        /// Empties all three boxes and disables Save; every navigation handler and a successful
        /// save call this.
        /// </summary>
        public void clearControl()
        {
            this.dorderixPassWord1.SetText("");
            this.dorderixPassWord2.SetText("");
            this.dorderixPassWord3.SetText("");
            this.btSave.Enabled = false;
        }

        /// <summary>
        /// Paints a white background, the shadow image at the top-left corner and the modeTip1 text
        /// at (34, 40). For languages other than Chinese, it widens btChangePsw to 130 and keeps it
        /// 34 px from the panel's right edge: 500 - 34 - 130 = 336.
        /// </summary>
        private void Panel1_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            g.Clear(System.Drawing.Color.White);
            using (System.Drawing.Bitmap shadow = new System.Drawing.Bitmap(Properties.Resources.shadow))
            {
                g.DrawImage(shadow, 0, 0);
            }
            System.Drawing.Font font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            System.Drawing.Color color = System.Drawing.Color.FromArgb(123, 129, 149);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color);
            string tip = LanguageResx.GetLanResx("modeTip1");
            g.DrawString(tip, font, brush, new System.Drawing.Point(34, 40));
            font.Dispose();
            brush.Dispose();
            if (!DataInfoManager.isChinese())
            {
                this.btChangePsw.Size = new System.Drawing.Size(130, this.btChangePsw.Size.Height);
                this.btChangePsw.Location = new System.Drawing.Point(this.panel1.Width - 34 - this.btChangePsw.Width, this.btChangePsw.Location.Y);
            }
        }

        /// <summary>
        /// Re-centers the title on every paint. For languages other than Chinese, it places
        /// dorderixLabel1 directly above Cancel: 448 - 21 = 427.
        /// </summary>
        private void Changepsw_Paint(object sender, PaintEventArgs e)
        {
            this.label1.Location = new System.Drawing.Point((this.Width + woffset - this.label1.Width) / 2, this.label1.Location.Y);
            if (!DataInfoManager.isChinese())
            {
                this.dorderixLabel1.Location = new System.Drawing.Point(this.dorderixLabel1.Location.X, this.btCancel.Location.Y - this.dorderixLabel1.Height);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns dorderixLabel1 because that label is created
        /// with the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Save starts disabled and the switch starts checked.
        /// The Load, Paint and click handlers used above are wired here, and panel1 holds the
        /// switch and the change-password link.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckEncrypt = new DorderixCheck();
            this.btChangePsw = new DorderixButton();
            this.dorderixLabel1 = new DorderixLabel(components);
            this.dorderixPassWord3 = new DorderixPassWord();
            this.dorderixPassWord2 = new DorderixPassWord();
            this.dorderixPassWord1 = new DorderixPassWord();
            this.btSave = new DorderixButton();
            this.btCancel = new DorderixButton();
            this.btReturn = new DorderixButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label1.Location = new System.Drawing.Point(253, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "设置";
            // label3
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label3.Location = new System.Drawing.Point(80, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "当前密码";
            // label4
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label4.Location = new System.Drawing.Point(80, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 17);
            this.label4.TabIndex = 14;
            this.label4.Text = "新密码";
            // label5
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label5.Location = new System.Drawing.Point(80, 291);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 17);
            this.label5.TabIndex = 15;
            this.label5.Text = "确认密码";
            // panel1
            this.panel1.Controls.Add(this.ckEncrypt);
            this.panel1.Controls.Add(this.btChangePsw);
            this.panel1.Location = new System.Drawing.Point(50, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 100);
            this.panel1.TabIndex = 20;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            // ckEncrypt
            this.ckEncrypt.bText = false;
            this.ckEncrypt.bUserMode = false;
            this.ckEncrypt.Checked = true;
            this.ckEncrypt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckEncrypt.clrCir = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ckEncrypt.clrOpen = System.Drawing.Color.FromArgb(85, 168, 223);
            this.ckEncrypt.clrOpenleft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.ckEncrypt.clrShut = System.Drawing.Color.FromArgb(216, 216, 216);
            this.ckEncrypt.D = 24;
            this.ckEncrypt.iArc = 24;
            this.ckEncrypt.isChangeColor = true;
            this.ckEncrypt.Location = new System.Drawing.Point(110, 36);
            this.ckEncrypt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckEncrypt.Name = "ckEncrypt";
            this.ckEncrypt.Size = new System.Drawing.Size(56, 28);
            this.ckEncrypt.TabIndex = 7;
            this.ckEncrypt.Text = "dorderixCheck1";
            this.ckEncrypt.UseVisualStyleBackColor = true;
            this.ckEncrypt.CheckedChanged += new System.EventHandler(this.CkEncrypt_CheckedChanged);
            // btChangePsw
            this.btChangePsw.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btChangePsw.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btChangePsw.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btChangePsw.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btChangePsw.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btChangePsw.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btChangePsw.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btChangePsw.ButtonBackColor = System.Drawing.Color.White;
            this.btChangePsw.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.btChangePsw.ButtonbackImage = global::RalviVan.Properties.Resources.changepswNormal;
            this.btChangePsw.ButtonImagePosition = new System.Drawing.Point(0, 2);
            this.btChangePsw.ButtonImageSize = new System.Drawing.Size(12, 12);
            this.btChangePsw.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btChangePsw.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.btChangePsw.ButtonMouseDownImage = global::RalviVan.Properties.Resources.changepswPress;
            this.btChangePsw.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.btChangePsw.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btChangePsw.ButtonMouseOverImage = global::RalviVan.Properties.Resources.changepswHover;
            this.btChangePsw.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btChangePsw.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btChangePsw.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btChangePsw.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btChangePsw.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btChangePsw.EnableForColor = System.Drawing.Color.White;
            this.btChangePsw.EnableImage = null;
            this.btChangePsw.ForBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btChangePsw.ForMouseDownBackColor = System.Drawing.Color.FromArgb(124, 143, 248);
            this.btChangePsw.ForMouseOverBackColor = System.Drawing.Color.FromArgb(174, 186, 255);
            this.btChangePsw.ForText = "更改密码";
            this.btChangePsw.ForTextPosition = new System.Drawing.Point(15, 0);
            this.btChangePsw.HasBorder = false;
            this.btChangePsw.HasThick = false;
            this.btChangePsw.Highlight = false;
            this.btChangePsw.IsChangingColor = false;
            this.btChangePsw.IsLeftAlign = false;
            this.btChangePsw.IsRoundBtn = false;
            this.btChangePsw.IsRoundRect = false;
            this.btChangePsw.IsShowHoverHand = false;
            this.btChangePsw.Location = new System.Drawing.Point(401, 42);
            this.btChangePsw.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btChangePsw.MaxLineLenght = 23;
            this.btChangePsw.Name = "btChangePsw";
            this.btChangePsw.Radius = 3;
            this.btChangePsw.Size = new System.Drawing.Size(65, 16);
            this.btChangePsw.TabIndex = 10;
            this.btChangePsw.Click += new System.EventHandler(this.BtChangePsw_Click);
            // dorderixLabel1
            this.dorderixLabel1.ForeColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.dorderixLabel1.ForText = "dorderixLabel1";
            this.dorderixLabel1.LineDistance = 5;
            this.dorderixLabel1.Location = new System.Drawing.Point(88, 378);
            this.dorderixLabel1.Name = "dorderixLabel1";
            this.dorderixLabel1.Size = new System.Drawing.Size(431, 21);
            this.dorderixLabel1.TabIndex = 21;
            this.dorderixLabel1.Text = "dorderixLabel1";
            // dorderixPassWord3
            this.dorderixPassWord3._BorderColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord3._ErrorBorderColor = System.Drawing.Color.FromArgb(255, 119, 119);
            this.dorderixPassWord3._TextSize = new System.Drawing.Size(300, 25);
            this.dorderixPassWord3._UnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.dorderixPassWord3.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixPassWord3.EmptyTextTip = "请确认新密码";
            this.dorderixPassWord3.EmptyTextTip2 = null;
            this.dorderixPassWord3.EmptyTextTipColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord3.EmptyTextTipFont = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord3.EmptyTextTipFont2 = null;
            this.dorderixPassWord3.EmptyTextTipLocation = new System.Drawing.Point(0, 4);
            this.dorderixPassWord3.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord3.IsRoundRect = false;
            this.dorderixPassWord3.Location = new System.Drawing.Point(83, 313);
            this.dorderixPassWord3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPassWord3.Name = "dorderixPassWord3";
            this.dorderixPassWord3.Radius = 3;
            this.dorderixPassWord3.Size = new System.Drawing.Size(436, 45);
            this.dorderixPassWord3.TabIndex = 19;
            // dorderixPassWord2
            this.dorderixPassWord2._BorderColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord2._ErrorBorderColor = System.Drawing.Color.FromArgb(255, 119, 119);
            this.dorderixPassWord2._TextSize = new System.Drawing.Size(365, 25);
            this.dorderixPassWord2._UnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.dorderixPassWord2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixPassWord2.EmptyTextTip = "请输入新密码";
            this.dorderixPassWord2.EmptyTextTip2 = "";
            this.dorderixPassWord2.EmptyTextTipColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord2.EmptyTextTipFont = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord2.EmptyTextTipFont2 = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord2.EmptyTextTipLocation = new System.Drawing.Point(0, 0);
            this.dorderixPassWord2.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord2.IsRoundRect = false;
            this.dorderixPassWord2.Location = new System.Drawing.Point(83, 239);
            this.dorderixPassWord2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPassWord2.Name = "dorderixPassWord2";
            this.dorderixPassWord2.Radius = 3;
            this.dorderixPassWord2.Size = new System.Drawing.Size(436, 45);
            this.dorderixPassWord2.TabIndex = 18;
            // dorderixPassWord1
            this.dorderixPassWord1._BorderColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord1._ErrorBorderColor = System.Drawing.Color.FromArgb(255, 119, 119);
            this.dorderixPassWord1._TextSize = new System.Drawing.Size(300, 25);
            this.dorderixPassWord1._UnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.dorderixPassWord1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixPassWord1.EmptyTextTip = "请输入当前密码";
            this.dorderixPassWord1.EmptyTextTip2 = null;
            this.dorderixPassWord1.EmptyTextTipColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord1.EmptyTextTipFont = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord1.EmptyTextTipFont2 = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord1.EmptyTextTipLocation = new System.Drawing.Point(0, 0);
            this.dorderixPassWord1.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dorderixPassWord1.IsRoundRect = false;
            this.dorderixPassWord1.Location = new System.Drawing.Point(83, 171);
            this.dorderixPassWord1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPassWord1.Name = "dorderixPassWord1";
            this.dorderixPassWord1.Radius = 3;
            this.dorderixPassWord1.Size = new System.Drawing.Size(436, 45);
            this.dorderixPassWord1.TabIndex = 17;
            // btSave
            this.btSave.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btSave.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btSave.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btSave.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btSave.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btSave.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btSave.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btSave.ButtonBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btSave.ButtonBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btSave.ButtonbackImage = null;
            this.btSave.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btSave.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btSave.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btSave.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btSave.ButtonMouseDownImage = null;
            this.btSave.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btSave.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 102, 255);
            this.btSave.ButtonMouseOverImage = null;
            this.btSave.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btSave.EnableBackColor = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btSave.EnableBackColorLeft = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btSave.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btSave.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btSave.Enabled = false;
            this.btSave.EnableForColor = System.Drawing.Color.White;
            this.btSave.EnableImage = null;
            this.btSave.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btSave.ForBackColor = System.Drawing.Color.White;
            this.btSave.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btSave.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btSave.ForText = "保存";
            this.btSave.ForTextPosition = new System.Drawing.Point(51, 15);
            this.btSave.HasBorder = false;
            this.btSave.HasThick = false;
            this.btSave.Highlight = false;
            this.btSave.IsChangingColor = true;
            this.btSave.IsLeftAlign = false;
            this.btSave.IsRoundBtn = false;
            this.btSave.IsRoundRect = true;
            this.btSave.IsShowHoverHand = false;
            this.btSave.Location = new System.Drawing.Point(323, 448);
            this.btSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btSave.MaxLineLenght = 23;
            this.btSave.Name = "btSave";
            this.btSave.Radius = 6;
            this.btSave.Size = new System.Drawing.Size(144, 50);
            this.btSave.TabIndex = 12;
            this.btSave.Click += new System.EventHandler(this.BtSave_Click);
            // btCancel
            this.btCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btCancel.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btCancel.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btCancel.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btCancel.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btCancel.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btCancel.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btCancel.ButtonBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.btCancel.ButtonbackImage = null;
            this.btCancel.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btCancel.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btCancel.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.btCancel.ButtonMouseDownImage = null;
            this.btCancel.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(93, 100, 123);
            this.btCancel.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btCancel.ButtonMouseOverImage = null;
            this.btCancel.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btCancel.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btCancel.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btCancel.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btCancel.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btCancel.EnableForColor = System.Drawing.Color.White;
            this.btCancel.EnableImage = null;
            this.btCancel.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btCancel.ForBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btCancel.ForText = "取消";
            this.btCancel.ForTextPosition = new System.Drawing.Point(51, 15);
            this.btCancel.HasBorder = false;
            this.btCancel.HasThick = false;
            this.btCancel.Highlight = false;
            this.btCancel.IsChangingColor = false;
            this.btCancel.IsLeftAlign = false;
            this.btCancel.IsRoundBtn = false;
            this.btCancel.IsRoundRect = true;
            this.btCancel.IsShowHoverHand = false;
            this.btCancel.Location = new System.Drawing.Point(135, 448);
            this.btCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btCancel.MaxLineLenght = 23;
            this.btCancel.Name = "btCancel";
            this.btCancel.Radius = 6;
            this.btCancel.Size = new System.Drawing.Size(144, 50);
            this.btCancel.TabIndex = 11;
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // btReturn
            this.btReturn.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btReturn.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btReturn.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btReturn.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btReturn.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btReturn.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btReturn.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btReturn.ButtonBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.btReturn.ButtonbackImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btReturn.ButtonImageSize = new System.Drawing.Size(32, 32);
            this.btReturn.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.btReturn.ButtonMouseDownImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btReturn.ButtonMouseOverImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btReturn.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btReturn.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btReturn.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btReturn.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btReturn.EnableForColor = System.Drawing.Color.White;
            this.btReturn.EnableImage = null;
            this.btReturn.ForBackColor = System.Drawing.Color.FromArgb(46, 149, 255);
            this.btReturn.ForMouseDownBackColor = System.Drawing.Color.FromArgb(0, 114, 227);
            this.btReturn.ForMouseOverBackColor = System.Drawing.Color.FromArgb(0, 114, 227);
            this.btReturn.ForText = null;
            this.btReturn.ForTextPosition = new System.Drawing.Point(16, 16);
            this.btReturn.HasBorder = false;
            this.btReturn.HasThick = false;
            this.btReturn.Highlight = false;
            this.btReturn.IsChangingColor = false;
            this.btReturn.IsLeftAlign = false;
            this.btReturn.IsRoundBtn = false;
            this.btReturn.IsRoundRect = false;
            this.btReturn.IsShowHoverHand = false;
            this.btReturn.Location = new System.Drawing.Point(49, 5);
            this.btReturn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btReturn.MaxLineLenght = 23;
            this.btReturn.Name = "btReturn";
            this.btReturn.Radius = 3;
            this.btReturn.Size = new System.Drawing.Size(32, 32);
            this.btReturn.TabIndex = 3;
            this.btReturn.Click += new System.EventHandler(this.BtReturn_Click);
            // changepsw (Form)
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.dorderixLabel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dorderixPassWord3);
            this.Controls.Add(this.dorderixPassWord2);
            this.Controls.Add(this.dorderixPassWord1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btReturn);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "changepsw";
            this.Text = "changepsw";
            this.Load += new System.EventHandler(this.Changepsw_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Changepsw_Paint);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
