using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 点字編集システム（Bes.exe）が入っているか
        /// </summary>
        private bool BESCheck(ref string besEditorFullName)
        {
            throw new NotImplementedException();
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuReSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuBestSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuBesSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuBesxSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuTxtSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void SubMenuBes_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
