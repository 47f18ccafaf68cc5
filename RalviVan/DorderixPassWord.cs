/*
 * Builds a password entry control from a borderless multiline text box and two image buttons, and
 * paints its own underline or rounded border plus a red format-error message beside the text.
 * Every text change runs through OnTextChanged, which checks the text against a 4 to 12
 * letters-or-digits pattern, shows or hides the clear button, raises ChangeText and forces a
 * repaint. OnPaint reads that error flag and re-lays out the text box and clear button before
 * drawing the border. The nested DorderixTextBox draws its two placeholder strings straight onto
 * its window DC after native painting, and invalidates the parent so the outer border follows
 * focus and hover. The Tab and Enter keys are swallowed inside the box and raised as Tabpress and
 * Enterpress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing.Drawing2D;
namespace RalviVan
{
    /// <summary>
    /// Composite control: a borderless DorderixTextBox, a clear button and a show/hide button, with
    /// the border and format-error tip painted by this control. Buttons and text box are created in
    /// Load, not in the constructor, so btnclear and btneyes are null until Load has run.
    /// </summary>
    public class DorderixPassWord : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Public so a host can reach the clear button, which is shown only while the box holds
        /// text and is moved left while the error message is on screen.
        /// </summary>
        public DorderixButton btnclear;
        /// <summary>
        /// Toggles between masked and plain text through OnBtnEyesClick; its images follow the
        /// m_bisPassword state.
        /// </summary>
        public DorderixButton btneyes;
        /// <summary>
        /// Placeholder texts and fonts held by the outer control; Load copies them into baseTxtBox,
        /// and OnPaint copies the two texts again on every repaint, but the fonts reach the box
        /// only once, at Load.
        /// </summary>
        private string _emptyTextTip;
        private string _emptyTextTip2;
        private Font _emptytexttipfontFont;
        private Font _emptytexttipfontFont2;
        /// <summary>
        /// Designer container released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 编辑框尺寸
        /// </summary>
        [Category("编辑框")]
        [Description("编辑框尺寸")]
        public Size _TextSize
        {
            get
            {
                return m_textSize;
            }
            set
            {
                // Takes effect on the next repaint: OnPaint applies this size to the text box
                // whenever the text is not in error, while the error state forces 150x25 instead.
                m_textSize = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 密码错误
        /// </summary>
        private bool m_isErrorFormat = false;
        /// <summary>
        /// 编辑框
        /// </summary>
        public DorderixTextBox baseTxtBox = new DorderixTextBox();
        //类似TextBox 的Text属性的Change事件
        public event TextChangeHandle ChangeText;
        /// <summary>
        /// Both events receive the KeyPressEventArgs from OnKeyPress, passed as EventArgs; the key
        /// itself is always marked handled, so handlers get the notice but no character reaches the
        /// box.
        /// </summary>
        public event TextChangeHandle Enterpress;
        public event TextChangeHandle Tabpress;

        /// <summary>
        /// Copied once, at Load, into the text box's public m_EmptyTextTipColor field, so a later
        /// change here repaints the outer control but does not recolour the placeholder.
        /// </summary>
        private Color _emptyTextTipColor = Color.DarkGray;
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("边框颜色")]
        [Description("使能时边框颜色")]
        public Color _BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                // Used for the border whenever the control is enabled and the text is not in
                // error.
                _borderColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("边框颜色")]
        [Description("禁用时边框颜色")]
        public Color _UnableBorderColor
        {
            get
            {
                return _unableborderColor;
            }
            set
            {
                // Chosen in OnPaint when Enabled is false, and that path also clears the text.
                _unableborderColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("边框颜色")]
        [Description("密码错误时边框颜色")]
        public Color _ErrorBorderColor
        {
            get
            {
                return m_errorborderColor;
            }
            set
            {
                // Chosen in OnPaint while m_isErrorFormat is true, meaning the text failed the 4
                // to 12 letters-or-digits check.
                m_errorborderColor = value;

                Invalidate();
            }
        }
        /// <summary>
        /// 边框圆角大小
        /// </summary>
        [Category("圆角大小")]
        public int Radius { get { return _radius; } set { _radius = value; Invalidate(); } }
        /// <summary>
        /// 提示文本 提示文本
        /// </summary>
        [Category("提示文本")]
        [Description("当Text属性为空时编辑框内出现的提示文本")]
        public string EmptyTextTip
        {
            get
            {
                return _emptyTextTip;
            }
            set
            {
                // The equality check skips a repaint when the same text is assigned again; OnPaint
                // then pushes the new value into baseTxtBox.EmptyTextTip.
                if (_emptyTextTip != value)
                {
                    _emptyTextTip = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 提示文本 提示文本
        /// </summary>
        [Category("提示文本")]
        [Description("当Text属性为空时编辑框内出现的提示文本2")]
        public string EmptyTextTip2
        {
            get
            {
                return _emptyTextTip2;
            }
            set
            {
                // Drawn by the text box to the right of the first placeholder, and only when the
                // first one is non-empty as well.
                if (_emptyTextTip2 != value)
                {
                    _emptyTextTip2 = value;
                    Invalidate();
                }
            }
        }
        [Category("提示文本")]
        [Description("提示文本字体")]
        public Font EmptyTextTipFont
        {
            get
            {
                return _emptytexttipfontFont;
            }
            set
            {
                // Used by the text box to measure and draw the first placeholder; it reaches the
                // box only through the copy made in Load.
                if (_emptytexttipfontFont != value)
                {
                    _emptytexttipfontFont = value;
                    Invalidate();
                }
            }
        }

        [Category("提示文本")]
        [Description("提示文本字体")]
        public Font EmptyTextTipFont2
        {
            get
            {
                return _emptytexttipfontFont2;
            }
            set
            {
                // Font for the second placeholder, copied into the text box once in Load.
                if (_emptytexttipfontFont2 != value)
                {
                    _emptytexttipfontFont2 = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 提示文字位置
        /// </summary>
        [Category("提示文本")]
        [Description("提示文本位置")]
        public Point EmptyTextTipLocation
        {
            get
            {
                return _emptytexttipfontLocation;
            }
            set
            {
                // Placed in window coordinates of the text box; the default (0,4) overrides the
                // nested box's own default of (0,13) when Load copies it.
                if (_emptytexttipfontLocation != value)
                {
                    _emptytexttipfontLocation = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// False draws a 2-pixel bottom line; true draws a 1-pixel rounded outline using Radius.
        /// </summary>
        private bool _isRoundRect = false;
        [Category("是否是圆角")]
        public bool IsRoundRect
        {
            get
            {
                return _isRoundRect;
            }
            set
            {
                // OnPaint checks this flag on every repaint, so switching it changes the border
                // style at once.
                _isRoundRect = value;
                Invalidate();
            }
        }
        [Category("提示文本")]
        [Description("提示文本颜色")]
        public Color EmptyTextTipColor
        {
            get
            {
                return _emptyTextTipColor;
            }
            set
            {
                // Skips the repaint when the colour is unchanged.
                if (_emptyTextTipColor != value)
                {
                    _emptyTextTipColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Defaults: a 300x30 text area and pale grey border colours for the enabled, disabled and
        /// error states, with corner radius 3.
        /// </summary>
        private Size m_textSize = new Size(300, 30);
        private Color _borderColor = Color.FromArgb(234, 235, 240);
        private Color _unableborderColor = Color.FromArgb(192, 192, 192);
        private Color m_errorborderColor = Color.FromArgb(216, 216, 216);
        private int _radius = 3;
        /// <summary>
        /// Default placeholder origin inside the text box's window, passed on in Load.
        /// </summary>
        private Point _emptytexttipfontLocation = new Point(0, 4);

        /// <summary>
        /// Builds only the outer control; the text box is added and the buttons are created later,
        /// when Load runs.
        /// </summary>
        public DorderixPassWord()
        {
            InitializeComponent();

            // Must be set before the next line, because WinForms rejects a BackColor with alpha
            // below 255 on a control that lacks SupportsTransparentBackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.FromArgb(0, 0, 0, 0);//透明
        }

        /// <summary>
        /// 获取Textbox的text
        /// </summary>
        /// <returns></returns>
        public string GetText()
        {
            // Falls back to an empty string, so callers always get a non-null value.
            if (baseTxtBox.Text != null)
            {
                return baseTxtBox.Text;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 设置textbox的text
        /// </summary>
        /// <param name="strText"></param>
        public void SetText(string strText)
        {
            // Null and empty both become "", and either way the assignment fires TextChanged,
            // which runs OnTextChanged's validation and repaint.
            if (string.IsNullOrEmpty(strText))
            {
                baseTxtBox.Text = "";
            }
            else
                baseTxtBox.Text = strText;
        }
        /// <summary>
        /// Set true by the Enter event and false by Leave.
        /// </summary>
        bool isFouced = false;
        /// <summary>
        /// Wired up in InitializeComponent; it configures and adds the text box, then creates and
        /// adds both buttons, so anything that touches btnclear or btneyes must run after Load.
        /// </summary>
        private void DorderixPassWord_Load(object sender, EventArgs e)
        {
            // Switch to owner drawing with double buffering so the border and error text painted
            // in OnPaint do not flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            baseTxtBox.Font = this.Font;
            baseTxtBox.EmptyTextTip = _emptyTextTip;
            baseTxtBox.EmptyTextTip2 = _emptyTextTip2;
            baseTxtBox.m_EmptyTextTipColor = EmptyTextTipColor;
            // The box has no border of its own, since the outer control paints one.
            baseTxtBox.BorderStyle = BorderStyle.None;
            // Multiline together with AutoSize false lets the box take the 30-pixel height from
            // m_textSize; Enter would add a new line here, which OnKeyPress suppresses.
            baseTxtBox.Multiline = true;
            // Starts masked, matching m_bisPassword set to true further down.
            baseTxtBox.PasswordChar = '●';
            // Matches the upper limit of 12 in the OnTextChanged pattern, so the error state can
            // only come from length under 4 or a character outside A-Z, a-z and 0-9.
            baseTxtBox.MaxLength = 12;
            baseTxtBox.EmptyTextTipFont = _emptytexttipfontFont;
            baseTxtBox.EmptyTextTipFont2 = _emptytexttipfontFont2;
            baseTxtBox.EmptyTextTipLocation = _emptytexttipfontLocation;
            // The box sits 15 pixels down inside the 50-pixel-high control, leaving room above the
            // line drawn at the bottom.
            baseTxtBox.Location = new Point(0, 15);

            baseTxtBox.AutoSize = false;
            baseTxtBox.Margin = new Padding(0, 0, 0, 0);
            baseTxtBox.Size = m_textSize;
            // Lets Tab reach the box as a key press instead of moving focus, so OnKeyPress can
            // swallow it and raise Tabpress.
            baseTxtBox.AcceptsTab = true;
            // Every change of baseTxtBox.Text, including those from SetText, OnBtnClearClick and
            // the disabled path in OnPaint, runs through OnTextChanged.
            baseTxtBox.TextChanged += new EventHandler(this.OnTextChanged);
            baseTxtBox.KeyPress += new KeyPressEventHandler(OnKeyPress);
            Controls.Add(baseTxtBox);

            btnclear = new DorderixButton();
            btnclear.ForText = "";
            btnclear.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // The same image serves as the normal, hover and pressed look, so the clear button
            // gives no visual click feedback.
            btnclear.ButtonbackImage = RalviVan.Properties.Resources.clearpsw;
            btnclear.ButtonImagePosition = new System.Drawing.Point(10, 10);
            btnclear.ButtonImageSize = new System.Drawing.Size(12, 12);
            btnclear.ButtonMouseDownImage = RalviVan.Properties.Resources.clearpsw;
            btnclear.ButtonMouseOverImage = RalviVan.Properties.Resources.clearpsw;
            btnclear.ColorThick = System.Drawing.Color.FromArgb(((int)(((byte)(128)))),
                ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            btnclear.EnableBackColor = System.Drawing.Color.White;
            btnclear.EnableImage = null;
            btnclear.ButtonBackColor = System.Drawing.Color.White;
            btnclear.ButtonMouseDownBackColor = System.Drawing.Color.White;
            btnclear.ButtonMouseOverBackColor = System.Drawing.Color.White;
            btnclear.ForBackColor = System.Drawing.Color.White;
            btnclear.ForMouseDownBackColor = System.Drawing.Color.White;
            btnclear.ForMouseOverBackColor = System.Drawing.Color.White;
            btnclear.ForTextPosition = new System.Drawing.Point(35, 7);
            btnclear.HasBorder = false;
            btnclear.HasThick = false;
            btnclear.Highlight = false;
            btnclear.IsChangingColor = false;
            btnclear.IsRoundRect = false;
            btnclear.Name = "btnclear";
            btnclear.Radius = 3;
            // Default position for text without an error, and the same point OnPaint restores;
            // with the default width of 436 its right edge is at 389, left of the eye button.
            btnclear.Location = new System.Drawing.Point(357, 7);
            btnclear.Size = new System.Drawing.Size(32, 32);
            btnclear.TabIndex = 4;
            btnclear.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnClearClick);
            Controls.Add(btnclear);
            // Hidden until OnTextChanged sees non-empty text.
            btnclear.Visible = false;
            // Initial state for OnBtnEyesClick: true means the text is currently masked.
            m_bisPassword = true;
            btneyes = new DorderixButton();
            btneyes.ForText = "";
            btneyes.ButtonbackImage = RalviVan.Properties.Resources.eyeNo;
            btneyes.ButtonMouseOverImage = RalviVan.Properties.Resources.eyeHover;
            btneyes.ButtonMouseDownImage = RalviVan.Properties.Resources.eyeNo;
            btneyes.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btneyes.ButtonImagePosition = new System.Drawing.Point(0, 0);
            btneyes.ButtonImageSize = new System.Drawing.Size(32, 32);
            btneyes.EnableBackColor = System.Drawing.Color.White;
            btneyes.Size = new System.Drawing.Size(32, 32);
            btneyes.ColorThick = System.Drawing.Color.FromArgb(((int)(((byte)(128)))),
                ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            btneyes.ButtonBackColor = Color.Black;
            btneyes.ButtonMouseDownBackColor = System.Drawing.Color.White;
            btneyes.ButtonMouseOverBackColor = System.Drawing.Color.White;
            btneyes.ForBackColor = System.Drawing.Color.White;
            btneyes.ForMouseDownBackColor = System.Drawing.Color.White;
            btneyes.ForMouseOverBackColor = System.Drawing.Color.White;
            btneyes.ForTextPosition = new System.Drawing.Point(35, 7);
            btneyes.HasBorder = false;
            btneyes.HasThick = false;
            btneyes.Highlight = false;
            btneyes.IsChangingColor = false;
            btneyes.IsRoundRect = false;
            btneyes.Name = "btneye";
            btneyes.Radius = 3;
            // Width is read once here, so with the default width of 436 the eye button lands at x
            // 404, and a later resize does not move it.
            btneyes.Location = new System.Drawing.Point(Width - 32, 7);
            btneyes.TabIndex = 4;
            // Clicks alternate between the masked and plain states via OnBtnEyesClick.
            btneyes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnEyesClick);
            Controls.Add(btneyes);
            btneyes.Visible = true;
        }
        private void OnKeyPress(Object sender, KeyPressEventArgs e)
        {
            // Tab is marked handled before the event is raised, so even a subscriber that throws
            // cannot let a tab character into the box.
            if ('\t' == e.KeyChar)//tab 键
            {
                e.Handled = true;
                if (Tabpress != null)
                {
                    this.Tabpress(sender, e);
                }
            }
            else if ('\r' == e.KeyChar)//回车键
            {
                // Enter is marked handled after Tabpress-style notification; without this the
                // multiline box would insert a line break.
                if (Enterpress != null)
                {
                    this.Enterpress(sender, e);
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// 绘制控件框线
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Runs on every repaint and carries side effects: it pushes the placeholder texts into
            // the box, clears the text when disabled, and resizes and moves the box and clear
            // button according to the error flag.
            base.OnPaint(e);
            baseTxtBox.EmptyTextTip = _emptyTextTip;
            baseTxtBox.EmptyTextTip2 = _emptyTextTip2;
            Color _drawcolor;
            if (!Enabled)
            {
                _drawcolor = _unableborderColor;
                // Clearing the text fires TextChanged, which calls OnTextChanged and its Refresh
                // while this paint is still in progress.
                baseTxtBox.Text = "";//设置为不可用时清空控件的文本内容
                baseTxtBox.BackColor = Color.White;
            }
            else
            {
                {
                    // Error layout: the box shrinks to 150x25, the error string is right-aligned 5
                    // pixels left of the eye button, and the clear button moves 5 pixels further
                    // left of it.
                    if (m_isErrorFormat)
                    {
                        baseTxtBox.Size = new System.Drawing.Size(150, 25);
                        _drawcolor = m_errorborderColor;

                        // The message text comes from the language resource key pswTip15, so its
                        // width, and therefore the layout below, depends on the current language.
                        string s = LanguageResx.GetLanResx("pswTip15");
                        System.Drawing.Font l_ErrTipFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular,
                            System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        System.Drawing.Color _ErrTipColor = Color.FromArgb(255, 119, 119);
                        System.Drawing.SolidBrush _ErrTipColorBrush = new SolidBrush(_ErrTipColor);
                        // Example with Width 436 and a measured width of 100: the message starts
                        // at x 436-32-5-100 = 299, y 13, and the clear button at 299-5-32 = 262, y
                        // 7.
                        Size errCountSize = System.Windows.Forms.TextRenderer.MeasureText(s, l_ErrTipFont);
                        e.Graphics.DrawString(s, l_ErrTipFont, _ErrTipColorBrush, new Point(this.Width - 32 - 5 - errCountSize.Width, 13));
                        btnclear.Location = new System.Drawing.Point(this.Width - 32 - 5 - errCountSize.Width - 5 - 32, 7);
                        // Font and brush are created on every paint, so they are disposed here
                        // once drawing ends.
                        l_ErrTipFont.Dispose();
                        _ErrTipColorBrush.Dispose();
                    }
                    else
                    {
                        // No error: restore the configured size and the fixed clear-button
                        // position at x 357.
                        baseTxtBox.Size = m_textSize;
                        _drawcolor = _borderColor;
                        btnclear.Location = new System.Drawing.Point(357, 7);
                    }
                }
            }
            if (IsRoundRect)
            {
                using (Pen pen = new Pen(_drawcolor))
                {
                    // Width-1 and Height-1 keep the right and bottom edges of the outline inside
                    // the client area; a full Width or Height would draw them one pixel outside.
                    DrawRoundRectangle(e.Graphics, pen, new Rectangle(0, 0, Width - 1, Height - 1), _radius);
                }
            }
            else
            {
                Point p1 = new Point(0, Height - 1);
                // The line always ends at x 436, the default width, regardless of the control's
                // actual Width; the 2-pixel pen sits on the last row.
                Point p2 = new Point(436, Height - 1);
                using (Pen pen = new Pen(_drawcolor, 2))
                {
                    e.Graphics.DrawLine(pen, p1, p2);
                }
            }
        }

        /// <summary>
        /// Builds the outline with DataInfoManager.CreateRoundedRectanglePath and disposes the path
        /// once it is drawn.
        /// </summary>
        public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle rect, int cornerRadius)
        {
            using (GraphicsPath path = DataInfoManager.CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Fill counterpart of DrawRoundRectangle, using the same path builder and disposing the
        /// path the same way.
        /// </summary>
        public static void FillRoundRectangle(Graphics g, Brush brush, Rectangle rect, int cornerRadius)
        {
            using (GraphicsPath path = DataInfoManager.CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.FillPath(brush, path);
            }
        }
        /// <summary>
        /// Static, so one pair of flags is shared by every instance of this control. The nested
        /// DorderixTextBox writes them as well.
        /// </summary>
        public static bool m_bMouseDown = false;
        /// <summary>
        /// Set by both the outer control and the nested text box; no code here reads it or
        /// m_bMouseDown for drawing.
        /// </summary>
        public static bool m_bMouseMove = false;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only records that the pointer is over the control; it does not trigger a repaint.
            m_bMouseMove = true;
            base.OnMouseMove(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_bMouseDown = true;
            // Refresh paints right away, not on the next idle pass like Invalidate.
            this.Refresh();
            base.OnMouseDown(e);
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            // MouseLeave also fires when the pointer moves onto a child control such as the text
            // box, so the flag is cleared only when the pointer has really left the control's
            // screen rectangle.
            if (!this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
            {
                m_bMouseMove = false;
            }
            {
                // Repaints whether or not the pointer actually left.
                this.Invalidate();
            }
            base.OnMouseLeave(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseMove = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// True while the text is masked; set in Load and flipped by OnBtnEyesClick.
        /// </summary>
        public bool m_bisPassword;

        /// <summary>
        /// 控件内删除按钮事件
        /// </summary>
        public void OnBtnClearClick(object sender, MouseEventArgs e)
        {
            // Assigning "" fires TextChanged, so OnTextChanged also hides the clear button and
            // raises ChangeText.
            baseTxtBox.Text = "";
            // The error is cleared here as well, so the Refresh below redraws with the normal
            // layout.
            m_isErrorFormat = false;
            this.Refresh();
        }
        //控件内显示或者隐藏密码事件
        public void OnBtnEyesClick(object sender, MouseEventArgs e)
        {
            if (m_bisPassword)//如果现在是密码形式显示 去掉密码显示方式
            {
                // PasswordChar 0 turns masking off and shows the plain text.
                baseTxtBox.PasswordChar = (char)0;
                btneyes.ButtonbackImage = RalviVan.Properties.Resources.eyeYes;
                btneyes.ButtonMouseOverImage = RalviVan.Properties.Resources.eyeHover;
                btneyes.ButtonMouseDownImage = RalviVan.Properties.Resources.eyeYes;
                m_bisPassword = false;
            }
            else//如果现在不是是密码形式显示，转换为密码显示形式
            {
                // Masks again with the same character set in Load.
                baseTxtBox.PasswordChar = '●';
                btneyes.ButtonbackImage = RalviVan.Properties.Resources.eyeNo;
                btneyes.ButtonMouseOverImage = RalviVan.Properties.Resources.eyeHover;
                btneyes.ButtonMouseDownImage = RalviVan.Properties.Resources.eyeNo;
                m_bisPassword = true;
            }
        }
        //Textbox发生变化的事件
        public void OnTextChanged(object sender, EventArgs e)
        {
            // Empty text is never an error, so a cleared box shows the normal border.
            if (string.IsNullOrEmpty(baseTxtBox.Text))
            {
                m_isErrorFormat = false;
            }
            else
            {
                // Accepts 4 to 12 ASCII letters or digits: "abc1" passes, while "abc" (too short)
                // and "ab_c1" (underscore) set the error flag.
                if (Regex.IsMatch(baseTxtBox.Text, @"^[A-Za-z0-9]{4,12}$"))
                {
                    m_isErrorFormat = false;
                }
                else
                {
                    m_isErrorFormat = true;
                }
            }
            // Visibility follows only emptiness, not validity, so invalid text still offers the
            // clear button.
            if (!string.IsNullOrEmpty(baseTxtBox.Text))
            {
                btnclear.Visible = true;
            }
            else
            {
                btnclear.Visible = false;
            }
            // ChangeText is raised after the error flag is updated but before the repaint, so
            // handlers see the new flag with the old layout still on screen.
            if (ChangeText != null)
            {
                ChangeText(sender, e);
            }
            // Synchronous repaint so OnPaint applies the new error layout at once.
            this.Refresh();
        }

        private void DorderixPassWord_Enter(object sender, EventArgs e)
        {
            isFouced = true;
        }

        private void DorderixPassWord_Leave(object sender, EventArgs e)
        {
            isFouced = false;
        }
        /// <summary>
        /// Sets the default size to 436x50, which the fixed positions in Load and OnPaint are built
        /// around, and hooks the Load, Enter and Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DorderixPassWord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DorderixPassWord";
            this.Size = new System.Drawing.Size(436, 50);
            this.Load += new System.EventHandler(this.DorderixPassWord_Load);
            this.Enter += new System.EventHandler(this.DorderixPassWord_Enter);
            this.Leave += new System.EventHandler(this.DorderixPassWord_Leave);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Standard designer disposal; child controls added in Load are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// TextBox that paints placeholder text over its own window after native painting and
        /// invalidates its parent on focus and mouse changes so the outer border and layout are
        /// redrawn.
        /// </summary>
        public class DorderixTextBox : TextBox
        {
            #region 属性

            /// <summary>
            /// 获取或设置EmptyTextTip的文本
            /// 说明：
            /// 当Text属性为空时(文本框为空时)，显示此属性设置的文本
            /// 默认为：空字符串
            /// </summary>
            [Category("外观")]
            [Description("当Text属性为空时编辑框内出现的提示文本")]
            public string EmptyTextTip
            {
                // The outer control sets this on every OnPaint; the equality check keeps that from
                // re-invalidating the box each time.
                get
                {
                    return m_EmptyTextTip;
                }
                set
                {
                    if (m_EmptyTextTip != value)
                    {
                        m_EmptyTextTip = value;
                        Invalidate();
                    }
                }
            }
            /// <summary>
            ///  提示文本 提示文本
            /// </summary>
            [Category("提示文本")]
            [Description("当Text属性为空时编辑框内出现的提示文本2")]
            public string EmptyTextTip2
            {
                get
                {
                    return m_EmptyTextTip2;
                }
                set
                {
                    if (m_EmptyTextTip2 != value)
                    {
                        m_EmptyTextTip2 = value;
                        Invalidate();
                    }
                }
            }
            /// <summary>
            /// 获取或设置EmptyTextTip的颜色
            /// </summary>
            [Description("获取或设置EmptyTextTip的颜色")]
            public Color EmptyTextTipColor
            {
                get
                {
                    return m_EmptyTextTipColor;
                }
                set
                {
                    // The outer control writes the m_EmptyTextTipColor field directly in Load,
                    // skipping this setter and its Invalidate.
                    if (m_EmptyTextTipColor != value)
                    {
                        m_EmptyTextTipColor = value;
                        this.Invalidate();
                    }
                }
            }
            /// <summary>
            /// 获取或设置EmptyTextTip的字体
            /// 说明：
            /// EmptyTextTip显示文字的时候采用的字体
            /// 默认为：控件的Font属性的值
            /// </summary>
            [Category("行为")]
            [Description("获取或设置EmptyTextTip的字体")]
            public Font EmptyTextTipFont
            {
                get
                {
                    return m_EmptyTextTipFont;
                }
                set
                {
                    // A null font here goes straight to TextRenderer in WndProc, which then uses
                    // its own default font.
                    if (m_EmptyTextTipFont != value)
                    {
                        m_EmptyTextTipFont = value;
                        this.Invalidate();
                    }
                }
            }
            /// <summary>
            /// 获取或设置EmptyTextTip的字体
            /// 说明：
            /// EmptyTextTip显示文字的时候采用的字体
            /// 默认为：控件的Font属性的值
            /// </summary>
            [Category("行为")]
            [Description("获取或设置EmptyTextTip的字体")]
            public Font EmptyTextTipFont2
            {
                get
                {
                    return m_EmptyTextTipFont2;
                }
                set
                {
                    if (m_EmptyTextTipFont2 != value)
                    {
                        m_EmptyTextTipFont2 = value;
                        this.Invalidate();
                    }
                }
            }
            /// <summary>
            /// 获取或设置EmptyTextTip的位置
            /// </summary>
            [Category("行为")]
            [Description("获取或设置EmptyTextTip的位置")]
            public Point EmptyTextTipLocation
            {
                get
                {
                    return m_EmptyTextTipLocation;
                }
                set
                {
                    // Window coordinates, since WndProc draws through GetWindowDC; the second
                    // placeholder is placed relative to this point.
                    if (m_EmptyTextTipLocation != value)
                    {
                        m_EmptyTextTipLocation = value;
                        this.Invalidate();
                    }
                }
            }
            /// <summary>
            /// 获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效
            /// </summary>
            [Category("行为")]
            [Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效")]
            [DefaultValue(true)]
            public bool HotTrack
            {
                // When false, WndProc skips both the focus colour and the placeholder drawing, and
                // focus changes no longer repaint.
                get
                {
                    return _HotTrack;
                }
                set
                {
                    _HotTrack = value;
                    this.Invalidate();
                }
            }
            /// <summary>
            /// 获得或设置控件的边框颜色
            /// </summary>
            [Category("外观")]
            [Description("获得或设置控件的边框颜色")]
            [DefaultValue(typeof(System.Drawing.Color), "#A7A6AA")]
            public Color BorderColor
            {
                get
                {
                    return _BorderColor;
                }
                set
                {
                    _BorderColor = value;
                    this.Invalidate();
                }
            }
            /// <summary>
            /// 获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效
            /// </summary>
            [Category("外观")]
            [Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效")]
            [DefaultValue(typeof(System.Drawing.Color), "#335EA8")]
            public Color HotColor
            {
                get
                {
                    return _HotColor;
                }
                set
                {
                    _HotColor = value;
                    this.Invalidate();
                }
            }
            /// <summary>
            /// Stored only; none of the shown input handling consults it.
            /// </summary>
            public bool IsOnlyNumber
            {
                get
                {
                    return _IsOnlyNumber;
                }
                set
                {
                    _IsOnlyNumber = value;
                }
            }
            #endregion

            #region 字段

            private string m_EmptyTextTip;
            private bool _HotTrack = true;
            private Color _BorderColor = Color.FromArgb(167, 166, 170);
            private Color _HotColor = Color.Black;
            private bool _IsOnlyNumber = false;
            public Color m_EmptyTextTipColor = Color.DarkGray;
            private Font m_EmptyTextTipFont;
            private Font m_EmptyTextTipFont2;
            private string m_EmptyTextTip2;
            /// <summary>
            /// Default placeholder origin, overwritten in Load with the outer control's value.
            /// </summary>
            private Point m_EmptyTextTipLocation = new Point(0, 13);
            #endregion
            #region 虚方法
            protected override void OnMouseEnter(System.EventArgs e)
            {
                m_bMouseMove = true;
                if (_HotTrack == true)
                {
                    Invalidate();
                    // Invalidating the parent lets the outer control repaint its border on hover.
                    Parent.Invalidate();
                }
                base.OnMouseEnter(e);
            }

            protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
            {
                m_bMouseMove = true;
                // Invalidates the parent on every mouse move, not only when HotTrack is on.
                Parent.Invalidate();
                base.OnMouseMove(e);
            }

            protected override void OnMouseLeave(System.EventArgs e)
            {
                m_bMouseMove = false;

                if (_HotTrack == true)
                {
                    Invalidate();
                }
                base.OnMouseLeave(e);
            }

            protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Only the left button counts as a press.
                    m_bMouseDown = true;
                    Invalidate();
                    Parent.Invalidate();
                }
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // After a left release the shared flags follow the release point: inside the
                    // box both become true, outside both false.
                    if (ClientRectangle.Contains(e.Location))
                    {
                        m_bMouseDown = true;
                        m_bMouseMove = true;
                    }
                    else
                    {
                        m_bMouseDown = false;
                        m_bMouseMove = false;
                    }
                }

                // Both repaints run for every button, not only the left one.
                Parent.Invalidate();

                Invalidate();

                base.OnMouseUp(e);
            }

            protected override void OnGotFocus(System.EventArgs e)
            {
                if (_HotTrack == true)
                {
                    // Focus is treated like a press, so gaining focus sets the same shared flag as
                    // clicking.
                    m_bMouseDown = true;
                    Invalidate();
                    Parent.Invalidate();
                }
                base.OnGotFocus(e);
            }

            protected override void OnLostFocus(System.EventArgs e)
            {
                // Clears both shared flags and repaints the box and its parent when focus leaves.
                if (_HotTrack == true)
                {
                    m_bMouseDown = false;
                    m_bMouseMove = false;
                    Invalidate();
                    Parent.Invalidate();
                }
                base.OnLostFocus(e);
            }
            /// <summary>
            /// Lets the base class paint first, then draws on top of the result; drawing earlier
            /// would be painted over by the native text box.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                Font fontUse = Font;
                base.WndProc(ref m);
                // Handles both the paint message and the colour request the edit control sends
                // before drawing, so the placeholder is redrawn whenever the native control
                // repaints.
                if ((m.Msg == 0x000F) || (m.Msg == 0x0133))//WM_PAINT / WM_CTLCOLOREDIT
                {
                    IntPtr hWnd = m.HWnd;
                    // The window DC covers the whole window, so coordinates start at its outer
                    // corner; if the DC cannot be obtained nothing is drawn and nothing needs
                    // releasing.
                    IntPtr hdc = WinApi.GetWindowDC(hWnd);
                    if (IntPtr.Zero == hdc)
                    {
                        return;
                    }
                    Graphics g = Graphics.FromHdc(hdc);
                    Pen pen = new Pen(_BorderColor, 1.0f);

                    if (_HotTrack)
                    {
                        // Keeps m_bMouseDown in step with focus on every repaint; an unfocused box
                        // also invalidates its parent so the outer control redraws.
                        if (Focused)
                        {
                            m_bMouseDown = true;
                            pen.Color = _HotColor;
                        }
                        else
                        {
                            m_bMouseDown = false;
                            Parent.Invalidate();
                        }
                        // The placeholder appears only when the box is empty, and it is drawn even
                        // while the box is focused.
                        if (Text.Length == 0 && !string.IsNullOrEmpty(EmptyTextTip))//文本框没内容 且需要显示提示文本
                        {
                            TextRenderer.DrawText(g, EmptyTextTip, m_EmptyTextTipFont, m_EmptyTextTipLocation, EmptyTextTipColor);
                            if (!string.IsNullOrEmpty(m_EmptyTextTip2))
                            {
                                Size tip1size = System.Windows.Forms.TextRenderer.MeasureText(EmptyTextTip, m_EmptyTextTipFont);
                                // The second string sits 5 pixels right of the first and 2 pixels
                                // lower: with origin (0,13) and a first string measuring 80 wide,
                                // it is drawn at (85,15).
                                Point tip2location = new Point(m_EmptyTextTipLocation.X + tip1size.Width + 5, m_EmptyTextTipLocation.Y + 2);
                                TextRenderer.DrawText(g, m_EmptyTextTip2, m_EmptyTextTipFont2, tip2location, EmptyTextTipColor);
                            }
                        }
                    }
                    // The pen and Graphics are disposed before the DC goes back with ReleaseDC,
                    // keeping the acquire and release in matching order.
                    pen.Dispose();
                    m.Result = IntPtr.Zero;
                    g.Dispose();
                    WinApi.ReleaseDC(m.HWnd, hdc);
                }
            }

            /// <summary>
            /// These three overrides only forward to TextBox; focus-driven repainting is done in
            /// OnGotFocus, OnLostFocus and WndProc.
            /// </summary>
            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
            }
            protected override void OnEnter(EventArgs e)
            {
                base.OnEnter(e);
            }
            protected override void OnLeave(EventArgs e)
            {
                base.OnLeave(e);
            }
            #endregion
        }

        /// <summary>
        /// 控件用到的委托
        /// </summary>
        public delegate void TextChangeHandle(object sender, EventArgs e);
    }
}
