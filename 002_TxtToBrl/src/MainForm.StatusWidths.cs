using System.IO.Compression;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        #region "Déclarations des alias et des listes"
        /// <summary>
        /// Static, so every form shares one array; its 12 entries stay 0 until assigned.
        /// </summary>
        public static float[] stsWight = new float[12]; // Coefficients pondérateurs des statistiques

        #endregion
    }
}
