using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RalviVan
{
    /// <summary>
    /// Sets the line spacing of a RichTextBox through EM_SETPARAFORMAT.
    /// </summary>
    public class CSetLineSpace
    {
        private const int EM_SETPARAFORMAT = 0x447;
        private const int PFM_LINESPACING = 0x100;

        [StructLayout(LayoutKind.Sequential)]
        private struct PARAFORMAT2
        {
            public int cbSize;
            public uint dwMask;
            public short wNumbering, wReserved;
            public int dxStartIndent, dxRightIndent, dxOffset;
            public short wAlignment, cTabCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;
            public int dySpaceBefore, dySpaceAfter, dyLineSpacing;
            public short sStyle;
            public byte bLineSpacingRule, bOutlineLevel;
            public short wShadingWeight, wShadingStyle, wNumberingStart, wNumberingStyle, wNumberingTab, wBorderSpace, wBorderWidth, wBorders;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref PARAFORMAT2 lParam);

        /// <summary>
        /// dyLineSpacing in twips (20 to a point), for the whole text of the box.
        /// </summary>
        public static void SetLineSpace(RichTextBox box, int dyLineSpacing)
        {
            PARAFORMAT2 fmt = new PARAFORMAT2();
            fmt.cbSize = Marshal.SizeOf(fmt);
            fmt.dwMask = PFM_LINESPACING;
            fmt.dyLineSpacing = dyLineSpacing;
            fmt.bLineSpacingRule = 4;
            SendMessage(box.Handle, EM_SETPARAFORMAT, 0, ref fmt);
        }
    }
}
