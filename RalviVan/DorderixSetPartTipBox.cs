/*
 * Shows a read-only localized tip in a rich text box over a flat beige panel. The constructor
 * builds the child controls, then ApplyResource fetches the tip text, breaks it into lines at
 * fixed character positions for the Chinese or the other layout, formats the whole text and sizes
 * the box to its line count. Becoming visible clears the selection that formatting left behind,
 * and the text box's MouseLeave is forwarded to this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RalviVan
{
    public class DorderixSetPartTipBox : System.Windows.Forms.UserControl
    {
        private ImageList imageList1;
        private DorderixRichTextBox dorderixRichTextBox1 = new DorderixRichTextBox();
        private System.Windows.Forms.ImageList imageList2;
        private DorderixRichTextBox dorderixRichTextBox2;
        /// <summary>
        /// Same beige that OnPaint fills the panel with, so text box and panel match.
        /// </summary>
        private Color backcolor = Color.FromArgb(247, 244, 240);
        private Color textcolor = Color.FromArgb(209, 157, 92);
        private bool isChinese = true;
        private System.ComponentModel.IContainer components = null;

        public DorderixSetPartTipBox()
        {
            InitializeComponent();
            // ApplyResource must run after InitializeComponent, which creates dorderixRichTextBox2.
            isChinese = DataInfoManager.isChinese();
            ApplyResource();
        }

        public void ApplyResource()
        {
            try
            {
                if (DataInfoManager.isChinese())
                {
                    string tipText = LanguageResx.GetLanResx("SetPartTip13");
                    // The split runs only for exactly 34 characters; any other length, null or
                    // empty, leaves the box as InitializeComponent set it.
                    if (!string.IsNullOrEmpty(tipText) && tipText.Length == 34)
                    {
                        // Character 17 is dropped and a newline takes its place: characters 0-16
                        // form line one, 18-33 line two.
                        string strcontent = tipText.Substring(0, 17) + "\n";
                        string strcontent1 = tipText.Substring(17 + 1);

                        Font font = new Font("Microsoft YaHei", 9.0f, System.Drawing.FontStyle.Regular,
                                      System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        dorderixRichTextBox2.Text = strcontent + strcontent1;

                        dorderixRichTextBox2.Location = new System.Drawing.Point(8, 8);
                        dorderixRichTextBox2.BackColor = backcolor;
                        // Selecting all text makes the following SelectionFont, SelectionColor and
                        // SelectionAlignment apply to the whole content.
                        dorderixRichTextBox2.SelectionStart = 0;
                        dorderixRichTextBox2.SelectionLength = dorderixRichTextBox2.Text.Length;
                        dorderixRichTextBox2.SelectionFont = font;
                        dorderixRichTextBox2.SelectionColor = textcolor;
                        dorderixRichTextBox2.SelectionAlignment = HorizontalAlignment.Left;
                        // Line count is taken after the font is applied; the height is line count
                        // times font height.
                        int lineCount = dorderixRichTextBox2.GetLineFromCharIndex(dorderixRichTextBox2.Text.Length - 1) + 1;
                        CSetLineSpace.SetLineSpace(dorderixRichTextBox2, 270);
                        dorderixRichTextBox2.Height = lineCount * font.Height;
                        dorderixRichTextBox2.Width = 204;
                    }
                }
                else
                {
                    string tipText = LanguageResx.GetLanResx("SetPartTip13");
                    if (!string.IsNullOrEmpty(tipText) && tipText.Length == 132)
                    {
                        // For 132 characters the breaks fall at indexes 37, 73 and 107, each of
                        // which is dropped, giving lines of 37, 35, 33 and 24 characters.
                        string strcontent = tipText.Substring(0, 37) + "\n";
                        string strcontent1 = tipText.Substring(37 + 1, 35) + "\n";
                        string strcontent2 = tipText.Substring(37 + 1 + 35 + 1, 33) + "\n";
                        string strcontent3 = tipText.Substring(37 + 1 + 35 + 1 + 33 + 1);

                        Font font = new Font("Microsoft YaHei", 8.0f, System.Drawing.FontStyle.Regular,
                                      System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        dorderixRichTextBox2.Text = strcontent + strcontent1 + strcontent2 + strcontent3;

                        dorderixRichTextBox2.Location = new System.Drawing.Point(6, 2);
                        dorderixRichTextBox2.BackColor = backcolor;
                        dorderixRichTextBox2.SelectionStart = 0;
                        dorderixRichTextBox2.SelectionLength = dorderixRichTextBox2.Text.Length;
                        dorderixRichTextBox2.SelectionFont = font;
                        dorderixRichTextBox2.SelectionColor = textcolor;
                        dorderixRichTextBox2.SelectionAlignment = HorizontalAlignment.Left;
                        int lineCount = (dorderixRichTextBox2.GetLineFromCharIndex(dorderixRichTextBox2.Text.Length - 1) + 1);
                        CSetLineSpace.SetLineSpace(dorderixRichTextBox2, 220);
                        dorderixRichTextBox2.Height = lineCount * font.Height;
                        dorderixRichTextBox2.Width = 222;
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged with type, method and source line, then swallowed so
                // construction continues; the line number is 0 without debug symbols.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name
                            + " Line:" + (new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0)).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var res = base.CreateParams;
                // 0x20 is the Win32 WS_EX_TRANSPARENT extended style, paired with the transparent
                // BackColor.
                res.ExStyle |= 0x20;
                return res;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var bgBrush = new SolidBrush(Color.FromArgb(247, 244, 240)))
                e.Graphics.FillRectangle(bgBrush, this.ClientRectangle);
        }

        private void DorderixRichTextBox2_MouseLeave(object sender, EventArgs e)
        {
            // Raises this control's MouseLeave when the pointer leaves the child text box.
            base.OnMouseLeave(e);
        }

        private void DorderixSetPartTipBox_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Clears the whole-text selection ApplyResource made for formatting, so the text
                // does not appear highlighted.
                dorderixRichTextBox2.DeselectAll();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorderixSetPartTipBox));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.dorderixRichTextBox2 = new DorderixRichTextBox();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "组 8.png");
            this.imageList1.Images.SetKeyName(1, "组 14.png");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "矩形 5 拷贝.png");
            this.imageList2.Images.SetKeyName(1, "矩形 6 拷贝.png");
            // 
            // dorderixRichTextBox2
            // 
            this.dorderixRichTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dorderixRichTextBox2.Font = new System.Drawing.Font("宋体", 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixRichTextBox2.Location = new System.Drawing.Point(15, 23);
            this.dorderixRichTextBox2.Name = "dorderixRichTextBox2";
            this.dorderixRichTextBox2.ReadOnly = true;
            this.dorderixRichTextBox2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.dorderixRichTextBox2.Size = new System.Drawing.Size(205, 41);
            this.dorderixRichTextBox2.TabIndex = 1;
            this.dorderixRichTextBox2.Text = "123";
            this.dorderixRichTextBox2.MouseLeave += new System.EventHandler(this.DorderixRichTextBox2_MouseLeave);
            // 
            // DorderixSetPartTipBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.dorderixRichTextBox2);
            this.DoubleBuffered = true;
            this.Name = "DorderixSetPartTipBox";
            this.Size = new System.Drawing.Size(237, 94);
            this.VisibleChanged += new System.EventHandler(this.DorderixSetPartTipBox_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
