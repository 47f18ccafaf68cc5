using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Borderless tip that shows a text and closes itself after the given number of seconds.
    /// Its size is fitted to the text when it is made, so callers can centre it.
    /// </summary>
    public class DorderixTipForm : Form
    {
        private string m_strText;
        private Timer timer1 = new Timer();

        public DorderixTipForm(string text, int seconds)
        {
            m_strText = text;
            Text = text;
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.FromArgb(48, 58, 110);
            ForeColor = Color.White;
            Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            TopMost = true;
            Size textSize = TextRenderer.MeasureText(text, Font);
            Size = new Size(textSize.Width + 40, textSize.Height + 24);
            timer1.Interval = Math.Max(1, seconds) * 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
        }

        /// <summary>
        /// Shows the tip and waits until it has closed itself. Unlike Form.ShowDialog it leaves
        /// the other windows enabled: Mono's ShowDialog disables them, and a disabled
        /// DorderixPassWord empties itself.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Show();
            while (!IsDisposed && Visible)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return DialogResult.OK;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, m_strText, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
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
