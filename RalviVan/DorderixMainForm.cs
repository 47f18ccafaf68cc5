/*
 * The main window of a borderless 800×600 form: it hosts two embedded child forms (mainpage and
 * updateMainPage) inside panel1, swaps between them with two tab buttons, and restyles the btnMain
 * tab according to whether a device is present. On Load it initializes DataInfoManager, subscribes
 * to its LoginIn/LoginOut events and to the pages' loading-layer and changehomebtn events, then
 * calls ThreadManager.ServerMsgstart. The event handlers do little themselves: they queue
 * GetDevice, NoDevice, showpanelcontrol or hidepanelcontrol onto the form's thread with
 * BeginInvoke. The state shared across all of this is the Ischoose pair on btnMain and btnUpdate,
 * which every switch sets to opposite values matching the visible page.
 */
namespace RalviVan
{
    using RalviVan.Properties;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class DorderixMainForm : DorderixBaseForm
    {
        private IContainer components = null;
        /// <summary>
        /// Palette that setHomeBtn applies when a device type is present; each "Left" field feeds
        /// the matching *Left property of btnMain, and only the hover Left colour differs from the
        /// plain one.
        /// </summary>
        private Color deviceBackColor = Color.FromArgb(85, 168, 233);
        private Color deviceBackColorLeft = Color.FromArgb(95, 120, 248);
        private Color deviceBackMouseDownColor = Color.FromArgb(85, 168, 233);
        private Color deviceBackMouseDownColorLeft = Color.FromArgb(95, 120, 248);
        private Color deviceBackMouseHoverColor = Color.FromArgb(85, 168, 233);
        private Color deviceBackMouseHoverColorLeft = Color.FromArgb(0x49, 0x66, 0xff);
        private LoadingPanel loadingPanel1;
        private DorderixButton dorderixButton2;
        private DorderixTabButton btnMain;
        private DorderixTabButton btnUpdate;
        private Panel panel1;
        private Color m_headBackColor = Color.FromArgb(0x21, 0x2a, 0x52);
        /// <summary>
        /// Both pages are created with the form but only become children of panel1 in
        /// DorderixMainForm_Load.
        /// </summary>
        private mainpage m_mainpage = new mainpage();
        private updateMainPage m_updatepage = new updateMainPage();
        /// <summary>
        /// Palette that setHomeBtn applies for an empty or null device type; nodeviceTestColor is
        /// used for the button's text colours.
        /// </summary>
        private Color nodeviceBackColor = Color.FromArgb(0x31, 80, 0x7d);
        private Color nodeviceBackColorLeft = Color.FromArgb(0x34, 0x42, 0x84);
        private Color nodeviceTestColor = Color.FromArgb(200, 220, 0xf8);

        public DorderixMainForm()
        {
            // Double buffering keeps the side band that OnPaint fills from flickering on Refresh.
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            this.InitializeComponent();
        }

        /// <summary>
        /// Does nothing when the main tab is already chosen; otherwise flips both flags and swaps
        /// the visible page, so the flags always agree with the page shown.
        /// </summary>
        private void BtnMain_MouseClick(object sender, MouseEventArgs e)
        {
            if (!this.btnMain.Ischoose)
            {
                this.btnMain.Ischoose = true;
                this.btnUpdate.Ischoose = false;
                this.m_updatepage.Hide();
                this.m_mainpage.Show();
            }
        }

        /// <summary>
        /// Mirror of BtnMain_MouseClick for the update page, with a log entry before the page is
        /// shown.
        /// </summary>
        private void BtnUpdate_MouseClick(object sender, MouseEventArgs e)
        {
            if (!this.btnUpdate.Ischoose)
            {
                this.btnMain.Ischoose = false;
                this.btnUpdate.Ischoose = true;
                this.m_mainpage.Hide();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换页面", false, "business");
                this.m_updatepage.Show();
            }
        }

        /// <summary>
        /// Handler for mainpage.changehomebtn: the device type travels as the sender, so a
        /// non-string sender throws InvalidCastException here, while a null sender reaches
        /// setHomeBtn as the no-device case.
        /// </summary>
        private void changeHomeBtn(object sender, EventArgs e)
        {
            string deviceType = (string) sender;
            this.setHomeBtn(deviceType);
        }

        /// <summary>
        /// Called once from Load to set the window title and the update tab text from the language
        /// resources.
        /// </summary>
        private void ApplyLanResx()
        {
            this.Text = LanguageResx.GetLanResx("ProduceName");
            this.btnUpdate.MsgSet(LanguageResx.GetLanResx("updateTip1"));
        }

        /// <summary>
        /// Queued by LoginInTip. If the main page is hidden, it first reselects the main tab and
        /// hides the update page, so a login always brings the main page forward. Then it reads the
        /// type from mainpage.gettype, restyles the tab, and Refresh repaints at once.
        /// </summary>
        private void GetDevice()
        {
            if (this.m_mainpage.Visible)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "主页切换显示设备页", false, "business");
                this.m_mainpage.showDevice();
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "隐藏更新页", false, "business");
                this.btnUpdate.Ischoose = false;
                this.btnMain.Ischoose = true;
                this.m_updatepage.Hide();
                this.m_mainpage.Show();
                this.m_mainpage.showDevice();
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上盘1111", false, "business");
            string deviceType = this.m_mainpage.gettype();
            this.setHomeBtn(deviceType);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "2222", false, "business");
            this.Refresh();
        }

        private void DorderixButton2_Click(object sender, EventArgs e)
        {
            DataInfoManager.DeviceInter.ClearUseFlag();
        }

        /// <summary>
        /// Order matters: DataInfoManager.Init runs before any of its events are subscribed.
        /// TopLevel must be false before Parent is set, because WinForms rejects a top-level form
        /// as a child control. The main page is shown by default, which matches btnMain.Ischoose
        /// being true from InitializeComponent.
        /// </summary>
        private void DorderixMainForm_Load(object sender, EventArgs e)
        {
            DataInfoManager.Init();
            ServerMsg.GetMAC();
            this.m_mainpage.TopLevel = false;
            this.m_mainpage.Parent = this.panel1;
            this.m_mainpage.Dock = DockStyle.Fill;
            this.m_updatepage.TopLevel = false;
            this.m_updatepage.Parent = this.panel1;
            this.m_updatepage.Dock = DockStyle.Fill;
            this.m_mainpage.Show();
            this.ApplyLanResx();
            this.m_mainpage.changehomebtn += new DataInfoManager.changeHomebtnEventHandle(this.changeHomeBtn);
            this.m_mainpage.ShowOpaqueLayer1 += new DataInfoManager.LoadingPanelEventHandle(this.ShowPanel);
            this.m_mainpage.HideOpaqueLayer1 += new DataInfoManager.LoadingPanelEventHandle(this.HidePanel);
            DataInfoManager.LoginOut += new DataInfoManager.DeviceLoginOutEventHandle(this.LoginOutTip);
            DataInfoManager.LoginIn += new DataInfoManager.DeviceLoginOutEventHandle(this.LoginInTip);
            ThreadManager.ServerMsgstart();
            this.m_updatepage.ShowOpaqueLayer1 += new DataInfoManager.LoadingPanelEventHandle(this.ShowPanel);
            this.m_updatepage.HideOpaqueLayer1 += new DataInfoManager.LoadingPanelEventHandle(this.HidePanel);
        }

        /// <summary>
        /// BeginInvoke returns at once, so the page raising the event is not blocked while the
        /// layer closes.
        /// </summary>
        private void HidePanel(object sender, EventArgs e)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到隐藏事件", false, "business");
            base.BeginInvoke(new MethodInvoker(this.hidepanelcontrol));
        }

        private void hidepanelcontrol()
        {
            this.loadingPanel1.CloseWaitingPanel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel1 at (200,80), sized 0x253×0x203 (595×515), fills the area to the
        /// right of the 200-pixel side band and below the 80-pixel header. loadingPanel1 is added
        /// first to Controls, which places it on top of the z-order. It starts hidden and 10×60
        /// until showpanelcontrol enlarges it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(DorderixMainForm));
            this.panel1 = new Panel();
            this.btnUpdate = new DorderixTabButton();
            this.dorderixButton2 = new DorderixButton();
            this.btnMain = new DorderixTabButton();
            this.loadingPanel1 = new LoadingPanel();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.White;
            this.panel1.Location = new Point(200, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x253, 0x203);
            this.panel1.TabIndex = 0;
            this.btnUpdate.BackColor = SystemColors.ButtonHighlight;
            this.btnUpdate.BorderBackColor = Color.FromArgb(0x21, 0x2a, 0x52);
            this.btnUpdate.BorderBackColorLeft = Color.FromArgb(0x21, 0x2a, 0x52);
            this.btnUpdate.BorderMouseDownBackColor = Color.FromArgb(0x21, 0x2a, 0x52);
            this.btnUpdate.BorderMouseDownBackColorLeft = Color.FromArgb(0x21, 0x2a, 0x52);
            this.btnUpdate.BorderMouseOverBackColor = Color.FromArgb(0x21, 0x2a, 0x52);
            this.btnUpdate.BorderMouseOverBackColorLeft = Color.FromArgb(0x21, 0x2a, 0x52);
            this.btnUpdate.ButtonBackColor = Color.FromArgb(40, 50, 0x65);
            this.btnUpdate.ButtonBackColorLeft = Color.FromArgb(0x29, 0x34, 0x6d);
            this.btnUpdate.ButtonBackColorLeftUnchoose = Color.FromArgb(40, 50, 0x65);
            this.btnUpdate.ButtonBackColorUnchoose = Color.FromArgb(0x29, 0x34, 0x6d);
            this.btnUpdate.ButtonbackImage = null;
            this.btnUpdate.ButtonbackImageUnchoose = null;
            this.btnUpdate.ButtonImagePosition = new Point(0, 0);
            this.btnUpdate.ButtonImageSize = new Size(0x19, 0x19);
            this.btnUpdate.ButtonMouseDownBackColor = Color.FromArgb(40, 50, 0x65);
            this.btnUpdate.ButtonMouseDownBackColorLeft = Color.FromArgb(0x29, 0x34, 0x6d);
            this.btnUpdate.ButtonMouseDownBackColorLeftUnchoose = Color.FromArgb(40, 50, 0x65);
            this.btnUpdate.ButtonMouseDownBackColorUnchoose = Color.FromArgb(0x29, 0x34, 0x6d);
            this.btnUpdate.ButtonMouseDownImage = null;
            this.btnUpdate.ButtonMouseDownImageUnchoose = null;
            this.btnUpdate.ButtonMouseOverBackColor = Color.FromArgb(40, 50, 0x65);
            this.btnUpdate.ButtonMouseOverBackColorLeft = Color.FromArgb(0x29, 0x34, 0x6d);
            this.btnUpdate.ButtonMouseOverBackColorLeftUnchoose = Color.FromArgb(40, 50, 0x65);
            this.btnUpdate.ButtonMouseOverBackColorUnchoose = Color.FromArgb(0x29, 0x34, 0x6d);
            this.btnUpdate.ButtonMouseOverImage = null;
            this.btnUpdate.ButtonMouseOverImageUnchoose = null;
            this.btnUpdate.ColorThick = Color.FromArgb(0x80, 0x80, 0x80);
            this.btnUpdate.ForBackColor = Color.White;
            this.btnUpdate.ForBackColorUnchoose = Color.White;
            this.btnUpdate.ForMouseDownBackColor = Color.White;
            this.btnUpdate.ForMouseDownBackColorUnchoose = Color.White;
            this.btnUpdate.ForMouseOverBackColor = Color.White;
            this.btnUpdate.ForMouseOverBackColorUnchoose = Color.White;
            this.btnUpdate.ForText = "软件更新";
            this.btnUpdate.ForTextPosition = new Point(0x48, 12);
            this.btnUpdate.HasBorder = true;
            this.btnUpdate.HasThick = false;
            this.btnUpdate.IsChangingColor = false;
            this.btnUpdate.Ischoose = false;
            this.btnUpdate.IsLeftAlign = false;
            this.btnUpdate.IsRoundRect = false;
            this.btnUpdate.IsShowHoverHand = false;
            this.btnUpdate.Location = new Point(0, 560);
            this.btnUpdate.Margin = new Padding(3, 6, 3, 6);
            this.btnUpdate.MaxLineLenght = 0x17;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Radius = 3;
            this.btnUpdate.Size = new Size(200, 40);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.MouseClick += new MouseEventHandler(this.BtnUpdate_MouseClick);
            this.dorderixButton2.BackColor = SystemColors.ButtonHighlight;
            this.dorderixButton2.BorderBackColor = Color.FromArgb(0xc0, 0x9b, 0x9b);
            this.dorderixButton2.BorderBackColorLeft = Color.FromArgb(0x49, 0x77, 240);
            this.dorderixButton2.BorderMouseDownBackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.dorderixButton2.BorderMouseDownBackColorLeft = Color.FromArgb(0x49, 0x77, 240);
            this.dorderixButton2.BorderMouseOverBackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.dorderixButton2.BorderMouseOverBackColorLeft = Color.FromArgb(0x49, 0x77, 240);
            this.dorderixButton2.ButtonBackColor = Color.FromArgb(0xb1, 0x8d, 0x5c);
            this.dorderixButton2.ButtonBackColorLeft = Color.FromArgb(0xab, 0x7d, 0x43);
            this.dorderixButton2.ButtonbackImage = null;
            this.dorderixButton2.ButtonImagePosition = new Point(0, 0);
            this.dorderixButton2.ButtonImageSize = new Size(0x19, 0x19);
            this.dorderixButton2.ButtonMouseDownBackColor = Color.FromArgb(0x9b, 0x76, 0x43);
            this.dorderixButton2.ButtonMouseDownBackColorLeft = Color.FromArgb(0x84, 0x5b, 40);
            this.dorderixButton2.ButtonMouseDownImage = null;
            this.dorderixButton2.ButtonMouseOverBackColor = Color.FromArgb(0xb1, 0x8d, 0x5c);
            this.dorderixButton2.ButtonMouseOverBackColorLeft = Color.FromArgb(0xb1, 0x7d, 0x43);
            this.dorderixButton2.ButtonMouseOverImage = null;
            this.dorderixButton2.ColorThick = Color.FromArgb(0x80, 0x80, 0x80);
            this.dorderixButton2.EnableBackColor = Color.FromArgb(0xde, 0xd0, 0xbf);
            this.dorderixButton2.EnableBackColorLeft = Color.FromArgb(0xde, 0xd0, 0xbf);
            this.dorderixButton2.EnableBorderColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            this.dorderixButton2.EnableBorderColorLeft = Color.FromArgb(0x35, 0x35, 0x35);
            this.dorderixButton2.EnableForColor = Color.White;
            this.dorderixButton2.EnableImage = null;
            this.dorderixButton2.ForBackColor = Color.FromArgb(0x2e, 0x95, 0xff);
            this.dorderixButton2.ForMouseDownBackColor = Color.FromArgb(0, 0x72, 0xe3);
            this.dorderixButton2.ForMouseOverBackColor = Color.FromArgb(0, 0x72, 0xe3);
            this.dorderixButton2.ForText = "关闭加密功能之后才能点！！！！恢复首次";
            this.dorderixButton2.ForTextPosition = new Point(-41, 0x19);
            this.dorderixButton2.HasBorder = false;
            this.dorderixButton2.HasThick = false;
            this.dorderixButton2.Highlight = false;
            this.dorderixButton2.IsChangingColor = false;
            this.dorderixButton2.IsLeftAlign = false;
            this.dorderixButton2.IsRoundBtn = false;
            this.dorderixButton2.IsRoundRect = false;
            this.dorderixButton2.IsShowHoverHand = false;
            this.dorderixButton2.Location = new Point(0x1a, 0x1a3);
            this.dorderixButton2.Margin = new Padding(3, 4, 3, 4);
            this.dorderixButton2.MaxLineLenght = 0x17;
            this.dorderixButton2.Name = "dorderixButton2";
            this.dorderixButton2.Radius = 3;
            this.dorderixButton2.Size = new Size(0x9a, 0x43);
            this.dorderixButton2.TabIndex = 6;
            this.dorderixButton2.Visible = false;
            this.dorderixButton2.Click += new EventHandler(this.DorderixButton2_Click);
            this.btnMain.BackColor = SystemColors.ButtonHighlight;
            this.btnMain.BorderBackColor = Color.FromArgb(0xc0, 0x9b, 0x9b);
            this.btnMain.BorderBackColorLeft = Color.FromArgb(0x49, 0x77, 240);
            this.btnMain.BorderMouseDownBackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnMain.BorderMouseDownBackColorLeft = Color.FromArgb(0x49, 0x77, 240);
            this.btnMain.BorderMouseOverBackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnMain.BorderMouseOverBackColorLeft = Color.FromArgb(0x49, 0x77, 240);
            this.btnMain.ButtonBackColor = Color.FromArgb(0x55, 0xa8, 0xe9);
            this.btnMain.ButtonBackColorLeft = Color.FromArgb(0x5f, 120, 0xf8);
            this.btnMain.ButtonBackColorLeftUnchoose = Color.FromArgb(0x55, 0xa8, 0xe9);
            this.btnMain.ButtonBackColorUnchoose = Color.FromArgb(0x5f, 120, 0xf8);
            this.btnMain.ButtonbackImage = Resources.phdd;
            this.btnMain.ButtonbackImageUnchoose = null;
            this.btnMain.ButtonImagePosition = new Point(8, 4);
            this.btnMain.ButtonImageSize = new Size(0x20, 0x20);
            this.btnMain.ButtonMouseDownBackColor = Color.FromArgb(0x55, 0xa8, 0xe9);
            this.btnMain.ButtonMouseDownBackColorLeft = Color.FromArgb(0x5f, 120, 0xf8);
            this.btnMain.ButtonMouseDownBackColorLeftUnchoose = Color.FromArgb(0x55, 0xa8, 0xe9);
            this.btnMain.ButtonMouseDownBackColorUnchoose = Color.FromArgb(0x5f, 120, 0xf8);
            this.btnMain.ButtonMouseDownImage = Resources.phdd;
            this.btnMain.ButtonMouseDownImageUnchoose = null;
            this.btnMain.ButtonMouseOverBackColor = Color.FromArgb(0x55, 0xa8, 0xe9);
            this.btnMain.ButtonMouseOverBackColorLeft = Color.FromArgb(0x5f, 120, 0xf8);
            this.btnMain.ButtonMouseOverBackColorLeftUnchoose = Color.FromArgb(0x55, 0xa8, 0xe9);
            this.btnMain.ButtonMouseOverBackColorUnchoose = Color.FromArgb(0x5f, 120, 0xf8);
            this.btnMain.ButtonMouseOverImage = Resources.phdd;
            this.btnMain.ButtonMouseOverImageUnchoose = null;
            this.btnMain.ColorThick = Color.FromArgb(0x80, 0x80, 0x80);
            this.btnMain.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnMain.ForBackColor = Color.White;
            this.btnMain.ForBackColorUnchoose = Color.White;
            this.btnMain.ForMouseDownBackColor = Color.White;
            this.btnMain.ForMouseDownBackColorUnchoose = Color.White;
            this.btnMain.ForMouseOverBackColor = Color.White;
            this.btnMain.ForMouseOverBackColorUnchoose = Color.White;
            this.btnMain.ForText = "未插入盘";
            this.btnMain.ForTextPosition = new Point(40, 10);
            this.btnMain.HasBorder = false;
            this.btnMain.HasThick = false;
            this.btnMain.IsChangingColor = true;
            this.btnMain.Ischoose = true;
            this.btnMain.IsLeftAlign = false;
            this.btnMain.IsRoundRect = true;
            this.btnMain.IsShowHoverHand = false;
            this.btnMain.Location = new Point(20, 0x90);
            this.btnMain.Margin = new Padding(3, 4, 3, 4);
            this.btnMain.MaxLineLenght = 0x17;
            this.btnMain.Name = "btnMain";
            this.btnMain.Radius = 8;
            this.btnMain.Size = new Size(160, 40);
            this.btnMain.TabIndex = 3;
            this.btnMain.MouseClick += new MouseEventHandler(this.BtnMain_MouseClick);
            this.loadingPanel1.Alpha = 0x7d;
            this.loadingPanel1.BackColor = Color.Black;
            this.loadingPanel1.Location = new Point(0x24, 0xe7);
            this.loadingPanel1.Name = "loadingPanel1";
            this.loadingPanel1.Size = new Size(10, 60);
            this.loadingPanel1.TabIndex = 7;
            this.loadingPanel1.Text = "loadingPanel1";
            this.loadingPanel1.Visible = false;
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(800, 600);
            base.Controls.Add(this.loadingPanel1);
            base.Controls.Add(this.dorderixButton2);
            base.Controls.Add(this.btnUpdate);
            base.Controls.Add(this.btnMain);
            base.Controls.Add(this.panel1);
            this.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ForeColor = Color.FromArgb(0x21, 0x2a, 0x52);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "DorderixMainForm";
            base.Padding = new Padding(0x17, 0x55, 0x17, 0x1c);
            this.Text = "RalviVan";
            base.Load += new EventHandler(this.DorderixMainForm_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Handler for DataInfoManager.LoginIn. BeginInvoke throws InvalidOperationException when
        /// the window handle does not exist; that exception is logged with class, method and line,
        /// and it is not rethrown.
        /// </summary>
        private void LoginInTip(object sender, EventArgs e)
        {
            try
            {
                base.BeginInvoke(new MethodInvoker(this.GetDevice));
            }
            catch (Exception exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + exception.Message, false, "business");
            }
        }

        /// <summary>
        /// Handler for DataInfoManager.LoginOut; it has the same guarded BeginInvoke pattern as
        /// LoginInTip and queues NoDevice.
        /// </summary>
        private void LoginOutTip(object sender, EventArgs e)
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到掉盘事件", false, "business");
                base.BeginInvoke(new MethodInvoker(this.NoDevice));
            }
            catch (Exception exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + exception.Message, false, "business");
            }
        }

        /// <summary>
        /// Fills the side band from x 0 to 200, starting at y 80, behind the tab buttons. The
        /// height uses base.Height, which is larger than needed, and the drawing is clipped to the
        /// form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 80, 200, base.Height);
            using (Brush brush = new SolidBrush(this.m_headBackColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// Counterpart of GetDevice. When switching, showNoDevice runs before Show, so the main
        /// page appears already in its no-device state. The empty string passed to setHomeBtn
        /// selects the no-device styling.
        /// </summary>
        private void NoDevice()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开启显示无设备页", false, "business");
            if (this.m_mainpage.Visible)
            {
                this.m_mainpage.showNoDevice();
            }
            else
            {
                this.btnMain.Ischoose = true;
                this.btnUpdate.Ischoose = false;
                this.m_mainpage.showNoDevice();
                this.m_mainpage.Show();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "隐藏更新页", false, "business");
                this.m_updatepage.Hide();
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "掉盘11111", false, "business");
            this.setHomeBtn("");
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "2222", false, "business");
            this.Refresh();
        }

        /// <summary>
        /// Both branches set the same fifteen properties, so switching between them leaves nothing
        /// behind from the previous state. With a null or empty type, the tab shows phddNo, the
        /// no-device colours and a localized tip, with the text at x 56 and the image at x 19.
        /// Otherwise it shows phdd, white text and deviceType as its label, back at the designer
        /// positions x 40 and x 8.
        /// </summary>
        private void setHomeBtn(string deviceType)
        {
            if (string.IsNullOrEmpty(deviceType))
            {
                this.btnMain.ButtonbackImage = Resources.phddNo;
                this.btnMain.ButtonMouseDownImage = Resources.phddNo;
                this.btnMain.ButtonMouseOverImage = Resources.phddNo;
                this.btnMain.ButtonBackColor = this.nodeviceBackColor;
                this.btnMain.ButtonMouseDownBackColor = this.nodeviceBackColor;
                this.btnMain.ButtonMouseOverBackColor = this.nodeviceBackColor;
                this.btnMain.ButtonMouseOverBackColorLeft = this.nodeviceBackColorLeft;
                this.btnMain.ButtonMouseDownBackColorLeft = this.nodeviceBackColorLeft;
                this.btnMain.ButtonBackColorLeft = this.nodeviceBackColorLeft;
                this.btnMain.ForMouseDownBackColor = this.nodeviceTestColor;
                this.btnMain.ForMouseOverBackColor = this.nodeviceTestColor;
                this.btnMain.ForBackColor = this.nodeviceTestColor;
                this.btnMain.MsgSet(LanguageResx.GetLanResx("nodeviceTip3"));
                this.btnMain.ForTextPosition = new Point(0x38, 10);
                this.btnMain.ButtonImagePosition = new Point(0x13, 4);
            }
            else
            {
                this.btnMain.ButtonbackImage = Resources.phdd;
                this.btnMain.ButtonMouseDownImage = Resources.phdd;
                this.btnMain.ButtonMouseOverImage = Resources.phdd;
                this.btnMain.ButtonBackColor = this.deviceBackColor;
                this.btnMain.ButtonMouseDownBackColor = this.deviceBackMouseDownColor;
                this.btnMain.ButtonMouseOverBackColor = this.deviceBackMouseHoverColor;
                this.btnMain.ButtonMouseOverBackColorLeft = this.deviceBackMouseHoverColorLeft;
                this.btnMain.ButtonMouseDownBackColorLeft = this.deviceBackMouseDownColorLeft;
                this.btnMain.ButtonBackColorLeft = this.deviceBackColorLeft;
                this.btnMain.ForMouseDownBackColor = Color.White;
                this.btnMain.ForMouseOverBackColor = Color.White;
                this.btnMain.ForBackColor = Color.White;
                this.btnMain.MsgSet(deviceType);
                this.btnMain.ForTextPosition = new Point(40, 10);
                this.btnMain.ButtonImagePosition = new Point(8, 4);
            }
        }

        private void ShowPanel(object sender, EventArgs e)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到显示事件", false, "business");
            base.BeginInvoke(new MethodInvoker(this.showpanelcontrol));
        }

        /// <summary>
        /// It moves to (0,0) and takes the full 800×600 client size, so the loading layer covers
        /// the whole form and blocks the controls beneath it while it is shown.
        /// </summary>
        private void showpanelcontrol()
        {
            this.loadingPanel1.Location = new Point(0, 0);
            this.loadingPanel1.Size = new Size(800, 600);
            this.loadingPanel1.ShowWaitingPanel();
        }
    }
}
