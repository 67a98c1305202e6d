/*
 * Holds the translation engine's shared static state and the routines that load and maintain it:
 * constants, user settings, per-document buffers, fixed-size paragraph arrays and the in-memory
 * dictionary. InitTenyaku must run first. It loads or recreates the XML settings, hands them to
 * SetSettings and sets DictDir and DicName. InitDict then fills DicRecAll, the part-of-speech
 * list, the connection and variant tables and the reading-to-braille tables from files in that
 * folder. Dictionary edits (TangoAdd, TangoDel, DicRewrite) change DicRecAll in place and then
 * recreate the dictionary file from the whole list through WriteForDic. The string helpers are
 * range-tolerant wrappers over String methods, and the OtenMessage overloads route their message
 * boxes through ShowMessage, owned by the main form while it is alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// 点訳エンジン（設定・辞書・文字定数・段落データと点訳処理）
    /// </summary>
    public static partial class clsTenyaku
    {
        #region 定数・文字列

        public const string ZenSpace1 = "\u3000";
        public const string HanSpace1 = " ";
        public const string Cr = "\r";
        public const string Lf = "\n";
        public const string CrLf = "\r\n";
        public const string Tab = "\t";
        // 点字の空白マス（BESコード: cp932 の 0xA0）
        public const char beA0 = '\uF8F0';
        public const string ZenSuuji = "０１２３４５６７８９";
        public const string HNumeric = "0123456789";
        // 辞書の先頭・末尾の番兵
        public const string MinTango = "§";
        /// <summary>
        /// TangoSearch and NextTango return a record whose Tango is MaxTango when nothing more is
        /// found, so callers can detect the end by comparing against it.
        /// </summary>
        public const string MaxTango = "￦";

        /// <summary>
        /// Sizes GenTextStringPos, DanWakPosition and DanHeadSpace with MaxGenText + 1 slots and
        /// TenPos with 2 * MaxGenText + 1; LongDanrakuError reports these same bounds to the user.
        /// </summary>
        public const int MaxGenText = 10000;    // 1段落の原文の最大文字数
        /// <summary>
        /// Sizes WakatiBunsetu, WakatiBunsetu1 and KirinaosiBunsetu, each with one extra slot.
        /// </summary>
        public const int BunsetuMax = 5000;     // 1段落の最大文節数

        public static string AppTitle = "自動点訳システム";
        public static string ProcMode = "";     // "開発" で開発用の表示

        // 段落内に残す改行の印
        public static char CRMark = '\u21B5';
        // 改ページ・改丁などの一覧用の行
        public static string CL = CrLf;
        // 読みの中のエラーの印
        public static string ErrorMark = "【エラー】";
        public static string PageChangeString = "［＃改ページ］";
        public static string PaperChangeString = "［＃改丁］";
        // 空白の文節と段落頭（段落区切り）の文節の品詞
        public static string SpaceHinsi = "空白";
        public static string DanHeadHinsi = "段頭";
        // 辞書の Level の並び（10番目の全角空白が指定なし）
        public static string LevelString = "ＡＢＣＤＥＦＧＨＩ　１２３４５６７８９";

        // 文字定数.txt から読む文字列
        public static string HiraganaWakati = string.Empty;
        public static string YouonWakati = string.Empty;
        public static string AlphNumWakati = string.Empty;
        public static string MarkWakati = string.Empty;
        public static string UnitWakati = string.Empty;
        public static string Katakana = string.Empty;
        public static string Hiragana = string.Empty;   // Katakana と同じ並び
        public static string Dakuten1 = string.Empty;
        public static string Dakuten2 = string.Empty;   // Dakuten1 と同じ並び
        public static string MaeMark = string.Empty;
        public static string UsiroMark = string.Empty;
        public static string Numeric = string.Empty;
        public static string GreeceWakati = string.Empty;

        // 読みの文字（拗音は2文字）から点字（BESコードのマスの並び）への表
        public static Dictionary<string, string> HiraganaTenji = new Dictionary<string, string>();
        public static Dictionary<string, string> YouonTenji = new Dictionary<string, string>();
        public static Dictionary<string, string> AlphNumTenji = new Dictionary<string, string>();
        public static Dictionary<string, string> MarkTenji = new Dictionary<string, string>();
        public static Dictionary<string, string> UnitTenji = new Dictionary<string, string>();
        public static Dictionary<string, string> GreeceTenji = new Dictionary<string, string>();

        #endregion

        #region 設定

        /// <summary>
        /// SetSettings sets DLineChrs and DPageLines from the braille-file settings and starts the
        /// working LineChrs and PageLines equal to them.
        /// </summary>
        public static int LineChrs, PageLines, DLineChrs, DPageLines, PLineChrs, PPageLines;
        public static int MinHeadSpace = 2, PMinHeadSpace;
        public static int Paging = 1, PPaging;
        public static int TopPage = 1, PTopPage;
        public static int PageBias = 5, PPageBias;
        public static TStyle Style = TStyle.その他;
        public static TGenFileType GenFileType, DGenFileType;
        public static TDTenjiFileType TenjiFileType, DTenjiFileType, PTenjiFileType;
        public static TShowSize ShowSize;
        public static TQualityMode QualityMode;
        public static TDicLearn DicLearn = TDicLearn.Message;
        /// <summary>
        /// One flag per terminology setting: Terminology1 to Terminology6 go into indexes 0 to 5.
        /// </summary>
        public static bool[] SenmonFlag = new bool[6];
        public static bool WindowColor, RubyUse, ComUse, BunOneClick, ClGenbun;
        public static Color ClBunsetu, ClHanOther, ClHiragana, ClKanji, ClKatakana, ClList,
                            ClRuby, ClSuuji, ClTenji, ClWakati, ClZenOther;
        public static string GenFontName = string.Empty;
        public static int GenFontSize = GenbunSettings.DEFAULT_FONTSIZE;
        public static int WakLineSpaceNum, TenLineSpaceNum;
        public static int OpenFileExt;
        /// <summary>
        /// Both are overwritten with fixed values by InitTenyaku on every start.
        /// </summary>
        public static int Threshold, Threshold1;
        public static TPMode ProcessMode = TPMode.Base;

        #endregion

        #region 文書・段落

        public static string GenFileName = string.Empty;
        public static string BESTFileName = string.Empty;
        public static string TxtFileName = string.Empty;
        public static string GenFileDirec = string.Empty;

        public static List<string> GenFileRec = new List<string>();
        public static List<string> GenFileRtf = new List<string>();
        public static List<string> WakFileRec = new List<string>();
        public static List<string> WakbFileRec = new List<string>();
        public static List<string> TenjiFileRec = new List<string>();
        public static List<string> TenjiFileRec2 = new List<string>();
        public static List<string> BesString = new List<string>();
        public static List<string> WakString = new List<string>();
        public static List<string> AnalysList = new List<string>();
        public static List<string> lstFileHistory = new List<string>();
        public static List<int> lstErrorDanraku = new List<int>();
        public static List<int> lstBESDanraku = new List<int>();

        public static int GenLineNum, BunsetuCount, CurrentBunsetuNum = -1, GenTextCount, GenCrCount, WakHeadSpace;
        public static string GenBuffer = string.Empty;
        public static string WakBuffer = string.Empty;
        public static string GenTextString = string.Empty;

        /// <summary>
        /// Fixed-size paragraph work arrays, allocated once and reused for every paragraph; their
        /// bounds come from MaxGenText and BunsetuMax.
        /// </summary>
        public static int[] GenTextStringPos = new int[MaxGenText + 1];
        public static int[] TenPos = new int[2 * MaxGenText + 1];
        public static int[] DanWakPosition = new int[MaxGenText + 1];
        public static int[] DanHeadSpace = new int[MaxGenText + 1];
        public static Color[] GenTextColor = new Color[MaxGenText];
        public static TBunsetuArray[] WakatiBunsetu = new TBunsetuArray[BunsetuMax + 1];
        public static TBunsetuArray[] WakatiBunsetu1 = new TBunsetuArray[BunsetuMax + 1];
        public static TBunsetuArray[] KirinaosiBunsetu = new TBunsetuArray[BunsetuMax + 1];

        public static bool GenChange, WakChange, GenFileChanged, CorrectAnalysFlag, AnalistFlag, PSFlag,
                           SelBunFlag, NotMidashi, isErrUndo, GGError, DTError, TTError;

        public static string GenSearchWord = string.Empty;
        public static string WakSearchWord = string.Empty;

        #endregion

        #region 辞書

        public static string DictDir = string.Empty;
        public static string DicName = string.Empty;
        public static List<TDicRecArray> DicRecAll = new List<TDicRecArray>();
        public static List<string> HinsiItiran = new List<string>();

        #endregion

        #region 初期化

        /// <summary>
        /// 設定・辞書・文字定数を読み込む。MainForm_Load から一度だけ呼ばれる。
        /// </summary>
        public static void InitTenyaku()
        {
            // 設定の読み込み（無ければ既定値で作成）
            ArrayList mylist = new ArrayList();
            // A nonzero load result or a list shorter than 11 entries replaces all settings with
            // defaults and saves them at once, so the file is never used partially.
            if (clsSettings.LoadFromXmlFile(ref mylist, "", "TxtToBrl") != 0 || mylist.Count < 11)
            {
                // The order must stay as written, because SetSettings reads the entries by
                // position (1 to 7, 9 and 10).
                mylist = new ArrayList();
                mylist.Add(new AppSettings());
                mylist.Add(new ConditionsSettings());
                mylist.Add(new TenjiFileSettings());
                mylist.Add(new DictTerminologySettings());
                mylist.Add(new GenbunSettings());
                mylist.Add(new WakatiSettings());
                mylist.Add(new BunsetuListSettings());
                mylist.Add(new TenjiSettings());
                mylist.Add(new PrintSettings());
                mylist.Add(new OtherSetting());
                mylist.Add(new FileHistory());
                clsSettings.SaveToXmlFile(mylist, "", "TxtToBrl");
            }
            SetSettings(mylist);

            // ProcessMode and both thresholds are reset on every start and are not taken from the
            // settings file.
            ProcessMode = TPMode.Base;
            Threshold = 50;       // 点訳で調べる候補の数
            Threshold1 = 200;     // 候補の一覧で調べる候補の数

            // 辞書と文字定数の読み込み
            DictDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ttools\TxtToBrl\dict\";
            DicName = DictDir + "点訳用辞書.txt";
            InitDict();
        }

        // 設定の一覧（clsSettings の Type[] の順）から各フィールドを設定する
        public static void SetSettings(ArrayList mylist)
        {
            // Entries 0 and 8 are not read here. Enum-backed settings are stored counting from 1,
            // so subtracting 1 gives the enum value: a stored GenFileType of 1 becomes
            // (TGenFileType)0.
            ConditionsSettings cond = (ConditionsSettings)mylist[1];
            DGenFileType = (TGenFileType)(cond.GenFileType - 1);
            GenFileType = DGenFileType;
            RubyUse = cond.GenRuby;
            ComUse = cond.GenAnnotation;

            TenjiFileSettings tfile = (TenjiFileSettings)mylist[2];
            // The D-prefixed copies keep the saved defaults; the working values start equal to
            // them.
            DTenjiFileType = (TDTenjiFileType)(tfile.TenjiFileType - 1);
            TenjiFileType = DTenjiFileType;
            DLineChrs = tfile.CPL;
            DPageLines = tfile.LPP;
            LineChrs = DLineChrs;
            PageLines = DPageLines;

            DictTerminologySettings dict = (DictTerminologySettings)mylist[3];
            DicLearn = (TDicLearn)(dict.DictLearn - 1);
            SenmonFlag[0] = dict.Terminology1;
            SenmonFlag[1] = dict.Terminology2;
            SenmonFlag[2] = dict.Terminology3;
            SenmonFlag[3] = dict.Terminology4;
            SenmonFlag[4] = dict.Terminology5;
            SenmonFlag[5] = dict.Terminology6;

            GenbunSettings gen = (GenbunSettings)mylist[4];
            GenFontName = gen.FontName;
            GenFontSize = gen.FontSize;
            ClGenbun = gen.GenColor;
            // Colors are stored as HTML color strings and converted with ColorTranslator.FromHtml.
            ClKanji = ColorTranslator.FromHtml(gen.GenColorKanji);
            ClHiragana = ColorTranslator.FromHtml(gen.GenColorHira);
            ClKatakana = ColorTranslator.FromHtml(gen.GenColorKata);
            ClSuuji = ColorTranslator.FromHtml(gen.GenColorSuji1);
            ClZenOther = ColorTranslator.FromHtml(gen.GenColorOthers1);
            ClHanOther = ColorTranslator.FromHtml(gen.GenColorOthers2);
            ClRuby = ColorTranslator.FromHtml(gen.GenColorRuby);

            WakatiSettings wak = (WakatiSettings)mylist[5];
            ClWakati = ColorTranslator.FromHtml(wak.FontColor);
            // The line-spacing text is turned into a count by LineSpaceNum; the same conversion is
            // used for the braille pane below.
            WakLineSpaceNum = LineSpaceNum(wak.LineSpace);

            BunsetuListSettings bun = (BunsetuListSettings)mylist[6];
            ClList = ColorTranslator.FromHtml(bun.FontColor);
            ClBunsetu = ColorTranslator.FromHtml(bun.BunFontColor);
            BunOneClick = bun.OneClick;

            TenjiSettings ten = (TenjiSettings)mylist[7];
            ClTenji = ColorTranslator.FromHtml(ten.TenjiColor);
            TenLineSpaceNum = LineSpaceNum(ten.LineSpace);

            OtherSetting other = (OtherSetting)mylist[9];
            ShowSize = (TShowSize)(other.ShowSize - 1);
            // Only a stored Process of 2 selects Speed; any other value selects Quality.
            QualityMode = (other.Process == 2) ? TQualityMode.Speed : TQualityMode.Quality;
            WindowColor = other.WindowColor;
            OpenFileExt = other.OpenExt;

            FileHistory history = (FileHistory)mylist[10];
            // A null history becomes an empty list; otherwise the strings are copied into a new
            // list, so later edits to lstFileHistory leave history.Files untouched.
            lstFileHistory = (history.Files == null) ? new List<string>() : new List<string>(history.Files);
        }

        // 行間の設定文字列（"行間なし" など）を数値にする。数字を含まなければ 0。
        private static int LineSpaceNum(string lineSpace)
        {
            // Digits are taken from anywhere in the text, full-width or half-width, and
            // concatenated in order: "行間１" gives 1, "1行2" gives 12 and "行間なし" gives 0.
            int n = 0;
            if (lineSpace == null) return n;
            foreach (char c in lineSpace)
            {
                int k = ZenSuuji.IndexOf(c);
                if (k < 0) k = HNumeric.IndexOf(c);
                if (k >= 0) n = n * 10 + k;
            }
            return n;
        }

        // 点訳用辞書・品詞一覧・文字定数の読み込み
        private static void InitDict()
        {
            // A failed load shows an error, but InitDict carries on. LoadFromDic clears DicRecAll
            // before opening the file, so the list is empty if the file cannot be opened.
            int result = LoadFromDic(DicName, ref DicRecAll);
            if (result != 0)
            {
                OtenMessage(DicName + "が開けません。 Error Code = " + Convert.ToString(result), 2);
            }

            string hinsiPath = DictDir + "品詞一覧.txt";
            result = LoadFromFile(hinsiPath, ref HinsiItiran);
            if (result != 0)
            {
                OtenMessage(hinsiPath + "が開けません。 Error Code = " + Convert.ToString(result), 2);
            }
            // Blank lines are removed from the end backwards so that RemoveAt does not shift
            // entries still to be checked.
            for (int i = HinsiItiran.Count - 1; i >= 0; i--)
            {
                if ("" == HinsiItiran[i])
                {
                    HinsiItiran.RemoveAt(i);
                }
            }

            // 品詞結合（前の品詞⇥後の品詞⇥評価点、× は続けられない）と異体字（異体字⇥母字）
            List<string> lines = new List<string>();
            // Both tables are cleared first so a reload starts fresh. Their load results are
            // ignored; a missing file just leaves lines empty, because LoadFromFile clears the
            // list before opening the file.
            HinsiKetugou.Clear();
            LoadFromFile(DictDir + "品詞結合.txt", ref lines);
            foreach (string line in lines)
            {
                // The key is the previous and next part of speech joined by a tab. "×" stores
                // int.MinValue, a non-numeric score stores 0, lines with fewer than three fields
                // are skipped, and a repeated pair keeps the last line's value.
                string[] item = line.Split('\t');
                int v;
                if (item.Length >= 3) HinsiKetugou[item[0] + Tab + item[1]] = (item[2] == "×") ? int.MinValue : (int.TryParse(item[2], out v) ? v : 0);
            }
            ItaiJisyo.Clear();
            LoadFromFile(DictDir + "異体字.txt", ref lines);
            foreach (string line in lines)
            {
                string[] item = line.Split('\t');
                // Maps a variant character to its base character; a repeated variant keeps the
                // later line.
                if (item.Length >= 2) ItaiJisyo[item[0]] = item[1];
            }

            string teisuPath = DictDir + "文字定数.txt";
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(teisuPath);
                // 見出し行と値の行が交互に並ぶ
                Func<string> next = () => { sr.ReadLine(); return sr.ReadLine() ?? string.Empty; };
                // The reads must follow the file's line order exactly. Each *Base string holds
                // comma-separated braille for the preceding *Wakati string and is used only to
                // build the tables below.
                HiraganaWakati = next();
                string hiraganaBase = next();
                YouonWakati = next();
                string youonBase = next();
                AlphNumWakati = next();
                string alphNumBase = next();
                MarkWakati = next();
                string markBase = next();
                UnitWakati = next();
                string unitBase = next();
                Katakana = next();
                Hiragana = next();
                Dakuten1 = next();
                Dakuten2 = next();
                MaeMark = next();
                UsiroMark = next();
                Numeric = next();
                GreeceWakati = next();
                string greeceBase = next();

                // The tables are built only after every line has been read, so an exception
                // anywhere in the block shows the open error and leaves the previous tables in
                // place.
                HiraganaTenji = MakeTenjiTable(HiraganaWakati, hiraganaBase, 1);
                YouonTenji = MakeTenjiTable(YouonWakati, youonBase, 2);
                AlphNumTenji = MakeTenjiTable(AlphNumWakati, alphNumBase, 1);
                MarkTenji = MakeTenjiTable(MarkWakati, markBase, 1);
                UnitTenji = MakeTenjiTable(UnitWakati, unitBase, 1);
                GreeceTenji = MakeTenjiTable(GreeceWakati, greeceBase, 1);
            }
            catch
            {
                OtenMessage(teisuPath + "が開けません。", 2);
            }
            finally
            {
                // The reader is closed on every path, including when opening the file itself
                // failed and sr is still null.
                sr?.Close();
            }
        }

        // 読みの文字列（step 文字で1項目）とカンマ区切りの点字から表を作る
        private static Dictionary<string, string> MakeTenjiTable(string wakati, string bases, int step)
        {
            // Pairs item i with the step-character slice starting at i * step, and stops at
            // whichever runs out first, so extra braille items or leftover characters are ignored.
            // For wakati "きゃきゅ", bases "P,Q" and step 2 it gives きゃ→P and きゅ→Q; a repeated reading
            // keeps the later item.
            Dictionary<string, string> table = new Dictionary<string, string>();
            string[] items = bases.Split(',');
            for (int i = 0; i < items.Length && (i + 1) * step <= wakati.Length; i++)
            {
                table[wakati.Substring(i * step, step)] = items[i];
            }
            return table;
        }

        /// <summary>
        /// 辞書ファイルを読む。# の行は注釈。0 または例外の HResult を返す。
        /// </summary>
        public static int LoadFromDic(string filePath, ref List<TDicRecArray> dic)
        {
            // Each data line must have at least seven tab-separated fields. Otherwise indexing
            // DicItem throws, and the load stops with that exception's HResult, keeping the
            // records read so far.
            int rtn = 0;
            StreamReader sr = null;

            try
            {
                dic.Clear();
                sr = new StreamReader(filePath);

                while (sr.Peek() > -1)
                {
                    string bufStr = sr.ReadLine();

                    if (bufStr.Substring(0, 1) == "#")
                    {
                        continue;
                    }
                    string[] DicItem = bufStr.Split('\t');

                    TDicRecArray tmpDicRec = new TDicRecArray
                    {
                        Tango = DicItem[0],
                        Yomi = DicItem[1],
                        Hinsi = DicItem[2],
                        MaeHinsi = DicItem[3],
                        Level = DicItem[4],
                        Comment = DicItem[5],
                        Condition = DicItem[6]
                    };
                    // RecLen is the length of the tab-joined text that WriteForDic writes for this
                    // record, plus one.
                    tmpDicRec.RecLen = DicRecString(tmpDicRec).Length + 1;

                    dic.Add(tmpDicRec);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing file, becomes its HResult, so callers only
                // test the result against 0.
                rtn = ex.HResult;
            }

            if (sr != null) sr.Close();

            return rtn;
        }

        /// <summary>
        /// 1行1項目のファイルを読む。# の行は注釈。0 または例外の HResult を返す。
        /// </summary>
        public static int LoadFromFile(string filePath, ref List<string> str)
        {
            int rtn = 0;
            StreamReader sr = null;

            try
            {
                str.Clear();
                sr = new StreamReader(filePath);

                while (sr.Peek() > -1)
                {
                    string bufStr = sr.ReadLine();

                    // Empty lines are kept, so callers that need none, such as the part-of-speech
                    // list in InitDict, remove them afterwards.
                    if (bufStr.Length < 1 || !(bufStr.Substring(0, 1) == "#"))
                    {
                        str.Add(bufStr);
                    }
                }
            }
            catch (Exception ex)
            {
                rtn = ex.HResult;
            }

            if (sr != null) sr.Close();

            return rtn;
        }

        /// <summary>
        /// 点訳用辞書を DicRecAll の内容で書き直す。0 または例外の HResult を返す。
        /// </summary>
        public static int WriteForDic(string filePath)
        {
            int rtn = 0;
            StreamWriter sw = null;

            try
            {
                // The file is recreated from the list: one tab-joined line per record, in
                // DicRecAll order.
                sw = new StreamWriter(filePath);
                for (int i = 0; i < DicRecAll.Count; i++)
                {
                    sw.WriteLine(DicRecString(DicRecAll[i]));
                }
            }
            catch (Exception ex)
            {
                rtn = ex.HResult;
            }

            if (sw != null) sw.Close();

            return rtn;
        }

        #endregion

        #region 文字列関数

        public static int InStr(int StartPosition, string MasterStr, string SubStr)
        {
            // Ordinal substring scan from StartPosition. It returns -1 when there is no match or
            // StartPosition is past the last possible start. Example: InStr(2, "abcabc", "bc")
            // skips the match at 1 and returns 4.
            int rtn = -1;
            int strLen = SubStr.Length;

            for (int i = StartPosition; i < MasterStr.Length - strLen + 1; i++)
            {
                if (MasterStr.Substring(i, strLen) == SubStr)
                {
                    rtn = i;
                    break;
                }
            }

            return rtn;
        }

        /// <summary>
        /// 範囲外でも例外にならない Substring。Sorce が null か Start が負なら Sorce をそのまま返す。
        /// </summary>
        public static string InSubstring(string Sorce, int Start, int Len)
        {
            int l;
            string rtn = "";

            if (Sorce == null || 0 > Start)
            {
                return Sorce;
            }
            if (Sorce.Length <= Start)
            {
                return rtn;
            }

            if (Sorce.Length < Len)
            {
                l = Sorce.Length;
            }
            else
            {
                l = Len;
            }

            // Shrinks the length until the slice fits. ("abc", 1, 5) clips l to 3, then to 2, and
            // returns "bc"; ("abc", 3, 1) already returned "" above; a zero or negative Len
            // returns "".
            while (Sorce.Length < Start + l && 1 < l)
            {
                l -= 1;
            }
            if (Sorce.Length < Start + l || 0 > l)
            {
                // 指定された件数がありません
                return rtn;
            }

            rtn = Sorce.Substring(Start, l);
            return rtn;
        }

        /// <summary>
        /// 序数比較の IndexOf。Sorce か Str が空なら -1。
        /// </summary>
        public static int InIndexOf(string Sorce, string Str)
        {
            int rtn = -1;
            if (Sorce == null || 0 >= Sorce.Length) return rtn;
            if (Str == null || 0 >= Str.Length) return rtn;

            // Ordinal comparison keeps results consistent with InStr and the dictionary's ordinal
            // order.
            rtn = Sorce.IndexOf(Str, StringComparison.Ordinal);

            return rtn;
        }

        /// <summary>
        /// 右から n 文字。短い文字列はそのまま、null は ""。
        /// </summary>
        public static string InRight(string Sorce, int n)
        {
            if (Sorce == null || n <= 0) return "";
            if (Sorce.Length <= n) return Sorce;
            return Sorce.Substring(Sorce.Length - n, n);
        }

        /// <summary>
        /// 序数比較（辞書の並び順）
        /// </summary>
        public static int InCompare(string a, string b)
        {
            // Gives the same ordinal order used by TangoSearch, DicRecFound, TangoAdd and
            // DicCompare, so callers see entries ranked as the dictionary list is.
            return string.CompareOrdinal(a, b);
        }

        /// <summary>
        /// StartPosition から次の Delimiter までを返し、StartPosition を Delimiter の後へ進める。
        /// 末尾を過ぎると "" を返す。
        /// </summary>
        public static string GetItem(string InputString, ref int StartPosition, string Delimiter)
        {
            string Itemstr;
            // For "a,b" with delimiter ",", successive calls from 0 return "a" with the position
            // at 2, then "b" with the position at 3, then "" with the position left at 3.
            int j = InStr(StartPosition, InputString, Delimiter);

            if (j < 0)
            {
                if (StartPosition > InputString.Length)
                {
                    Itemstr = string.Empty;
                }
                else
                {
                    Itemstr = InSubstring(InputString, StartPosition, InputString.Length);
                    StartPosition = InputString.Length;
                }
            }
            else
            {
                Itemstr = InSubstring(InputString, StartPosition, j - StartPosition);
                StartPosition = j + Delimiter.Length;
            }

            return Itemstr;
        }

        /// <summary>
        /// 半角（Shift_JIS で1バイト）か
        /// </summary>
        public static bool InIsHankaku(string ch)
        {
            // True only when the Shift_JIS byte count equals the character count, so for a longer
            // string every character must encode to a single byte.
            return Encoding.GetEncoding("Shift_JIS").GetByteCount(ch) == ch.Length;
        }

        public static bool InIsHiragana(string ch)
        {
            if (string.IsNullOrEmpty(ch)) return false;
            char c = ch[0];
            // Only the first character is tested: U+3041–U+3096 are the hiragana letters and
            // U+309D–U+309F the hiragana iteration marks and ligature.
            return (c >= '\u3041' && c <= '\u3096') || (c >= '\u309D' && c <= '\u309F');
        }

        public static bool InIsKanji(string ch)
        {
            if (string.IsNullOrEmpty(ch)) return false;
            // Tests only the first character. A leading surrogate pair is decoded to its code
            // point first, so ideographs in U+20000–U+2FFFF can match. The other ranges are CJK
            // Unified Ideographs, Extension A and the Compatibility Ideographs block.
            int c = ch[0];
            if (ch.Length >= 2 && char.IsSurrogatePair(ch, 0))
            {
                c = char.ConvertToUtf32(ch, 0);
            }
            return (c >= 0x4E00 && c <= 0x9FFF) || (c >= 0x3400 && c <= 0x4DBF) ||
                   (c >= 0xF900 && c <= 0xFAFF) || (c >= 0x20000 && c <= 0x2FFFF);
        }

        public static bool ContainSurrogatePair(string s)
        {
            if (s == null) return false;
            // Stops one before the end because IsSurrogatePair(s, i) examines s[i] and s[i + 1]; a
            // lone surrogate does not count.
            for (int i = 0; i < s.Length - 1; i++)
            {
                if (char.IsSurrogatePair(s, i)) return true;
            }
            return false;
        }

        /// <summary>
        /// VB の Mid ステートメント（開始位置は0から）。文字列の長さは変わらない。
        /// </summary>
        public static void MidChange(ref string s, int start, int len, string repl)
        {
            if (s == null || repl == null || start < 0 || start >= s.Length) return;
            // Copies at most len characters, no more than repl holds and no more than fit after
            // start. Example: "abcde" with start 1, len 3 and repl "XY" copies 2 characters and
            // gives "aXYde".
            int l = Math.Min(Math.Min(len, repl.Length), s.Length - start);
            if (l <= 0) return;
            s = s.Substring(0, start) + repl.Substring(0, l) + s.Substring(start + l);
        }

        public static string DupeString(string s, int count)
        {
            // A count of zero or less gives an empty string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sb.Append(s);
            }
            return sb.ToString();
        }

        public static ushort MakeWord(byte low, byte high)
        {
            // Example: MakeWord(0x34, 0x12) gives 0x1234.
            return (ushort)(low | (high << 8));
        }

        /// <summary>
        /// dst を src の写しにする
        /// </summary>
        public static void CopyFileRec(ref List<string> dst, List<string> src)
        {
            // dst is replaced by a new list, so later changes to dst or src do not affect each
            // other; a null src gives an empty list.
            dst = (src == null) ? new List<string>() : new List<string>(src);
        }

        // 半角カタカナ（U+FF61～U+FF9F）に対応する全角文字
        private const string ZenKana = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";

        /// <summary>
        /// 半角カタカナを全角にする。濁点・半濁点は前の文字と合わせる。
        /// </summary>
        public static string HtoZ_Kkana(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c < '\uFF61' || c > '\uFF9F')
                {
                    sb.Append(c);
                    continue;
                }
                // Indexing by the offset from U+FF61 requires ZenKana to list its 63 characters in
                // the half-width block's order.
                char z = ZenKana[c - '\uFF61'];
                char next = (i + 1 < s.Length) ? s[i + 1] : '\0';
                // A following voiced or semi-voiced mark is merged by code-point arithmetic and
                // consumed by i++. ｶﾞ gives カ + 1 = ガ, ｳﾞ is handled separately as ヴ, and ﾊﾟ gives
                // ハ + 2 = パ; a mark with no matching base is converted alone to ゛ or ゜.
                if (next == 'ﾞ' && "カキクケコサシスセソタチツテトハヒフヘホ".IndexOf(z) >= 0)
                {
                    z = (char)(z + 1);
                    i++;
                }
                else if (next == 'ﾞ' && z == 'ウ')
                {
                    z = 'ヴ';
                    i++;
                }
                else if (next == 'ﾟ' && "ハヒフヘホ".IndexOf(z) >= 0)
                {
                    z = (char)(z + 2);
                    i++;
                }
                sb.Append(z);
            }
            return sb.ToString();
        }

        #endregion

        #region メッセージ

        public enum OtenMessageButtonType { YesNo, YesNoWarning }

        public static DialogResult OtenMessage(string msg, int code, MessageBoxDefaultButton def = MessageBoxDefaultButton.Button1)
        {
            // Uses the main form as owner while it exists, so the box opens over it.
            return OtenMessage(MainOwner(), msg, code, def);
        }

        /// <summary>
        /// code: 1 情報, 2 警告１(エラー), 3 要求(はい/いいえ/キャンセル), 4 警告２(はい/いいえ),
        /// 5 検索なし(OK/キャンセル), その他 注意
        /// </summary>
        public static DialogResult OtenMessage(IWin32Window owner, string msg, int code = 6, MessageBoxDefaultButton def = MessageBoxDefaultButton.Button1)
        {
            // The buttons and icon depend only on code; any code other than 1 to 5, including the
            // default 6, shows OK with an exclamation icon.
            switch (code)
            {
                case 3:   // 要求
                    return ShowMessage(owner, msg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, def);
                case 2:   // 警告１
                    return ShowMessage(owner, msg, MessageBoxButtons.OK, MessageBoxIcon.Hand, def);
                case 1:   // 情報
                    return ShowMessage(owner, msg, MessageBoxButtons.OK, MessageBoxIcon.None, def);
                case 4:   // 警告２
                    return ShowMessage(owner, msg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, def);
                case 5:   // 検索なし
                    return ShowMessage(owner, msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, def);
                default:
                    return ShowMessage(owner, msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, def);
            }
        }

        public static DialogResult OtenMessage(IWin32Window owner, string msg, OtenMessageButtonType type, MessageBoxDefaultButton def = MessageBoxDefaultButton.Button1)
        {
            // The buttons are always Yes/No; only the icon changes, Warning for YesNoWarning and
            // Question otherwise.
            if (type == OtenMessageButtonType.YesNoWarning)
            {
                return ShowMessage(owner, msg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, def);
            }
            return ShowMessage(owner, msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, def);
        }

        private static IWin32Window MainOwner()
        {
            // Returns null when there is no live main form, so the message is still shown, without
            // an owner.
            if (Program.mainForm == null || Program.mainForm.IsDisposed) return null;
            return Program.mainForm;
        }

        private static DialogResult ShowMessage(IWin32Window owner, string msg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def)
        {
            // A null owner uses the MessageBox.Show overload without an owner.
            if (owner == null)
            {
                return MessageBox.Show(msg, AppTitle, buttons, icon, def);
            }
            return MessageBox.Show(owner, msg, AppTitle, buttons, icon, def);
        }

        /// <summary>
        /// 段落が長すぎることを知らせる。kind 1: 原文, 2: ルビ, 3: 文節数, 4: 分かち書き
        /// </summary>
        public static void LongDanrakuError(int kind, int value)
        {
            // Every kind ends with the same advice and is shown as code 2, an OK box with the Hand
            // icon. Example: kind 1 with value 12000 shows
            // "原文が長すぎます（12000文字、上限10000文字）。段落を分けてください。".
            string msg;
            switch (kind)
            {
                case 1:
                    msg = "原文が長すぎます（" + value + "文字、上限" + MaxGenText + "文字）。";
                    break;
                case 2:
                    msg = "ルビが多すぎます（" + value + "個）。";
                    break;
                case 3:
                    msg = "文節が多すぎます（" + value + "文節、上限" + BunsetuMax + "文節）。";
                    break;
                case 4:
                    msg = "分かち書きが長すぎます（" + value + "文字、上限" + (2 * MaxGenText) + "文字）。";
                    break;
                default:
                    msg = "段落が長すぎます。";
                    break;
            }
            OtenMessage(msg + "段落を分けてください。", 2);
        }

        #endregion

        #region 辞書の検索・更新

        public static string DicRecString(TDicRecArray DicRec)
        {
            // Uses the same seven-field order that LoadFromDic splits on, so a written record
            // reads back unchanged as long as no field contains a tab.
            return DicRec.Tango + Tab + DicRec.Yomi + Tab + DicRec.Hinsi + Tab + DicRec.MaeHinsi + Tab + DicRec.Level + Tab + DicRec.Comment + Tab + DicRec.Condition;
        }

        /// <summary>
        /// Tango が一致する最初のレコードを返し、pos をその位置にする。flag が true なら前方一致。
        /// 無ければ Tango が MaxTango のレコードを返す。
        /// </summary>
        public static TDicRecArray TangoSearch(string tango, ref int pos, bool flag)
        {
            // Both modes scan from the start, so the first match in list order wins; with flag
            // true, "あい" also finds "あいさつ". With no match, pos becomes DicRecAll.Count, the
            // position NextTango treats as past the end.
            if (flag)
            {
                pos = DicRecAll.FindIndex(a => a.Tango.StartsWith(tango, StringComparison.Ordinal));
            }
            else
            {
                pos = DicRecAll.FindIndex(a => string.CompareOrdinal(a.Tango, tango) == 0);
            }
            if (pos < 0)
            {
                pos = DicRecAll.Count;
                return new TDicRecArray { Tango = MaxTango };
            }
            return DicRecAll[pos];
        }

        /// <summary>
        /// pos を次へ進めてそのレコードを返す。末尾を過ぎると Tango が MaxTango のレコード。
        /// </summary>
        public static TDicRecArray NextTango(ref int pos)
        {
            // pos never goes beyond Count, so repeated calls at the end keep returning the
            // MaxTango record.
            if (pos < DicRecAll.Count) pos++;
            if (pos >= DicRecAll.Count)
            {
                return new TDicRecArray { Tango = MaxTango };
            }
            return DicRecAll[pos];
        }

        /// <summary>
        /// 自立語か（助詞・助動詞・接尾語・記号以外）
        /// </summary>
        public static bool Jiritugo(TDicRecArray rec)
        {
            // Compares Hinsi exactly, so any other value, including an empty one, counts as an
            // independent word.
            return rec.Hinsi != "助詞" && rec.Hinsi != "助動詞" && rec.Hinsi != "接尾語" && rec.Hinsi != "記号";
        }

        /// <summary>
        /// 品詞をまたいで学習してよい品詞か（名詞・固有名詞）
        /// </summary>
        public static bool LearnHinsi(string hinsi)
        {
            return hinsi == "名詞" || hinsi == "固有名詞";
        }

        /// <summary>
        /// Tango・Yomi・Hinsi・MaeHinsi が同じレコードを rec で置き換えて辞書を書き直す
        /// </summary>
        public static bool DicRewrite(TDicRecArray rec)
        {
            // The four key fields locate the record, so only Level, Comment and Condition can
            // change. Without a match it returns false and leaves the file untouched; otherwise it
            // returns whether the rewrite succeeded.
            int k = DicRecAll.FindIndex(a => string.CompareOrdinal(a.Tango, rec.Tango) == 0 && string.CompareOrdinal(a.Yomi, rec.Yomi) == 0
                                          && string.CompareOrdinal(a.Hinsi, rec.Hinsi) == 0 && string.CompareOrdinal(a.MaeHinsi, rec.MaeHinsi) == 0);
            if (k < 0) return false;
            rec.RecLen = DicRecString(rec).Length + 1;
            DicRecAll[k] = rec;
            return WriteForDic(DicName) == 0;
        }

        /// <summary>
        /// 4つの項目が一致するレコードがあれば 0、無ければ最後の比較結果（前方一致も無ければ -1）
        /// </summary>
        public static int DicRecFound(TDicRecArray SearchDicRec)
        {
            int result = -1;

            // The comparisons cascade, so a field is compared only when all earlier ones are
            // equal. The break keeps result at 0 on a full match; otherwise the value comes from
            // the last candidate examined, not the closest one.
            foreach (TDicRecArray dicRecEntry in DicRecAll.FindAll(new DicSearch(SearchDicRec.Tango).StartsWith))
            {
                result = string.CompareOrdinal(dicRecEntry.Tango, SearchDicRec.Tango);
                if (result == 0)
                {
                    result = string.CompareOrdinal(dicRecEntry.Yomi, SearchDicRec.Yomi);
                    if (result == 0)
                    {
                        result = string.CompareOrdinal(dicRecEntry.Hinsi, SearchDicRec.Hinsi);
                        if (result == 0)
                        {
                            result = string.CompareOrdinal(dicRecEntry.MaeHinsi, SearchDicRec.MaeHinsi);
                            if (result == 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 4つの項目が一致する最初のレコードを削除して辞書を書き直す
        /// </summary>
        public static bool TangoDel(TDicRecArray DicRec)
        {
            int i = -1;
            // Starts at the first entry whose Tango begins with DicRec.Tango and walks forward to
            // the end of the list. k advances together with j, so on a match it is that entry's
            // index. The sum of absolute comparisons is 0 only when all four fields are equal.
            int k = DicRecAll.FindIndex(a => a.Tango.StartsWith(DicRec.Tango, StringComparison.Ordinal));
            if (k < 0) return false;

            for (int j = k; j < DicRecAll.Count; j++)
            {
                TDicRecArray dicRecItem = DicRecAll[j];
                i = Math.Abs(string.CompareOrdinal(dicRecItem.Tango, DicRec.Tango)) + Math.Abs(string.CompareOrdinal(dicRecItem.Yomi, DicRec.Yomi))
                  + Math.Abs(string.CompareOrdinal(dicRecItem.Hinsi, DicRec.Hinsi)) + Math.Abs(string.CompareOrdinal(dicRecItem.MaeHinsi, DicRec.MaeHinsi));
                if (0 == i)
                {
                    break;
                }
                else
                {
                    k += 1;
                }
            }

            if (i == 0)
            {
                DicRecAll.RemoveAt(k);
                WriteForDic(DicName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 並び順の位置に追加して辞書を書き直す
        /// </summary>
        public static string TangoAdd(TDicRecArray DicRec)
        {
            bool ok = false;
            int result = 0;
            string str = DicRec.Tango;

            // Looks for the entries sharing the longest prefix of Tango, dropping one trailing
            // character per pass. For "あいう" with no "あいう…" entries but some "あい…", it uses the
            // "あい" entries from the first to the last match and returns str as "あい".
            while (str.Length >= 1)
            {
                int i = DicRecAll.FindIndex(a => a.Tango.StartsWith(str, StringComparison.Ordinal));
                int m = DicRecAll.FindLastIndex(a => a.Tango.StartsWith(str, StringComparison.Ordinal));
                int insertIndex = m + 1;

                if (i >= 0)
                {
                    for (int j = i; j <= m; j++)
                    {
                        TDicRecArray entry = DicRecAll[j];
                        int compareResult = DicCompare(DicRec, entry);

                        // result starts at 0, so only negative DicCompare scores move insertIndex,
                        // each to an entry ranked lower than the best so far. A score of -4 or
                        // less (Tango or Yomi earlier), or an equal Tango with a score of -2 or
                        // less (Hinsi earlier), stops the scan. If no entry scores negative, the
                        // record goes right after the last prefix match, at m + 1.
                        if (compareResult < result || result <= -4)
                        {
                            result = compareResult;
                            insertIndex = j;

                            const int HinsiEarlier = -2;
                            if (result <= -4 || DicRec.Tango == entry.Tango && result <= HinsiEarlier)
                            {
                                break;
                            }
                        }
                    }

                    // insertIndex equals Count only when the last prefix match is the final entry;
                    // Add then appends.
                    if (insertIndex + 1 <= DicRecAll.Count)
                    {
                        DicRecAll.Insert(insertIndex, DicRec);
                    }
                    else
                    {
                        DicRecAll.Add(DicRec);
                    }

                    ok = true;
                    break;
                }
                else if (str.Length - 1 >= 1)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    // Not even a single-character prefix matches, so str is reset to the full
                    // Tango and the ordinal scan below places the record.
                    str = DicRec.Tango;
                    break;
                }
            }

            if (!ok)
            {
                int insertPosition = 0;

                // Inserts before the first entry whose Tango is ordinally greater, after all equal
                // or smaller ones; an empty list, or one where every entry is smaller, appends at
                // the end.
                foreach (TDicRecArray dicRecEntry in DicRecAll)
                {
                    if (string.CompareOrdinal(dicRecEntry.Tango, DicRec.Tango) > 0)
                    {
                        break;
                    }
                    insertPosition += 1;
                }

                if (insertPosition + 1 <= DicRecAll.Count)
                {
                    DicRecAll.Insert(insertPosition, DicRec);
                }
                else
                {
                    DicRecAll.Add(DicRec);
                }
            }

            // The file is rewritten whichever path placed the record. The returned str is the
            // prefix whose entries were used, or the full Tango when none matched.
            WriteForDic(DicName);
            return str;
        }

        /// <summary>
        /// 最初に異なる項目が大きければ正。それ以外は Tango 8・Yomi 4・Hinsi 2・MaeHinsi 1 の重みを、
        /// 最初に大きい項目が出るまで小さい項目について負で足した値。
        /// </summary>
        public static int DicCompare(TDicRecArray SearchDicRec1, TDicRecArray SearchDicRec2)
        {
            int Compa;
            int rtn = 0;

            // The Yomi comparison is added to the Tango one before its sign is tested. Example:
            // equal Tango and Yomi with rec1's Hinsi and MaeHinsi both earlier gives -2 + -1 = -3.
            // An equal Tango with Yomi earlier and Hinsi later returns -4 at the Hinsi step. All
            // four equal gives 0.
            Compa = string.CompareOrdinal(SearchDicRec1.Tango, SearchDicRec2.Tango);
            if (Compa > 0)
            {
                return Compa;
            }
            if (Compa < 0)
            {
                rtn += -8;
            }

            Compa += string.CompareOrdinal(SearchDicRec1.Yomi, SearchDicRec2.Yomi);
            if (Compa > 0)
            {
                return rtn < 0 ? rtn : Compa;
            }
            if (Compa < 0)
            {
                rtn += -4;
            }

            Compa = string.CompareOrdinal(SearchDicRec1.Hinsi, SearchDicRec2.Hinsi);
            if (Compa > 0)
            {
                return rtn < 0 ? rtn : Compa;
            }
            if (Compa < 0)
            {
                rtn += -2;
            }

            Compa = string.CompareOrdinal(SearchDicRec1.MaeHinsi, SearchDicRec2.MaeHinsi);
            if (Compa > 0)
            {
                return rtn < 0 ? rtn : Compa;
            }
            if (Compa < 0)
            {
                rtn += -1;
            }

            return rtn;
        }

        #endregion

        #region 点訳処理

        public static void SelBunFlagSet(bool flag)
        {
            // Sets SelBunFlag and nothing else.
            SelBunFlag = flag;
        }

        #endregion
    }
}
