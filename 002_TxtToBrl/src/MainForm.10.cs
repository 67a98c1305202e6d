using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        private void menuCondition_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuDic_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetting_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
