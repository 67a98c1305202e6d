/*
 * Shows version information: on Load the labels get the title with product name, the product
 * version, and 製品版 when Program.ChkEdition is 1, else 試用版; OK, also the cancel button, closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// バージョン情報 (Help menu).
    /// </summary>
    public class VersionForm : Form
    {
        private Label lblTitle;
        private Label lblVersion;
        private Label lblEdition;
        private Button btnOK;

        public VersionForm()
        {
            InitializeComponent();
        }

        private void VersionForm_Load(object sender, EventArgs e)
        {
            lblTitle.Text = clsTenyaku.AppTitle + "（" + Program.ProductName + "）";
            lblVersion.Text = "バージョン " + Application.ProductVersion;
            lblEdition.Text = Program.ChkEdition == 1 ? "製品版" : "試用版";
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblVersion = new Label();
            this.lblEdition = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(20, 50);
            this.lblVersion.Name = "lblVersion";
            this.lblEdition.AutoSize = true;
            this.lblEdition.Location = new Point(20, 80);
            this.lblEdition.Name = "lblEdition";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(230, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(340, 155);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblEdition);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.Load += new EventHandler(this.VersionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
