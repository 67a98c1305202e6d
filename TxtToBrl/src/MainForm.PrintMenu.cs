/*
 * Opens the print selection dialog as a modal dialog. In Danraku mode, the paragraph on screen is
 * first written back with AddWakFileRec.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        private void menuPrint_Click(object sender, EventArgs e)
        {
            if (clsTenyaku.ProcessMode == TPMode.Danraku) clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            PrintSelectForm f = new PrintSelectForm();
            f.ShowDialog(this);
            f.Dispose();
        }
    }
}
