using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Read-only text area of the tip boxes; a RichTextBox that takes no focus from a click.
    /// </summary>
    public class DorderixRichTextBox : RichTextBox
    {
        public DorderixRichTextBox()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
