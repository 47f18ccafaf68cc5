/*
 * Shows a modal, top-most message box with word-wrapped text, an optional caption and icon, and
 * one or two styled buttons, and returns the user's choice. Each static ShowWarningMessageBox
 * overload builds a form, sets the wrap width and the position, stores the text and button set
 * through SetMessageBox, then blocks in ShowDialog. Layout happens in OnPaint: GettextHeight wraps
 * the text to measure its height, the form is resized to fit, Drawtext wraps and draws the same
 * lines, and AddButton places the buttons. A button click maps the button set to a
 * DorderixDialogResult in m_dorderixDialogRet and closes the form. The overload then returns that
 * value through GetMessageBoxResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalviVan.Properties;

namespace RalviVan
{
    public partial class DorderixMessageBox : DorderixBaseMessageBoxForm
    {
        #region 变量定义
        /// <summary>
        /// The button set stored by SetMessageBox; OnPaint, AddButton and both click handlers
        /// branch on it.
        /// </summary>
        private DorderixMessageBoxButtons m_dorderixMessagebutton;
        private string m_strCaption = "";
        private string m_strContentText = "";
        private Image m_MessageBoxImage = null;
        /// <summary>
        /// Widest a text line may measure before it wraps. It is public so the static overloads can
        /// lower it to 245 or 250 when DataInfoManager.isChinese() is false, or replace it with a
        /// caller's width. It is read only while painting, so it must be set before ShowDialog.
        /// </summary>
        public int m_nTextMaxWidth = 292;

        //确定/是按钮->DorderixButton
        private DorderixButton messageButtonOKOrYesOrRetry = new DorderixButton();
        //取消/否按钮->DorderixButton
        private DorderixButton messageButtonCancelOrNo = new DorderixButton();
        //忽略按钮->DorderixButton
        private DorderixButton messageButtonAbort = new DorderixButton();


        /// <summary>
        /// Set by GettextHeight and Drawtext on each paint and read to size the form and place the
        /// icon. m_nTextWidth holds the measured width of single-line text, or m_nTextMaxWidth once
        /// the text wraps.
        /// </summary>
        private int m_nTextHeight = 0;
        private int m_nTextWidth = 0;
        /// <summary>
        /// Stays Cancel unless a click handler overwrites it, so closing through OnAbortClick, or
        /// in any way that skips the handlers, returns Cancel.
        /// </summary>
        private DorderixDialogResult m_dorderixDialogRet = DorderixDialogResult.Cancel;
        private DateTime m_startTime = DateTime.Now;
        /// <summary>
        /// Confirm-button text colours for the normal, pressed and hover states. The no* trio does
        /// the same for the cancel button, and linecolor draws the divider between the two buttons.
        /// </summary>
        private Color oktextcolor = Color.FromArgb(81, 163, 255);
        private Color oktextcolordown = Color.FromArgb(21, 135, 213);
        private Color oktextcolorhover = Color.FromArgb(56, 160, 230);
        private Color notextcolor = Color.FromArgb(145, 155, 176);
        private Color notextcolordown = Color.FromArgb(98, 106, 125);
        private Color notextcolorhover = Color.FromArgb(122, 132, 152);
        private Color linecolor = Color.FromArgb(184, 190, 206);
        private Color btBackColor = Color.White;

        #endregion

        #region 构造和析构
        /// <summary>
        /// Styles both buttons and wires their clicks, but adds neither to the form, because
        /// AddButton adds them while painting. The static overloads read the 300 by 180 size set
        /// here when they decide where to place the box, since OnPaint only resizes it once it is
        /// shown.
        /// </summary>
        public DorderixMessageBox()
        {
            InitializeComponent();
            Size = new System.Drawing.Size(300, 180);
            ShowIcon = true;

            //确认/是按钮 样式
            messageButtonOKOrYesOrRetry.BackColor = btBackColor;
            // Border and button backgrounds are white in every state, like the form, so only the
            // text colour (ForBackColor and its pressed and hover forms) shows the button's state.
            messageButtonOKOrYesOrRetry.BorderBackColor = btBackColor;
            messageButtonOKOrYesOrRetry.BorderMouseDownBackColor = btBackColor;
            messageButtonOKOrYesOrRetry.BorderMouseOverBackColor = btBackColor;
            messageButtonOKOrYesOrRetry.ButtonBackColor = btBackColor;
            messageButtonOKOrYesOrRetry.ButtonMouseDownBackColor = btBackColor;
            messageButtonOKOrYesOrRetry.ButtonMouseOverBackColor = btBackColor;
            messageButtonOKOrYesOrRetry.Font = new System.Drawing.Font("Microsoft YaHei", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            messageButtonOKOrYesOrRetry.ForBackColor = oktextcolor;
            messageButtonOKOrYesOrRetry.ForMouseDownBackColor = oktextcolordown;
            messageButtonOKOrYesOrRetry.ForMouseOverBackColor = oktextcolorhover;
            messageButtonOKOrYesOrRetry.Radius = 2;
            messageButtonOKOrYesOrRetry.HasBorder = false;
            messageButtonOKOrYesOrRetry.IsRoundRect = true;
            messageButtonOKOrYesOrRetry.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // Confirm and cancel clicks both end in Close, which ends ShowDialog in the static
            // overloads.
            messageButtonOKOrYesOrRetry.Click += OnConfirmClick;

            //取消/否按钮 样式
            messageButtonCancelOrNo.BackColor = btBackColor;
            messageButtonCancelOrNo.BorderBackColor = btBackColor;
            messageButtonCancelOrNo.BorderMouseDownBackColor = btBackColor;
            messageButtonCancelOrNo.BorderMouseOverBackColor = btBackColor;
            messageButtonCancelOrNo.ButtonBackColor = btBackColor;
            messageButtonCancelOrNo.ButtonMouseDownBackColor = btBackColor;
            messageButtonCancelOrNo.ButtonMouseOverBackColor = btBackColor;
            messageButtonCancelOrNo.Font = new System.Drawing.Font("Microsoft YaHei", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            messageButtonCancelOrNo.ForBackColor = notextcolor;
            messageButtonCancelOrNo.ForMouseDownBackColor = notextcolordown;
            messageButtonCancelOrNo.ForMouseOverBackColor = notextcolorhover;
            messageButtonCancelOrNo.Radius = 2;
            messageButtonCancelOrNo.HasBorder = false;
            messageButtonCancelOrNo.IsRoundRect = true;
            messageButtonCancelOrNo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            messageButtonCancelOrNo.Click += OnCancerClick;

        }
        #endregion

        #region 消息事件
        //确定(是),返回结果
        public void OnConfirmClick(object sender, EventArgs e)
        {
            // Maps the current button set to its confirm choice. OKCancel gives OK, YesNo and
            // YesNoCheckBox give Yes, and the four Cover sets give Cover. Any other set, such as
            // OK or RetryCancel, falls through to OK.
            if (m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.OK;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNo)
            {
                m_dorderixDialogRet = DorderixDialogResult.Yes;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Yes;
            }
            else
            {
                m_dorderixDialogRet = DorderixDialogResult.OK;
            }
            // Closing ends the modal loop; the caller then reads m_dorderixDialogRet through
            // GetMessageBoxResult.
            this.Close();
            return;
        }

        //取消(否),返回结果
        public void OnCancerClick(object sender, EventArgs e)
        {
            // Maps the button set to its second choice. YesNo and YesNoCheckBox give No, the two
            // Retain sets give Retain, and the two Combine sets give Combine. OKCancel,
            // RetryCancel, RetrySkipCancelCheckBox and every other set give Cancel.
            if (m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNo)
            {
                m_dorderixDialogRet = DorderixDialogResult.No;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.RetryCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }  
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Retain;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Combine;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Combine;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Retain;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.No;
            }
            else
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }

            this.Close();
            return;
        }

        /// <summary>
        /// Closes without touching m_dorderixDialogRet, so the caller gets whatever it already
        /// held, which is Cancel unless a handler set it earlier.
        /// </summary>
        public void OnAbortClick(object sender, EventArgs e)
        {
            this.Close();
            return;
        }

        /// <summary>
        /// Read after ShowDialog returns; before any click it holds the Cancel default.
        /// </summary>
        public DorderixDialogResult GetMessageBoxResult()
        {
            return m_dorderixDialogRet;
        }

        //返回高度
        public int SetMessageBox(string strText, DorderixMessageBoxButtons buttons)
        {
            // Only stores the values for OnPaint to use. Nothing is measured or drawn here, and
            // the method returns 0 in every case.
            int nRet = 0;
            m_strContentText = strText;
            m_dorderixMessagebutton = buttons;

            return nRet;
        }

        //返回高度
        public int SetMessageBox(string strText, string caption, DorderixMessageBoxButtons buttons)
        {
            // Also sets the caption. OnPaint copies it into Text, and whether it is empty chooses
            // between the two layout formulas.
            int nRet = 0;

            m_strContentText = strText;
            m_strCaption = caption;
            m_dorderixMessagebutton = buttons;

            return nRet;
        }

        /// <summary>
        /// Also stores the icon, which OnPaint draws at 32 by 32 to the left of the text; a null
        /// image draws nothing.
        /// </summary>
        public int SetMessageBox(string strText, string caption, DorderixMessageBoxButtons buttons, Image image)
        {
            int nRet = 0;
            m_strContentText = strText;
            m_MessageBoxImage = image;
            m_strCaption = caption;
            m_dorderixMessagebutton = buttons;

            return nRet;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Text is copied from the caption on every paint, so a changed m_strCaption shows at
            // the next repaint.
            this.Text = m_strCaption;
            base.OnPaint(e);

            Font strFont = new System.Drawing.Font("Microsoft YaHei", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Color textcolor = Color.FromArgb(0x44, 0x44, 0x44);
            // The text is measured first, with the same wrapping Drawtext uses, so the form can be
            // sized before anything is drawn.
            m_nTextHeight = GettextHeight(e, m_strContentText, strFont, textcolor); //获取显示文字高度
            int nHeight = 350;
            int nWidth = 0;
            int nStartHeight = 0;

            // Without a caption the height is 135 plus the text height, with a minimum of 180, and
            // the text starts (height - textHeight - 52) / 2 from the top. Example: text 23 high
            // gives 158, which is raised to 180, so the text starts at (180 - 23 - 52) / 2 = 52.
            // Above the minimum the start is always 83 / 2 = 41.
            if (String.IsNullOrEmpty(m_strCaption))
            {
                int nmaxHeight = 35 + m_nTextHeight + 100;
                if (nmaxHeight < 180)
                {
                    nWidth = 180;
                }
                else
                {
                    nWidth = 35 + m_nTextHeight + 100;
                }
                nStartHeight = (nWidth - m_nTextHeight - 52) / 2;
            }
            else
            {
                // With a caption, the base form's m_headHeight is added, plus 25 above and 25
                // below the text and 59 for the button row, with a minimum of 210. Above the
                // minimum the start works out to m_headHeight + 25; at the minimum, the spare
                // space is split evenly above and below the text.
                int nmaxHeight = m_headHeight + 25 + m_nTextHeight + 25 + 59;
                if (nmaxHeight < 210)
                {
                    nWidth = 210;
                }
                else
                {
                    nWidth = m_headHeight + 25 + m_nTextHeight + 25 + 59;
                }
                nStartHeight = ((nWidth - m_nTextHeight - 59 - m_headHeight) / 2 + m_headHeight);
            }

            // The width is fixed at 350 and the height is the computed value. AddButton's
            // positions and the divider at x = 175 depend on that width.
            this.Size = new System.Drawing.Size(nHeight, nWidth);

            // Drawtext gets the same text, font and width limit as the measurement, so its lines
            // match the height just used.
            Drawtext(e, m_strContentText, true, strFont, textcolor, nStartHeight);

            if (m_MessageBoxImage != null)
            {
                // The icon's right edge lands 5 pixels left of single-line text, which starts at
                // Width / 2 - m_nTextWidth / 2, since the left edge is that value minus 37. The y
                // value centres the icon on the text block when the text starts at m_headHeight +
                // 25.
                e.Graphics.DrawImage(m_MessageBoxImage, new Rectangle((this.Width / 2) -m_nTextWidth/2 + 15 - 32 - 20, m_headHeight + 25 + (m_nTextHeight / 2) - 16, 32, 32));
            }

            // Buttons are placed on every paint, after the resize, so their x values use the final
            // width of 350.
            AddButton(m_dorderixMessagebutton);

            // For OKCancel, a 1-pixel divider runs down the centre of the form, between cancel on
            // the left and OK on the right.
            if (m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                Point p1 = new Point(175, 129);
                Point p2 = new Point(175, 155);
                e.Graphics.DrawLine(new Pen(linecolor, 1), p1, p2);
            }
        }

        /// <summary>
        /// Only the OK and OKCancel sets add buttons here; any other button set adds none.
        /// </summary>
        private void AddButton(DorderixMessageBoxButtons buttons)
        {
            if (buttons == DorderixMessageBoxButtons.OK)
            {
                messageButtonOKOrYesOrRetry.Name = "dorderixBtnOK";
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("ok");
                messageButtonOKOrYesOrRetry.Size = new System.Drawing.Size(46, 26);
                // A lone OK button is centred: (350 - 46) / 2 = 152.
                messageButtonOKOrYesOrRetry.Location = new System.Drawing.Point((this.Width - 46) / 2, 128);
                this.Controls.Add(messageButtonOKOrYesOrRetry);
            }
            else if (buttons == DorderixMessageBoxButtons.OKCancel)
            {
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("ok");
                messageButtonOKOrYesOrRetry.Name = "BtnOK";
                messageButtonOKOrYesOrRetry.Size = new System.Drawing.Size(46,26);
                // OK is centred in the right half: 175 + (175 - 46) / 2 = 239.
                messageButtonOKOrYesOrRetry.Location = new System.Drawing.Point((this.Width / 2) + ((this.Width / 2 - messageButtonOKOrYesOrRetry.Width) / 2), 126);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(0, 0);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancel");
                messageButtonCancelOrNo.Name = "BtnCancel";
                //当输出为英文是,当加长度
                if (DataInfoManager.isChinese())
                {
                    messageButtonCancelOrNo.Size = new System.Drawing.Size(46, 26);
                }
                else
                {
                    messageButtonCancelOrNo.Size = new System.Drawing.Size(58, 26);
                }
                // Cancel sits in the left half, placed with the OK button's width of 46 rather
                // than its own: (175 - 46) / 2 = 64, whether cancel is 46 or 58 wide.
                messageButtonCancelOrNo.Location = new System.Drawing.Point((this.Width / 2 - messageButtonOKOrYesOrRetry.Width) / 2, 126);
                messageButtonCancelOrNo.ForTextPosition = new Point(0, 0);
                this.Controls.Add(messageButtonCancelOrNo);
            }
        }

        private int GettextHeight(PaintEventArgs e, string strText, Font font, Color textcolor)
        {
            int newheight = 0;
            int nTemplateHeight = 0;
            int nCurTextheight = 0;
            SizeF sizeFW = e.Graphics.MeasureString(strText, font);
            //测试宽度
            string strtest = strText;
            int lSize = 0;
            string strsize = "";
            int charCount = 0;
            try
            {
                if (sizeFW.Width < m_nTextMaxWidth)
                {  
                    nCurTextheight = (int)sizeFW.Height;
                    m_nTextWidth = (int)sizeFW.Width;
                }
                else
                {
                    while (sizeFW.Width > m_nTextMaxWidth)
                    {
                        sizeFW = e.Graphics.MeasureString(strsize, font);

                        // The char that makes the line reach the limit is still appended; the
                        // check below trims it off again.
                        while (sizeFW.Width < m_nTextMaxWidth)
                        {
                            // lSize keeps the index of the last space in the current line. A space
                            // at index 0 leaves it at 0, the same as having no space, so it never
                            // becomes a break point.
                            if (strText[charCount] == (char)32)
                            {
                                lSize = charCount;
                            }
                            strsize += strText[charCount];
                            sizeFW = e.Graphics.MeasureString(strsize, font);
                            charCount++;
                        }
                        if (charCount < strText.Length)
                        {
                            // If the next char is ASCII and not a space, the line is cut back to
                            // the last space to keep the word whole. If the next char is a space,
                            // the cut is also at the last space, when the line has one. Otherwise,
                            // as with CJK text, only the char that crossed the width is dropped
                            // and the line breaks mid-run.
                            if (lSize != 0 && strText[charCount] != 32 && strText[charCount] < 127)
                            {
                                strsize = strsize.Remove(lSize);
                            }
                            else
                            {
                                if (strText[charCount] == 32 && lSize != 0)
                                {
                                    strsize = strsize.Remove(lSize);
                                }
                                else
                                {
                                    strsize = strsize.Remove(charCount - 1);
                                }
                            }
                        }
                        // Remeasured so the line's height is taken from the trimmed text.
                        sizeFW = e.Graphics.MeasureString(strsize, font);

                        nTemplateHeight = (int)sizeFW.Height;
                        // The line is removed by its length, and leading spaces are trimmed so the
                        // next line does not begin with the space at the break.
                        strText = strText.Substring(strsize.Length);
                        strText = strText.TrimStart();
                        sizeFW = e.Graphics.MeasureString(strText, font);
                        strsize = "";
                        charCount = 0;
                        lSize = 0;
                        newheight++;
                        nCurTextheight += nTemplateHeight;
                    }
                    // The loop exits once the rest fits without adding its height, so the last cut
                    // line's height is added once more for that final line.
                    nCurTextheight += nTemplateHeight;
                    // Wrapped text counts as the full limit wide; OnPaint reads this value to
                    // place the icon.
                    m_nTextWidth = m_nTextMaxWidth;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the height summed so far is returned, so the layout
                // goes on with that height.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }

            return nCurTextheight;
        }

        /// <summary>
        /// Repeats GettextHeight's wrapping step for step and, when bDraw is true, draws each line.
        /// A single line is centred on the form. Wrapped lines start at the left edge of the text
        /// column, and each line's y is startHeight plus the heights of the lines above it. Any
        /// change to the breaking rules must be made in both methods, or the drawn lines will not
        /// match the height the form was sized to.
        /// </summary>
        private int Drawtext(PaintEventArgs e, string strText, bool bDraw, Font font, Color textcolor, int startHeight)
        {
            int newheight = 0;
            int nTemplateHeight = 0;
            int nCurTextheight = 0;
            SizeF sizeFW = e.Graphics.MeasureString(strText, font);
            //测试宽度
            string strtest = strText;
            int lSize = 0;
            string strsize = "";
            int charCount = 0;
            try
            {
                if (sizeFW.Width < m_nTextMaxWidth)
                {  
                    if (bDraw)
                    {
                        // Centred on the form: with a width of 350 and a 200-wide line, x = 175 -
                        // 100 = 75.
                        e.Graphics.DrawString(strtest, font, new SolidBrush(textcolor), new Point(this.Width/2 - (int)sizeFW.Width / 2, startHeight));
                    }
                    nCurTextheight = (int)sizeFW.Height;
                    m_nTextWidth = (int)sizeFW.Width;
                }
                else
                {
                    // Same loop as in GettextHeight, with drawing added between trimming a line
                    // and removing it from the text.
                    while (sizeFW.Width > m_nTextMaxWidth)
                    {
                        sizeFW = e.Graphics.MeasureString(strsize, font);

                        while (sizeFW.Width < m_nTextMaxWidth)
                        {
                            if (strText[charCount] == (char)32)
                            {
                                lSize = charCount;
                            }
                            strsize += strText[charCount];
                            sizeFW = e.Graphics.MeasureString(strsize, font);
                            charCount++;
                        }

                        if (charCount < strText.Length) //字符串截取时的检验
                        {
                            if (lSize != 0 && strText[charCount] != 32 && strText[charCount] < 127)
                            {
                                strsize = strsize.Remove(lSize);
                            }
                            else
                            {
                                if (strText[charCount] == 32 && lSize != 0)
                                {
                                    strsize = strsize.Remove(lSize);
                                }
                                else
                                {
                                    strsize = strsize.Remove(charCount - 1);
                                }
                            }
                        }
                        sizeFW = e.Graphics.MeasureString(strsize, font);
                        if (bDraw)
                        {
                            // Wrapped lines are left-aligned at Width / 2 - m_nTextMaxWidth / 2 +
                            // 5 rather than centred, so every line shares one left edge.
                            e.Graphics.DrawString(strsize, font, new SolidBrush(textcolor), new Point(this.Width / 2 - (this.m_nTextMaxWidth)/2 + 5, startHeight + nCurTextheight));
                        }
                        nTemplateHeight = (int)sizeFW.Height;
                        strText = strText.Substring(strsize.Length);
                        strText = strText.TrimStart();
                        sizeFW = e.Graphics.MeasureString(strText, font);
                        strsize = "";
                        charCount = 0;
                        lSize = 0;
                        newheight++;
                        nCurTextheight += nTemplateHeight;
                    }
                    if (bDraw)
                    {
                        sizeFW = e.Graphics.MeasureString(strText, font);
                        // The remainder that fits is drawn below the cut lines at the same left
                        // edge.
                        e.Graphics.DrawString(strText, font, new SolidBrush(textcolor), new Point((this.Width - m_nTextMaxWidth)/2 + 5, startHeight + nCurTextheight));
                    }
                    nCurTextheight += nTemplateHeight;
                    m_nTextWidth = m_nTextMaxWidth;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
            return nCurTextheight;
        }

        #endregion

        #region 消息框调用
        /// <summary>
        /// Places the box at screen point p, which takes effect because the designer sets
        /// StartPosition to Manual. Non-Chinese text wraps at 250 instead of 292. ShowDialog blocks
        /// until a click handler closes the form.
        /// </summary>
        public static DorderixDialogResult ShowWarningMessageBox(string context, string caption, DorderixMessageBoxButtons button, Point p)
        {
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;
            if (!DataInfoManager.isChinese())
            {
                MessageBoxForm.m_nTextMaxWidth =  250;
            }
            
            MessageBoxForm.Location = p;
            MessageBoxForm.SetMessageBox(context, caption, button);
            MessageBoxForm.TopMost = true;
            MessageBoxForm.ShowDialog();
            return MessageBoxForm.GetMessageBoxResult();
        }

        /// <summary>
        /// Same as above without a caption, so OnPaint uses the no-caption layout; the non-Chinese
        /// wrap width here is 245.
        /// </summary>
        public static DorderixDialogResult ShowWarningMessageBox(string context, DorderixMessageBoxButtons button, Point p)
        {
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;
            if (!DataInfoManager.isChinese())
            {
                MessageBoxForm.m_nTextMaxWidth = 245;
            }
            MessageBoxForm.SetMessageBox(context, button);
            MessageBoxForm.Location = p;
            MessageBoxForm.TopMost = true;
            MessageBoxForm.ShowDialog();
            return MessageBoxForm.GetMessageBoxResult();
        }

        /// <summary>
        /// Tries to place the box at client point (60, 198) of fm. It converts the box's far
        /// corner, (60 + 300, 198 + 180) from the constructor size, to screen coordinates and keeps
        /// that position only if the corner lies within the primary screen. Otherwise, or when fm
        /// is null, the box is centred on screen.
        /// </summary>
        public static DorderixDialogResult ShowWarningMessageBox(string context, string caption, DorderixMessageBoxButtons button, Form fm)
        {
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;
            MessageBoxForm.SetMessageBox(context, caption, button);
            if (!DataInfoManager.isChinese())
            {
                MessageBoxForm.m_nTextMaxWidth = 250;
            }
            if (fm != null)
            {
                Point pMb = new Point(60, 198);
                Rectangle rectMb = Screen.PrimaryScreen.Bounds;
                Point pMb1 = new Point(pMb.X + MessageBoxForm.Width, pMb.Y + MessageBoxForm.Height);
                pMb1 = fm.PointToScreen(pMb1);

                // Only the primary screen's bounds are tested; a corner outside them falls back to
                // CenterScreen.
                if (rectMb.Contains(pMb1))
                {
                    MessageBoxForm.Location = fm.PointToScreen(pMb);
                }
                else
                {
                    MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            else
            {
                MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
            }
            MessageBoxForm.TopMost = true;

            MessageBoxForm.ShowDialog();

            return MessageBoxForm.GetMessageBoxResult();
        }

        //自定义弹框显示的最大长度值
        public static DorderixDialogResult ShowWarningMessageBox(string context, string caption, DorderixMessageBoxButtons button, Form fm, int width)
        {
            // Like the previous overload, but the caller's width becomes the wrap limit for every
            // language.
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;
            MessageBoxForm.SetMessageBox(context, caption, button);
            MessageBoxForm.m_nTextMaxWidth = width;
            if (fm != null)
            {
                Point pMb = new Point(60, 198);
                Rectangle rectMb = Screen.PrimaryScreen.Bounds;
                Point pMb1 = new Point(pMb.X + MessageBoxForm.Width, pMb.Y + MessageBoxForm.Height);
                pMb1 = fm.PointToScreen(pMb1);

                if (rectMb.Contains(pMb1))
                {
                    MessageBoxForm.Location = fm.PointToScreen(pMb);
                }
                else
                {
                    MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            else
            {
                MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
            }
            MessageBoxForm.TopMost = true;

            MessageBoxForm.ShowDialog();

            return MessageBoxForm.GetMessageBoxResult();
        }

        public static DorderixDialogResult ShowWarningMessageBox(string context, DorderixMessageBoxButtons button, Form fm, int width)
        {
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;
            MessageBoxForm.SetMessageBox(context, button);
            MessageBoxForm.m_nTextMaxWidth = width;
            if (fm != null)
            {
                // x is (fm.Width - 300) / 2, which centres the box across fm's width (250 for an
                // 800-wide fm), 198 pixels down fm's client area.
                Point pMb = new Point((fm.Width - MessageBoxForm.Width) / 2, 198);
                Rectangle rectMb = Screen.PrimaryScreen.Bounds;
                Point pMb1 = new Point(pMb.X + MessageBoxForm.Width, pMb.Y + MessageBoxForm.Height);
                pMb1 = fm.PointToScreen(pMb1);

                if (rectMb.Contains(pMb1))
                {
                    MessageBoxForm.Location = fm.PointToScreen(pMb);
                }
                else
                {
                    MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            else
            {
                MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
            }
            MessageBoxForm.TopMost = true;

            MessageBoxForm.ShowDialog();

            return MessageBoxForm.GetMessageBoxResult();
        }

        public static DorderixDialogResult ShowWarningMessageBox(string context, DorderixMessageBoxButtons button, Form fm)
        {
            // Same placement as the overload above, with the 245 limit for non-Chinese text. Any
            // exception while setting up or showing the box is logged, and the current result,
            // Cancel by default, is still returned.
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            try
            {
                MessageBoxForm.ShowInTaskbar = false;
                if (!DataInfoManager.isChinese())
                {
                    MessageBoxForm.m_nTextMaxWidth = 245;
                }
                MessageBoxForm.SetMessageBox(context, button);
                if (fm != null)
                {
                    Point pMb = new Point((fm.Width - MessageBoxForm.Width) / 2, 198);
                    Rectangle rectMb = Screen.PrimaryScreen.Bounds;
                    Point pMb1 = new Point(pMb.X + MessageBoxForm.Width, pMb.Y + MessageBoxForm.Height);
                    pMb1 = fm.PointToScreen(pMb1);

                    if (rectMb.Contains(pMb1))
                    {
                        MessageBoxForm.Location = fm.PointToScreen(pMb);
                    }
                    else
                    {
                        MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
                    }
                }
                else
                {
                    MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
                }
                MessageBoxForm.TopMost = true;
                MessageBoxForm.BringToFront();
                MessageBoxForm.Focus();
                MessageBoxForm.ShowDialog();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }

            return MessageBoxForm.GetMessageBoxResult();
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="context">消息框的显示内容</param>
        /// <param name="button">MessageBoxForm.ShowWarningMessageBox(context,DorderixMessageBoxButtons.OK)；</param>
        /// <param name="iscenter">显示位置是否居中：</param>
        /// <returns></returns>
        public static DorderixDialogResult ShowWarningMessageBox(string context, DorderixMessageBoxButtons button, bool iscenter = false)
        {
            // No location is set here. When iscenter is true the box is centred on screen;
            // otherwise the designer's Manual start position applies with the form's current
            // Location.
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;
            if (!DataInfoManager.isChinese())
            {
                MessageBoxForm.m_nTextMaxWidth = 245;
            }
            MessageBoxForm.SetMessageBox(context, button);
            if (iscenter)
            {
                MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
            }
            MessageBoxForm.TopMost = true;
            MessageBoxForm.BringToFront();
            MessageBoxForm.ShowDialog();
            return MessageBoxForm.GetMessageBoxResult();
        }


        public static DorderixDialogResult ShowWarningMessageBox(string context, DorderixMessageBoxButtons button,int MaxLenght, bool iscenter = false)
        {
            // The caller's MaxLenght is the wrap limit for every language; otherwise this works
            // like the overload above.
            DorderixMessageBox MessageBoxForm = new DorderixMessageBox();
            MessageBoxForm.ShowInTaskbar = false;             
            MessageBoxForm.m_nTextMaxWidth =  MaxLenght;
            MessageBoxForm.SetMessageBox(context, button);
            if (iscenter)
            {
                MessageBoxForm.StartPosition = FormStartPosition.CenterScreen;
            }
            MessageBoxForm.TopMost = true;
            MessageBoxForm.ShowDialog();
            return MessageBoxForm.GetMessageBoxResult();
        }
        #endregion
    }
}
