/*
 * Edits the static catalogue Info as plain text lines: Load fills the box from Info.Items, OK
 * replaces the items with the box's lines and closes, and Cancel or Esc closes and leaves Info as
 * it was. Load and FormClosed set and clear Program.isMokurokuShow for as long as the window is
 * open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// 目録情報の編集: the catalogue information of the document, one item per line, which a
    /// .best carries as its FileInfo. Modeless; Program.isMokurokuShow is true while it is open.
    /// </summary>
    public class MokurokuForm : Form
    {
        /// <summary>
        /// The catalogue information of the open document.
        /// </summary>
        public static ttblib.FileInfo Info = new ttblib.FileInfo();

        private TextBox txtInfo;
        private Button btnOK;
        private Button btnCancel;

        public MokurokuForm()
        {
            InitializeComponent();
        }

        private void MokurokuForm_Load(object sender, EventArgs e)
        {
            Program.isMokurokuShow = true;
            txtInfo.Lines = Info.Items.ToArray();
        }

        private void MokurokuForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.isMokurokuShow = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Info.Items.Clear();
            foreach (string line in txtInfo.Lines)
            {
                // Only lines that are empty after trimming are dropped; kept lines are stored
                // untrimmed, so "  " is skipped but " 書名" keeps its leading space.
                if (line.Trim() != string.Empty) Info.Items.Add(line);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.txtInfo = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txtInfo.AcceptsReturn = true;
            this.txtInfo.Location = new Point(12, 12);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            this.txtInfo.Size = new Size(416, 200);
            this.txtInfo.TabIndex = 0;
            this.btnOK.Location = new Point(242, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(338, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 264);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MokurokuForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "目録情報の編集";
            this.Load += new EventHandler(this.MokurokuForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.MokurokuForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
