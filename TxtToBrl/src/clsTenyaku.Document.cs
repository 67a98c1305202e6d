/*
 * Keeps the document as parallel lists indexed by paragraph number minus one (GenFileRec source,
 * WakFileRec saved 分かち書き, GenFileRtf) and moves one paragraph at a time between them and the main
 * form. ReadTrans shows a paragraph, restoring its saved record through SetWakFileRec or
 * translating it afresh, then building braille; AddWakFileRec writes the current WakBuffer and
 * bunsetu back in the same "reading Tab x y …" form that SetWakFileRec parses. The readers fill
 * new source and RTF lists of equal length, and DocumentClose and DocumentRename handle saving,
 * clearing and naming.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        /// <summary>
        /// 段落 genLineNum を読み込んで表示する
        /// </summary>
        public static void ReadTrans(int genLineNum)
        {
            MainForm form = Program.mainForm;
            // 画面への書き込みは原文の修正として扱わない
            GenChange = false;
            form.Clear_lstBunsetu();
            CurrentBunsetuNum = -1;
            // genLineNum is 1-based and must lie between 1 and GenFileRec.Count; the list index is
            // one less.
            string s = GenFileRec[genLineNum - 1];
            // The pane gets the text as stored; only the copy passed to GetGenTextString has
            // HtoZ_Kkana applied, and the later steps go on only if that call returns true.
            form.rtxtGenbun_Text = s;
            s = HtoZ_Kkana(s);
            bool ok = GetGenTextString(ref s);
            // Mono の RichTextBox の RTF は日本語を戻せない（\'4E00 と書く）ので、色付けの控えは使わない
            GenFileRtf[genLineNum - 1] = string.Empty;
            if (ok) form.rtxtGenbunColor();

            // WakFileRec can be shorter than GenFileRec, since AddWakFileRec pads it only up to
            // the paragraph it stores; a missing or empty record means this paragraph has no saved
            // 分かち書き.
            string rec = (genLineNum <= WakFileRec.Count) ? WakFileRec[genLineNum - 1] : string.Empty;
            if (lstBESDanraku.Contains(genLineNum))
            {
                // 点字編集システムで編集された段落には分かち書きと点字が無い
                form.rtxtWakati_Text = form.BesEdit;
                form.rtxtTenji_Text = string.Empty;
            }
            else
            {
                // A saved record is restored only when GetGenTextString succeeded; otherwise ok is
                // already false and the panes are cleared below.
                if (ok && rec != string.Empty)
                {
                    // 保存してある分かち書きと文節の位置を戻す
                    SetWakFileRec(rec);
                    form.rtxtWakati_Text = WakBuffer;
                }
                else if (ok)
                {
                    // No saved record: translate the paragraph now; the next line reads its result
                    // from WakBuffer.
                    ok = DanrakuTrans();
                }
                // Screen call: TenjiTrans fills TenPos and the pane text that TenjiOutput then
                // shows.
                if (ok) ok = TenjiTrans(WakBuffer, LineChrs, false, true);
                if (ok)
                {
                    TenjiOutput();
                }
                else
                {
                    // 前の段落の分かち書きをこの段落のものとして残さない
                    WakBuffer = string.Empty;
                    BunsetuCount = 0;
                    form.rtxtWakati_Text = string.Empty;
                    form.rtxtTenji_Text = string.Empty;
                }
            }

            // The paragraph is added back only when translation failed or WakBuffer holds one of
            // the error markers, so the list follows this latest translation.
            lstErrorDanraku.Remove(genLineNum);
            if (!ok || InIndexOf(WakBuffer, ErrorMark) >= 0 || InIndexOf(WakBuffer, "点訳不能") >= 0 || InIndexOf(WakBuffer, "長すぎる") >= 0)
            {
                lstErrorDanraku.Add(genLineNum);
            }
            form.SetJumpDan();
            form.stsLabelDanraku_Text = genLineNum + "/" + GenFileRec.Count;
            form.GenRtf = form.rtxtGenbun_Rtf;
            GenChange = true;
        }

        // WakFileRec の1レコード（読み、Tab、" x y" の並び）から WakBuffer と文節表を作る
        private static void SetWakFileRec(string rec)
        {
            int p = 0;
            WakBuffer = GetItem(rec, ref p, Tab);
            // The rest is " x y" pairs split on HanSpace1: x is the GenbunPos and y the WakatiPos
            // of each bunsetu; with an odd count the last number is dropped.
            string[] pos = InSubstring(rec, p, rec.Length).Split(new[] { HanSpace1 }, StringSplitOptions.RemoveEmptyEntries);
            BunsetuCount = pos.Length / 2;
            for (int j = 0; j < BunsetuCount; j++)
            {
                int y = int.Parse(pos[2 * j + 1]);
                int nextY = (j + 1 < BunsetuCount) ? int.Parse(pos[2 * j + 3]) : WakBuffer.Length;
                int nextX = (j + 1 < BunsetuCount) ? int.Parse(pos[2 * j + 2]) : GenTextCount;
                TBunsetuArray b = default(TBunsetuArray);
                b.GenbunPos = int.Parse(pos[2 * j]);
                b.WakatiPos = y;
                b.BunsetuLen = nextX - b.GenbunPos;
                b.Yomi = InSubstring(WakBuffer, y, nextY - y);
                // 品詞は保存しないので、空白だけの文節を空白の品詞にする
                b.Hinsi = (b.Yomi.Trim(ZenSpace1[0]) == string.Empty) ? SpaceHinsi : string.Empty;
                b.Condition = string.Empty;
                WakatiBunsetu[j] = b;
            }
            // An empty entry after the last bunsetu ends the table, so WakatiBunsetu needs
            // BunsetuCount + 1 slots.
            WakatiBunsetu[BunsetuCount] = default(TBunsetuArray);
        }

        /// <summary>
        /// 現在の段落の分かち書きを WakFileRec[genLineNum-1] に入れる
        /// </summary>
        public static void AddWakFileRec(int genLineNum)
        {
            // Nothing is stored when no paragraph is shown (below 1) or for BES-edited paragraphs,
            // whose panes hold no 分かち書き.
            if (genLineNum < 1 || lstBESDanraku.Contains(genLineNum)) return;
            int w2 = 0;
            // Only the text GetItem returns before the first Lf is stored; w2, moved on by
            // GetItem, bounds which bunsetu get positions.
            string wStr = GetItem(WakBuffer, ref w2, Lf);
            string pStr = string.Empty;
            for (int j = 0; j < BunsetuCount; j++)
            {
                int y = WakatiBunsetu[j].WakatiPos;
                // 改行だけの文節は入れない。改行を含む文節の原文位置は 0
                if (y < w2 && WakatiBunsetu[j].Yomi != Lf)
                {
                    int x = (InIndexOf(WakatiBunsetu[j].Yomi, Lf) >= 0) ? 0 : WakatiBunsetu[j].GenbunPos;
                    pStr += HanSpace1 + x.ToString() + HanSpace1 + y.ToString();
                }
            }
            string rec = (pStr == string.Empty) ? wStr : wStr + Tab + pStr;
            // Empty padding records stand for paragraphs not yet translated, which ReadTrans and
            // AllWakati then translate anew.
            while (WakFileRec.Count < genLineNum)
            {
                WakFileRec.Add(string.Empty);
            }
            // Only a real change marks the document changed, so revisiting a paragraph leaves
            // GenFileChanged as it was.
            if (WakFileRec[genLineNum - 1] != rec)
            {
                WakFileRec[genLineNum - 1] = rec;
                GenFileChanged = true;
            }
        }

        /// <summary>
        /// BEST の原文の部（b）を段落のレコードにする。段落の中の改行は crMark にする。
        /// </summary>
        public static bool ReadGenBEST(List<string> bSection, ref List<string> genRecs, ref List<string> rtfRecs, string crMark)
        {
            genRecs = new List<string>();
            rtfRecs = new List<string>();
            foreach (string b in bSection)
            {
                // CrLf is replaced first so a CR LF pair becomes one crMark: "a\r\nb" gives "a" +
                // crMark + "b".
                genRecs.Add(b.Replace(CrLf, crMark).Replace(Lf, crMark).Replace(Cr, crMark));
                rtfRecs.Add(string.Empty);
            }
            return true;
        }

        /// <summary>
        /// BEST の分かち書きの部（wb）を段落のレコードにする
        /// </summary>
        public static bool ReadWakBEST(List<string> wbSection, ref List<string> wakRecs)
        {
            wakRecs = new List<string>(wbSection);
            return true;
        }

        /// <summary>
        /// UTF-8 の原文ファイルを読む。1行が1段落。
        /// </summary>
        public static bool ReadGenFile(string fileName, ref List<string> genRecs, ref List<string> rtfRecs, string crMark)
        {
            string text;
            try
            {
                text = File.ReadAllText(fileName);
            }
            catch (Exception)
            {
                OtenMessage("E042 " + fileName + "が読めません。", 2);
                return false;
            }
            genRecs = new List<string>(text.Replace(CrLf, Lf).Replace(Cr, Lf).Split(Lf[0]));
            // ファイル末尾の改行の後は段落ではない
            if (genRecs.Count >= 1 && genRecs[genRecs.Count - 1] == string.Empty) genRecs.RemoveAt(genRecs.Count - 1);
            rtfRecs = new List<string>();
            foreach (string g in genRecs)
            {
                rtfRecs.Add(string.Empty);
            }
            return true;
        }

        /// <summary>
        /// 文書を閉じる。"" は変更があれば保存するか尋ねる。"Not" は尋ねずに保存する。
        /// 保存されなかったとき（キャンセル）は false。
        /// </summary>
        public static bool DocumentClose(string mode)
        {
            // A mode other than "" and "Not" closes without asking and without saving.
            bool save = (mode == "Not");
            if (mode == string.Empty && GenFileChanged)
            {
                DialogResult dr = OtenMessage("S006 点訳結果が保存されていません。保存しますか？", 3);
                if (dr == DialogResult.Cancel) return false;
                save = (dr == DialogResult.Yes);
            }
            if (save)
            {
                // 保存が済むと GenFileChanged が戻る
                Program.mainForm.SaveDocument();
                // Still changed after SaveDocument means nothing was saved, so the document stays
                // open.
                if (GenFileChanged) return false;
            }

            GenFileRec.Clear();
            GenFileRtf.Clear();
            WakFileRec.Clear();
            WakbFileRec.Clear();
            TenjiFileRec.Clear();
            TenjiFileRec2.Clear();
            lstErrorDanraku.Clear();
            lstBESDanraku.Clear();
            GenLineNum = 0;
            BunsetuCount = 0;
            GenBuffer = string.Empty;
            WakBuffer = string.Empty;
            GenFileChanged = false;
            GenFileName = string.Empty;
            BESTFileName = string.Empty;
            Program.mainForm.SetJumpDan();
            return true;
        }

        /// <summary>
        /// 点訳ファイル（.best）の名前を尋ねて GenFileName・BESTFileName にする。キャンセルは false。
        /// </summary>
        public static bool DocumentRename()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "BESTファイル(*.best)|*.best";
                dlg.InitialDirectory = GenFileDirec;
                // Suggests the current name with a .best extension; InitialDirectory supplies the
                // folder.
                dlg.FileName = Path.ChangeExtension(Path.GetFileName(GenFileName), ".best");
                dlg.Title = "点訳ファイルの保存";
                if (dlg.ShowDialog(Program.mainForm) != DialogResult.OK) return false;
                GenFileName = dlg.FileName;
                BESTFileName = dlg.FileName;
                GenFileDirec = Path.GetDirectoryName(dlg.FileName);
            }
            Program.mainForm.DocumentRenamed();
            return true;
        }
    }
}
