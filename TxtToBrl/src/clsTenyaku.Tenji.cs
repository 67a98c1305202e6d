/*
 * Turns 分かち書き readings into braille in BES code, where a cell is the char U+FF60 plus its dot
 * pattern and beA0 is the blank cell. TenjiCells gives each reading character its cells and the
 * reading printed under them, TenjiLines wraps these into lines of lineChrs cells and records
 * where each character lands in the braille pane, and TenjiTrans uses both for the screen or for
 * print. WakToTenji lays every paragraph from AllWakati out in pages in TenjiFileRec, which
 * SaveBEST writes through ttblib; WriteBesFile and ReadBesFile convert such pages to and from
 * bytes, 0xA0 plus the dot pattern.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        // 点字欄の空白マス（U+25AF）
        private const char TenBlank = '\u25AF';
        // 数符（⠼ 3456）・外字符（⠰ 56）・つなぎ符（⠤ 36）の BES コード
        private const char Suufu = '\uFF9C';
        private const char Gaijifu = '\uFF90';
        private const char Tunagifu = '\uFF84';
        // 数字の後でつなぎ符を入れる仮名（ア行・ラ行は数字と同じ点になる）
        private const string TunagiKana = "あいうえおらりるれろ";

        // 直前の TenjiTrans で作った点字欄の文字列（TenjiOutput が出す）
        private static string TenjiPaneText = string.Empty;

        /// <summary>
        /// 分かち書きを lineChrs マスで折り返した点字にする。
        /// forPrint: 印刷・ファイル用に BesString（BESコードの行）と WakString（各マスの下の読み）を作る。
        /// forScreen: 画面用に TenPos と点字欄の文字列（TenjiOutput が出す）を作り、点訳できない文字を知らせる。
        /// 呼び出しは画面 (…, false, true) と印刷 (…, true, false) の二通り。
        /// </summary>
        public static bool TenjiTrans(string wakati, int lineChrs, bool forPrint, bool forScreen)
        {
            List<string> besLines = new List<string>();
            List<string> wakLines = new List<string>();
            // One slot more than the reading: pos[wakati.Length] holds the position just past the
            // text.
            int[] pos = new int[wakati.Length + 1];
            string errChr = string.Empty;

            bool ok = TenjiLines(wakati, lineChrs, besLines, wakLines, pos, ref errChr);
            if (forScreen)
            {
                // エラーの印の付いた読みは点字にできない所を飛ばして出すが、点訳エラーのまま
                TTError = !ok || Marked(wakati);
                isErrUndo = !ok;
                if (!ok) OtenMessage("点訳できない文字【" + errChr + "】があります。", 2);
            }
            if (!ok)
            {
                // On failure BesString, WakString, TenPos and the pane text are all left
                // untouched.
                return false;
            }

            if (forPrint)
            {
                TrimLines(besLines, wakLines);
                BesString.Clear();
                BesString.AddRange(besLines);
                WakString.Clear();
                WakString.AddRange(wakLines);
            }

            if (forScreen)
            {
                // TenPos is zeroed first so no entries from a longer earlier paragraph remain; a
                // reading longer than TenPos is cut off.
                Array.Clear(TenPos, 0, TenPos.Length);
                Array.Copy(pos, TenPos, Math.Min(pos.Length, TenPos.Length));
                StringBuilder pane = new StringBuilder();
                for (int j = 0; j < besLines.Count; j++)
                {
                    // Lines are joined with Lf, one pane character, which newLine in TenjiLines
                    // counts with panePos++.
                    if (j > 0) pane.Append(Lf);
                    pane.Append(BesToUnicode(besLines[j]));
                }
                TenjiPaneText = pane.ToString();
            }
            return true;
        }

        /// <summary>
        /// 直前の TenjiTrans の結果を点字欄に出す（原文欄の色付けは GetGenTextString・ReadTrans がする）
        /// </summary>
        public static void TenjiOutput()
        {
            Program.mainForm.rtxtTenji_Text = TenjiPaneText;
        }

        // 印刷・ファイル用の行: 空白だけの段落は行を作らない。末尾の改行で出来た空行も除く。
        private static void TrimLines(List<string> besLines, List<string> wakLines)
        {
            bool hasCell = false;
            foreach (string s in besLines)
            {
                // A line holds a cell when anything other than beA0 remains after trimming.
                if (s.Trim(beA0).Length > 0) hasCell = true;
            }
            // Example: ["X", "", ""] loses its two empty lines; if every line is blank cells only,
            // all lines go. wakLines shrinks in step, so both keep the same length.
            while (besLines.Count > 0 && (!hasCell || besLines[besLines.Count - 1] == ""))
            {
                besLines.RemoveAt(besLines.Count - 1);
                wakLines.RemoveAt(wakLines.Count - 1);
            }
        }

        // BES コードの行を点字欄の Unicode 点字にする（空白マスは ▯）
        private static string BesToUnicode(string bes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in bes)
            {
                if (c == beA0) sb.Append(TenBlank);
                else sb.Append((char)(0x2800 + (c - 0xFF60)));
            }
            return sb.ToString();
        }

        // エラーの印（点訳不能・長すぎる・ErrorMark）が付いた読みか
        private static bool Marked(string wakati)
        {
            return InIndexOf(wakati, "点訳不能") >= 0 || InIndexOf(wakati, "長すぎる") >= 0 || InIndexOf(wakati, ErrorMark) >= 0;
        }

        // 読み1文字ずつの点字（BESコード）と印刷用の読み
        private static bool TenjiCells(string wakati, string[] cells, string[] wak, ref string errChr)
        {
            // エラーの印の付いた読みは、点字にならない文字を飛ばす
            bool marked = Marked(wakati);
            // kind is the class of the current character and prevKind that of the one before;
            // together they choose the number sign, the foreign-letter sign and つなぎ符.
            int kind = 0, prevKind = 0;     // 1: 数字, 2: 英字, 0: その他
            for (int i = 0; i < wakati.Length; i++)
            {
                string c = wakati.Substring(i, 1);
                string t;
                prevKind = kind;
                kind = 0;
                cells[i] = string.Empty;
                wak[i] = string.Empty;
                if (c == Lf)
                {
                    continue;
                }
                if (c == ZenSpace1)
                {
                    cells[i] = beA0.ToString();
                    wak[i] = c;
                    continue;
                }
                // A pair found in YouonTenji is written as one entry at i; the second character
                // gets no cell and no reading, so it takes no space.
                if (i + 1 < wakati.Length && YouonTenji.TryGetValue(wakati.Substring(i, 2), out t))
                {
                    cells[i] = t;
                    wak[i] = wakati.Substring(i, 2);
                    i++;
                    cells[i] = string.Empty;
                    wak[i] = string.Empty;
                    continue;
                }
                if (InIndexOf(Numeric, c) >= 0 && AlphNumTenji.TryGetValue(c, out t))
                {
                    kind = 1;
                    // Only the first digit of a run gets Suufu: "12" gives Suufu plus the cell for
                    // 1 with reading "数1", then the cell for 2 with "2".
                    cells[i] = (prevKind == 1) ? t : Suufu + t;
                    wak[i] = (prevKind == 1) ? c : "数" + c;
                }
                else if (prevKind == 1 && UnitTenji.TryGetValue(c, out t))
                {
                    cells[i] = t;
                    wak[i] = c;
                }
                else if (AlphNumTenji.TryGetValue(c, out t))
                {
                    kind = 2;
                    cells[i] = (prevKind == 2) ? t : Gaijifu + t;
                    wak[i] = (prevKind == 2) ? c : "外" + c;
                }
                else if (HiraganaTenji.TryGetValue(c, out t))
                {
                    cells[i] = (prevKind == 1 && TunagiKana.IndexOf(c) >= 0 || prevKind == 2) ? Tunagifu + t : t;
                    wak[i] = (cells[i].Length > t.Length) ? ZenSpace1 + c : c;
                }
                else if (MarkTenji.TryGetValue(c, out t) || UnitTenji.TryGetValue(c, out t) || GreeceTenji.TryGetValue(c, out t))
                {
                    cells[i] = t;
                    wak[i] = c;
                }
                else if (!marked)
                {
                    errChr = c;
                    return false;
                }
                // 1マスに1文字、残りは全角空白で揃える
                while (wak[i].Length < cells[i].Length) wak[i] += ZenSpace1;
            }
            return true;
        }

        /// <summary>
        /// 読みを lineChrs マスの行に組む。besLines/wakLines に行を、pos[i] に読み i 文字目の
        /// 点字欄での位置（1から。点字にならない文字は直前のマス、改行・行頭で消えた空白は改行の位置）を入れる。
        /// 改行（Lf）で行を改め、行頭の空白はそのまま、行の途中では語（空白の間）が入りきらなければ次の行に送る。
        /// </summary>
        private static bool TenjiLines(string wakati, int lineChrs, List<string> besLines, List<string> wakLines, int[] pos, ref string errChr)
        {
            string[] cells = new string[wakati.Length];
            string[] wak = new string[wakati.Length];
            if (!TenjiCells(wakati, cells, wak, ref errChr)) return false;
            // A width of 0 or less falls back to TenjiFileSettings.DEFAULT_CPL.
            if (lineChrs <= 0) lineChrs = TenjiFileSettings.DEFAULT_CPL;

            StringBuilder bes = new StringBuilder();
            StringBuilder wk = new StringBuilder();
            int panePos = 0;            // 点字欄でこれまでに出した文字数
            // Spaces wait here until the next word shows whether they fit on the line or fall at a
            // break.
            List<int> pending = new List<int>();   // まだ出していない空白
            bool head = true;           // 行頭（改行の直後）

            Action newLine = () =>
            {
                besLines.Add(bes.ToString());
                wakLines.Add(wk.ToString());
                bes.Clear();
                wk.Clear();
                panePos++;              // 点字欄の改行
            };
            Action<int> put = (k) =>
            {
                // pos counts pane characters from 1; a character without cells takes the position
                // of the cell before it, but never less than 1.
                pos[k] = (cells[k].Length > 0) ? panePos + 1 : Math.Max(panePos, 1);
                bes.Append(cells[k]);
                wk.Append(wak[k]);
                panePos += cells[k].Length;
            };

            int i = 0;
            while (i < wakati.Length)
            {
                string c = wakati.Substring(i, 1);
                if (c == Lf)
                {
                    // Spaces held before an Lf are written, then the Lf gets the position of the
                    // pane's line break.
                    foreach (int k in pending) put(k);
                    pending.Clear();
                    pos[i] = panePos + 1;
                    newLine();
                    head = true;
                    i++;
                    continue;
                }
                if (c == ZenSpace1)
                {
                    // At the start of a line spaces are written at once, as indentation, while the
                    // line has room; elsewhere they wait in pending.
                    if (head && bes.Length < lineChrs) put(i);
                    else pending.Add(i);
                    i++;
                    continue;
                }
                head = false;
                // 語（次の空白か改行まで）のマス数
                int e = i, w = 0;
                while (e < wakati.Length && wakati.Substring(e, 1) != ZenSpace1 && wakati.Substring(e, 1) != Lf)
                {
                    w += cells[e].Length;
                    e++;
                }
                // Example with lineChrs 32: 28 cells written, one space pending and a word of 4
                // cells make 33, so the line breaks and the pending space is dropped, its pos set
                // to the break; a word of 3 would fit after the space.
                if (bes.Length > 0 && bes.Length + pending.Count + w > lineChrs)
                {
                    // 行末の空白は書かずに改行する
                    int br = panePos + 1;
                    newLine();
                    foreach (int k in pending) pos[k] = br;
                    pending.Clear();
                }
                foreach (int k in pending) put(k);
                pending.Clear();
                for (; i < e; i++)
                {
                    // 1行に入りきらない語は、文字の切れ目で折り返す
                    if (bes.Length > 0 && bes.Length + cells[i].Length > lineChrs) newLine();
                    put(i);
                }
            }
            // Spaces left at the end are written while there is room; the rest get the last
            // position.
            foreach (int k in pending)
            {
                if (bes.Length < lineChrs) put(k);
                else pos[k] = panePos;
            }
            // The last line is always added, even if empty, so an empty reading yields one empty
            // line.
            besLines.Add(bes.ToString());
            wakLines.Add(wk.ToString());
            pos[wakati.Length] = panePos + 1;
            return true;
        }

        /// <summary>
        /// WakFileRec の全段落をページに組んだ点字（TenjiFileRec、1ページ PageLines 行）にする。
        /// Paging が 0 でなければ各ページの1行目はページ番号の行。点字にできない段落は lstErrorDanraku に入れる。
        /// lastPage は最後のページ番号（TopPage から数える）。
        /// </summary>
        public static void WakToTenji(ref int lastPage)
        {
            int page = TopPage;
            // With page numbers on, each page has one line fewer for text.
            int bodyLines = (Paging > 0) ? PageLines - 1 : PageLines;
            List<string> body = new List<string>();

            // AllWakati can call ReadTrans, which changes lstErrorDanraku, so the list is cleared
            // only after it returns.
            List<string> recs = AllWakati();
            TenjiFileRec.Clear();
            lstErrorDanraku.Clear();
            // 1ページを出す（残りは空行）
            Action flush = () =>
            {
                if (Paging > 0) TenjiFileRec.Add(PageNumberLine(page));
                TenjiFileRec.AddRange(body);
                // Short pages are padded with empty lines, so each page adds exactly PageLines
                // lines to TenjiFileRec.
                for (int k = body.Count; k < bodyLines; k++) TenjiFileRec.Add(string.Empty);
                body.Clear();
                page++;
            };

            for (int i = 0; i < recs.Count; i++)
            {
                string rec = recs[i];
                if (InIndexOf(rec, PageChangeString) >= 0 || InIndexOf(rec, PaperChangeString) >= 0)
                {
                    // 改ページ。改丁は次の表（TopPage と同じ偶奇）のページから。
                    if (body.Count > 0) flush();
                    // Example with TopPage 1: after page 1 is flushed page is 2, the difference 1
                    // is odd, so an empty page 2 (with its number line if any) is added and text
                    // resumes on page 3.
                    if (InIndexOf(rec, PaperChangeString) >= 0 && (page - TopPage) % 2 != 0) flush();
                    continue;
                }
                List<string> bes = new List<string>();
                List<string> wak = new List<string>();
                int[] pos = new int[rec.Length + 1];
                string errChr = string.Empty;
                // Marked or untranslatable paragraphs add no lines and are listed by 1-based
                // number.
                if (Marked(rec) || !TenjiLines(rec, LineChrs, bes, wak, pos, ref errChr))
                {
                    lstErrorDanraku.Add(i + 1);
                    continue;
                }
                TrimLines(bes, wak);
                if (bes.Count == 0) bes.Add(string.Empty);
                foreach (string line in bes)
                {
                    // A full page is flushed before the next line is added, so a paragraph may run
                    // across pages.
                    if (body.Count >= bodyLines) flush();
                    body.Add(line);
                }
            }
            if (body.Count > 0) flush();
            // page is always the next page to fill; with no lines at all lastPage is TopPage - 1.
            lastPage = page - 1;
        }

        /// <summary>
        /// 全段落の分かち書き（WakFileRec の読みの部分）。文書では、まだ訪れていない段落（分かち書きが無い）も
        /// ここで点訳し（できなければ ErrorMark）、現在の段落は後で出し直す。
        /// </summary>
        public static List<string> AllWakati()
        {
            List<string> recs = new List<string>();
            bool visited = false, wakChange = WakChange;
            // In Danraku mode paragraphs beyond WakFileRec are included too, so there is at least
            // one entry per source paragraph.
            int count = (ProcessMode == TPMode.Danraku) ? Math.Max(WakFileRec.Count, GenFileRec.Count) : WakFileRec.Count;
            for (int i = 0; i < count; i++)
            {
                string rec = (i < WakFileRec.Count) ? WakFileRec[i].Split('\t')[0] : string.Empty;
                if (rec == string.Empty && ProcessMode == TPMode.Danraku && i < GenFileRec.Count && GenFileRec[i] != string.Empty)
                {
                    // Translating here reuses the shared buffers of the shown paragraph; the
                    // result goes only into recs, not into WakFileRec.
                    WakChange = false;
                    string s = HtoZ_Kkana(GenFileRec[i]);
                    rec = (GetGenTextString(ref s) && DanrakuTrans()) ? WakBuffer : ErrorMark;
                    visited = true;
                }
                recs.Add(rec);
            }
            if (visited)
            {
                // ReadTrans reloads the shown paragraph into those buffers and panes, and
                // WakChange gets its earlier value back.
                ReadTrans(GenLineNum);
                WakChange = wakChange;
            }
            return recs;
        }

        // ページ番号の行（印刷の併記リストと同じ形: 行末に数符とページ番号）
        private static string PageNumberLine(int page)
        {
            string line;
            // Blank cells from DupeString push the number toward the line end; with Paging 3 at
            // least 5 cells are held back for the longer prefix.
            if (Paging == 3)
                line = DupeString(beA0.ToString(), LineChrs - Math.Max(5, PageBias)) + "ﾞﾉﾜ";
            else
                line = DupeString(beA0.ToString(), LineChrs - PageBias) + "ﾜ";
            foreach (char d in page.ToString())
            {
                // Each decimal digit indexes one of two ten-entry tables, the first chosen by
                // Paging 2; page 12 adds entries 1 and 2.
                line += ((Paging == 2) ? "ﾔ｢ｦｲﾒﾂｶﾖﾆｴ" : "ｺ｡｣ｩｹｱｫｻｳｪ")[d - '0'];
            }
            return line;
        }

        /// <summary>
        /// ページに組んだ点字（1ページ pageLines 行）を BES/BESX ファイルに書く。
        /// マスは 0xA0＋点の組（空白マスは 0xA0）のバイト、行末は CR LF、ページの終わりは FF（0x0C）。
        /// BESX は先頭に "BESX 行のマス数 ページの行数" の1行（ASCII）を置き、後は BES と同じ。
        /// </summary>
        public static bool WriteBesFile(string fileName, List<string> tenji, int lineChrs, int pageLines, bool besx)
        {
            List<byte> bytes = new List<byte>();
            // Example header for 32 cells and 22 lines: "BESX 32 22" then CR LF.
            if (besx) bytes.AddRange(Encoding.ASCII.GetBytes("BESX " + lineChrs + " " + pageLines + CrLf));
            for (int i = 0; i < tenji.Count; i++)
            {
                foreach (char c in tenji[i])
                {
                    // Suufu U+FF9C becomes byte 0xDC (0xA0 + 0x3C).
                    bytes.Add((byte)((c == beA0) ? 0xA0 : 0xA0 + (c - 0xFF60)));
                }
                bytes.Add(0x0D);
                bytes.Add(0x0A);
                // FF follows every pageLines-th line and also the last line, so a short final page
                // is closed too.
                if ((i + 1) % pageLines == 0 || i == tenji.Count - 1) bytes.Add(0x0C);
            }
            try
            {
                File.WriteAllBytes(fileName, bytes.ToArray());
            }
            catch (Exception ex)
            {
                OtenMessage(fileName + "に書き込めません。" + CrLf + ex.Message, 2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 点字のページを BES コードの行（1ページ PPageLines 行）で読む。.best は ttblib で、
        /// .bes/.besx はバイトを読む（BESX は先頭の行の PLineChrs・PPageLines も読む）。pages はページ数。
        /// </summary>
        public static bool ReadBesFile(string fileName, ref List<string> lines, ref int pages)
        {
            lines = new List<string>();
            if (Path.GetExtension(fileName).ToLower() == ".best")
            {
                if (ttblib.Class1.BESTLoadTenji(fileName, ref lines) < 0)
                {
                    OtenMessage(fileName + "の点字が読めません。", 2);
                    return false;
                }
                // Pages by rounding up: 45 lines at 22 per page give 3.
                pages = (lines.Count + PPageLines - 1) / PPageLines;
                return true;
            }

            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(fileName);
            }
            catch (Exception ex)
            {
                OtenMessage(fileName + "の点字が読めません。" + CrLf + ex.Message, 2);
                return false;
            }
            int p = 0;
            if (Path.GetExtension(fileName).ToLower() == ".besx")
            {
                while (p < bytes.Length && bytes[p] != 0x0A) p++;
                string[] head = Encoding.ASCII.GetString(bytes, 0, p).Trim().Split(' ');
                PLineChrs = Convert.ToInt32(head[1]);
                PPageLines = Convert.ToInt32(head[2]);
                p++;
            }
            pages = 0;
            StringBuilder line = new StringBuilder();
            int pageStart = 0;
            for (; p < bytes.Length; p++)
            {
                byte b = bytes[p];
                // CR is ignored, so CR LF and LF both end a line.
                if (b == 0x0D) continue;
                if (b == 0x0A)
                {
                    lines.Add(line.ToString());
                    line.Clear();
                }
                else if (b == 0x0C)
                {
                    // ページの残りは空行
                    while (lines.Count < pageStart + PPageLines) lines.Add(string.Empty);
                    pageStart = lines.Count;
                    pages++;
                }
                else
                {
                    // The inverse of WriteBesFile: byte 0xA0 + n becomes U+FF60 + n, and 0xA0
                    // itself becomes beA0.
                    line.Append((b == 0xA0) ? beA0 : (char)(0xFF60 + (b - 0xA0)));
                }
            }
            return true;
        }

        /// <summary>
        /// 文書（原文・分かち書き・RTF の各段落と、WakToTenji で組んだ点字のページ）を .best に書く
        /// </summary>
        public static bool SaveBEST(string fileName)
        {
            int lastPage = 0;
            // The pages are laid out anew first, so TenjiFileRec matches the current 分かち書き.
            WakToTenji(ref lastPage);
            if (ttblib.Class1.BESTSave(fileName, false, Path.GetFileNameWithoutExtension(fileName), GenFileRec, WakFileRec,
                GenFileRtf, new ttblib.FileInfo(), TenjiFileRec) < 0)
            {
                OtenMessage(fileName + "に書き込めません。", 2);
                return false;
            }
            // Only a successful save records the name and clears GenFileChanged, which
            // DocumentClose checks after SaveDocument.
            BESTFileName = fileName;
            GenFileChanged = false;
            return true;
        }
    }
}
