using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        private void subMenuList_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
