/*
 * Declares one shared static array of twelve float widths.
 */
using System.IO.Compression;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static, so all MainForm instances share these twelve entries.
        /// </summary>
        public static float[] stsWidth = new float[12]; // ステータスバー各欄の幅
    }
}
