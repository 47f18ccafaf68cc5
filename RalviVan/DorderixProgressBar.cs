/*
 * Draws a horizontal progress bar whose filled length is a percentage of the control width.
 * SetProgressStep stores the percentage and repaints, and the Paint handler passes the Graphics to
 * DrawProgressBar. That method picks one of four layouts from IsChangeColor (gradient or solid
 * fill) and IsRoundRect (rounded or square track). Rounded layouts fill the track with ForeColor,
 * then draw the bar through FillBarRectangle, which chooses between the two path builders. Square
 * layouts outline the control with BorderColor and fill a plain rectangle from the left edge.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalviVan
{
    public class DorderixProgressBar : UserControl
    {
        /// <summary>
        /// Progress percentage, turned into pixels as m_nStep * Width / 100, so 1 on a 202-pixel
        /// control gives 2 pixels.
        /// </summary>
        int m_nStep = 1;
        bool hideProgressText = false;
        private System.ComponentModel.IContainer components = null;
        #region 属性
        [System.ComponentModel.Category("隐藏进度文本")]
        public bool HideProgressText
        {
            get { return hideProgressText; }
            set { hideProgressText = value; }
        }
        [System.ComponentModel.Category("是否圆角边框")]
        private bool _isRoundRect = false;
        /// <summary>
        /// Selects the rounded track and bar in DrawProgressBar; like the other appearance setters
        /// it calls Invalidate, which HideProgressText's setter does not.
        /// </summary>
        public bool IsRoundRect
        {
            get
            {
                return _isRoundRect;
            }
            set
            {
                _isRoundRect = value;
                this.Invalidate();
            }
        }
        [System.ComponentModel.Category("是否渐变色")]
        private bool _ischangecolor = false;
        public bool IsChangeColor
        {
            get
            {
                return _ischangecolor;
            }
            set
            {
                _ischangecolor = value;
                this.Invalidate();
            }
        }
        private int _radius = 4;
        [System.ComponentModel.Category("边框圆角")]
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
                this.Invalidate();
            }
        }

        Color _barColor = ColorTranslator.FromHtml("#335EA8");
        [System.ComponentModel.Category("滚动条颜色")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "#335EA8")]
        public Color BarColor
        {
            get { return _barColor; }
            set { _barColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Left colour of the gradient, with BarColor on the right; read only when IsChangeColor is
        /// true.
        /// </summary>
        Color _barColorleft = ColorTranslator.FromHtml("#335EA8");
        [System.ComponentModel.Category("滚动条颜色左边")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "#335EA8")]
        public Color BarColorLeft
        {
            get { return _barColorleft; }
            set { _barColorleft = value; this.Invalidate(); }
        }
        /// <summary>
        /// Outline colour for the square layouts; the rounded layouts draw no outline.
        /// </summary>
        Color _borderColor = ColorTranslator.FromHtml("#335EA8");
        [System.ComponentModel.Category("边框颜色")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "#335EA8")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }
        #endregion

        public DorderixProgressBar()
        {
            // Painting is done only in the Paint handler and is double-buffered; ResizeRedraw
            // repaints on every size change so the bar width is recomputed.
            this.SetStyle(ControlStyles.UserPaint |
                            ControlStyles.ResizeRedraw |
                            ControlStyles.AllPaintingInWmPaint |		//CreateGraphics in WM_PAINT
                            ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Stores the percentage without a range check, and Refresh repaints at once instead of
        /// waiting for the next paint cycle.
        /// </summary>
        public void SetProgressStep(int nStep)
        {
            m_nStep = nStep;
            Refresh();
        }

        /// <summary>
        /// Subscribed to Paint in InitializeComponent; a private handler with another signature
        /// than Control.OnPaint, not an override.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            DrawProgressBar(e.Graphics);
        }

        /// <summary>
        /// Creates the brushes and pen for one paint and disposes them at the end. On a 202x18
        /// control at 50 percent, rounded and solid, the track uses a 201x17 rectangle and the bar
        /// gets len 101.
        /// </summary>
        private void DrawProgressBar(Graphics graphics)
        {
            Brush fillbrush = new SolidBrush(_barColor);
            Brush forebrush = new SolidBrush(this.ForeColor);
            Pen pen = new Pen(_borderColor);
            if (IsChangeColor)
            {
                if (_isRoundRect)
                {
                    if (m_nStep != 0)
                    {
                        Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                        // The gradient spans the whole track, so at 50 percent the bar ends about
                        // halfway between BarColorLeft and BarColor.
                        Brush lgb = new LinearGradientBrush(rect, _barColorleft, _barColor, LinearGradientMode.Horizontal);
                        FillRoundRectangle(graphics, forebrush, rect, Radius);

                        FillBarRectangle(graphics, lgb, rect, m_nStep * this.Width / 100, Radius);
                        lgb.Dispose();
                    }
                    else
                    {
                        Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                        FillRoundRectangle(graphics, forebrush, rect, Radius);
                    }
                }
                else
                {
                    graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    // A LinearGradientBrush cannot be built from a zero-width rectangle, so a bar
                    // that rounds down to 0 pixels is skipped, e.g. 1 percent of a 90-pixel
                    // control.
                    if (m_nStep * this.Width / 100 != 0)
                    {
                        // Here the gradient rectangle is the bar itself, so the full colour range
                        // is stretched over whatever length is filled.
                        Rectangle rect = new Rectangle(0, 0, m_nStep * this.Width / 100, this.ClientRectangle.Height);
                        Brush lgb = new LinearGradientBrush(rect, _barColorleft, _barColor, LinearGradientMode.Horizontal);

                        graphics.FillRectangle(lgb, 0, 0, m_nStep * this.Width / 100, this.ClientRectangle.Height);//画进度条
                        lgb.Dispose();
                    }
                }
            }
            else
            {
                if (_isRoundRect)
                {
                    // rectfill is one pixel wider and taller than the track; FillBarRectangle
                    // compares len against its width.
                    Rectangle rectfill = new Rectangle(0, 0, this.Width, this.Height);
                    Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                    FillRoundRectangle(graphics, forebrush, rect, Radius);
                    FillBarRectangle(graphics, fillbrush, rectfill, m_nStep * this.Width / 100, Radius);
                }
                else
                {
                    graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    graphics.FillRectangle(fillbrush, 0, 0, m_nStep * this.Width / 100, this.ClientRectangle.Height);//画进度条
                }
            }
            fillbrush.Dispose();
            forebrush.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// 以指定的边色和圆角半径绘制一个圆角矩形
        /// </summary>
        /// <param name="g">GDI+ Graphics 对象引用</param>
        /// <param name="pen">轮廓颜色的 Pen 对象引用</param>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="cornerRadius">圆角半径</param>
        public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle rect, int cornerRadius)
        {
            using (GraphicsPath path = CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// 以指定的填充属性和圆角半径填充一个圆角矩形
        /// </summary>
        /// <param name="g">GDI+ Graphics 对象引用</param>
        /// <param name="brush">用来填充矩形的 Brush 对象引用</param>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="cornerRadius">圆角半径</param>
        public static void FillRoundRectangle(Graphics g, Brush brush, Rectangle rect, int cornerRadius)
        {
            using (GraphicsPath path = CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="g">GDI+ Graphics 对象引用</param>
        /// <param name="brush">用来填充矩形的 Brush 对象引用</param>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="len">进度长度</param>
        /// <param name="cornerRadius">圆角半径</param>
        public static void FillBarRectangle(Graphics g, Brush brush, Rectangle rect, int len, int cornerRadius)
        {
            // Three cases: len below cornerRadius draws nothing; len within cornerRadius of the
            // right edge draws the full rounded shape; otherwise a flat-ended bar to x = len. With
            // width 202 and radius 4: len 3 draws nothing, len 199 draws the full shape, len 101
            // ends at x 101.
            if (len < cornerRadius)
            {
            }
            else if (len > rect.Width - cornerRadius)
            {
                using (GraphicsPath path = CreateRoundedRectanglePath(rect, cornerRadius))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.FillPath(brush, path);
                }
            }
            else
            {
                using (GraphicsPath path = CreateBarRectanglePath(rect, len, cornerRadius))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        ///创建圆角矩形  
        /// </summary>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="cornerRadius">圆角半径</param>
        /// <returns></returns>
        internal static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            // Each arc sits in a square of side 2 * cornerRadius at the top corners of rect, so
            // radius 4 gives 8x8 arc boxes; GraphicsPath joins consecutive segments with straight
            // lines, and CloseFigure joins the bottom line back to the first arc.
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 90, 180);//画左边的圆角
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);//画上线
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 180);//画右边的圆角
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);//画下面的线
            roundedRect.CloseFigure();//连接到path的第一个点
            return roundedRect;
        }

        /// <summary>
        ///创建进度条矩形
        /// </summary>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="len">进度长度</param>
        /// <param name="cornerRadius">圆角半径</param>
        /// <returns></returns>
        internal static GraphicsPath CreateBarRectanglePath(Rectangle rect, int len, int cornerRadius)
        {
            // Same left arc as CreateRoundedRectanglePath, but the right side is a vertical edge
            // at x = len, so len acts as an absolute x coordinate.
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 90, 180);//画左边的圆角
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, len, rect.Y);//画上线
            roundedRect.AddLine(len, rect.Y, len, rect.Y + rect.Height);//画右线
            roundedRect.AddLine(len, rect.Bottom, rect.X + cornerRadius, rect.Bottom);//画下面的线
            roundedRect.CloseFigure();//连接到path的第一个点
            return roundedRect;
        }

        private void DorderixProgressBar_Load(object sender, EventArgs e)
        {

        }

        private void DorderixProgressBar_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container if one was created, then the base control.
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
            /// Wires the Load, VisibleChanged and Paint handlers and sets a white background and a
            /// default 202x18 size.
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // DorderixProgressBar
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.BackColor = System.Drawing.Color.White;
                this.Name = "DorderixProgressBar";
                this.Size = new System.Drawing.Size(202, 18);
                this.Load += new System.EventHandler(this.DorderixProgressBar_Load);
                this.VisibleChanged += new System.EventHandler(this.DorderixProgressBar_VisibleChanged);
                this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
                this.ResumeLayout(false);
            }
    }
}
