using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Panel that paints through a back buffer, so the pages' Paint handlers draw without
    /// flicker.
    /// </summary>
    public class DorderixPanel : Panel
    {
        public DorderixPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }
    }
}
