using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Owner-drawn button. Each state (normal, mouse over, mouse down, disabled) has its own back
    /// colour, border colour, image and text colour; the "Left" colours are the left end of a
    /// gradient when IsChangingColor is set.
    /// </summary>
    public class DorderixButton : UserControl
    {
        protected bool m_bMouseOver = false;
        protected bool m_bMouseDown = false;

        public Color BorderBackColor { get; set; }
        public Color BorderBackColorLeft { get; set; }
        public Color BorderMouseDownBackColor { get; set; }
        public Color BorderMouseDownBackColorLeft { get; set; }
        public Color BorderMouseOverBackColor { get; set; }
        public Color BorderMouseOverBackColorLeft { get; set; }
        public Color ButtonBackColor { get; set; }
        public Color ButtonBackColorLeft { get; set; }
        public Color ButtonMouseDownBackColor { get; set; }
        public Color ButtonMouseDownBackColorLeft { get; set; }
        public Color ButtonMouseOverBackColor { get; set; }
        public Color ButtonMouseOverBackColorLeft { get; set; }
        public Color EnableBackColor { get; set; }
        public Color EnableBackColorLeft { get; set; }
        public Color EnableBorderColor { get; set; }
        public Color EnableBorderColorLeft { get; set; }
        public Color EnableForColor { get; set; }
        public Color ForBackColor { get; set; }
        public Color ForMouseDownBackColor { get; set; }
        public Color ForMouseOverBackColor { get; set; }
        public Color ColorThick { get; set; }
        public Image ButtonbackImage { get; set; }
        public Image ButtonMouseDownImage { get; set; }
        public Image ButtonMouseOverImage { get; set; }
        public Image EnableImage { get; set; }
        public Point ButtonImagePosition { get; set; }
        public Size ButtonImageSize { get; set; }
        public Point ForTextPosition { get; set; }
        /// <summary>
        /// Characters per line before the text is wrapped.
        /// </summary>
        public int MaxLineLenght { get; set; }
        public bool HasBorder { get; set; }
        public bool HasThick { get; set; }
        /// <summary>
        /// Lightens the upper half of the button.
        /// </summary>
        public bool Highlight { get; set; }
        public bool IsChangingColor { get; set; }
        /// <summary>
        /// Text drawn at ForTextPosition; otherwise it is centred in the button.
        /// </summary>
        public bool IsLeftAlign { get; set; }
        public bool IsRoundBtn { get; set; }
        public bool IsRoundRect { get; set; }
        public bool IsShowHoverHand { get; set; }
        public int Radius { get; set; }

        private string m_strText = "";
        public string ForText
        {
            get { return m_strText; }
            set { m_strText = value; Invalidate(); }
        }

        public DorderixButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            MaxLineLenght = 23;
            Radius = 3;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseOver = true;
            if (IsShowHoverHand)
            {
                Cursor = Cursors.Hand;
            }
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseOver = false;
            m_bMouseDown = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_bMouseDown = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMouseDown = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Back colour, its gradient left end, border colour, image and text colour of the
        /// current state.
        /// </summary>
        protected virtual void GetStateLook(out Color back, out Color backLeft, out Color border, out Image image, out Color fore)
        {
            if (!Enabled)
            {
                back = EnableBackColor; backLeft = EnableBackColorLeft; border = EnableBorderColor;
                image = EnableImage ?? ButtonbackImage; fore = EnableForColor;
            }
            else if (m_bMouseDown)
            {
                back = ButtonMouseDownBackColor; backLeft = ButtonMouseDownBackColorLeft; border = BorderMouseDownBackColor;
                image = ButtonMouseDownImage ?? ButtonbackImage; fore = ForMouseDownBackColor;
            }
            else if (m_bMouseOver)
            {
                back = ButtonMouseOverBackColor; backLeft = ButtonMouseOverBackColorLeft; border = BorderMouseOverBackColor;
                image = ButtonMouseOverImage ?? ButtonbackImage; fore = ForMouseOverBackColor;
            }
            else
            {
                back = ButtonBackColor; backLeft = ButtonBackColorLeft; border = BorderBackColor;
                image = ButtonbackImage; fore = ForBackColor;
            }
        }

        protected virtual Point GetTextPoint(Graphics g, string text)
        {
            if (IsLeftAlign)
            {
                return ForTextPosition;
            }
            SizeF size = g.MeasureString(text, Font);
            return new Point((Width - (int)size.Width) / 2, (Height - (int)size.Height) / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color back, backLeft, border, fore;
            Image image;
            GetStateLook(out back, out backLeft, out border, out image, out fore);

            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            GraphicsPath path = new GraphicsPath();
            if (IsRoundBtn)
            {
                path.AddEllipse(rect);
            }
            else if (IsRoundRect && Radius > 0)
            {
                path = DataInfoManager.CreateRoundedRectanglePath(rect, Radius);
            }
            else
            {
                path.AddRectangle(rect);
            }

            using (Brush brush = IsChangingColor && Width > 1 ? (Brush)new LinearGradientBrush(rect, backLeft, back, LinearGradientMode.Horizontal) : new SolidBrush(back))
            {
                g.FillPath(brush, path);
            }
            if (Highlight)
            {
                using (Brush light = new SolidBrush(Color.FromArgb(60, Color.White)))
                {
                    g.FillRectangle(light, 0, 0, Width, Height / 2);
                }
            }
            if (HasBorder)
            {
                using (Pen pen = new Pen(border))
                {
                    g.DrawPath(pen, path);
                }
            }
            if (HasThick)
            {
                using (Pen pen = new Pen(ColorThick, 2))
                {
                    g.DrawPath(pen, path);
                }
            }
            if (image != null)
            {
                g.DrawImage(image, new Rectangle(ButtonImagePosition, ButtonImageSize.IsEmpty ? image.Size : ButtonImageSize));
            }
            if (!string.IsNullOrEmpty(m_strText))
            {
                string text = m_strText;
                if (MaxLineLenght > 0)
                {
                    for (int i = MaxLineLenght; i < text.Length; i += MaxLineLenght + 1)
                    {
                        text = text.Insert(i, "\n");
                    }
                }
                using (Brush brush = new SolidBrush(fore))
                {
                    g.DrawString(text, Font, brush, GetTextPoint(g, text));
                }
            }
        }
    }
}
