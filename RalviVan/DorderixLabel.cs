using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Label that draws ForText wrapped to its width, LineDistance pixels between lines, and grows
    /// to the height the lines need.
    /// </summary>
    public class DorderixLabel : Label
    {
        private string m_strText = "";
        public string ForText
        {
            get { return m_strText; }
            set { m_strText = value ?? ""; Invalidate(); }
        }

        public int LineDistance { get; set; }

        public DorderixLabel(IContainer container)
        {
            container.Add(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int y = 0;
            string line = "";
            using (Brush brush = new SolidBrush(ForeColor))
            {
                foreach (char c in m_strText)
                {
                    if (line.Length > 0 && g.MeasureString(line + c, Font).Width > Width)
                    {
                        g.DrawString(line, Font, brush, 0, y);
                        y += Font.Height + LineDistance;
                        line = "";
                    }
                    line += c;
                }
                g.DrawString(line, Font, brush, 0, y);
            }
            if (y + Font.Height > Height)
            {
                Height = y + Font.Height;
            }
        }
    }
}
