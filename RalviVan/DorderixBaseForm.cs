using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Borderless window with a head band of m_headHeight pixels that shows the window's Text,
    /// a minimise and a close button, and drags the window.
    /// </summary>
    public class DorderixBaseForm : Form
    {
        protected int m_headHeight = 80;
        protected Color m_headColor = Color.FromArgb(0x21, 0x2a, 0x52);
        protected DorderixButton m_btnMin = new DorderixButton();
        protected DorderixButton m_btnClose = new DorderixButton();
        private Point m_dragStart;
        private bool m_bDragging = false;

        public DorderixBaseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            InitHeadButton(m_btnMin, "btnMin", "—");
            InitHeadButton(m_btnClose, "btnClose", "×");
            m_btnMin.Click += new EventHandler(BtnMin_Click);
            m_btnClose.Click += new EventHandler(BtnClose_Click);
        }

        private void InitHeadButton(DorderixButton button, string name, string text)
        {
            button.Name = name;
            button.ForText = text;
            button.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            button.Size = new Size(36, 30);
            button.ButtonBackColor = m_headColor;
            button.ButtonMouseOverBackColor = Color.FromArgb(0x34, 0x42, 0x84);
            button.ButtonMouseDownBackColor = Color.FromArgb(0x31, 0x50, 0x7d);
            button.ForBackColor = Color.White;
            button.ForMouseOverBackColor = Color.White;
            button.ForMouseDownBackColor = Color.White;
            Controls.Add(button);
        }

        private void BtnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            m_btnClose.Location = new Point(ClientSize.Width - m_btnClose.Width, 0);
            m_btnMin.Location = new Point(m_btnClose.Left - m_btnMin.Width, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }
            using (Brush head = new SolidBrush(m_headColor))
            {
                e.Graphics.FillRectangle(head, 0, 0, Width, m_headHeight);
            }
            using (Font font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134))
            {
                SizeF size = e.Graphics.MeasureString(Text, font);
                e.Graphics.DrawString(Text, font, Brushes.White, 20, (m_headHeight - size.Height) / 2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Y < m_headHeight)
            {
                m_bDragging = true;
                m_dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_bDragging)
            {
                Location = new Point(Location.X + e.X - m_dragStart.X, Location.Y + e.Y - m_dragStart.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_bDragging = false;
        }
    }
}
