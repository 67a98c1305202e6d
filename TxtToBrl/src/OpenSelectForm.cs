/*
 * Shows the file name with three buttons, each of which stores its choice in iResult and closes,
 * for the caller to read after the dialog ends. Enter picks opening here, Esc runs Cancel, and
 * closing from the title bar leaves iResult at its starting 0, as Cancel does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// Asks where a .best given on the command line is opened, when the braille editor
    /// (点字編集システム) is installed. iResult: 1 here, 2 in the braille editor, 0 cancelled.
    /// </summary>
    public class OpenSelectForm : Form
    {
        public int iResult = 0;

        private Label lblFile;
        private Button btnTxtToBrl;
        private Button btnBes;
        private Button btnCancel;

        public OpenSelectForm(string fname)
        {
            InitializeComponent();
            lblFile.Text = fname;
        }

        private void btnTxtToBrl_Click(object sender, EventArgs e)
        {
            iResult = 1;
            Close();
        }

        private void btnBes_Click(object sender, EventArgs e)
        {
            iResult = 2;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            iResult = 0;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblFile = new Label();
            this.btnTxtToBrl = new Button();
            this.btnBes = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFile.AutoEllipsis = true;
            this.lblFile.Location = new Point(15, 15);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new Size(470, 40);
            this.btnTxtToBrl.Location = new Point(15, 65);
            this.btnTxtToBrl.Name = "btnTxtToBrl";
            this.btnTxtToBrl.Size = new Size(180, 32);
            this.btnTxtToBrl.TabIndex = 0;
            this.btnTxtToBrl.Text = "自動点訳システムで開く(&T)";
            this.btnTxtToBrl.Click += new EventHandler(this.btnTxtToBrl_Click);
            this.btnBes.Location = new Point(205, 65);
            this.btnBes.Name = "btnBes";
            this.btnBes.Size = new Size(180, 32);
            this.btnBes.TabIndex = 1;
            this.btnBes.Text = "点字編集システムで開く(&B)";
            this.btnBes.Click += new EventHandler(this.btnBes_Click);
            this.btnCancel.Location = new Point(395, 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnTxtToBrl;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(500, 112);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.btnTxtToBrl);
            this.Controls.Add(this.btnBes);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenSelectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "点訳ファイルを開く";
            this.ResumeLayout(false);
        }
    }
}
