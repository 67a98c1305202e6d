using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// The three text boxes of the main window (source, reading, braille).
    /// </summary>
    public class MyRichTextBox : RichTextBox
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_USER = 0x0400;
        private const int EM_SETPARAFORMAT = WM_USER + 71;
        private const uint PFM_LINESPACING = 0x00000100;

        [StructLayout(LayoutKind.Sequential)]
        private struct PARAFORMAT2
        {
            public int cbSize;
            public uint dwMask;
            public short wNumbering;
            public short wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public short wAlignment;
            public short cTabCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;
            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;
            public short sStyle;
            public byte bLineSpacingRule;
            public byte bOutlineLevel;
            public short wShadingWeight;
            public short wShadingStyle;
            public short wNumberingStart;
            public short wNumberingStyle;
            public short wNumberingTab;
            public short wBorderSpace;
            public short wBorderWidth;
            public short wBorders;
        }

        [DllImport("user32", EntryPoint = "SendMessageW")]
        private static extern IntPtr SendParaFormat(IntPtr hWnd, int msg, IntPtr wParam, ref PARAFORMAT2 lParam);

        /// <summary>
        /// True turns off this box's own painting over the text (the space marks of SpaceDisp).
        /// </summary>
        public bool NotPaint { get; set; }

        /// <summary>
        /// Start of the latest paste, read by the reading box's TextChanged; -1 means none.
        /// </summary>
        public int PasteSelection { get; set; } = -1;

        /// <summary>
        /// The text with its colours as RTF. Mono writes a character above U+00FF as \' and its
        /// hex code (\'3042 for あ), which no reader takes back, so such a code is given as \uN?:
        /// four digits are one character (any more are text), three are one character.
        /// </summary>
        public new string Rtf
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) return base.Rtf;
                return Regex.Replace(base.Rtf, @"\\'([0-9A-F]{3,4})", m => "\\u" + (short)Convert.ToUInt16(m.Groups[1].Value, 16) + "?");
            }
            set { base.Rtf = value; }
        }

        private bool spaceDisp;

        /// <summary>
        /// Shows each full-width space as a light box (a braille cell, マス).
        /// </summary>
        public bool SpaceDisp
        {
            get { return spaceDisp; }
            set { spaceDisp = value; Invalidate(); }
        }

        /// <summary>
        /// Sets the line spacing of the whole text without changing the text or the selection:
        /// 0 is single spacing (行間なし), each step adds half a line. Only the Windows rich edit
        /// control has paragraph line spacing; elsewhere the text stays single spaced.
        /// </summary>
        public void SetLineSpace(int lineSpace)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || !IsHandleCreated) return;
            PARAFORMAT2 pf = new PARAFORMAT2();
            pf.cbSize = Marshal.SizeOf(typeof(PARAFORMAT2));
            pf.dwMask = PFM_LINESPACING;
            pf.bLineSpacingRule = 5;                    // dyLineSpacing / 20 = lines
            pf.dyLineSpacing = 20 + 10 * Math.Max(0, lineSpace);
            int start = SelectionStart;
            int length = SelectionLength;
            SelectAll();
            SendParaFormat(Handle, EM_SETPARAFORMAT, IntPtr.Zero, ref pf);
            Select(start, length);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && spaceDisp && !NotPaint)
            {
                PaintSpaces();
            }
        }

        private void PaintSpaces()
        {
            string text = Text;
            int size = Math.Max(4, (int)Font.GetHeight() - 4);
            using (Graphics g = CreateGraphics())
            using (Pen pen = new Pen(Color.LightGray))
            {
                for (int i = text.IndexOf('\u3000'); i >= 0; i = text.IndexOf('\u3000', i + 1))
                {
                    Point p = GetPositionFromCharIndex(i);
                    if (p.Y > ClientSize.Height) break;
                    if (p.Y + size < 0) continue;
                    g.DrawRectangle(pen, p.X + 1, p.Y + 2, size - 2, size - 2);
                }
            }
        }
    }
}
