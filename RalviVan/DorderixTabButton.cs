using System.Drawing;

namespace RalviVan
{
    /// <summary>
    /// Tab of the main window's left strip. While it is not chosen it paints with its Unchoose
    /// colours and images; its text always stands at ForTextPosition, beside its image.
    /// </summary>
    public class DorderixTabButton : DorderixButton
    {
        public Color ButtonBackColorUnchoose { get; set; }
        public Color ButtonBackColorLeftUnchoose { get; set; }
        public Color ButtonMouseDownBackColorUnchoose { get; set; }
        public Color ButtonMouseDownBackColorLeftUnchoose { get; set; }
        public Color ButtonMouseOverBackColorUnchoose { get; set; }
        public Color ButtonMouseOverBackColorLeftUnchoose { get; set; }
        public Image ButtonbackImageUnchoose { get; set; }
        public Image ButtonMouseDownImageUnchoose { get; set; }
        public Image ButtonMouseOverImageUnchoose { get; set; }
        public Color ForBackColorUnchoose { get; set; }
        public Color ForMouseDownBackColorUnchoose { get; set; }
        public Color ForMouseOverBackColorUnchoose { get; set; }

        private bool m_bChoose = false;
        public bool Ischoose
        {
            get { return m_bChoose; }
            set { m_bChoose = value; Invalidate(); }
        }

        /// <summary>
        /// Sets the tab's text and repaints it.
        /// </summary>
        public void MsgSet(string text)
        {
            ForText = text;
        }

        protected override void GetStateLook(out Color back, out Color backLeft, out Color border, out Image image, out Color fore)
        {
            base.GetStateLook(out back, out backLeft, out border, out image, out fore);
            if (m_bChoose)
            {
                return;
            }
            if (m_bMouseDown)
            {
                back = ButtonMouseDownBackColorUnchoose; backLeft = ButtonMouseDownBackColorLeftUnchoose;
                image = ButtonMouseDownImageUnchoose; fore = ForMouseDownBackColorUnchoose;
            }
            else if (m_bMouseOver)
            {
                back = ButtonMouseOverBackColorUnchoose; backLeft = ButtonMouseOverBackColorLeftUnchoose;
                image = ButtonMouseOverImageUnchoose; fore = ForMouseOverBackColorUnchoose;
            }
            else
            {
                back = ButtonBackColorUnchoose; backLeft = ButtonBackColorLeftUnchoose;
                image = ButtonbackImageUnchoose; fore = ForBackColorUnchoose;
            }
        }

        protected override Point GetTextPoint(Graphics g, string text)
        {
            return ForTextPosition;
        }
    }
}
