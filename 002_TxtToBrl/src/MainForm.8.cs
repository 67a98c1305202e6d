using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 原文ファイル・点訳ファイルを開く
        /// </summary>
        /// <param name="fileName">ファイル名（空のときはファイル選択画面）</param>
        /// <param name="ext">ファイルの種類 1:txt 2:txt/best 3:best 4:すべて</param>
        private void OpenGenFile(string fileName, int ext)
        {
            throw new NotImplementedException();
        }

        private void subMenuJoin_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void subMenuSplit_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void SubMenuTtb_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void SubMenuGenbun_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void SubMenuFolder_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
