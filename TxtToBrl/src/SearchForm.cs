/*
 * One search box serves both the source and the reading: the Wakati flag picks which stored word
 * in clsTenyaku the box edits and which search methods the buttons call. Each keystroke writes the
 * box text back to that stored word, so F3 in the main window uses it while this form stays open.
 * Load and FormClosed set and clear Program.isSearchShow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// 原文検索 / 分かち書き検索. Modeless, owned by the main window; Program.isSearchShow is true
    /// while it is open. The word is kept in clsTenyaku.GenSearchWord or WakSearchWord, which F3
    /// and Shift+F3 in the boxes search again.
    /// </summary>
    public class SearchForm : Form
    {
        private bool wakati;

        private Label label1;
        private TextBox txtWord;
        private Button btnNext;
        private Button btnBack;
        private Button btnClose;

        /// <param name="wakati">true searches the reading (分かち書き), false the source.</param>
        public SearchForm(bool wakati)
        {
            InitializeComponent();
            Wakati = wakati;
        }

        /// <summary>
        /// The text searched: true the reading, false the source.
        /// </summary>
        public bool Wakati
        {
            get { return wakati; }
            set
            {
                wakati = value;
                Text = wakati ? "分かち書き検索" : "原文検索";
                // The field is set first because TextChanged reads it when this assignment changes
                // the text. The word is then written back to the same stored word, and the buttons
                // are enabled only if it is not empty.
                txtWord.Text = wakati ? clsTenyaku.WakSearchWord : clsTenyaku.GenSearchWord;
            }
        }

        private void SearchForm_Load(object sender, EventArgs e)
        {
            Program.isSearchShow = true;
        }

        private void SearchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.isSearchShow = false;
        }

        private void txtWord_TextChanged(object sender, EventArgs e)
        {
            // Only emptiness is checked, so a word of spaces still enables both directions.
            btnNext.Enabled = txtWord.Text != string.Empty;
            btnBack.Enabled = txtWord.Text != string.Empty;
            if (wakati) clsTenyaku.WakSearchWord = txtWord.Text;
            else clsTenyaku.GenSearchWord = txtWord.Text;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (wakati) clsTenyaku.SearchWakNext(0);
            else clsTenyaku.SearchGenNext(0);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (wakati) clsTenyaku.SearchWakBack(0);
            else clsTenyaku.SearchGenBack(0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtWord = new TextBox();
            this.btnNext = new Button();
            this.btnBack = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "検索する文字列(&S)";
            this.txtWord.Location = new Point(12, 38);
            this.txtWord.Name = "txtWord";
            this.txtWord.Size = new Size(300, 20);
            this.txtWord.TabIndex = 0;
            this.txtWord.TextChanged += new EventHandler(this.txtWord_TextChanged);
            this.btnNext.Enabled = false;
            this.btnNext.Location = new Point(324, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(110, 28);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "次を検索(&N)";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnBack.Enabled = false;
            this.btnBack.Location = new Point(324, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(110, 28);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "前を検索(&P)";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.btnClose.Location = new Point(324, 78);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(110, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnNext;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(446, 118);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtWord);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.SearchForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.SearchForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
