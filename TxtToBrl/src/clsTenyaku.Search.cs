/*
 * Searches the source or 分かち書き text for GenSearchWord or WakSearchWord, forward or back, across
 * paragraphs. Each public entry point calls SearchDocument with fixed flags; it looks in the shown
 * pane from the cursor, then in the other paragraphs' records, wraps only when the user answers
 * OK, and jumps to the paragraph before selecting the match. Comparison is ordinal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        // mode 0: 表示中の段落のカーソル位置から検索する（呼び出し元はすべて 0）
        public static void SearchGenNext(int mode)
        {
            SearchDocument(false, false);
        }

        public static void SearchGenBack(int mode)
        {
            SearchDocument(false, true);
        }

        public static void SearchWakNext(int mode)
        {
            SearchDocument(true, false);
        }

        public static void SearchWakBack(int mode)
        {
            SearchDocument(true, true);
        }

        /// <summary>
        /// 原文（wakati=false）または分かち書きの検索。表示中の段落のカーソルから前後へ探し、無ければ
        /// 文書の次（前）の段落へ進む。文書の端まで無ければ反対の端から続けるか尋ねる。見つかった段落へは
        /// 段落ジャンプと同じ手順で移動し、その文字列を選択する。分かち書きは点訳済みの段落だけを探す。
        /// </summary>
        private static void SearchDocument(bool wakati, bool back)
        {
            string word = wakati ? WakSearchWord : GenSearchWord;
            MainForm f = Program.mainForm;
            if (string.IsNullOrEmpty(word) || f == null) return;
            string text = wakati ? f.rtxtWakati_Text : f.rtxtGenbun_Text;
            int start = wakati ? f.rtxtWakati_SelStart : f.rtxtGenbun_SelStart;
            int pos;
            if (back)
            {
                // Backward: LastIndexOf from start + word.Length - 2 finds only matches that begin
                // before the cursor; with word "ab" and cursor 5, the last start allowed is 4. At
                // position 0 there is nothing before.
                pos = start == 0 ? -1 : text.LastIndexOf(word, Math.Min(text.Length - 1, start + word.Length - 2), StringComparison.Ordinal);
            }
            else
            {
                // Forward starts after the current selection, so the match just selected is
                // skipped.
                pos = text.IndexOf(word, start + (wakati ? f.rtxtWakati_SelLength : f.rtxtGenbun_SelLength), StringComparison.Ordinal);
            }
            int count = GenFileRec.Count;
            int line = GenLineNum;
            // At most count steps, one per paragraph; after a wrap the shown paragraph is reached
            // last and searched whole.
            for (int k = 1; pos < 0 && k <= count; k++)
            {
                line = back ? line - 1 : line + 1;
                if (line < 1 || line > count)
                {
                    if (OtenMessage(string.Format("文書の{0}まで検索しました。{1}から検索しますか？", back ? "先頭" : "最後", back ? "最後" : "先頭"), 5) != DialogResult.OK) return;
                    line = back ? count : 1;
                }
                // 表示中の段落に戻ったときは、その全体を探す
                string rec = line == GenLineNum ? text : SearchRecord(wakati, line);
                pos = back ? rec.LastIndexOf(word, StringComparison.Ordinal) : rec.IndexOf(word, StringComparison.Ordinal);
                // JumpDan may not move (then the search stops), and the shown text can differ from
                // the record, so the position is looked up again in the pane.
                if (pos >= 0 && line != GenLineNum)
                {
                    f.JumpDan(line);
                    if (GenLineNum != line) return;
                    text = wakati ? f.rtxtWakati_Text : f.rtxtGenbun_Text;
                    pos = back ? text.LastIndexOf(word, StringComparison.Ordinal) : text.IndexOf(word, StringComparison.Ordinal);
                }
            }
            if (pos < 0)
            {
                OtenMessage(string.Format("「{0}」が見つかりません。", word), 6);
                return;
            }
            f.SearchSelect(wakati, pos, word.Length);
        }

        // 段落 line の原文、または点訳済みの分かち書き（タブの前）
        private static string SearchRecord(bool wakati, int line)
        {
            if (!wakati) return GenFileRec[line - 1];
            // Paragraphs past the end of WakFileRec have no 分かち書き yet and give no match.
            if (line > WakFileRec.Count) return string.Empty;
            string rec = WakFileRec[line - 1];
            int tab = rec.IndexOf('\t');
            return tab < 0 ? rec : rec.Substring(0, tab);
        }
    }
}
