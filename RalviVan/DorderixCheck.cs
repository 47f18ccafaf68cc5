using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// On/off switch: a pill of width Width with corner arc iArc and a circle of diameter D that
    /// sits left when off and right when on.
    /// </summary>
    public class DorderixCheck : CheckBox
    {
        /// <summary>
        /// Draws Text right of the switch.
        /// </summary>
        public bool bText { get; set; }

        /// <summary>
        /// A click leaves Checked alone; only code switches it.
        /// </summary>
        public bool bUserMode
        {
            get { return !AutoCheck; }
            set { AutoCheck = !value; }
        }

        public Color clrCir { get; set; }
        public Color clrOpen { get; set; }
        public Color clrOpenleft { get; set; }
        public Color clrShut { get; set; }
        public int D { get; set; }
        public int iArc { get; set; }
        /// <summary>
        /// Fills the switch when on with a gradient from clrOpenleft to clrOpen.
        /// </summary>
        public bool isChangeColor { get; set; }

        public DorderixCheck()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Parent != null ? Parent.BackColor : BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int height = D + 4;
            int width = bText ? 2 * height : Width - 1;
            Rectangle rect = new Rectangle(0, (Height - height) / 2, width, height);
            int arc = System.Math.Max(1, System.Math.Min(iArc, height) / 2);
            GraphicsPath path = DataInfoManager.CreateRoundedRectanglePath(rect, arc);
            Brush brush;
            if (!Checked)
            {
                brush = new SolidBrush(clrShut);
            }
            else if (isChangeColor)
            {
                brush = new LinearGradientBrush(rect, clrOpenleft, clrOpen, LinearGradientMode.Horizontal);
            }
            else
            {
                brush = new SolidBrush(clrOpen);
            }
            g.FillPath(brush, path);
            brush.Dispose();
            int x = Checked ? rect.Right - D - 2 : rect.X + 2;
            using (Brush circle = new SolidBrush(clrCir))
            {
                g.FillEllipse(circle, x, rect.Y + 2, D, D);
            }
            if (bText)
            {
                using (Brush text = new SolidBrush(ForeColor))
                {
                    g.DrawString(Text, Font, text, width + 4, (Height - Font.Height) / 2);
                }
            }
        }
    }
}
