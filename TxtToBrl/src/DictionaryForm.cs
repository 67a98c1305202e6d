/*
 * Edits the user dictionary through clsTenyaku. A search fills the list, and the parallel found
 * list, with the entries whose headword begins with the typed text. Selecting a row copies that
 * entry into the input boxes. Add, delete and change each write through clsTenyaku and then rerun
 * the search, so the list shows the dictionary as it now stands. The select, delete and change
 * handlers depend on row i of lstDic being found[i]. CheckRec must pass before anything is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// 辞書登録: looks up, adds and deletes entries of the user dictionary (点訳用辞書.txt).
    /// Modeless, owned by the main window; Program.isDicShow is true while it is open.
    /// </summary>
    public class DictionaryForm : Form
    {
        /// <summary>
        /// Entries behind the list rows, in the same order, so lstDic.SelectedIndex indexes it
        /// directly. It is cleared together with the list on every search.
        /// </summary>
        private readonly List<TDicRecArray> found = new List<TDicRecArray>();

        private Label label1;
        private TextBox txtTango;
        private Label label2;
        private TextBox txtYomi;
        private Label label3;
        private ComboBox cmbHinsi;
        private Label label4;
        private TextBox txtLevel;
        private ListBox lstDic;
        private Button btnSearch;
        private Button btnAdd;
        private Button btnDel;
        private Button btnChange;
        private Button btnClose;

        public DictionaryForm()
        {
            InitializeComponent();
        }

        private void DictionaryForm_Load(object sender, EventArgs e)
        {
            Program.isDicShow = true;
            // The drop-down offers the HinsiItiran entries, the same list CheckRec tests the part
            // of speech against.
            cmbHinsi.Items.AddRange(clsTenyaku.HinsiItiran.ToArray());
        }

        private void DictionaryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.isDicShow = false;
        }

        /// <summary>
        /// Lists the entries whose headword starts with the headword box.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Both the list and found are cleared before the empty-headword return, so an empty
            // box leaves an empty list and no message.
            found.Clear();
            lstDic.Items.Clear();
            string tango = txtTango.Text.Trim();
            if (tango == string.Empty) return;
            int pos = 0;
            // TangoSearch returns the record at pos and NextTango advances pos. The loop therefore
            // collects consecutive records from the found position while their headwords start
            // with tango (ordinal comparison), stopping at the end of DicRecAll or at the first
            // headword that does not match.
            TDicRecArray rec = clsTenyaku.TangoSearch(tango, ref pos, true);
            while (pos < clsTenyaku.DicRecAll.Count && rec.Tango.StartsWith(tango, StringComparison.Ordinal))
            {
                found.Add(rec);
                // The tab-separated record is shown with full-width spaces in place of the tabs.
                lstDic.Items.Add(clsTenyaku.DicRecString(rec).Replace(clsTenyaku.Tab, "　"));
                rec = clsTenyaku.NextTango(ref pos);
            }
            if (found.Count == 0) clsTenyaku.OtenMessage(this, "「" + tango + "」は辞書にありません。", 1);
        }

        private void lstDic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstDic.SelectedIndex < 0) return;
            // found and the list rows match one to one, so the selected index is always valid
            // here.
            TDicRecArray rec = found[lstDic.SelectedIndex];
            txtTango.Text = rec.Tango;
            txtYomi.Text = rec.Yomi;
            cmbHinsi.Text = rec.Hinsi;
            txtLevel.Text = rec.Level;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A new entry is filled only from the four boxes; the preceding part of speech,
            // comment and condition start empty.
            TDicRecArray rec = new TDicRecArray();
            rec.Tango = txtTango.Text.Trim();
            rec.Yomi = txtYomi.Text.Trim();
            rec.Hinsi = cmbHinsi.Text;
            rec.MaeHinsi = string.Empty;
            rec.Level = txtLevel.Text.Trim();
            rec.Comment = string.Empty;
            rec.Condition = string.Empty;
            if (!CheckRec(rec)) return;
            // A result of 0 from DicRecFound is taken as the same headword, reading and part of
            // speech already being registered, and nothing is added.
            if (clsTenyaku.DicRecFound(rec) == 0)
            {
                clsTenyaku.OtenMessage(this, "「" + rec.Tango + "」はこの読みと品詞で登録されています。", 6);
                return;
            }
            // RecLen is the record string's length plus one, so a 12-character record gets 13.
            rec.RecLen = clsTenyaku.DicRecString(rec).Length + 1;
            clsTenyaku.TangoAdd(rec);
            // The search runs again with the headword still in the box, so the new entry shows up
            // in the list.
            btnSearch_Click(sender, e);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lstDic.SelectedIndex < 0) return;
            TDicRecArray rec = found[lstDic.SelectedIndex];
            // The entry is deleted only when the user answers Yes.
            if (clsTenyaku.OtenMessage(this, "「" + rec.Tango + "（" + rec.Yomi + "）」を辞書から削除しますか？", 4) != DialogResult.Yes) return;
            clsTenyaku.TangoDel(rec);
            btnSearch_Click(sender, e);
        }

        /// <summary>
        /// 選んだ語を入力欄の内容に変える。見出し語・読み・品詞が同じなら優先度だけを書き換える。
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (lstDic.SelectedIndex < 0) return;
            TDicRecArray old = found[lstDic.SelectedIndex];
            TDicRecArray rec = old;
            rec.Tango = txtTango.Text.Trim();
            rec.Yomi = txtYomi.Text.Trim();
            rec.Hinsi = cmbHinsi.Text;
            rec.Level = txtLevel.Text.Trim();
            if (!CheckRec(rec)) return;
            // If the three key fields are unchanged, the record is rewritten in place. Otherwise
            // the change becomes a delete of the old entry plus an add of the new one, after the
            // same duplicate check as btnAdd_Click.
            if (rec.Tango == old.Tango && rec.Yomi == old.Yomi && rec.Hinsi == old.Hinsi)
            {
                clsTenyaku.DicRewrite(rec);
            }
            else
            {
                if (clsTenyaku.DicRecFound(rec) == 0)
                {
                    clsTenyaku.OtenMessage(this, "「" + rec.Tango + "」はこの読みと品詞で登録されています。", 6);
                    return;
                }
                // old is deleted only after the duplicate check has passed, so a rejected change
                // leaves the dictionary as it was.
                clsTenyaku.TangoDel(old);
                // RecLen is recomputed because the record's text has changed.
                rec.RecLen = clsTenyaku.DicRecString(rec).Length + 1;
                clsTenyaku.TangoAdd(rec);
            }
            btnSearch_Click(sender, e);
        }

        /// <summary>
        /// 見出し語・読み・品詞があり、読みの文字が使えるか。読みは辞書の更新と同じく確かめる:
        /// 小さい「ゃ」などが続けば2文字で拗音の表、ほかは1文字ずつ分かち書きに使える文字と比べる。
        /// </summary>
        private bool CheckRec(TDicRecArray rec)
        {
            // Contains also rejects an empty or unlisted part of speech.
            if (rec.Tango == string.Empty || rec.Yomi == string.Empty || !clsTenyaku.HinsiItiran.Contains(rec.Hinsi))
            {
                clsTenyaku.OtenMessage(this, "見出し語・読み・品詞を入力してください。", 6);
                return false;
            }
            // These are the single characters allowed in a reading: the full-width space plus the
            // hiragana, alphanumeric, Greek, unit and mark sets.
            string check = clsTenyaku.ZenSpace1 + clsTenyaku.HiraganaWakati + clsTenyaku.AlphNumWakati + clsTenyaku.GreeceWakati
                + clsTenyaku.UnitWakati + clsTenyaku.MarkWakati;
            int a = 0;
            while (a < rec.Yomi.Length)
            {
                // n is 2 when the next character is a small kana, and the a < Length - 1 test
                // keeps Yomi[a + 1] inside the string. For 「きゃく」, a=0 takes 「きゃ」 and checks it
                // against YouonWakati; at a=2 there is no next character, so 「く」 is checked
                // against the single-character set.
                int n = (a < rec.Yomi.Length - 1 && "ぁぃぅぇぉゃゅょ".IndexOf(rec.Yomi[a + 1]) >= 0) ? 2 : 1;
                string moji = rec.Yomi.Substring(a, n);
                // The ordinal comparison matches characters exactly, without any culture or
                // kana-width folding.
                if ((n == 2 ? clsTenyaku.YouonWakati : check).IndexOf(moji, StringComparison.Ordinal) < 0)
                {
                    clsTenyaku.OtenMessage(this, "読みの中に使えない文字「" + moji + "」が含まれています。", 6);
                    return false;
                }
                a += n;
            }
            return true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// txtLevel accepts a single character (MaxLength 1), and Enter runs the search through
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtTango = new TextBox();
            this.label2 = new Label();
            this.txtYomi = new TextBox();
            this.label3 = new Label();
            this.cmbHinsi = new ComboBox();
            this.label4 = new Label();
            this.txtLevel = new TextBox();
            this.lstDic = new ListBox();
            this.btnSearch = new Button();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.btnChange = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "見出し語(&T)";
            this.txtTango.Location = new Point(100, 12);
            this.txtTango.Size = new Size(250, 20);
            this.txtTango.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 43);
            this.label2.Text = "読み(&Y)";
            this.txtYomi.Location = new Point(100, 40);
            this.txtYomi.Size = new Size(250, 20);
            this.txtYomi.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 71);
            this.label3.Text = "品詞(&H)";
            this.cmbHinsi.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHinsi.Location = new Point(100, 68);
            this.cmbHinsi.Size = new Size(150, 20);
            this.cmbHinsi.TabIndex = 5;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 99);
            this.label4.Text = "優先度(&L)";
            this.txtLevel.Location = new Point(100, 96);
            this.txtLevel.MaxLength = 1;
            this.txtLevel.Size = new Size(40, 20);
            this.txtLevel.TabIndex = 7;
            this.lstDic.Location = new Point(12, 128);
            this.lstDic.Size = new Size(458, 160);
            this.lstDic.TabIndex = 8;
            this.lstDic.SelectedIndexChanged += new EventHandler(this.lstDic_SelectedIndexChanged);
            this.btnSearch.Location = new Point(370, 10);
            this.btnSearch.Size = new Size(100, 26);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "検索(&S)";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.btnAdd.Location = new Point(370, 40);
            this.btnAdd.Size = new Size(100, 26);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "登録(&A)";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDel.Location = new Point(370, 70);
            this.btnDel.Size = new Size(100, 26);
            this.btnDel.TabIndex = 11;
            this.btnDel.Text = "削除(&D)";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.btnChange.Location = new Point(370, 100);
            this.btnChange.Size = new Size(100, 26);
            this.btnChange.TabIndex = 12;
            this.btnChange.Text = "変更(&C)";
            this.btnChange.Click += new EventHandler(this.btnChange_Click);
            this.btnClose.Location = new Point(370, 296);
            this.btnClose.Size = new Size(100, 26);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(482, 334);
            this.Controls.AddRange(new Control[] { this.label1, this.txtTango, this.label2, this.txtYomi, this.label3, this.cmbHinsi,
                this.label4, this.txtLevel, this.lstDic, this.btnSearch, this.btnAdd, this.btnDel, this.btnChange, this.btnClose });
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DictionaryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "辞書登録";
            this.Load += new EventHandler(this.DictionaryForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.DictionaryForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
