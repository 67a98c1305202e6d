/*
 * Turns a paragraph of source text into a reading string and then splits that string into segments
 * (bunsetu) to build the spaced output. GetGenTextString runs first. It fills GenTextString, puts
 * ruby readings in place of their base characters, records those readings and page commands in
 * SpanList, and maps each source position to its output position. DanrakuTrans then walks
 * GenTextString line by line and takes the lowest-cost segment from BestBunsetu2. BestBunsetu2
 * builds candidates from GoList words (dictionary lookups plus character-run rules) and scores
 * them with Ketugou's part-of-speech join rules. The GoCache and SaisyouCost memos only hold for
 * the current GenTextString, so GlobalArrayInitialize must clear them before each new paragraph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        // 品詞結合.txt の規則（キー: 前の品詞 + Tab + 後の品詞、値: 評価点。int.MinValue は「続けられない」）
        public static Dictionary<string, int> HinsiKetugou = new Dictionary<string, int>();
        // 異体字.txt（異体字 → 母字）
        public static Dictionary<string, string> ItaiJisyo = new Dictionary<string, string>();

        // 未知語（辞書にも規則にも無い文字）の品詞と点訳不能の印
        public const string MitiHinsi = "未知語";
        /// <summary>
        /// GoList and BestBunsetu2 append this mark after a character they cannot read, and
        /// DanrakuTrans sets DTError when any segment's reading contains it.
        /// </summary>
        public const string HukanoMark = "【点訳不能】";
        // 前に空白を置く記号（開き括弧など）の品詞
        public const string HirakiHinsi = "開き記号";
        // ルビで読みを決めた語の品詞
        public const string RubyHinsi = "ルビ";
        // 続けられない組み合わせの罰点
        private const int KinsiCost = 10000;
        // 文節を選ぶときに先読みする原文の文字数（高精度・高速）
        private const int SakiyomiQuality = 40, SakiyomiSpeed = 12;

        // 右寄せの指定（MigiyoseGet が記憶する）
        private static bool MigiyoseFlag;

        // ルビ・コマンドで読みが決まっている範囲（GenTextString 上）
        private struct TSpan
        {
            /// <summary>
            /// Offsets into GenTextString. Len covers the reading text that was written in place of
            /// the base characters, so GoList refuses to start a word anywhere inside the span.
            /// </summary>
            public int Start, Len;
            /// <summary>
            /// Yomi is the ruby converted to hiragana, or the page or paper change string for a
            /// command. Hinsi is RubyHinsi or "記号" accordingly.
            /// </summary>
            public string Yomi, Hinsi;
        }
        /// <summary>
        /// Filled in text order by GetGenTextString and scanned linearly by GoList.
        /// </summary>
        private static List<TSpan> SpanList = new List<TSpan>();

        // 解析の単位（語）
        private class TGo
        {
            /// <summary>
            /// Len is the number of GenTextString characters the word uses. Cost is additive and
            /// lower is better: 50 for spans, 0 for spaces, 100 + 5*Pri for dictionary words, and
            /// 100, 300 or 1000 for rule-read runs. Pri is the dictionary level offset, and
            /// MakeKouho sums it negated into Level.
            /// </summary>
            public int Len, Cost, Pri;
            /// <summary>
            /// For rule-read words Tango is empty. For dictionary words the Level, Comment and
            /// Condition strings are copied with null turned into empty.
            /// </summary>
            public string Tango, Yomi, Hinsi, Level, Comment, Condition;
        }

        // 解析用の作業領域（GlobalArrayInitialize で戻す）
        private static Dictionary<int, List<TGo>> GoCache = new Dictionary<int, List<TGo>>();
        /// <summary>
        /// Memo for MinCost, keyed by position*1000 plus the HinsiNo number. Entries hold only for
        /// one AnalysEnd, so BestBunsetu2 clears it whenever the lookahead end changes.
        /// </summary>
        private static Dictionary<long, int> SaisyouCost = new Dictionary<long, int>();
        /// <summary>
        /// Numbers parts of speech in the order they are first met. GlobalArrayInitialize does not
        /// clear it, so the numbers stay stable across paragraphs.
        /// </summary>
        private static Dictionary<string, int> HinsiNo = new Dictionary<string, int>();
        /// <summary>
        /// The lookahead end that SaisyouCost was filled for. A value of -1 matches no real end,
        /// which forces a reset on the next BestBunsetu2 call.
        /// </summary>
        private static int AnalysEnd;

        /// <summary>
        /// 異体字を母字に置き換える
        /// </summary>
        public static void ItaiCheck2(ref string s)
        {
            // Null or empty input is left unchanged.
            if (string.IsNullOrEmpty(s)) return;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // A surrogate pair is looked up as one two-character key. The i++ inside Substring
                // skips its low half, so a pair at index 3 is read as Substring(3, 2) and the loop
                // resumes at 5.
                string c = (char.IsSurrogatePair(s, i)) ? s.Substring(i++, 2) : s.Substring(i, 1);
                string b;
                // Characters with no entry in ItaiJisyo are kept as they are.
                sb.Append(ItaiJisyo.TryGetValue(c, out b) ? b : c);
            }
            s = sb.ToString();
        }

        /// <summary>
        /// 原文の1文字 tanji を次の文字 kakari と合わせて正規化する。1単位になれば kakari を "" にする。
        /// </summary>
        public static void SeitaiTrans(ref string tanji, ref string kakari)
        {
            if (string.IsNullOrEmpty(tanji)) return;
            char c = tanji[0];
            // '\0' stands for "no following character", so none of the combining branches below
            // can match at the end of the text.
            char k = string.IsNullOrEmpty(kakari) ? '\0' : kakari[0];
            if (char.IsHighSurrogate(c) && char.IsLowSurrogate(k))
            {
                // サロゲートペアは1文字
                tanji += kakari;
                // An empty kakari tells GetGenTextString that the next source character has been
                // merged and must be skipped.
                kakari = string.Empty;
            }
            else if (k >= '\uFE00' && k <= '\uFE0F')
            {
                // 異体字セレクタは落とす
                kakari = string.Empty;
            }
            else if ((k == '\u3099' || k == '\u309B') && InIndexOf(Dakuten1, tanji) >= 0)
            {
                // A combining or spacing voiced mark after a character listed in Dakuten1 is
                // folded into the character at the same index in Dakuten2.
                tanji = Dakuten2.Substring(Dakuten1.IndexOf(tanji, StringComparison.Ordinal), 1);
                kakari = string.Empty;
            }
            else if ((k == '\u309A' || k == '\u309C') && "はひふへほハヒフヘホ".IndexOf(c) >= 0)
            {
                // Each p-sound kana sits two code points after its h-row kana, so 'は' U+306F plus
                // 2 gives 'ぱ' U+3071.
                tanji = ((char)(c + 2)).ToString();
                kakari = string.Empty;
            }
            else if (c == ' ')
            {
                // A half-width space becomes a full-width space, and kakari is left as it is so
                // the next character is still processed normally.
                tanji = ZenSpace1;
            }
            else if (c >= '!' && c <= '~')
            {
                // 半角英数・記号は全角にする
                tanji = ((char)(c + 0xFEE0)).ToString();
            }
            // Runs after every branch, so a merged surrogate pair is also looked up as a whole in
            // the variant table.
            ItaiCheck2(ref tanji);
        }

        /// <summary>
        /// 原文の行の右寄せ指定を取り出して記憶する
        /// </summary>
        public static bool MigiyoseGet(string genLine)
        {
            // Overwritten on every call, so MigiyoseSet always uses the flag from the most recent
            // source line.
            MigiyoseFlag = genLine != null && (genLine.Contains("［＃地付き］") || genLine.Contains("［＃地から"));
            return MigiyoseFlag;
        }

        /// <summary>
        /// 記憶した右寄せを分かち書きの行に付ける
        /// </summary>
        public static void MigiyoseSet(ref string wakLine)
        {
            if (MigiyoseFlag && wakLine != null)
            {
                // Existing leading full-width spaces are removed first so the old indent does not
                // count toward the width.
                string s = wakLine.TrimStart(ZenSpace1[0]);
                if (s.Length < LineChrs)
                {
                    // Pads up to LineChrs. With LineChrs 32 and a trimmed length of 10, 22
                    // full-width spaces are prepended. Lines already LineChrs or longer are left
                    // alone.
                    wakLine = DupeString(ZenSpace1, LineChrs - s.Length) + s;
                }
            }
        }

        /// <summary>
        /// 大域的配列の初期化（候補探索の前に解析用の作業配列を戻す）
        /// </summary>
        public static void GlobalArrayInitialize()
        {
            // GoCache is keyed by position in GenTextString, so it must be emptied whenever
            // GenTextString changes.
            GoCache.Clear();
            SaisyouCost.Clear();
            AnalysEnd = -1;
        }

        // 原文1文字の表示色（PrintSelectForm.GetGenTextColor と同じ決まり）
        private static Color GenColor(string tanji, Color lgColor)
        {
            if (tanji == ZenSpace1) return Color.LightGray;
            // The long vowel mark takes the katakana colour only when the previous non-ruby
            // character was katakana; otherwise it takes the hiragana colour.
            if (tanji == "ー") return (lgColor == ClKatakana) ? ClKatakana : ClHiragana;
            if (InIsHiragana(tanji)) return ClHiragana;
            // Ordinal range test from 'ァ' to 'ヶ'.
            if (0 <= InCompare(tanji, "ァ") && 0 >= InCompare(tanji, "ヶ")) return ClKatakana;
            if (InIndexOf(ZenSuuji, tanji) >= 0 || InIndexOf(HNumeric, tanji) >= 0) return ClSuuji;
            if (InIsKanji(tanji)) return ClKanji;
            if (InIsHankaku(tanji)) return ClHanOther;
            return ClZenOther;
        }

        // ひらがな・カタカナの読みをひらがなにする
        private static string KanaToHira(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                // Maps by equal index in Katakana and Hiragana. Characters not found in Katakana,
                // such as 'ー', pass through unchanged.
                int k = Katakana.IndexOf(c);
                sb.Append(k >= 0 ? Hiragana[k] : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 原文から GenBuffer・GenTextString・GenTextStringPos・GenTextColor などを作る
        /// </summary>
        public static bool GetGenTextString(ref string src)
        {
            GGError = false;
            GenBuffer = src;
            GenTextString = string.Empty;
            GenTextCount = 0;
            GenCrCount = 0;
            SpanList.Clear();
            GlobalArrayInitialize();
            // Only some entries are written during the loop, so stale positions from the previous
            // paragraph are zeroed first.
            Array.Clear(GenTextStringPos, 0, GenTextStringPos.Length);
            // Text that is too long reports error code 1 and returns before any state beyond the
            // resets above is changed.
            if (src.Length > MaxGenText)
            {
                GGError = true;
                LongDanrakuError(1, src.Length);
                return false;
            }

            // State machine: Ordinary text, Ruby inside 《…》, Comment inside ［…］.
            TGenStatus status = TGenStatus.Ordinary;
            int tsp = -1;           // ｜の後（ルビの親文字の始まり、GenTextString 上）
            int rubyStart = 0;      // ルビの読みの始まり（GenTextString 上）
            // Counts ruby openings in this paragraph; the 501st one is rejected as error code 2.
            int rubyCount = 0;
            // Collects either the ruby reading or the command text, depending on the state.
            string ruby = string.Empty;
            // The colour of the last non-ruby character, used to colour 'ー'.
            Color lgColor = ClHiragana;
            int end = src.Length;
            for (int m = 0; m < end; m++)
            {
                // Reads one UTF-16 unit at a time. Surrogate pairs and combining marks are merged
                // through SeitaiTrans further down.
                string tanji = src.Substring(m, 1);
                Color color;
                if (status == TGenStatus.Ruby)
                {
                    color = ClRuby;
                    if (tanji == "》")
                    {
                        status = TGenStatus.Ordinary;
                        // The reading text is already in GenTextString from rubyStart onward, so
                        // the span just records it. An empty 《》 adds no span, but the base
                        // characters have still been removed.
                        if (ruby != string.Empty) SpanList.Add(new TSpan { Start = rubyStart, Len = ruby.Length, Yomi = KanaToHira(ruby), Hinsi = RubyHinsi });
                        tsp = -1;
                    }
                    else
                    {
                        // The ruby reading itself is written into GenTextString, which is how it
                        // takes the place of its base characters.
                        GenTextStringPos[m] = GenTextString.Length;
                        GenTextString += tanji;
                        ruby += tanji;
                    }
                }
                else if (status == TGenStatus.Comment)
                {
                    // Command text is collected but never copied into GenTextString.
                    color = ClRuby;
                    if (tanji == "］")
                    {
                        status = TGenStatus.Ordinary;
                        string cmd = ruby.TrimStart('♯', '＃');
                        // Only the page-change and paper-change commands produce text; any other
                        // command is dropped.
                        string yomi = (cmd == "改頁" || cmd == "改ページ") ? PageChangeString : (cmd == "改丁") ? PaperChangeString : null;
                        if (yomi != null)
                        {
                            // 改ページ・改丁はその印を読みにする
                            SpanList.Add(new TSpan { Start = GenTextString.Length, Len = yomi.Length, Yomi = yomi, Hinsi = "記号" });
                            // The mark is inserted into GenTextString and its span covers it, so
                            // GoList offers only this reading at that point.
                            GenTextString += yomi;
                        }
                    }
                    else
                    {
                        ruby += tanji;
                    }
                }
                else if ((tanji == "｜" || tanji == "│") && RubyUse && m + 1 < end
                         && InSubstring(src, m + 1, 1) != ZenSpace1 && InSubstring(src, m + 1, 1) != HanSpace1)
                {
                    // A ｜ or │ that is followed by a non-space character marks where the ruby base
                    // starts. The bar itself is not copied.
                    color = ClRuby;
                    tsp = GenTextString.Length;
                }
                else if (tanji == "《" && RubyUse)
                {
                    color = ClRuby;
                    // The limit is checked before counting, so at most 500 rubies are accepted.
                    if (500 <= rubyCount)
                    {
                        GGError = true;
                        LongDanrakuError(2, rubyCount);
                        return false;
                    }
                    rubyCount++;
                    status = TGenStatus.Ruby;
                    ruby = string.Empty;
                    // 親文字は｜の後から、無ければ直前の漢字の並び
                    rubyStart = GenTextString.Length;
                    // An explicit ｜ start wins over the kanji walk below.
                    if (tsp >= 0)
                    {
                        rubyStart = tsp;
                    }
                    else
                    {
                        // Walks back over kanji, 々, 仝, ヶ and surrogate pairs. For "東京《とうきょう》"
                        // rubyStart moves back two characters, to the start of 東京.
                        while (rubyStart > 0)
                        {
                            string t = GenTextString.Substring(rubyStart - 1, 1);
                            if (InIsKanji(t) || t == "々" || t == "仝" || t == "ヶ") rubyStart--;
                            else if (rubyStart >= 2 && char.IsSurrogatePair(GenTextString, rubyStart - 2)) rubyStart -= 2;
                            else break;
                        }
                    }
                    // 親文字は読みに置き換える
                    GenTextString = GenTextString.Substring(0, rubyStart);
                    // After the base characters are cut off, any source position that already
                    // points past rubyStart is clamped, so those characters map to where the
                    // reading begins.
                    for (int i = 0; i < m; i++)
                    {
                        if (GenTextStringPos[i] > rubyStart) GenTextStringPos[i] = rubyStart;
                    }
                }
                else if (tanji == "［" && ComUse && GenFileType != TGenFileType.English
                         && InSubstring(src, m + 1, 1) != "［" && (m == 0 || src.Substring(m - 1, 1) != "［"))
                {
                    // A ［ starts a command only when commands are enabled, the file is not
                    // English, and the bracket is not doubled as ［［.
                    color = ClRuby;
                    status = TGenStatus.Comment;
                    ruby = string.Empty;
                }
                else if (tanji == Lf)
                {
                    // A line feed inside a paragraph is accepted only in Editor mode; in other
                    // modes the method fails without showing a message.
                    if (ProcessMode != TxtToBrl.ProcessMode.Editor)
                    {
                        GGError = true;
                        return false;
                    }
                    color = lgColor;
                    // The line feed is copied and counted, and any pending ｜ start is dropped.
                    GenTextString += Lf;
                    GenCrCount++;
                    tsp = -1;
                }
                else
                {
                    color = GenColor(tanji, lgColor);
                    int pos = GenTextString.Length;
                    // 繰り返し記号
                    if (tanji == "ゝ" || tanji == "ヽ")
                    {
                        // ゝ and ヽ repeat the previous output character. At the very start of the
                        // text they are kept as written.
                        if (pos > 0) tanji = GenTextString.Substring(pos - 1, 1);
                    }
                    else if (tanji == "ゞ" || tanji == "ヾ")
                    {
                        string tmp = InRight(GenTextString, 1);
                        // ゞ and ヾ become the voiced form of the previous character when it appears
                        // in Dakuten1; otherwise the mark stays as it is.
                        if (InIndexOf(Dakuten1, tmp) >= 0) tanji = Dakuten2.Substring(Dakuten1.IndexOf(tmp, StringComparison.Ordinal), 1);
                    }
                    else if (tanji == "々" && pos >= 3 && InRight(GenTextString, 1) == "々" && InSubstring(src, m + 1, 1) != "々"
                             && GenTextString.Substring(pos - 3, 1) != "々")
                    {
                        // 「々々」は3文字前の字を繰り返す
                        MidChange(ref GenTextString, pos - 1, 1, GenTextString.Substring(pos - 3, 1));
                        // For "々々", the previous 々 becomes the character three back and the
                        // current one becomes the character two back. "AB々" followed by 々 turns
                        // into "ABAB", as in 部分々々 read as 部分部分.
                        tanji = GenTextString.Substring(pos - 2, 1);
                    }
                    else if (GenFileType == TGenFileType.NonTrans && InIndexOf(Katakana, tanji) >= 0)
                    {
                        // In NonTrans files katakana is turned into hiragana by equal index.
                        tanji = Hiragana.Substring(Katakana.IndexOf(tanji, StringComparison.Ordinal), 1);
                    }
                    string kakari = InSubstring(src, m + 1, 1);
                    SeitaiTrans(ref tanji, ref kakari);
                    GenTextStringPos[m] = pos;
                    GenTextString += tanji;
                    // SeitaiTrans merged the next source character, so it is skipped. Both source
                    // positions map to the same output position and are coloured as kanji.
                    if (m + 1 < end && kakari == string.Empty)
                    {
                        GenTextColor[m] = ClKanji;
                        m++;
                        GenTextStringPos[m] = pos;
                        color = ClKanji;
                    }
                }
                // Guards the colour array against positions beyond its length.
                if (m < GenTextColor.Length) GenTextColor[m] = color;
                if (color != ClRuby) lgColor = color;
            }
            // A final line with no trailing line feed still counts as a line.
            if (GenTextString.Length > 0 && !GenTextString.EndsWith(Lf)) GenCrCount++;
            GenTextCount = GenTextString.Length;

            // Only step-by-step mode refreshes the source text colouring in the main form.
            if (Program.mainForm != null && ProcessMode == TPMode.Tikuji)
            {
                Program.mainForm.rtxtGenbunColor();
            }
            return true;
        }

        /// <summary>
        /// GenTextString を文節に分けて WakatiBunsetu・WakBuffer を作る
        /// </summary>
        public static bool DanrakuTrans()
        {
            DTError = false;
            GlobalArrayInitialize();
            // At least two slots. BestBunsetu2 replaces the array when it finds more candidates
            // than fit.
            TBunsetuArray[] kouho = new TBunsetuArray[Math.Max(Threshold, 1) + 1];
            // An empty part of speech for the first segment; MaeHinsi turns position 0 into the
            // paragraph-head context anyway.
            TBunsetuArray oldBun = new TBunsetuArray { Hinsi = string.Empty, Yomi = string.Empty, Condition = string.Empty };
            StringBuilder wak = new StringBuilder();
            int cnt = 0;
            int line = 0;
            int pos = 0;
            bool lineHead = true;
            while (pos < GenTextCount)
            {
                if (lineHead)
                {
                    // Records where each line starts in the output and how many full-width spaces
                    // indent it in the source.
                    DanWakPosition[line] = wak.Length;
                    int sp = 0;
                    while (pos + sp < GenTextCount && GenTextString[pos + sp] == ZenSpace1[0]) sp++;
                    DanHeadSpace[line] = sp;
                    line++;
                    lineHead = false;
                }
                TBunsetuArray newBun;
                if (GenTextString[pos] == Lf[0])
                {
                    newBun = new TBunsetuArray { BunsetuLen = 1, Hinsi = DanHeadHinsi, Condition = string.Empty };
                    // A line feed is its own one-character segment. When the previous segment was
                    // also a line feed (an empty line), MinHeadSpace full-width spaces go before
                    // it.
                    newBun.Yomi = (oldBun.Hinsi != DanHeadHinsi) ? Lf : DupeString(ZenSpace1, MinHeadSpace) + Lf;
                    lineHead = true;
                }
                else
                {
                    int resultMax = 0, bestPoint = 0;
                    // The context passed in is the part of speech of the previous segment, unless
                    // a line feed or space comes right before pos.
                    newBun = BestBunsetu2(pos, MaeHinsi(pos, oldBun.Hinsi), ref resultMax, ref bestPoint, ref kouho);
                }
                // Checked before storing, so the WakatiBunsetu index stays within BunsetuMax.
                if (cnt >= BunsetuMax)
                {
                    DTError = true;
                    LongDanrakuError(3, cnt + 1);
                    return false;
                }
                newBun.GenbunPos = pos;
                newBun.WakatiPos = wak.Length;
                WakatiBunsetu[cnt++] = newBun;
                wak.Append(newBun.Yomi);
                // Unreadable text sets the error flag but the whole paragraph is still split.
                if (newBun.Yomi.Contains(HukanoMark)) DTError = true;
                // Math.Max makes sure pos always moves forward, even for a zero-length segment.
                pos += Math.Max(newBun.BunsetuLen, 1);
                oldBun = newBun;
            }
            // Clears entries left over from an earlier, longer paragraph, stopping at the first
            // entry with no reading.
            for (int i = cnt; i < WakatiBunsetu.Length && WakatiBunsetu[i].Yomi != null; i++)
            {
                WakatiBunsetu[i] = default(TBunsetuArray);
            }
            BunsetuCount = cnt;
            WakBuffer = wak.ToString();
            // The limit is tested after the segments have been stored; a result longer than twice
            // MaxGenText reports error code 4.
            if (WakBuffer.Length > 2 * MaxGenText)
            {
                DTError = true;
                LongDanrakuError(4, WakBuffer.Length);
                return false;
            }
            if (Program.mainForm != null)
            {
                Program.mainForm.rtxtWakati_Text = WakBuffer;
            }
            return true;
        }

        // genPos の直前の文脈の品詞（行頭は段頭、空白の後は空白）
        private static string MaeHinsi(int genPos, string prevHinsi)
        {
            // The start of the text, or the position after a line feed, counts as the paragraph
            // head.
            if (genPos <= 0 || GenTextString[genPos - 1] == Lf[0]) return DanHeadHinsi;
            // After a full-width space or CRMark the context is the space part of speech, so
            // MakeKouho adds no extra space.
            if (GenTextString[genPos - 1] == ZenSpace1[0] || GenTextString[genPos - 1] == CRMark) return SpaceHinsi;
            // 品詞の分からない文節（保存してあった分かち書き）の後は、どの品詞にも当てはまる規則だけで決める
            return prevHinsi ?? string.Empty;
        }

        /// <summary>
        /// GenTextString[genPos] から始まる最良の文節と候補 kouho[0..resultMax-1] を求める
        /// </summary>
        public static TBunsetuArray BestBunsetu(int genPos, TBunsetuArray prev, ref int resultMax, ref int bestPoint, ref TBunsetuArray[] kouho)
        {
            // 選択中の文節そのものが渡されたとき（候補の一覧）は、その前の文節を文脈にする
            string prevHinsi = prev.Hinsi;
            // When candidates are listed for the selected segment itself, that segment's own part
            // of speech must not be its context, so the part of speech of the segment before it is
            // used instead.
            if (CurrentBunsetuNum >= 0 && CurrentBunsetuNum < BunsetuCount && WakatiBunsetu[CurrentBunsetuNum].GenbunPos == genPos
                && WakatiBunsetu[CurrentBunsetuNum].Yomi == prev.Yomi)
            {
                prevHinsi = (CurrentBunsetuNum > 0) ? WakatiBunsetu[CurrentBunsetuNum - 1].Hinsi : DanHeadHinsi;
            }
            return BestBunsetu2(genPos, MaeHinsi(genPos, prevHinsi), ref resultMax, ref bestPoint, ref kouho);
        }

        private static TBunsetuArray BestBunsetu2(int genPos, string maeHinsi, ref int resultMax, ref int bestPoint, ref TBunsetuArray[] kouho)
        {
            // Segments never cross a line feed.
            int lineEnd = GenTextString.IndexOf(Lf[0], genPos);
            if (lineEnd < 0) lineEnd = GenTextCount;
            // The lookahead window is 12 characters in speed mode and 40 otherwise, and never goes
            // past the line end.
            int kEnd = Math.Min(lineEnd, genPos + (QualityMode == TQualityMode.Speed ? SakiyomiSpeed : SakiyomiQuality));
            // MinCost stops at AnalysEnd, so memoised costs are only valid for the same window
            // end.
            if (kEnd != AnalysEnd)
            {
                SaisyouCost.Clear();
                AnalysEnd = kEnd;
            }
            // The maximum number of candidates collected, at least 1.
            int max = Math.Max(PSFlag ? Threshold1 : Threshold, 1);

            // 文節の頭の語から、続けて書く語をつないで候補を作る
            List<TBunsetuArray> list = new List<TBunsetuArray>();
            // Holds the word sequence of each candidate at the same index as list, for the
            // analysis display.
            List<List<TGo>> goList = new List<List<TGo>>();
            List<TGo> path = new List<TGo>();
            // Declared as null first so the lambda can call itself.
            Action<int, string, int> saiki = null;
            saiki = (p, h, acc) =>
            {
                // Once max candidates exist, no more are generated, so which ones are kept follows
                // the depth-first order of GoList.
                if (list.Count >= max) return;
                if (path.Count > 0)
                {
                    // 行末・先読みの終わり・語数の上限では、そこで文節を終えてよい
                    int owari = (p >= lineEnd || p >= kEnd || path.Count >= 8) ? 0 : KugiriCost(p, h, lineEnd);
                    // int.MaxValue means no word can start a new segment here, so ending at p
                    // gives no candidate.
                    if (owari < int.MaxValue)
                    {
                        list.Add(MakeKouho(genPos, maeHinsi, path, acc + owari));
                        goList.Add(new List<TGo>(path));
                    }
                }
                // Stops at the line end or after 8 words; the window end only lowers the ending
                // cost.
                if (p >= lineEnd || path.Count >= 8) return;
                foreach (TGo go in GoList(p, lineEnd))
                {
                    int t;
                    if (path.Count == 0)
                    {
                        t = Ketugou(maeHinsi, go.Hinsi);
                        // For the first word, a positive join becomes a negative cost (a reward),
                        // a forbidden join costs KinsiCost, and anything else adds 0. A join of 20
                        // gives t = -20.
                        t = (t == int.MinValue) ? KinsiCost : (t > 0 ? -t : 0);
                    }
                    else
                    {
                        t = Ketugou(h, go.Hinsi);
                        // Later words join only on a positive rule. A word with a zero or
                        // forbidden join must start the next segment instead.
                        if (t <= 0) continue;   // 続かない語は次の文節
                        t = -t;
                    }
                    path.Add(go);
                    // Two level-0 dictionary words with a join of 30 between them give acc = 100 +
                    // t + 100 - 30.
                    saiki(p + go.Len, go.Hinsi, acc + go.Cost + t);
                    // Backtracks so path holds only the words of the current branch.
                    path.RemoveAt(path.Count - 1);
                }
            };
            saiki(genPos, maeHinsi, 0);

            // 評価の高い順に並べる
            int[] order = new int[list.Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            // Sorts by Level2 (the negated cost) from highest to lowest, with ties kept in
            // discovery order.
            Array.Sort(order, (a, b) => (list[a].Level2 != list[b].Level2) ? list[b].Level2.CompareTo(list[a].Level2) : a.CompareTo(b));
            if (kouho == null || kouho.Length < order.Length) kouho = new TBunsetuArray[order.Length + 1];
            for (int i = 0; i < order.Length; i++) kouho[i] = list[order[i]];
            resultMax = order.Length;
            // bestPoint is 0 when no candidate exists.
            bestPoint = (resultMax > 0) ? kouho[0].Level2 : 0;

            if (AnalistFlag)
            {
                AnalysList.Clear();
                // The analysis listing shows the source line from genPos and every candidate with
                // its words.
                AnalysList.Add("原文　" + GenTextString.Substring(genPos, lineEnd - genPos));
                AnalysList.Add("候補（読み <評価, 総合評価> 品詞）");
                foreach (int i in order)
                {
                    AnalysList.Add(Tab + list[i].Yomi + " <" + list[i].Level + "," + list[i].Level2 + "> " + list[i].Hinsi);
                    StringBuilder sb = new StringBuilder(Tab + Tab);
                    foreach (TGo go in goList[i])
                    {
                        sb.Append(go.Tango + "（" + go.Yomi + "・" + go.Hinsi + (go.Level == string.Empty ? "" : "・" + go.Level) + "）");
                    }
                    AnalysList.Add(sb.ToString());
                }
            }
            // With no candidate at all, one character is returned with the unreadable mark, so
            // DanrakuTrans still moves forward.
            return (resultMax > 0) ? kouho[0] : new TBunsetuArray { BunsetuLen = 1, Yomi = GenTextString.Substring(genPos, 1) + HukanoMark, Hinsi = MitiHinsi, Condition = string.Empty, Comment = string.Empty };
        }

        // 語の並び path から候補の文節を作る
        private static TBunsetuArray MakeKouho(int genPos, string maeHinsi, List<TGo> path, int cost)
        {
            TGo head = path[0];
            StringBuilder yomi = new StringBuilder();
            // 前の文節に続かない語で始まるときは、行頭・空白の後でなければ区切りの空白を置く
            if (maeHinsi != DanHeadHinsi && maeHinsi != SpaceHinsi && head.Hinsi != SpaceHinsi && Ketugou(maeHinsi, head.Hinsi) <= 0)
            {
                // A separating space is added unless the context is the paragraph head or a space,
                // the first word is a space, or the join rule is positive.
                yomi.Append(ZenSpace1);
            }
            int len = 0, level = 0;
            string condition = string.Empty;
            foreach (TGo go in path)
            {
                yomi.Append(go.Yomi);
                len += go.Len;
                // Level sums the negated Pri of the words, so rarer levels give a lower Level.
                level -= go.Pri;
                // Conditions of all words are concatenated in word order.
                condition += go.Condition;
            }
            TBunsetuArray b = new TBunsetuArray
            {
                GenbunPos = genPos,
                BunsetuLen = len,
                Yomi = yomi.ToString(),
                Hinsi = path[path.Count - 1].Hinsi,
                Condition = condition,
                Comment = head.Comment,
                Level = level,
                Level2 = -cost,
                BaseTango = head.Tango,
                BaseYomi = head.Yomi,
                BaseHinsi = head.Hinsi,
                BaseLevel = -head.Pri
            };
            // Hinsi comes from the last word, because it is the context for the next segment. The
            // Base fields come from the first word.
            return b;
        }

        // 品詞 h の語の後の位置 p から新しい文節を始めるときの最小の評価（始められなければ int.MaxValue）
        private static int KugiriCost(int p, string h, int lineEnd)
        {
            // The cheapest cost of starting a new segment at p.
            int best = int.MaxValue;
            foreach (TGo go in GoList(p, lineEnd))
            {
                int t = Ketugou(h, go.Hinsi);
                // Words that would continue the previous word are skipped, because they cannot
                // open a segment.
                if (t > 0) continue;
                // Uses no reward for the join: a forbidden join costs KinsiCost, and the rest of
                // the window is priced by MinCost.
                int c = go.Cost + (t == int.MinValue ? KinsiCost : 0) + MinCost(p + go.Len, go.Hinsi, lineEnd);
                if (c < best) best = c;
            }
            return best;
        }

        // 位置 p から行末（先読みの終わり）までの最小の評価（前の語の品詞 h）
        private static int MinCost(int p, string h, int lineEnd)
        {
            // Positions past the line end or the window end cost nothing.
            if (p >= lineEnd || p >= AnalysEnd) return 0;
            int hn;
            if (!HinsiNo.TryGetValue(h, out hn))
            {
                // A new part of speech gets the next free number.
                hn = HinsiNo.Count;
                HinsiNo[h] = hn;
            }
            // Position 12 with part-of-speech number 3 gives key 12003.
            long key = (long)p * 1000 + hn;
            int best;
            if (SaisyouCost.TryGetValue(key, out best)) return best;
            // Starts at half of int.MaxValue so that adding word costs cannot overflow when
            // nothing fits.
            best = int.MaxValue / 2;
            foreach (TGo go in GoList(p, lineEnd))
            {
                int t = Ketugou(h, go.Hinsi);
                // Scores the join the same way as the first word of a segment in BestBunsetu2.
                t = (t == int.MinValue) ? KinsiCost : (t > 0 ? -t : 0);
                int c = go.Cost + t + MinCost(p + go.Len, go.Hinsi, lineEnd);
                if (c < best) best = c;
            }
            SaisyouCost[key] = best;
            return best;
        }

        /// <summary>
        /// 品詞 mae の語の後に品詞 usiro の語が来るときの結合の評価点。
        /// 正は続けて書く、0 は区切る、int.MinValue は続けられない（区切って罰点）。
        /// 完全一致、(前,*)、(*,後)、(*,*) の順に品詞結合の規則を探す。
        /// </summary>
        public static int Ketugou(string mae, string usiro)
        {
            int v;
            // "名詞" followed by "助詞" is looked up first as "名詞\t助詞", then with either side as "*",
            // then "*\t*".
            if (HinsiKetugou.TryGetValue(mae + Tab + usiro, out v)) return v;
            if (HinsiKetugou.TryGetValue(mae + Tab + "*", out v)) return v;
            if (HinsiKetugou.TryGetValue("*" + Tab + usiro, out v)) return v;
            if (HinsiKetugou.TryGetValue("*" + Tab + "*", out v)) return v;
            // With no rule at all the pair is simply separated, with no penalty.
            return 0;
        }

        // 位置 p から始まる語（辞書の見出し語と、規則で読む文字の並び）
        private static List<TGo> GoList(int p, int lineEnd)
        {
            List<TGo> list;
            // Cached per position. The list is stored before it is filled, so the early returns
            // below also leave it cached.
            if (GoCache.TryGetValue(p, out list)) return list;
            list = new List<TGo>();
            GoCache[p] = list;

            // ルビ・コマンドの範囲はその読みだけ
            foreach (TSpan sp in SpanList)
            {
                if (sp.Start == p)
                {
                    // At a span start the span's reading, at cost 50, is the only choice.
                    list.Add(new TGo { Len = sp.Len, Cost = 50, Tango = string.Empty, Yomi = sp.Yomi, Hinsi = sp.Hinsi, Level = string.Empty, Comment = string.Empty, Condition = string.Empty });
                    return list;
                }
                // Inside a span no word can start, so the list stays empty.
                if (sp.Start < p && p < sp.Start + sp.Len) return list;
            }
            int spanEnd = lineEnd;
            foreach (TSpan sp in SpanList)
            {
                // Dictionary words and character runs stop at the next span start.
                if (sp.Start > p && sp.Start < spanEnd) spanEnd = sp.Start;
            }

            // 辞書の見出し語（序数順の DicRecAll を二分探索）
            for (int len = 1; p + len <= spanEnd && len <= 20; len++)
            {
                // Tries prefixes of 1 to 20 characters.
                string tango = GenTextString.Substring(p, len);
                int lo = 0, hi = DicRecAll.Count;
                while (lo < hi)
                {
                    int mid = (lo + hi) / 2;
                    // A lower-bound search with ordinal comparison: lo ends at the first entry not
                    // less than tango.
                    if (string.CompareOrdinal(DicRecAll[mid].Tango, tango) < 0) lo = mid + 1; else hi = mid;
                }
                // If no entry even starts with this prefix, no longer prefix can match either, so
                // the search stops.
                if (lo >= DicRecAll.Count || !DicRecAll[lo].Tango.StartsWith(tango, StringComparison.Ordinal)) break;
                // Takes every entry equal to the prefix, which gives one word per reading or part
                // of speech.
                for (int i = lo; i < DicRecAll.Count && DicRecAll[i].Tango == tango; i++)
                {
                    TDicRecArray rec = DicRecAll[i];
                    // Entries equal to MinTango or MaxTango, and entries without a reading, are
                    // skipped.
                    if (rec.Tango == MinTango || rec.Tango == MaxTango || string.IsNullOrEmpty(rec.Yomi)) continue;
                    int pri = 0;
                    if (!string.IsNullOrEmpty(rec.Level) && LevelString.IndexOf(rec.Level, StringComparison.Ordinal) >= 0)
                    {
                        // A level found at index 11 of LevelString gives pri 2 and cost 110. A
                        // missing level keeps pri 0 and cost 100.
                        pri = LevelString.IndexOf(rec.Level, StringComparison.Ordinal) - 9;
                    }
                    list.Add(new TGo { Len = len, Cost = 100 + 5 * pri, Pri = pri, Tango = rec.Tango, Yomi = rec.Yomi, Hinsi = rec.Hinsi, Level = rec.Level ?? string.Empty, Comment = rec.Comment ?? string.Empty, Condition = rec.Condition ?? string.Empty });
                }
            }
            // Records whether the dictionary found anything, before the rule-read words are added.
            bool jisyo = list.Count > 0;

            // 規則で読む文字の並び
            char c = GenTextString[p];
            // Counts consecutive characters from p that satisfy f, without going past spanEnd.
            Func<Func<char, bool>, int> run = f => { int n = 0; while (p + n < spanEnd && f(GenTextString[p + n])) n++; return n; };
            Action<int, string, string, int> add = (len, yomi, hinsi, cost) =>
                list.Add(new TGo { Len = len, Cost = cost, Tango = string.Empty, Yomi = yomi, Hinsi = hinsi, Level = string.Empty, Comment = string.Empty, Condition = string.Empty });
            int r;
            if (c == ZenSpace1[0])
            {
                r = run(x => x == ZenSpace1[0]);
                // A run of spaces reads as itself at cost 0.
                add(r, GenTextString.Substring(p, r), SpaceHinsi, 0);
            }
            else if (c == CRMark)
            {
                // 段落の中に残した改行は空白で読む
                add(1, ZenSpace1, SpaceHinsi, 0);
            }
            else if (Katakana.IndexOf(c) >= 0 && (r = run(x => Katakana.IndexOf(x) >= 0)) > 0)
            {
                string s = GenTextString.Substring(p, r);
                // A katakana run reads as hiragana. A run made only of 'ー' is an unknown word.
                add(r, KanaToHira(s), s.Trim('ー') == string.Empty ? MitiHinsi : "名詞", 100);
            }
            else if (ZenSuuji.IndexOf(c) >= 0)
            {
                r = run(x => ZenSuuji.IndexOf(x) >= 0);
                // A run of full-width digits reads as itself and is a numeral.
                add(r, GenTextString.Substring(p, r), "数詞", 100);
            }
            else if ((c >= 'ａ' && c <= 'ｚ') || (c >= 'Ａ' && c <= 'Ｚ'))
            {
                r = run(x => (x >= 'ａ' && x <= 'ｚ') || (x >= 'Ａ' && x <= 'Ｚ'));
                // A run of full-width Latin letters reads as itself and is a noun.
                add(r, GenTextString.Substring(p, r), "名詞", 100);
            }
            if (UnitWakati.IndexOf(c) >= 0) add(1, c.ToString(), "接尾語", 100);
            if (GreeceWakati.IndexOf(c) >= 0) add(1, c.ToString(), "名詞", 100);
            // These single-character words are added beside any run or dictionary word. Marks
            // listed in MaeMark get the opening-mark part of speech.
            if (MarkWakati.IndexOf(c) >= 0) add(1, c.ToString(), MaeMark.IndexOf(c) >= 0 ? HirakiHinsi : "記号", 100);
            if (!jisyo && list.Count == 0)
            {
                // This fallback applies only when nothing else matched: a listed hiragana costs
                // 300, and any other character is unreadable at cost 1000.
                if (HiraganaWakati.IndexOf(c) >= 0)
                {
                    add(1, c.ToString(), MitiHinsi, 300);
                }
                else
                {
                    // 読めない文字
                    int len = (char.IsHighSurrogate(c) && p + 1 < spanEnd) ? 2 : 1;
                    // A high surrogate takes its low half along, when that half lies inside the
                    // limit.
                    add(len, GenTextString.Substring(p, len) + HukanoMark, MitiHinsi, 1000);
                }
            }
            return list;
        }
    }
}
