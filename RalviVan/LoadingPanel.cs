using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Overlay laid over the window while a page works: BackColor at opacity Alpha (0-255), with
    /// a turning arc in its middle.
    /// </summary>
    public class LoadingPanel : Control
    {
        public int Alpha { get; set; }

        private int m_nAngle = 0;
        private Timer timer1 = new Timer();

        public LoadingPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            timer1.Interval = 100;
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        public void ShowWaitingPanel()
        {
            Visible = true;
            BringToFront();
            timer1.Start();
            Refresh();
        }

        public void CloseWaitingPanel()
        {
            timer1.Stop();
            Visible = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            m_nAngle = (m_nAngle + 30) % 360;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Brush brush = new SolidBrush(Color.FromArgb(Alpha, BackColor)))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Color.White, 4))
            {
                g.DrawArc(pen, Width / 2 - 20, Height / 2 - 20, 40, 40, m_nAngle, 270);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
