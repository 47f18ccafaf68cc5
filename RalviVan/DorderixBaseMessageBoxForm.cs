using System;

namespace RalviVan
{
    /// <summary>
    /// Base of the message boxes: a white borderless window whose head band (m_headHeight high)
    /// shows the caption and a close box; a box without caption has no head.
    /// </summary>
    public class DorderixBaseMessageBoxForm : DorderixBaseForm
    {
        public DorderixBaseMessageBoxForm()
        {
            m_headHeight = 40;
            m_btnMin.Visible = false;
            BackColor = System.Drawing.Color.White;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_btnClose.Visible = !string.IsNullOrEmpty(Text);
        }
    }
}
