/*
 * Lets the user pick a paragraph number, either typed or taken from the list of paragraphs with
 * errors, and hands it to the main window's JumpDan, which does the actual move. The form only
 * reads the paragraph count, the current paragraph and the error list from clsTenyaku. Each call
 * to JumpDanShow rebuilds all three displays, so a refresh from the main window replaces them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// 段落ジャンプ: moves to a paragraph chosen by number or from the paragraphs with errors.
    /// Modeless, owned by the main window; Program.isJumpShow is true while it is open, and the
    /// main window then refreshes it through JumpDanShow.
    /// </summary>
    public class DanJumpForm : Form
    {
        private Label lblCount;
        private NumericUpDown numDan;
        private Label label2;
        private ListBox lstError;
        private Button btnJump;
        private Button btnClose;

        public DanJumpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the paragraph count, the current paragraph and the paragraphs with errors.
        /// </summary>
        public void JumpDanShow()
        {
            int count = clsTenyaku.GenFileRec.Count;
            lblCount.Text = "段落番号(&D)　（全 " + count + " 段落）";
            // numDan.Minimum is 1, so Maximum is kept at 1 or more even when the document has no
            // paragraphs.
            numDan.Maximum = Math.Max(1, count);
            // NumericUpDown throws when Value falls outside Minimum..Maximum, so GenLineNum is
            // clamped first. With 5 paragraphs, GenLineNum 0 shows 1 and GenLineNum 9 shows 5.
            numDan.Value = Math.Min(Math.Max(1, clsTenyaku.GenLineNum), numDan.Maximum);
            // The list is rebuilt from scratch each time, so it matches lstErrorDanraku after
            // joins, splits or retranslation have changed it.
            lstError.Items.Clear();
            foreach (int dan in clsTenyaku.lstErrorDanraku)
            {
                lstError.Items.Add(dan);
            }
            // With no paragraphs the jump is disabled, although numDan still shows 1.
            btnJump.Enabled = count >= 1;
        }

        private void DanJumpForm_Load(object sender, EventArgs e)
        {
            Program.isJumpShow = true;
            JumpDanShow();
        }

        private void DanJumpForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.isJumpShow = false;
        }

        private void btnJump_Click(object sender, EventArgs e)
        {
            // JumpDan ignores the request while the main window's paragraph navigation is locked.
            Program.mainForm.JumpDan((int)numDan.Value);
        }

        private void lstError_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting an error paragraph only fills in the number. The clamp keeps Value legal
            // if the list holds a number above the current paragraph count.
            if (lstError.SelectedItem != null) numDan.Value = Math.Min((int)lstError.SelectedItem, numDan.Maximum);
        }

        private void lstError_DoubleClick(object sender, EventArgs e)
        {
            // A double click jumps straight away by reusing the button handler.
            if (lstError.SelectedItem != null) btnJump_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// AcceptButton makes Enter jump, and CancelButton makes Esc close the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCount = new Label();
            this.numDan = new NumericUpDown();
            this.label2 = new Label();
            this.lstError = new ListBox();
            this.btnJump = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numDan)).BeginInit();
            this.SuspendLayout();
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(12, 12);
            this.lblCount.Name = "lblCount";
            this.numDan.Location = new Point(12, 34);
            this.numDan.Minimum = 1;
            this.numDan.Name = "numDan";
            this.numDan.Size = new Size(120, 20);
            this.numDan.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 66);
            this.label2.Name = "label2";
            this.label2.Text = "エラーのある段落(&E)";
            this.lstError.Location = new Point(12, 88);
            this.lstError.Name = "lstError";
            this.lstError.Size = new Size(120, 120);
            this.lstError.TabIndex = 1;
            this.lstError.SelectedIndexChanged += new EventHandler(this.lstError_SelectedIndexChanged);
            this.lstError.DoubleClick += new EventHandler(this.lstError_DoubleClick);
            this.btnJump.Location = new Point(150, 30);
            this.btnJump.Name = "btnJump";
            this.btnJump.Size = new Size(100, 28);
            this.btnJump.TabIndex = 2;
            this.btnJump.Text = "ジャンプ(&J)";
            this.btnJump.Click += new EventHandler(this.btnJump_Click);
            this.btnClose.Location = new Point(150, 64);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnJump;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(264, 222);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.numDan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstError);
            this.Controls.Add(this.btnJump);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DanJumpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "段落ジャンプ";
            this.Load += new EventHandler(this.DanJumpForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.DanJumpForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numDan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
