/*
 * Updates the user's dictionary files under roaming AppData from the copies shipped in the
 * program's dict folder, and carries the user's own edits over to the new version. The shipped and
 * installed 基準辞書.txt files are compared by the date at the end of their first lines. When the
 * shipped one is newer, MakeDicSabun writes the differences between the old base list and the
 * user's loaded dictionary to 更新差分辞書.txt, DictBackup zips the current folder and DictCopy
 * overwrites it. InitDict then reloads, and ReloadDicSabun replays the differences, saving the
 * dictionary after each change. The steps share state held in fields (DicRecAll, DictDir, DicName,
 * the character tables), which InitDict fills before the other steps read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TTBDictUpdate
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set true while the update steps run, so Form1_FormClosing refuses to close the form;
        /// both update paths clear it again in a finally block.
        /// </summary>
        public bool isUpdate = false;

        /// <summary>
        /// The setter marshals to the UI thread through Invoke, so the worker task in
        /// btnUpdate_Click can move the bar; the getter reads the control directly.
        /// </summary>
        int prgBar_Value
        {
            get => prgBar.Value;
            set => Invoke((MethodInvoker)delegate () { prgBar.Value = value; });
        }
        /// <summary>
        /// DTxtMsg and DCtrlEnable also run their control changes through Invoke, which blocks the
        /// caller until the UI thread has applied them, so they work from the UI thread and from
        /// the worker task.
        /// </summary>
        void DTxtMsg(string msg) => Invoke((MethodInvoker)delegate () { textBox1.Text = msg; });
        void DCtrlEnable(bool _enable) => Invoke((MethodInvoker)delegate () { btnUpdate.Enabled = _enable; btnClose.Enabled = _enable; });

        /// <summary>
        /// InitDict fills both: DictDir is the dict folder under roaming AppData, ending in a
        /// backslash, and DicName is the user dictionary file inside it.
        /// </summary>
        public string DicName = string.Empty;
        public string DictDir = string.Empty;

        /// <summary>
        /// Each field holds one value line read by position from 文字定数.txt in InitDict; of these,
        /// only the Wakati strings feed the reading checks in ReloadDicSabun.
        /// </summary>
        public string HiraganaWakati = string.Empty;
        public string HiraganaBase = string.Empty;
        public string YouonWakati = string.Empty;
        public string YouonBase = string.Empty;
        public string AlphNumWakati = string.Empty;
        public string AlphNumBase = string.Empty;
        public string MarkWakati = string.Empty;
        public string MarkBase = string.Empty;
        public string UnitWakati = string.Empty;
        public string UnitBase = string.Empty;
        public string GreeceWakati = string.Empty;
        public string GreeceBase = string.Empty;

        /// <summary>
        /// Made at the end of InitDict from the full-width space and five Wakati strings; a reading
        /// character not followed by a small kana must appear somewhere in it.
        /// </summary>
        public string WakatiCheckString = string.Empty;

        public readonly string ZenSpace1 = "　";
        /// <summary>
        /// MakeDicSabun treats a Tango that sorts ordinally at or above this string as past the end
        /// of a list, and stops walking when both current entries reach it.
        /// </summary>
        public readonly string MaxTango = "￦";
        public readonly string MinTango = "§";


        public readonly string Tab = "\t";
        public readonly string CrLf = "\r\n";
        /// <summary>
        /// Small kana checked in ReloadDicSabun: when the next reading character is one of these,
        /// the two characters are validated together against YouonWakati.
        /// </summary>
        public readonly string Youon = "ぁぃぅぇぉゃゅょ";

        /// <summary>
        /// One dictionary line: the seven tab-separated columns in file order, as read by
        /// LoadFromDic and written back by DicRecString.
        /// </summary>
        public struct TDicRecArray
        {
            public string Tango;
            public string Yomi;
            public string Hinsi;
            public string MaeHinsi;
            public string Level;
            public string Comment;
            public string Condition;
            /// <summary>
            /// Only ReloadDicSabun sets this, to the length of the joined line plus one;
            /// LoadFromDic leaves it 0.
            /// </summary>
            public int RecLen;
        }

        /// <summary>
        /// The user's whole dictionary in file order. MakeDicSabun merges it against the base list
        /// and TangoAdd looks for contiguous prefix blocks in it, so both assume the entries stay
        /// in the file's sorted order.
        /// </summary>
        public List<TDicRecArray> DicRecAll;

        /// <summary>
        /// Allowed Hinsi values, one per non-empty, non-comment line of 品詞一覧.txt; HinsiCheckOk
        /// tests for an exact match.
        /// </summary>
        public List<string> HinsiItiran;

        /// <summary>
        /// Last status or error text set by the steps; most of them also show the same text through
        /// DTxtMsg.
        /// </summary>
        private string TxtMsg;

        // 語検索のためのクラス
        public class DicSearch
        {
            private string _s;

            public DicSearch(string s)
            {
                this._s = s;
            }

            /// <summary>
            /// Ordinal prefix test on Tango, passed as the predicate to FindAll in TangoFound; an
            /// empty search string matches every entry.
            /// </summary>
            public bool StartsWith(TDicRecArray e)
            {
                return e.Tango.StartsWith(this._s, StringComparison.Ordinal);
            }
        }

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In command-line mode the form never shows. The update runs synchronously here, its code
        /// (0, -1, -2 or -3) goes to Program.nCmdLineResult, and the form closes. isUpdate is
        /// already false by then, so the close is not cancelled.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (Program.isCmdLine)
            {
                Hide();
                ShowInTaskbar = false;
                Program.nCmdLineResult = CommandlineUpdate();
                Close();
                return;
            }
        }
        
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 辞書の更新中はフォームを閉じない
            if (isUpdate) e.Cancel = true;
        }

        /// <summary>
        /// Async void, so the UI thread stays free while the steps run on Task.Run, and controls
        /// are touched only through the Invoke helpers. Each step shows its own error before
        /// returning false, and the catch then shows the general failure.
        /// </summary>
        private async void btnUpdate_Click(object sender, EventArgs e)
        {
            prgBar_Value = 0;
            DTxtMsg("");

            // Runs before the buttons are disabled, so a failure leaves them usable; it also sets
            // DictDir, which dstPath needs.
            if (InitDict() < 0) return;
            
            // Both buttons stay disabled until an early return below or the finally block turns
            // them back on.
            DCtrlEnable(false);

            // お使いの辞書が最新かどうかの判定
            string srcPath = Application.StartupPath + @"\dict\" + @"基準辞書.txt";
            string dstPath = DictDir + "基準辞書.txt";

            // Only the first line of each base file is read.
            StreamReader sr1 = new StreamReader(srcPath);
            string srcStr = sr1.ReadLine();
            sr1.Close();
            // A missing or undated user base file counts as older, so the update goes on and
            // MakeDicSabun reports it (E001).
            string dstStr = "";
            if (File.Exists(dstPath))
            {
                StreamReader sr2 = new StreamReader(dstPath);
                dstStr = sr2.ReadLine() ?? "";
                sr2.Close();
            }
            // The shipped first line must be at least ten characters long and end in a date, or
            // Substring or DateTime.Parse throws here, outside any try.
            DateTime srcDate = DateTime.Parse(srcStr.Substring(srcStr.Length - 10, 10));
            // TryParse leaves dstDate at DateTime.MinValue when the text is empty or not a date,
            // so the shipped date wins; Math.Max keeps Substring in range for lines shorter than
            // ten characters.
            DateTime.TryParse(dstStr.Substring(Math.Max(0, dstStr.Length - 10)), out DateTime dstDate);

            // Equal dates count as current, so the update runs only when the shipped date is
            // strictly later.
            if (srcDate <= dstDate)
            {
                DictMessage("お使いの辞書は最新のものです。", 1);
                DCtrlEnable(true);
                return;
            }

            // Yes/No prompt (code 4); only No stops here.
            DialogResult result = DictMessage("辞書の更新を行います。よろしいですか？", 4);

            if (result == DialogResult.No)
            {
                DCtrlEnable(true);
                return;
            }

            // The steps run in a fixed order. The differences must be written from the old base
            // file and the loaded dictionary before DictCopy overwrites that base file, and the
            // replay needs the new dictionary that the second InitDict loads.
            await Task.Run(() =>
            {
                try
                {
                    isUpdate = true;

                    // Five increments of 20 take the bar from 0 to 100, its default maximum.
                    prgBar_Value += 20;

                    // A false return becomes an exception, so the remaining steps are skipped and
                    // the catch reports the failure.
                    if (!MakeDicSabun()) throw new Exception();

                    prgBar_Value += 20;

                    if (!DictBackup()) throw new Exception();

                    prgBar_Value += 20;

                    if (!DictCopy()) throw new Exception();

                    prgBar_Value += 20;

                    if (InitDict() < 0) throw new Exception();

                    if (!ReloadDicSabun()) throw new Exception();

                    prgBar_Value += 20;

                    DTxtMsg("辞書の更新が完了しました。");
                    DictMessage("辞書の更新が完了しました。", 1);
                }
                catch
                {
                    // Reached when any step fails, including an IOException from TangoAdd or
                    // TangoDel when saving the dictionary fails.
                    DTxtMsg("辞書の更新は出来ませんでした。");
                    DictMessage("辞書の更新は出来ませんでした。", 6);
                }
                finally
                {
                    // Runs on every path, so the form can close and the buttons work again.
                    isUpdate = false;
                    DCtrlEnable(true);
                }               
            });
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the same sequence as btnUpdate_Click without progress, and DictMessage shows
        /// nothing in this mode. Returns 0 on success, -1 when InitDict fails, -2 when the
        /// installed base dictionary is already current and -3 when any update step fails.
        /// </summary>
        private int CommandlineUpdate()
        {
            if (InitDict() < 0) return -1;

            // お使いの辞書が最新かどうかの判定
            string srcPath = Application.StartupPath + @"\dict\" + @"基準辞書.txt";
            string dstPath = DictDir + "基準辞書.txt";

            StreamReader sr1 = new StreamReader(srcPath);
            string srcStr = sr1.ReadLine();
            sr1.Close();
            // A missing or undated user base file counts as older, so the update goes on and
            // MakeDicSabun reports it (E001).
            string dstStr = "";
            if (File.Exists(dstPath))
            {
                StreamReader sr2 = new StreamReader(dstPath);
                dstStr = sr2.ReadLine() ?? "";
                sr2.Close();
            }
            DateTime srcDate = DateTime.Parse(srcStr.Substring(srcStr.Length - 10, 10));
            DateTime.TryParse(dstStr.Substring(Math.Max(0, dstStr.Length - 10)), out DateTime dstDate);

            if (srcDate <= dstDate)
            {
                return -2;
            }

            int rtn = 0;

            try
            {
                isUpdate = true;

                if (!MakeDicSabun()) throw new Exception();

                if (!DictBackup()) throw new Exception();

                if (!DictCopy()) throw new Exception();

                if (InitDict() < 0) throw new Exception();

                if (!ReloadDicSabun()) throw new Exception();
            }
            catch
            {
                rtn = -3;
            }
            finally
            {
                isUpdate = false;
            }

            return rtn;
        }

        // 辞書のバックアップ
        public bool DictBackup()
        {
            try
            {
                // Builds the parent of the folder InitDict uses for DictDir; Path.Combine with a
                // single argument returns it unchanged.
                string appDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ttools\TxtToBrl");
                // The timestamp in the name goes to the second, so each run makes a new zip beside
                // the dict folder; if a file with that name already exists, CreateFromDirectory
                // throws and the method returns false.
                string updatedDictPath = appDataDir + @"\TTBDict_"+ DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
                // With includeBaseDirectory true, the zip stores its entries under a top-level
                // dict folder.
                ZipFile.CreateFromDirectory(appDataDir + @"\dict", updatedDictPath, CompressionLevel.Optimal,true);

                TxtMsg = "バックアップしました。";
                DTxtMsg("バックアップしました。");
            }
            catch
            {
                TxtMsg = "バックアップ出来ませんでした。";
                DTxtMsg("バックアップ出来ませんでした。");
                DictMessage(TxtMsg, 6);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the shipped dict folder over DictDir with overwrite on: files with matching names
        /// are replaced and files only in the user's folder stay. On any exception it shows the
        /// error itself and returns false.
        /// </summary>
        private bool DictCopy()
        {
            string srcDir = Application.StartupPath + @"\dict\";

            try
            {
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(srcDir, DictDir, true);

                TxtMsg = "ファイルのコピーが終了しました。";
                DTxtMsg("ファイルのコピーが終了しました。");
            }
            catch
            {
                TxtMsg = "ファイルのコピーが出来ませんでした。";
                DTxtMsg(TxtMsg);
                DictMessage(TxtMsg, 6);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Writes 更新差分辞書.txt: the header line of the installed 基準辞書.txt, then one labelled line for
        /// each difference between that base list and DicRecAll. Records only in DicRecAll become
        /// 追加 and records only in the base become 削除. Records with equal key fields but a different
        /// Level, Comment or Condition become a 更新前/更新後 pair. InitDict must have loaded DicRecAll
        /// and set DictDir first.
        /// </summary>
        public bool MakeDicSabun()
        {
            bool rtn = false;
            int CompLen;
            int m;
            int u;
            int loadResult;
            string SrcBuf;
            List<TDicRecArray> WrkDicRecAll = new List<TDicRecArray>();
            StreamWriter sw = null;
            StreamReader sr = null;

            SrcBuf = DictDir + "基準辞書.txt";
            if (!File.Exists(SrcBuf))
            {
                TxtMsg = "E001 " + SrcBuf + "が読み込めません。辞書の初期化をしてください。";
                DTxtMsg(TxtMsg);
                DictMessage(TxtMsg, 2);
                return false;
            }

            // start 1 skips the first non-comment line, the header that carries the date, so only
            // records are compared.
            loadResult = LoadFromDic(SrcBuf, ref WrkDicRecAll, 1);
            if (loadResult != 0)
            {
                TxtMsg = "E002 " + SrcBuf + "が読み込めません。辞書の初期化をしてください。(" + loadResult.ToString() + ")";
                DTxtMsg(TxtMsg);
                DictMessage(TxtMsg, 2);
                return false;
            }

            // A diff file left from an earlier run is removed first, so the new one starts empty.
            string DestbAK = DictDir + "更新差分辞書.txt";
            if (File.Exists(DestbAK))
            {
                try
                {
                    File.Delete(DestbAK);
                }
                catch (Exception ex)
                {
                    TxtMsg = "E003 " + DestbAK + "が開けません Error Code = " + Convert.ToString(ex.HResult);
                    DTxtMsg(TxtMsg);
                    DictMessage(TxtMsg, 2);
                    return false;
                }
            }

            try
            {
                sr = new StreamReader(SrcBuf);
                sw = new StreamWriter(DestbAK);
                // The header line is copied unchanged, giving the diff file the same first line
                // that ReloadDicSabun skips.
                string TmpStr = sr.ReadLine();
                sw.WriteLine(TmpStr);
            }
            catch
            {
                // Here rtn marks a failure, and the check below turns it into a false return.
                rtn = true;
                sw?.Close();
                TxtMsg = "E004 更新差分辞書を作成できませんでした。";
                DTxtMsg(TxtMsg);
                DictMessage(TxtMsg, 2);
            }
            finally
            {
                sr?.Close();
                sr?.Dispose();
            }

            if (rtn) return false;

            m = 0;
            u = 0;

            // Merge walk over two sorted lists, with m indexing the base list and u indexing
            // DicRecAll. Both lists must hold at least one record, since index 0 of each is read
            // before any count check.
            while (string.CompareOrdinal(WrkDicRecAll[m].Tango, MaxTango) < 0 ||
                string.CompareOrdinal(DicRecAll[u].Tango, MaxTango) < 0)
            {
                TDicRecArray SearchDicRec1 = WrkDicRecAll[m];
                TDicRecArray SearchDicRec2 = DicRecAll[u];

                // DicCompare(user, base) is 0 when the four key fields match, positive when the
                // user record sorts later and negative when it sorts earlier. Example: base あ, い
                // and user あ, う match on あ. Then う against い is positive, so い is written as 削除;
                // the base list is now used up and う is written as 追加.
                CompLen = DicCompare(SearchDicRec2, SearchDicRec1);

                if (CompLen == 0)
                {
                    // The key fields match, so a line is written only when one of the other three
                    // fields differs. 更新前 goes first so the replay deletes the old record before
                    // adding the new one; in the other order the 更新後 record would be found already
                    // present and not added.
                    if (SearchDicRec1.Level != SearchDicRec2.Level ||
                        SearchDicRec1.Comment != SearchDicRec2.Comment ||
                        SearchDicRec1.Condition != SearchDicRec2.Condition)
                    {
                        sw.WriteLine("更新前" + Tab + DicRecString(SearchDicRec1));
                        sw.WriteLine("更新後" + Tab + DicRecString(SearchDicRec2));
                    }

                    m += 1;
                    u += 1;
                }
                else if (CompLen > 0)
                {
                    // DicRecAll has moved past this base record, so it is missing from the user's
                    // dictionary.
                    sw.WriteLine("削除" + Tab + DicRecString(SearchDicRec1));
                    m += 1;
                }
                else
                {
                    // The user record sorts before the current base record, so the base does not
                    // hold it.
                    sw.WriteLine("追加" + Tab + DicRecString(SearchDicRec2));
                    u += 1;
                }

                // When one list runs out, each remaining record of the other is written as 追加 or
                // 削除 and the walk ends.
                if (WrkDicRecAll.Count <= m && DicRecAll.Count > u)
                {
                    while (DicRecAll.Count > u)
                    {
                        sw.WriteLine("追加" + Tab + DicRecString(DicRecAll[u]));
                        u += 1;
                    }

                    break;
                }
                else if (DicRecAll.Count <= u && WrkDicRecAll.Count > m)
                {
                    while (WrkDicRecAll.Count > m)
                    {
                        sw.WriteLine("削除" + Tab + DicRecString(WrkDicRecAll[m]));
                        m += 1;
                    }

                    break;
                }
                else if (WrkDicRecAll.Count <= m && DicRecAll.Count <= u)
                {
                    break;
                }
            }

            sw.Close();

            TxtMsg = "更新差分辞書の作成が終了しました。";
            DTxtMsg(TxtMsg);
            return true;
        }

        /// <summary>
        /// Replays 更新差分辞書.txt onto the freshly loaded DicRecAll. A 追加 or 更新後 line is added through
        /// TangoAdd when no record with the same four key fields exists and its fields pass the
        /// checks below. A 削除 or 更新前 line is removed through TangoDel when such a record exists.
        /// Each change rewrites the dictionary file.
        /// </summary>
        public bool ReloadDicSabun()
        {
            bool rtn = true;
            int index;
            int a;
            string TmpStr;
            string StokStr;
            string Moji;
            string MojiB;
            string BkokStr;

            string DestbAk;
            int DestbActCount;
            TDicRecArray TmpDicRec = new TDicRecArray();

            StreamReader sr = null;

            DestbAk = DictDir + "更新差分辞書.txt";
            if (!File.Exists(DestbAk))
            {
                TxtMsg = "E005 " + DestbAk + "が存在しません。";
                DTxtMsg(TxtMsg);
                DictMessage(TxtMsg, 2);
                return false;
            }

            try
            {
                sr = new StreamReader(DestbAk);

                DestbActCount = 0;

                TmpStr = sr.ReadLine();

                while (!sr.EndOfStream)
                {
                    Application.DoEvents();

                    StokStr = sr.ReadLine();

                    DestbActCount += 1;
                }

                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                // Skips the header line copied from the base dictionary.
                TmpStr = sr.ReadLine();

                while (!sr.EndOfStream)
                {
                    StokStr = sr.ReadLine();

                    // Each line is the label followed by the seven record columns; GetItem returns
                    // empty strings for missing trailing columns.
                    index = 0;
                    BkokStr = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.Tango = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.Yomi = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.Hinsi = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.MaeHinsi = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.Level = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.Comment = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.Condition = GetItem(StokStr, ref index, Tab);
                    TmpDicRec.RecLen = DicRecString(TmpDicRec).Length + 1;

                    if (BkokStr == "追加" || BkokStr == "更新後")
                    {
                        // DicRecFound returns 0 only for a record with equal Tango, Yomi, Hinsi
                        // and MaeHinsi, and then nothing is added; Level, Comment and Condition
                        // are not compared.
                        if (DicRecFound(TmpDicRec) != 0)
                        {
                            bool NgFlg = false;
                            TmpStr = TmpDicRec.Yomi;

                            // A Condition that contains the full-width Ｙ skips the reading check
                            // entirely.
                            if (InIndexOf(TmpDicRec.Condition, "Ｙ") < 0)
                            {
                                a = 0;
                                // Walks the reading one or two characters at a time, giving each
                                // bad character its own message. Example: きゃく checks きゃ against
                                // YouonWakati and steps 2, then checks く against WakatiCheckString
                                // and steps 1.
                                while (a < TmpStr.Length)
                                {
                                    Moji = TmpStr.Substring(a,1);
                                    if (a < TmpStr.Length - 1)
                                    {
                                        MojiB = TmpStr.Substring(a + 1,1);
                                    }
                                    else
                                    {
                                        MojiB = "";
                                    }

                                    if (MojiB != "" && 0 <= InIndexOf(Youon, MojiB))
                                    {
                                        if (0 > InIndexOf(YouonWakati, Moji + MojiB))
                                        {
                                            DictMessage("K001 追加しようとしている" + CrLf + DicRecString(TmpDicRec) + CrLf +
                                                "の読みの中に不法な文字「" + Moji + MojiB + "」が含まれていますので、追加されません。", 1);
                                            NgFlg = true;
                                        }
                                        // index is reused here as the step width for a; the next
                                        // line resets it before parsing.
                                        index = 2;
                                    }
                                    else
                                    {
                                        if (0 > InIndexOf(WakatiCheckString, Moji)) 
                                        {
                                            DictMessage("K002 追加しようとしている" + CrLf + DicRecString(TmpDicRec) + CrLf +
                                                "の読みの中に不法な文字「" + Moji + "」が含まれていますので、追加されません。", 1);
                                            NgFlg = true;
                                        }
                                        index = 1;
                                    }

                                    a += index;
                                }
                            }

                            // Hinsi must appear in HinsiItiran, so an empty Hinsi is always
                            // rejected; MaeHinsi is checked only when it is not empty.
                            if (!HinsiCheckOk(TmpDicRec.Hinsi))
                            {
                                DictMessage("K003 追加しようとしている" + CrLf + DicRecString(TmpDicRec) + CrLf +
                                    "の品詞「" + TmpDicRec.Hinsi + "」は使用できませんので、追加されません。", 1);
                                NgFlg = true;
                            }

                            if (TmpDicRec.MaeHinsi != "")
                            {
                                if (!HinsiCheckOk(TmpDicRec.MaeHinsi))
                                {
                                    DictMessage("K004 追加しようとしている" + CrLf + DicRecString(TmpDicRec) + CrLf +
                                        "の前置語品詞「" + TmpDicRec.MaeHinsi + "」は使用できませんので、追加されません。", 1);
                                    NgFlg = true;
                                }
                            }

                            // The add happens only after every check has run, so one record can
                            // produce several messages before it is rejected.
                            if (!NgFlg) TangoAdd(TmpDicRec);
                        }
                    }
                    else
                    {
                        // Deletion needs an exact key match; a record already missing from the new
                        // dictionary is skipped without a message.
                        if (DicRecFound(TmpDicRec) == 0)
                        {
                            TangoDel(TmpDicRec);
                        }
                    }
                }

                TxtMsg = "差分辞書の追加が終了しました。";
                DTxtMsg(TxtMsg);
            }
            catch
            {
                sr?.Close();
                sr?.Dispose();
                TxtMsg = "E006 " + DestbAk + "を開けません。";
                DTxtMsg(TxtMsg);
                DictMessage(TxtMsg, 2);
                rtn = false;
            }
            finally
            {
                sr?.Close();
                sr?.Dispose();
                // Deleted on every path; after a failed replay, the zip written by DictBackup
                // still holds the old files.
                File.Delete(DestbAk);
            }

            return rtn;
        }

        /// <summary>
        /// Returns 0 on success, or -1 to -4 for the first file that fails. The failure message
        /// reaches textBox1 through DTxtMsg, so the update task can call it too.
        /// </summary>
        public int InitDict()
        {
            int rtn = 0;

            // Each call reloads everything from these paths, which is how the second call during
            // an update picks up the files DictCopy wrote.
            DictDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ttools\TxtToBrl\dict\";
            DicName = DictDir + "点訳用辞書.txt";

            // 辞書の読み込み
            if (DicRecAll == null)
            {
                DicRecAll = new List<TDicRecArray>();
            }
            else
            {
                DicRecAll.Clear();
            }

            // start 0: every non-comment line of the user dictionary is read as a record.
            int loadFromDicResult = LoadFromDic(DicName, ref DicRecAll);
            if (loadFromDicResult != 0)
            {
                DictMessage(DicName + "が開けません。 Error Code = " + Convert.ToString(loadFromDicResult), 2);

                DTxtMsg(DicName + "が開けません。");
                return -1;
            }

            // 品詞一覧の読み込みと空白行の除去
            string HinsiPath = DictDir + "品詞一覧.txt";
            if (HinsiItiran == null)
            {
                HinsiItiran = new List<string>();
            }
            else
            {
                HinsiItiran.Clear();
            }
            if (!File.Exists(HinsiPath))
            {
                DictMessage(HinsiPath + "が開けません。", 2);

                DTxtMsg(HinsiPath + "が開けません。");
                return -2 ;
            }
            loadFromDicResult = LoadFromFile(HinsiPath, ref HinsiItiran);
            if (loadFromDicResult != 0)
            {
                DictMessage(HinsiPath + "が開けません。 Error Code = " + Convert.ToString(loadFromDicResult), 2);

                DTxtMsg(HinsiPath + "が開けません。");
                return -3;
            }

            // Runs backwards so RemoveAt does not shift entries still to be checked; LoadFromFile
            // keeps empty lines, and they are dropped here.
            for (int i= HinsiItiran.Count - 1; i>=0; i--)
            {
                if ("" == HinsiItiran[i])
                {
                    HinsiItiran.RemoveAt(i);
                }
            }

            StreamReader sr = null;
            string FileBuf = DictDir + "文字定数.txt";

            try
            {
                sr = new StreamReader(FileBuf);

                // The file is read by position: each value sits on the line after a discarded one,
                // so adding or removing a line shifts every value below it.
                sr.ReadLine();
                HiraganaWakati = sr.ReadLine();
                sr.ReadLine();
                HiraganaBase = sr.ReadLine();
                sr.ReadLine();
                YouonWakati = sr.ReadLine();
                sr.ReadLine();
                YouonBase = sr.ReadLine();
                sr.ReadLine();
                AlphNumWakati = sr.ReadLine();
                sr.ReadLine();
                AlphNumBase = sr.ReadLine();
                sr.ReadLine();
                MarkWakati = sr.ReadLine();
                sr.ReadLine();
                MarkBase = sr.ReadLine();
                sr.ReadLine();
                UnitWakati = sr.ReadLine();
                sr.ReadLine();
                UnitBase = sr.ReadLine();

                // Skips fourteen lines; after that, one more discarded line comes before each
                // Greece value.
                for (int i = 0; i < 14; i++) sr.ReadLine();

                sr.ReadLine();
                GreeceWakati = sr.ReadLine();
                sr.ReadLine();
                GreeceBase = sr.ReadLine();
            }
            catch
            {
                DictMessage(FileBuf + "が開けません。", 2);

                DTxtMsg(FileBuf + "が開けません。");
                rtn = -4;
            }
            finally
            {
                sr?.Close();
                sr?.Dispose();
            }

            // Made even after a read failure, from whatever values were read; a value past the end
            // of the file is null and adds nothing to the concatenation.
            WakatiCheckString = ZenSpace1 + HiraganaWakati + AlphNumWakati + GreeceWakati + UnitWakati + MarkWakati;

            return rtn;
        }

        /// <summary>
        /// Clears dic and fills it with one record per line, skipping lines that start with # and
        /// then the first start remaining lines. Returns 0, or the HResult of the first exception,
        /// keeping the records read before it. An empty line, or one with fewer than seven
        /// tab-separated fields, raises such an exception.
        /// </summary>
        public int LoadFromDic(string filePath, ref List<TDicRecArray> dic, int start = 0)
        {
            int rtn = 0;
            int skipCount = 0;
            StreamReader sr = null;
            string bufStr = null;

            try
            {
                dic.Clear();
                sr = new StreamReader(filePath);

                while (sr.Peek() > -1)
                {
                    bufStr = sr.ReadLine();

                    if (bufStr.Substring(0, 1) == "#")
                    {
                        continue;
                    }
                    if (skipCount < start)
                    {
                        skipCount++;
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

                    dic.Add(tmpDicRec);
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
        /// Overwrites filePath with every record of DicRecAll in list order, one DicRecString line
        /// each; returns 0 or the exception's HResult.
        /// </summary>
        public int WriteForDic(string filePath)
        {
            int rtn = 0;
            StreamWriter sw = null;
            string str = null;

            try
            {
                sw = new StreamWriter(filePath);
                for (int i = 0; i< DicRecAll.Count; i++)
                {
                    str = DicRecString(DicRecAll[i]);
                    sw.WriteLine(str);
                }
            }
            catch (Exception ex)
            {
                rtn = ex.HResult;
            }

            if (sw != null) sw.Close();

            return rtn;
        }

        /// <summary>
        /// Reads raw lines rather than records: empty lines are kept and only lines beginning with
        /// # are dropped; returns 0 or the exception's HResult.
        /// </summary>
        public int LoadFromFile(string filePath, ref List<string> str)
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
        /// Inserts DicRec into DicRecAll near the entries that share the longest prefix of its
        /// Tango, then saves the whole dictionary. Returns the prefix that located the block, or
        /// the full Tango when no entry shares even the first character.
        /// </summary>
        public string TangoAdd(TDicRecArray DicRec)
        {
            bool ok = false;
            int result = 0;
            string str = DicRec.Tango;

            // Shortens the prefix one character at a time until some entry starts with it.
            // Example: for かさ with no entry starting with かさ, the next try is か.
            while (str.Length >= 1)
            {
                // i and m are the first and last entries starting with str; every index between
                // them is treated as part of the block, which holds when the list is sorted.
                int i = DicRecAll.FindIndex(a => a.Tango.StartsWith(str, StringComparison.Ordinal));
                int m = DicRecAll.FindLastIndex(a => a.Tango.StartsWith(str, StringComparison.Ordinal));
                // When no entry in the block sorts after DicRec, the insert goes right after the
                // block's last entry.
                int insertIndex = m + 1;
                
                if (i >= 0)
                {
                    for (int j = i; j <= m; j++)
                    {
                        TDicRecArray entry = DicRecAll[j];
                        int compareResult = DicCompare(DicRec, entry);

                        // Keeps the most negative DicCompare result seen so far and its index;
                        // positive results, where DicRec sorts later, never replace it. A smaller
                        // Tango (-8 or less) or Yomi (-4 or less) stops the scan at once, as does
                        // a smaller Hinsi (-2 or less) with an identical Tango. Example: in block
                        // 10 to 12, entry 11 with a larger Tango gives -8, so DicRec goes in at
                        // 11.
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

                    // insertIndex equals Count only when the block ends the list, and then Add
                    // appends.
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
                    str = DicRec.Tango;
                    break;
                }
            }

            // Used when no prefix matched: DicRec goes before the first entry whose Tango is
            // ordinally greater, after any equal ones.
            if (!ok)
            {
                int insertPosition = 0;

                foreach (TDicRecArray dicRecEntry in DicRecAll)
                {
                    int result2 = string.CompareOrdinal(dicRecEntry.Tango, DicRec.Tango);

                    if (result2 > 0)
                    {
                        break;
                    }
                    else
                    {
                        insertPosition += 1;
                    }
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

            // A failed write stops the replay, which then reports the update as failed.
            if (WriteForDic(DicName) != 0) throw new IOException(DicName);
            return str;
        }

        /// <summary>
        /// Starts from the first entry whose Tango begins with the given Tango and removes the
        /// first one whose four key fields all match, that is, whose four ordinal comparisons sum
        /// to zero in absolute value.
        /// </summary>
        public bool TangoDel(TDicRecArray DicRec)
        {
            int i = -1;
            // k is the first entry that starts with DicRec.Tango; ReloadDicSabun calls this only
            // after DicRecFound returned 0, so k is not -1 there.
            int k = DicRecAll.FindIndex(a => a.Tango.StartsWith(DicRec.Tango, StringComparison.Ordinal));

            // The scan runs to the end of the list, not only over the prefix block; k advances
            // with j, so after a match it is the index to remove.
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
                if (WriteForDic(DicName) != 0) throw new IOException(DicName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a new list of all entries whose Tango starts with SearchTango, in list order.
        /// </summary>
        public List<TDicRecArray> TangoFound(string SearchTango)
        {
            return DicRecAll.FindAll(new DicSearch(SearchTango).StartsWith);
        }

        /// <summary>
        /// Joins the seven columns with tabs in file order; RecLen is not part of the line.
        /// </summary>
        public string DicRecString(TDicRecArray DicRec)
        {
            return DicRec.Tango + Tab + DicRec.Yomi + Tab + DicRec.Hinsi + Tab + DicRec.MaeHinsi + Tab + DicRec.Level + Tab + DicRec.Comment + Tab + DicRec.Condition;
        }

        /// <summary>
        /// Returns 0 when some entry has equal Tango, Yomi, Hinsi and MaeHinsi. Otherwise it
        /// returns the first non-zero comparison of the last candidate, or -1 when no entry starts
        /// with the Tango; callers only test for zero.
        /// </summary>
        public int DicRecFound(TDicRecArray SearchDicRec)
        {
            int result = -1;

            foreach (TDicRecArray dicRecEntry in TangoFound(SearchDicRec.Tango))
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
        /// Returns a positive value when the first field that differs is greater. Otherwise it
        /// returns a weight made of 8 for Tango, 4 for Yomi, 2 for Hinsi and 1 for MaeHinsi, summed
        /// negatively until the first field that is greater. Example: same Tango, smaller Yomi,
        /// equal Hinsi, smaller MaeHinsi gives -4 + -1 = -5.
        /// </summary>
        public int DicCompare(TDicRecArray SearchDicRec1, TDicRecArray SearchDicRec2)
        {
            int Compa;
            int rtn = 0;

            Compa = string.CompareOrdinal(SearchDicRec1.Tango, SearchDicRec2.Tango);
            // A greater Tango returns the raw positive ordinal difference at once, without
            // weights, so a positive result means the first record sorts later.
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

        /// <summary>
        /// True only when Word exactly equals an entry of HinsiItiran; an empty Word is always
        /// false.
        /// </summary>
        public bool HinsiCheckOk(string Word)
        {
            bool rtn = false;

            if (InIndexOf(HinsiItiran, Word) < 0)
            {
                // 登録されていない
                rtn = false; 
            }
            else
            {
                // 登録されている
                rtn = true;
            }

            return rtn;
        }

        /// <summary>
        /// Returns the first index at or after StartPosition where SubStr occurs, compared
        /// ordinally, or -1; a StartPosition past the last possible match also gives -1. Example:
        /// searching a, tab, b, tab, c for a tab from position 2 returns 3.
        /// </summary>
        public int InStr(int StartPosition, string MasterStr, string SubStr)
        {
            int rtn = 0;
            int i = 0;
            int strLen = 0;

            rtn = -1;
            strLen = SubStr.Length;

            for (i = StartPosition; i < MasterStr.Length - strLen + 1; i++)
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
        /// Substring that clamps instead of throwing. A null source or negative Start returns Sorce
        /// unchanged, a Start at or past the end returns an empty string, and Len is cut down to
        /// fit. Example: abcde with Start 3 and Len 10 sets l to 5, reduces it to 2 and returns de;
        /// a negative Len returns an empty string.
        /// </summary>
        public string InSubstring(string Sorce, int Start, int Len)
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
        /// Ordinal IndexOf that returns -1, not 0, for an empty Str, and also -1 for a null or
        /// empty source.
        /// </summary>
        public int InIndexOf(string Sorce, string Str)
        {
            int rtn = -1;
            if (Sorce == null || 0 >= Sorce.Length) return rtn;
            if (0 >= Str.Length) return rtn;

            rtn = Sorce.IndexOf(Str, StringComparison.Ordinal);

            return rtn;
        }
        /// <summary>
        /// List overload: the position of an element equal to Str, with the same -1 for a null list
        /// or an empty Str.
        /// </summary>
        public int InIndexOf(List<string> Sorce, string Str)
        {
            int rtn = -1;
            if (Sorce == null) return rtn;
            if (0 >= Str.Length) return rtn;

            rtn = Sorce.IndexOf(Str);

            return rtn;
        }

        /// <summary>
        /// Returns the field from StartPosition up to the next Delimiter and moves StartPosition
        /// past that delimiter. The last field runs to the end of the line and leaves StartPosition
        /// at its length, so further calls return empty strings. Example: 追加, tab, あ read from 0
        /// gives 追加 with StartPosition 3, then あ with StartPosition 4.
        /// </summary>
        public string GetItem(string InputString, ref int StartPosition, string Delimiter)
        {
            string Itemstr = string.Empty;
            int j = 0;

            j = InStr(StartPosition, InputString, Delimiter);

            // No delimiter remains after StartPosition, so the rest of the line is the field.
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
        /// Shows Msg with buttons and icon chosen by Code and returns the button pressed. Codes: 1
        /// is OK, 2 is OK with the Hand icon, 3 is Yes/No/Cancel, 4 is Yes/No, 5 is OK/Cancel, and
        /// any other code, such as the 6 used for step failures, is OK with the Exclamation icon.
        /// </summary>
        public DialogResult DictMessage(string Msg, int Code, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            DialogResult otenMessage_result = DialogResult.None;

            const int Error = 5;
            const int Warning = 4;
            const int Question = 3;
            const int Exclamation = 2;
            const int Info = 1;

            // In command-line mode nothing is shown, and every caller gets OK.
            if (Program.isCmdLine)
            {
                return DialogResult.OK;
            }

            // Invoke waits for the delegate, so the result is set before it is returned, and the
            // worker task in btnUpdate_Click stays blocked until the dialog closes.
            Invoke((MethodInvoker)delegate ()
            {
                switch (Code)
                {
                    case Question:   // (3) 要求
                        otenMessage_result = MessageBox.Show(this, Msg, "辞書の更新", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk,
                            defaultButton);
                        break;
                    case Exclamation:   // (2) 警告１
                        otenMessage_result = MessageBox.Show(this, Msg, "辞書の更新", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                            defaultButton);
                        break;
                    case Info:   // (1) 情報
                        otenMessage_result = MessageBox.Show(this, Msg, "辞書の更新", MessageBoxButtons.OK, MessageBoxIcon.None, defaultButton);
                        break;
                    case Warning:  // (4) 警告２
                        otenMessage_result = MessageBox.Show(this, Msg, "辞書の更新", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, defaultButton);
                        break;
                    case Error:  // (5) 検索なし
                        otenMessage_result = MessageBox.Show(this, Msg, "辞書の更新", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk,
                            defaultButton);
                        break;
                    default:
                        otenMessage_result = MessageBox.Show(this, Msg, "辞書の更新", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, defaultButton);
                        break;
                }
            });

            return otenMessage_result;
        }

    }
}
