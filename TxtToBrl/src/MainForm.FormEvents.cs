/*
 * Handles the main form's startup, painting, closing and paragraph buttons, and the bunsetu
 * selection shown across rtxtGenbun, rtxtWakati and rtxtTenji. CorrectAnalys turns a character
 * index in rtxtWakati into an index in clsTenyaku.WakatiBunsetu. It removes the old highlight from
 * the three boxes and colours the new span, using the Start/Length position fields it shares
 * between calls. It then asks clsTenyaku.BestBunsetu for candidates, orders and de-duplicates
 * them, and fills lstBunsetu. MainForm_Load must capture the status-bar widths before
 * setStatusLabel scales them. The paragraph buttons store the current paragraph with AddWakFileRec
 * before GenLineNum changes and ReadTrans loads the new one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using System.IO.Compression;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// CorrectAnalys colours the bunsetu span in the three boxes only while this is true; with
        /// it false the candidate list is still built.
        /// </summary>
        private bool SelectColor = true;

        //原文表示欄選択状態フラグ
        private bool GenSelection = true;

        //分かち書き表示欄選択状態フラグ
        private bool WakSelection = true;

        //点字表示欄選択状態フラグ
        private bool TenSelection = true;

        /// <summary>
        /// Notice text whose lines are joined with clsTenyaku.Cr, so it breaks the same way as
        /// paragraph text; it ends with a trailing Cr.
        /// </summary>
        private readonly string WantReTrans =
            "※※注意※※" + clsTenyaku.Cr +
            "1.原文修正後必ず「段落再点訳」ボタンを押して下さい。" + clsTenyaku.Cr +
            "2.段落移動等は「段落再点訳」実行後に利用できます。" + clsTenyaku.Cr +
            "3.原文エリアの文字の色分けは再点訳時に行われます。" + clsTenyaku.Cr;
        // 点字編集文章
        public readonly string BesEdit =
            "※※注意※※" + clsTenyaku.Cr +
            "この段落は、点字編集システムで編集されているため、分かち書きと点字のデータはありません。" + clsTenyaku.Cr +
            "「再点訳」を行った場合は、点字編集システムでの編集は上書きされますのでご注意ください。";

        /// <summary>
        /// btnReTrans_Click pushes a snapshot here with AddUndo before a paragraph is retranslated.
        /// </summary>
        UndoRedo undoData = new UndoRedo();

        /// <summary>
        /// The same DragEnter and DragDrop handlers are attached to all three boxes, so a drop on
        /// any of them is handled alike; MainForm_Load turns on AllowDrop for each box.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            rtxtGenbun.DragEnter += MainForm_DragEnter;
            rtxtGenbun.DragDrop += MainForm_DragDrop;
            rtxtWakati.DragEnter += MainForm_DragEnter;
            rtxtWakati.DragDrop += MainForm_DragDrop;
            rtxtTenji.DragEnter += MainForm_DragEnter;
            rtxtTenji.DragDrop += MainForm_DragDrop;
        }

        //フォーム
        readonly float formSize1 = 9.75f;
        /// <summary>
        /// Font point sizes for normal and Expansion display; setStatusLabel pairs formSize2 with a
        /// 1.5 width factor, so a 120-pixel designer label becomes 180 pixels.
        /// </summary>
        readonly float formSize2 = 15.75f;

        #region メソッド

        /// <summary>
        /// Sets clsTenyaku.CurrentBunsetuNum to the bunsetu that contains ClickPosition, or to -1
        /// when the click is past the text, between bunsetu or on blanks. It stores the spans in
        /// StartGenPos/LengthGenPos, StartWakPos/LengthWakPos and StartTenPos/LengthTenPos, which
        /// the next call reads to remove this highlight. When a bunsetu is found, lstBunsetu gets
        /// one row per distinct candidate, and KirinaosiBunsetu is compacted so that list row i is
        /// KirinaosiBunsetu[i].
        /// </summary>
        public void CorrectAnalys(int ClickPosition)
        {
            int iI;
            int iGenPos;
            int iWakFind;
            int iResultMax = 0;
            int iBestPoint = 0;
            int iPoint;
            int iCount;
            int iWakStart;
            int iWakEndGen;
            int EndGenPos;
            int iMaxRowLength;
            int iLengthWak;
            TQualityMode SaveQualityMode;
            int iSaveThreshold;
            int iSameYomi;
            int iBestIndex;
            int iLen;
            int iLeng;
            int iLines;
            int iGyou;
            string sYomi = String.Empty;
            string sHinsi;
            string comment;
            string yomi;
            string strTmp;
            TBunsetuArray SaveKirinaosiBunsetu;
            SaveKirinaosiBunsetu = new TBunsetuArray();
            TBunsetuArray KirinaosiBunsetuTmp;
            KirinaosiBunsetuTmp = new TBunsetuArray();
            bool bSaveBest;
            bool bBlank;
            // While UndoRedoFlg is raised, as during the text resets in MainForm_Load, the call
            // returns before touching any selection or list.
            if (UndoRedoFlg) return;
            lstBunsetu.Items.Clear();
            // GenChange stays false while the selection moves; the exit paths below set it back to
            // true only when ProcessMode is Tikuji, so in other modes it is left false.
            clsTenyaku.GenChange = false;
            //原文表示欄の色戻し
            GenSelection = false;
            // Removes the previous call's highlight using the stored span; GenSelection is lowered
            // around the selection change and raised again afterwards.
            rtxtGenbun.SelectionStart = StartGenPos;
            rtxtGenbun.SelectionLength = LengthGenPos;
            rtxtGenbun.SelectionBackColor = rtxtGenbun.BackColor;
            GenSelection = true;
            // LockWindowUpdate stops rtxtWakati from repainting while its selection jumps to the
            // old span, and the user's own caret and selection are put back before the unlock.
            LockWindowUpdate(rtxtWakati.Handle);
            WakSelection = false;
            //2023/04/25 不具合修正　カーソル位置退避処理開始
            int sSelectionStart = rtxtWakati.SelectionStart;
            int sSelectionLength = rtxtWakati.SelectionLength;
            //2023/04/25 不具合修正　カーソル位置退避処理終了
            //分かち書き表示欄の色戻し
            rtxtWakati.SelectionStart = StartWakPos;
            rtxtWakati.SelectionLength = LengthWakPos;
            rtxtWakati.SelectionBackColor = rtxtWakati.BackColor;
            //2023/04/25 不具合修正　カーソル位置リストア処理開始
            rtxtWakati.SelectionStart = sSelectionStart;
            rtxtWakati.SelectionLength = sSelectionLength;
            //2023/04/25 不具合修正　カーソル位置リストア処理終了
            WakSelection = true;
            LockWindowUpdate(IntPtr.Zero);
            //点字表示欄の色戻し
            if ((0 <= StartTenPos) && (1 <= LengthTenPos))
            {
                // The braille span is cleared only when it is valid; StartTenPos is TenPos minus
                // one and can be -1, and the blank case below leaves LengthTenPos at 0.
                TenSelection = false;
                rtxtTenji.SelectionStart = StartTenPos;
                rtxtTenji.SelectionLength = LengthTenPos;
                rtxtTenji.SelectionBackColor = rtxtTenji.BackColor;
                TenSelection = true;
            }
            // A click at or past the end of rtxtWakati, or an empty bunsetu table, selects
            // nothing; the stored span fields are kept, so the next call clears the same span
            // again.
            if ((ClickPosition >= rtxtWakati.TextLength) || (clsTenyaku.BunsetuCount == 0))
            {
                if (TPMode.Tikuji == clsTenyaku.ProcessMode) clsTenyaku.GenChange = true;
                clsTenyaku.CurrentBunsetuNum = -1;
                return;
            }
            //classセレクション値初期化
            clsTenyaku.CurrentBunsetuNum = -1;
            // Bunsetu iI covers rtxtWakati positions from its WakatiPos up to the next bunsetu's
            // WakatiPos, and the last one runs to TextLength. With WakatiPos 0, 4, 9, text length
            // 12 and a click at 5, the result is index 1. When nothing matches, the index stays
            // -1.
            for (iI = 0; iI < clsTenyaku.BunsetuCount; iI++)
            {
                if (iI + 1 == clsTenyaku.BunsetuCount) iWakFind = rtxtWakati.TextLength;
                else iWakFind = clsTenyaku.WakatiBunsetu[(iI + 1)].WakatiPos;
                //分かち位置取得
                if ((ClickPosition >= clsTenyaku.WakatiBunsetu[iI].WakatiPos) &&
                    (ClickPosition < iWakFind))
                {
                    clsTenyaku.CurrentBunsetuNum = iI;
                    break;
                }
            }
            iGenPos = 0;
            if (0 <= clsTenyaku.CurrentBunsetuNum)
            {
                // bBlank is cleared only when the bunsetu has a GenbunPos of 0 or more, is not a
                // SpaceHinsi or DanHeadHinsi entry, and has a character other than ZenSpace1
                // between its WakatiPos and the click. A click on its leading spaces therefore
                // selects nothing.
                bBlank = true;
                iGenPos = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].GenbunPos;
                if (0 <= iGenPos)
                {
                    sYomi = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi;
                    sHinsi = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Hinsi;
                    if ((sHinsi != clsTenyaku.SpaceHinsi) &&
                        (sHinsi != clsTenyaku.DanHeadHinsi))
                    {
                        for (iI = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].WakatiPos; iI <= ClickPosition; iI++)
                        {
                            if (rtxtWakati.Text.Substring(iI, 1) != clsTenyaku.ZenSpace1)
                            {
                                bBlank = false;
                                break;
                            }
                        }
                    }
                }
                if (bBlank == true)
                {
                    // All six span fields are zeroed, so the next call clears an empty span at 0
                    // and skips rtxtTenji, because LengthTenPos is below 1.
                    clsTenyaku.CurrentBunsetuNum = -1;
                    StartGenPos = 0;
                    LengthGenPos = 0;
                    StartWakPos = 0;
                    LengthWakPos = 0;
                    StartTenPos = 0;
                    LengthTenPos = 0;
                    if (TPMode.Tikuji == clsTenyaku.ProcessMode) clsTenyaku.GenChange = true;
                    return;
                }

                //選択文
                if (null != clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi)
                {
                    // TenPos maps an rtxtWakati index to a 1-based rtxtTenji position. With
                    // WakatiPos 4, the next WakatiPos 9, TenPos[4]=7 and TenPos[8]=12, the spans
                    // are StartWakPos 4 with length 5, and StartTenPos 6 with length 6. A null
                    // Yomi leaves the previous span values in place.
                    iWakStart = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].WakatiPos;
                    StartWakPos = iWakStart;
                    StartTenPos = clsTenyaku.TenPos[iWakStart] - 1;
                    // The last bunsetu has no following WakatiPos, so its length comes from its
                    // Yomi length; every other bunsetu is measured up to the next bunsetu's
                    // WakatiPos.
                    if (((clsTenyaku.CurrentBunsetuNum + 1) >= clsTenyaku.BunsetuCount) &&
                        (0 < clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi.Length))
                    {
                        LengthWakPos = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi.Length;
                        LengthTenPos = clsTenyaku.TenPos[iWakStart + clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi.Length - 1] - StartTenPos;
                    }
                    else
                    {
                        LengthWakPos = clsTenyaku.WakatiBunsetu[(clsTenyaku.CurrentBunsetuNum + 1)].WakatiPos - StartWakPos;
                        LengthTenPos = clsTenyaku.TenPos[clsTenyaku.WakatiBunsetu[(clsTenyaku.CurrentBunsetuNum + 1)].WakatiPos - 1] - StartTenPos;
                    }
                }
            }
            else
            {
                if (TPMode.Tikuji == clsTenyaku.ProcessMode) clsTenyaku.GenChange = true;
                return;
            }
            // iWakEndGen is the last GenbunPos value in the span. For the last bunsetu it is
            // rtxtGenbun's length, reduced by 2 when the current paragraph's WakFileRec entry
            // exists before the end of that list and is not empty. For any other bunsetu it is the
            // next bunsetu's GenbunPos minus 1.
            if ((clsTenyaku.CurrentBunsetuNum + 1) == clsTenyaku.BunsetuCount)
            {
                iWakEndGen = clsTenyaku.GenTextCount;
                iWakEndGen = rtxtGenbun.TextLength;
                if ((clsTenyaku.GenLineNum < clsTenyaku.WakFileRec.Count) && (clsTenyaku.WakFileRec[clsTenyaku.GenLineNum - 1] != String.Empty))
                {
                    iWakEndGen = iWakEndGen - 2;
                }
            }
            else
            {
                iWakEndGen = clsTenyaku.WakatiBunsetu[(clsTenyaku.CurrentBunsetuNum + 1)].GenbunPos - 1;
            }
            // GenTextStringPos maps each rtxtGenbun index to a GenbunPos. StartGenPos takes the
            // last index matching iGenPos before the first match of iWakEndGen ends the scan. With
            // [0,1,1,2,3], iGenPos 1 and end 2, start is 2, end is 3 and the length is 2. With no
            // end match, EndGenPos falls back to TextLength minus 2.
            StartGenPos = 0;
            EndGenPos = -1;
            for (iI = 0; iI < rtxtGenbun.TextLength; iI++)
            {
                if (clsTenyaku.GenTextStringPos[iI] == iGenPos) StartGenPos = iI;
                if (clsTenyaku.GenTextStringPos[iI] == iWakEndGen)
                {
                    EndGenPos = iI;
                    break;
                }
            }
            if (0 > EndGenPos) EndGenPos = rtxtGenbun.TextLength - 2;
            // In "開発" ProcMode, a start or end of 0 is reported with OtenMessage, and the call
            // returns before the candidate list is built.
            if ("開発" == clsTenyaku.ProcMode)
            {
                if ((0 == StartGenPos) || (0 == EndGenPos))
                {
                    clsTenyaku.OtenMessage("Programming Error (CorrectAnalys) StartGenPos=" + Convert.ToString(StartGenPos) +
                                                             " EndGenPos=" + Convert.ToString(EndGenPos), 2, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // A span whose end comes before its start gets length 0 instead of a negative value.
            if (0 < EndGenPos - StartGenPos + 1) LengthGenPos = EndGenPos - StartGenPos + 1;
            else LengthGenPos = 0;
            if (SelectColor)
            {
                //原文表示欄の色付け
                GenSelection = false;
                rtxtGenbun.SelectionStart = rtxtGenbun.Text.Length;
                iCount = rtxtGenbun.GetLineFromCharIndex(rtxtGenbun.SelectionStart);
                if (rtxtGenbun.TextLength > StartGenPos)
                    rtxtGenbun.SelectionStart = StartGenPos;
                if (rtxtGenbun.TextLength > StartGenPos + LengthGenPos)
                    rtxtGenbun.SelectionLength = LengthGenPos;
                if ((rtxtGenbun.TextLength > StartGenPos) && (rtxtGenbun.TextLength > StartGenPos + LengthGenPos))
                    rtxtGenbun.SelectionBackColor = clsTenyaku.ClBunsetu;
                rtxtGenbun.ScrollToCaret();
                if (rtxtGenbun.GetLineFromCharIndex(rtxtGenbun.SelectionStart) + 2 < iCount)
                {
                    //EM_LINESCROLL：2行上へスクロール
                    WinAPI.SendMessage(rtxtGenbun.Handle, 0x00B6u, 0, -2);
                }
                GenSelection = true;
                //分かち書き表示欄の色付け
                LockWindowUpdate(rtxtWakati.Handle);
                WakSelection = false;
                // The user's caret and selection in rtxtWakati are saved and restored around the
                // colouring, so the highlight does not move the caret. The end test here uses >=,
                // so a span that ends exactly at the end of the text is coloured.
                iWakFind = rtxtWakati.SelectionStart;
                iLengthWak = rtxtWakati.SelectionLength;
                if (rtxtWakati.TextLength > StartWakPos)
                    rtxtWakati.SelectionStart = StartWakPos;
                if (rtxtWakati.TextLength >= StartWakPos + LengthWakPos)
                    rtxtWakati.SelectionLength = LengthWakPos;
                if ((rtxtWakati.TextLength > StartWakPos) && (rtxtWakati.TextLength >= StartWakPos + LengthWakPos))
                    rtxtWakati.SelectionBackColor = clsTenyaku.ClBunsetu;
                rtxtWakati.SelectionStart = iWakFind;
                rtxtWakati.SelectionLength = iLengthWak;
                WakSelection = true;
                LockWindowUpdate(IntPtr.Zero);
                //点字表示欄の色付け
                if ((0 <= StartTenPos) && (1 <= LengthTenPos))
                {
                    TenSelection = false;
                    // Any exception while selecting in rtxtTenji is discarded, so TenSelection is
                    // still raised afterwards.
                    try
                    {
                        if ((0 <= StartTenPos) && (rtxtTenji.TextLength > StartTenPos))
                            rtxtTenji.SelectionStart = StartTenPos;
                        if ((1 <= LengthTenPos) && (rtxtTenji.TextLength >= StartTenPos + LengthTenPos))
                            rtxtTenji.SelectionLength = LengthTenPos;
                        if ((rtxtTenji.TextLength > StartTenPos) && (rtxtTenji.TextLength >= StartTenPos + LengthTenPos))
                            rtxtTenji.SelectionBackColor = clsTenyaku.ClBunsetu;
                        rtxtTenji.ScrollToCaret();
                    }
                    catch
                    {
                        //no proc
                    }
                    TenSelection = true;
                }
            }
            if (TPMode.Tikuji == clsTenyaku.ProcessMode) clsTenyaku.GenChange = true;
            // Candidate search runs with PSFlag set, Threshold set to Threshold1 and QualityMode
            // set to Quality; the saved Threshold and QualityMode are put back at the end of the
            // method.
            clsTenyaku.GlobalArrayInitialize();//大域的配列の初期化
            clsTenyaku.AnalistFlag = false;
            clsTenyaku.PSFlag = true;
            iSaveThreshold = clsTenyaku.Threshold;
            clsTenyaku.Threshold = clsTenyaku.Threshold1;
            SaveQualityMode = clsTenyaku.QualityMode;
            clsTenyaku.QualityMode = TQualityMode.Quality;
            if (0 > clsTenyaku.CurrentBunsetuNum)
            {//該当文節がない場合
                KirinaosiBunsetuTmp.Hinsi = clsTenyaku.DanHeadHinsi;
                KirinaosiBunsetuTmp.Yomi = String.Empty;
                KirinaosiBunsetuTmp.Condition = String.Empty;
            }
            else
            {
                // The current bunsetu's Hinsi, Yomi and Condition are passed to BestBunsetu in
                // KirinaosiBunsetuTmp.
                KirinaosiBunsetuTmp.Hinsi = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Hinsi;
                KirinaosiBunsetuTmp.Yomi = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi;
                KirinaosiBunsetuTmp.Condition = clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Condition;
            }
            // WakHeadSpace is taken from the paragraph, found through DanWakPosition, whose range
            // holds the click; if no paragraph matches, WakHeadSpace keeps its earlier value.
            for (iI = 0; iI < clsTenyaku.GenCrCount; iI++)
            {
                // Paragraph iI runs up to the next one's start; the last one to the end of the text.
                if (iI + 1 == clsTenyaku.GenCrCount)
                    iWakFind = rtxtWakati.TextLength;
                else
                    iWakFind = clsTenyaku.DanWakPosition[iI + 1];
                //分かち位置取得
                if ((ClickPosition >= clsTenyaku.DanWakPosition[iI]) &&
                    (ClickPosition < iWakFind))
                {
                    clsTenyaku.WakHeadSpace = clsTenyaku.DanHeadSpace[iI];
                    break;
                }
            }
            // BestBunsetu fills KirinaosiBunsetu with iResultMax candidates for the text starting
            // at iGenPos.
            clsTenyaku.BestBunsetu(iGenPos, KirinaosiBunsetuTmp, ref iResultMax, ref iBestPoint, ref clsTenyaku.KirinaosiBunsetu);
            //前回選択変換文を先頭にする
            iSameYomi = 0;
            // The first candidate whose Yomi equals the bunsetu's current reading is swapped to
            // index 0. Because the selection sort below moves an entry only on a strictly greater
            // Level2, this keeps the current reading first among ties. Levels A5, B7, C7, with C
            // current, give C, B, A; without the swap they give B, C, A.
            for (iI = 0; iI < iResultMax; iI++)
            {
                if (sYomi == clsTenyaku.KirinaosiBunsetu[iI].Yomi)
                {
                    iSameYomi = iI;
                    break;
                }
            }
            if (0 != iSameYomi)
            {
                SaveKirinaosiBunsetu = clsTenyaku.KirinaosiBunsetu[0];
                clsTenyaku.KirinaosiBunsetu[0] = clsTenyaku.KirinaosiBunsetu[iSameYomi];
                clsTenyaku.KirinaosiBunsetu[iSameYomi] = SaveKirinaosiBunsetu;
            }
            // Selection sort by Level2 in descending order; each pass swaps the highest remaining
            // entry into place.
            for (iI = 0; iI < iResultMax; iI++)
            {
                iBestIndex = iI;
                iPoint = clsTenyaku.KirinaosiBunsetu[iI].Level2;
                for (iLen = iI + 1; iLen < iResultMax; iLen++)
                {
                    if (clsTenyaku.KirinaosiBunsetu[iLen].Level2 > iPoint)
                    {
                        iPoint = clsTenyaku.KirinaosiBunsetu[iLen].Level2;
                        iBestIndex = iLen;
                    }
                }
                if (iBestIndex > iI)
                {
                    SaveKirinaosiBunsetu = clsTenyaku.KirinaosiBunsetu[iI];
                    clsTenyaku.KirinaosiBunsetu[iI] = clsTenyaku.KirinaosiBunsetu[iBestIndex];
                    clsTenyaku.KirinaosiBunsetu[iBestIndex] = SaveKirinaosiBunsetu;
                }
            }

            yomi = String.Empty;
            //最大長文節
            iMaxRowLength = 0;
            iGyou = 0;
            // A candidate is listed only if no earlier entry has the same Yomi, Comment and
            // BunsetuLen. Kept entries are copied down to index iGyou, so entries 0 to iGyou-1
            // match the list rows in order; later slots keep stale values.
            for (iCount = 0; iCount < iResultMax; iCount++)
            {
                yomi = clsTenyaku.KirinaosiBunsetu[iCount].Yomi;
                comment = clsTenyaku.KirinaosiBunsetu[iCount].Comment;
                iLen = clsTenyaku.KirinaosiBunsetu[iCount].BunsetuLen;
                bSaveBest = true;
                for (iLines = 0; iLines < iCount; iLines++)
                {
                    if ((clsTenyaku.KirinaosiBunsetu[iLines].Yomi == yomi) &&
                        (clsTenyaku.KirinaosiBunsetu[iLines].Comment == comment) &&
                        (clsTenyaku.KirinaosiBunsetu[iLines].BunsetuLen == iLen))
                    {
                        bSaveBest = false;
                        break;
                    }
                }
                if (true == bSaveBest)
                {
                    // The first space of each run of spaces is written over with "　", the same
                    // full-width space, so the reading shown in the list is unchanged.
                    for (iLeng = 1; iLeng < yomi.Length; iLeng++)
                    {
                        if ((clsTenyaku.InSubstring(yomi, (iLeng - 1), 1) != clsTenyaku.ZenSpace1) &&
                            (clsTenyaku.InSubstring(yomi, iLeng, 1) == clsTenyaku.ZenSpace1))
                            clsTenyaku.MidChange(ref yomi, iLeng, 1, "　");
                    }
                    // A non-empty trimmed comment is shown as "※" plus the comment plus HanSpace1;
                    // an empty one adds nothing.
                    comment = clsTenyaku.KirinaosiBunsetu[iCount].Comment.Trim();
                    if (comment != String.Empty)
                    {
                        //●注TxtToBrlではこのような表現にはならないが、このまま残す
                        comment = "※" + comment + clsTenyaku.HanSpace1;
                    }
                    iLen = yomi.Length;
                    // Readings longer than 15 characters get five half-width spaces before the
                    // comment. Shorter ones pass 20 minus their length to DupeString, for example
                    // 14 for a six-character reading, so comments start in roughly the same
                    // column.
                    if (iLen > 15)
                    {
                        comment = "     " + comment;
                    }
                    else
                    {
                        comment = clsTenyaku.DupeString(clsTenyaku.HanSpace1, 20 - iLen) + comment;
                    }
                    // Each row shows the reading, the padded comment and "<Level,Level2>"; in "開発"
                    // ProcMode the Hinsi is appended.
                    strTmp = yomi + comment + "<" + Convert.ToString(clsTenyaku.KirinaosiBunsetu[iCount].Level) + "," + Convert.ToString(clsTenyaku.KirinaosiBunsetu[iCount].Level2) + ">";
                    if ("開発" == clsTenyaku.ProcMode)
                    {
                        //文節
                        strTmp = strTmp + clsTenyaku.KirinaosiBunsetu[iCount].Hinsi;
                    }
                    iMaxRowLength = Math.Max(iMaxRowLength, strTmp.Length);
                    lstBunsetu.Items.Add(strTmp);
                    clsTenyaku.KirinaosiBunsetu[iGyou] = clsTenyaku.KirinaosiBunsetu[iCount];
                    iGyou = iGyou + 1;
                }
            }
            // Clears PSFlag, resets the progress bar and restores the Threshold and QualityMode
            // saved before the search.
            clsTenyaku.PSFlag = false;
            prgProcStatus.Value = 0;
            clsTenyaku.Threshold = iSaveThreshold;
            clsTenyaku.QualityMode = SaveQualityMode;
        }

        //大拡張の切り替え
        private void setStatusLabel()
        {
            //ステータスバーの表示設定
            float fLabelSize = formSize1;
            // Every status label gets formSize1 or formSize2 as its font size, and its saved width
            // times 1.0 or 1.5. A ShowSize other than Normal or Expansion keeps the normal values.
            float fWeight = 1;//横幅の倍率
            //大きさ
            if (TShowSize.Normal == clsTenyaku.ShowSize)
            {//標準サイズ
                fLabelSize = formSize1;
                fWeight = 1.0f;
            }
            else if (TShowSize.Expansion == clsTenyaku.ShowSize)
            {//大
                fLabelSize = formSize2;
                fWeight = 1.5f;
            }

            stsLabel1.Font = new System.Drawing.Font(stsLabel1.Font.OriginalFontName, fLabelSize);
            // stsWidth holds the designer widths captured in MainForm_Load; this method must not
            // run before that capture.
            stsLabel1.Width = (int)(stsWidth[1] * fWeight);

            //品質または速度
            if (TQualityMode.Quality == clsTenyaku.QualityMode)
            {
                // Any QualityMode other than Quality is shown as 高速.
                stsLabel2.Text = "高精度";
            }
            else
            {
                stsLabel2.Text = "高速";
            }
            stsLabel2.Font = new System.Drawing.Font(stsLabel2.Font.OriginalFontName, fLabelSize);
            stsLabel2.Width = (int)(stsWidth[2] * fWeight);

            stsLabel3.Font = new System.Drawing.Font(stsLabel3.Font.OriginalFontName, fLabelSize);
            stsLabel3.Width = (int)(stsWidth[3] * fWeight);

            //注釈ルビ
            if (clsTenyaku.RubyUse == true && clsTenyaku.ComUse == true)
            {
                // The four combinations of RubyUse and ComUse give three texts, or an empty label
                // when both are off.
                stsLabel4.Text = "ルビ注釈処理あり";
            }
            else if(clsTenyaku.RubyUse == true)
            {
                stsLabel4.Text = "ルビ処理あり";
            }
            else if(clsTenyaku.ComUse == true)
            {
                stsLabel4.Text = "注釈処理あり";
            }
            else
            {
                stsLabel4.Text = "";
            }
            stsLabel4.Font = new System.Drawing.Font(stsLabel4.Font.OriginalFontName, fLabelSize);
            stsLabel4.Width = (int)(stsWidth[4] * fWeight);



            //分野
            if (clsTenyaku.SenmonFlag[0] == true)
            {
                // SenmonFlag indexes 0 to 5 drive the six terminology labels in order, each using
                // its own width slot from 5 to 10.
                stsTerminology1.Text = "歴史的仮名遣い・古語";
            }
            else
            {
                stsTerminology1.Text = "";
            }
            stsTerminology1.Font = new System.Drawing.Font(stsTerminology1.Font.OriginalFontName, fLabelSize);
            stsTerminology1.Width = (int)(stsWidth[5] * fWeight);

            if (clsTenyaku.SenmonFlag[1] == true)
            {
                stsTerminology2.Text = "仏教専門用語";
            }
            else
            {
                stsTerminology2.Text = "";
            }
            stsTerminology2.Font = new System.Drawing.Font(stsTerminology2.Font.OriginalFontName, fLabelSize);
            stsTerminology2.Width = (int)(stsWidth[6] * fWeight);

            if (clsTenyaku.SenmonFlag[2] == true)
            {
                stsTerminology3.Text = "医学専門用語";
            }
            else
            {
                stsTerminology3.Text = "";
            }
            stsTerminology3.Font = new System.Drawing.Font(stsTerminology3.Font.OriginalFontName, fLabelSize);
            stsTerminology3.Width = (int)(stsWidth[7] * fWeight);

            if (clsTenyaku.SenmonFlag[3] == true)
            {
                stsTerminology4.Text = "法律専門用語";
            }
            else
            {
                stsTerminology4.Text = "";
            }
            stsTerminology4.Font = new System.Drawing.Font(stsTerminology4.Font.OriginalFontName, fLabelSize);
            stsTerminology4.Width = (int)(stsWidth[8] * fWeight);

            if (clsTenyaku.SenmonFlag[4] == true)
            {
                stsTerminology5.Text = "物理学専門用語";
            }
            else
            {
                stsTerminology5.Text = "";
            }
            stsTerminology5.Font = new System.Drawing.Font(stsTerminology5.Font.OriginalFontName, fLabelSize);
            stsTerminology5.Width = (int)(stsWidth[9] * fWeight);

            if (clsTenyaku.SenmonFlag[5] == true)
            {
                stsTerminology6.Text = "数学記号";
            }
            else
            {
                stsTerminology6.Text = "";
            }
            stsTerminology6.Font = new System.Drawing.Font(stsTerminology6.Font.OriginalFontName, fLabelSize);
            stsTerminology6.Width = (int)(stsWidth[10] * fWeight);
            
            if(clsTenyaku.SenmonFlag[0] == true ||
                clsTenyaku.SenmonFlag[1] == true ||
                clsTenyaku.SenmonFlag[2] == true ||
                clsTenyaku.SenmonFlag[3] == true ||
                clsTenyaku.SenmonFlag[4] == true||
                clsTenyaku.SenmonFlag[5]== true)
            {
                // When any SenmonFlag is set, the dictionary-learning label shows 無効 whatever
                // DicLearn holds. If DicLearn is none of the three tested values, the label text
                // is left unchanged.
                stsDicLarn.Text ="辞書学習：無効";
            }
            else if(clsTenyaku.DicLearn == TDicLearn.NotLearn)
            {
                stsDicLarn.Text = "辞書学習：なし";
            }
            else if(clsTenyaku.DicLearn == TDicLearn.Message)
            {
                stsDicLarn.Text = "辞書学習：手動";
            }
            else if(clsTenyaku.DicLearn == TDicLearn.Automatic)
            {
                stsDicLarn.Text = "辞書学習：自動";
            }
            stsDicLarn.Font = new System.Drawing.Font(stsDicLarn.Font.OriginalFontName, fLabelSize);
            stsDicLarn.Width = (int)(stsWidth[11] * fWeight);

            // The hint under the list follows BunOneClick: single click or Enter, otherwise double
            // click or Enter.
            if (clsTenyaku.BunOneClick) lblListClick.Text = "※クリック/エンターで決定";
            else lblListClick.Text = "※ダブルクリック/エンターで決定";
        }

        private void SetCenterForm()
        {
            // Places the form at half the free space on each axis. A 1920×1080 screen and a
            // 1000×700 form give (460, 190). Only the height and width from GetScreenBound are
            // used.
            int iCursorX = 0;
            int iCursorY = 0;
            int ScreenHeight = 0;
            int ScreenWidth = 0;
            int iOther = 0;
            Program.GetScreenBound(ref iCursorX, ref iCursorY, ref ScreenHeight, ref ScreenWidth, ref iOther);
            //画面サイズどりあえず固定サイズ
            int CenterX = ScreenWidth - this.Width;
            int CenterY = ScreenHeight - this.Height;
            this.Location = new System.Drawing.Point(CenterX / 2, CenterY / 2);
        }

        /// <summary>
        /// Returns true when the caller must not open the file itself. That happens only for a
        /// ".best" extension, compared case-insensitively, when BESCheck finds the editor and
        /// OpenSelectForm returns something other than 1. A result of 2 starts the editor with the
        /// path in quotes, so spaces survive; any other value opens nothing.
        /// </summary>
        private bool OpenCommandLine(string fname)
        {
            bool isSelectForm = System.IO.Path.GetExtension(fname).ToLower() == ".best";// 拡張子=.bestのみ判定
            string besEditorFullName = String.Empty;
            //		点字編集システム（Bes.exe）へのパスが存在するか
            if (isSelectForm && BESCheck(ref besEditorFullName))
            {
                //		ファイル選択画面
                OpenSelectForm OpenSelectForm = new OpenSelectForm(fname);
                OpenSelectForm.ShowDialog();
                if (OpenSelectForm.iResult == 1) return false; // 通常の処理
                if (OpenSelectForm.iResult == 2)
                {//		BESエディタで開く
                    System.Diagnostics.Process.Start(besEditorFullName, "\"" + fname + "\"");
                }
                return true;//		clsTenyaku.OpenGenFileは行わない
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// メインフォームロード
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //フォーム初期化
            this.rtxtGenbun.AllowDrop = true;
            // AllowDrop is enabled on each box that the constructor gave drag handlers.
            this.rtxtWakati.AllowDrop = true;
            this.rtxtTenji.AllowDrop = true;
            Program.mainForm = this;
            clsTenyaku.InitTenyaku();
            // The menu count is read before ShowFileHistory runs.
            MenuFileCount = this.menuFile.DropDownItems.Count;
            ShowFileHistory();

            //フォントの大小
            if (TShowSize.Expansion == clsTenyaku.ShowSize)
            {//大
                // The Expansion font is applied before SetCenterForm centres the form.
                this.Font = new System.Drawing.Font(this.Font.OriginalFontName, formSize2);
            }

            SetCenterForm();

            //ステータスバー横幅の初期化
            stsWidth[1] = stsLabel1.Width;
            // Slots 1 to 11 keep the widths from before any scaling. setStatusLabel multiplies
            // these saved values rather than the current widths, so calling it again does not
            // compound the 1.5 factor.
            stsWidth[2] = stsLabel2.Width;
            stsWidth[3] = stsLabel3.Width;
            stsWidth[4] = stsLabel4.Width;
            stsWidth[5] = stsTerminology1.Width;
            stsWidth[6] = stsTerminology2.Width;
            stsWidth[7] = stsTerminology3.Width;
            stsWidth[8] = stsTerminology4.Width;
            stsWidth[9] = stsTerminology5.Width;
            stsWidth[10] = stsTerminology6.Width;
            stsWidth[11] = stsDicLarn.Width;

            setStatusLabel();
            //ハイコントラストモードの時は背景色を変えない
            if (clsTenyaku.WindowColor && SystemInformation.HighContrast == false)
            {
                // The AliceBlue background is used only when WindowColor is set and high contrast
                // is off.
                this.BackColor = System.Drawing.Color.AliceBlue;
                tableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
                pnlButton1.BackColor = System.Drawing.Color.AliceBlue;
                pnlButton2.BackColor = System.Drawing.Color.AliceBlue;
                stsStrip.BackColor = System.Drawing.Color.AliceBlue;
            }
            // The form starts in Base mode with GenChange cleared until the text boxes are reset.
            ModeSet(TPMode.Base, true);
            clsTenyaku.GenChange = false;

            //原文表示欄文庫版初期化処理
            UndoRedoFlg = true;//アンドゥー機能の初期化を回避
            // With UndoRedoFlg raised, CorrectAnalys returns at once. Each box holds one
            // full-width space while the four font calls run, and is emptied only after them.
            rtxtGenbun_Text = "　";//文字フォントの設定

            //分かち書き表示欄文庫版初期化処理
            rtxtWakati_Text = "　";//文字フォントの設定

            //点字表示欄文庫版初期化処理
            rtxtTenji_Text = "　";//文字フォントの設定
            
            GenTextBoxFont();//原文のフォント設定
            WakTextBoxFont();//分かち書き文のフォント設定
            TenTextBoxFont();//点字のフォント設定
            ListTextBoxFont();//文節一覧のフォント設定

            //点字表示欄
            rtxtTenji_Text = "";//文字フォントの設定

            //分かち書き表示欄
            rtxtWakati_Text = "";//文字フォントの設定

            //原文表示欄
            rtxtGenbun_Text = "";//文字フォントの設定

            // Lowering UndoRedoFlg and raising GenChange come after every reset assignment, so
            // none of them is handled as an edit.
            UndoRedoFlg = false;//アンドゥー機能の回避を解除
            clsTenyaku.GenChange = true;

            // Mark input and both undo and redo start disabled.
            this.btnMarkInput1.Enabled = false;
            this.btnMarkInput2.Enabled = false;
            this.menuMarkInput.Enabled = false;
            menuUndoRedoEnable(false, false);

            try
            {
                // Element 0 of the command-line arguments is the program path, so element 1 is the
                // file argument. Any exception while handling it is discarded.
                if (Environment.GetCommandLineArgs().Length > 1)
                {
                    if (String.Empty != Environment.GetCommandLineArgs()[1])
                    {
                        this.Refresh();
                        string sParam = Environment.GetCommandLineArgs()[1];
                        // If OpenCommandLine returns true, the form closes at once. Otherwise
                        // GenFileName is set and TEN_OPENGENFILE is posted, so the file opens from
                        // the message queue after Load returns.
                        if (OpenCommandLine(sParam))
                        {//ファイル選択画面が動いたとき
                            this.Close();
                        }
                        else
                        {//編集システム
                            clsTenyaku.GenFileName = sParam;
                            WinAPI.PostMessage(this.Handle, Program.TEN_OPENGENFILE, 1u, 0u);
                        }
                    }
                }
            }
            catch
            {
                //no proc
            }
        }

        /// <summary>
        /// メインフォーム表示完了
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Puts the initial focus on the open button.
            btnOpen.Focus();
        }

        /// <summary>
        /// 各部色指定
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            //文節一覧の背景色
            //段落表示
            if (clsTenyaku.WindowColor && SystemInformation.HighContrast == false)
            {
                // On each Paint the list and box backgrounds follow ProcessMode: Azure in Base
                // mode, LavenderBlush otherwise. Without WindowColor, or in high contrast, they
                // use the system window colour.
                if(TPMode.Base == clsTenyaku.ProcessMode)
                {
                    lstBunsetu.BackColor = System.Drawing.Color.Azure;
                    rtxtGenbun.BackColor = System.Drawing.Color.Azure;
                    rtxtWakati.BackColor = System.Drawing.Color.Azure;
                    rtxtTenji.BackColor= System.Drawing.Color.Azure;
                }
                else
                {
                    lstBunsetu.BackColor = System.Drawing.Color.LavenderBlush;
                    rtxtGenbun.BackColor = System.Drawing.Color.LavenderBlush;
                    rtxtWakati.BackColor = System.Drawing.Color.LavenderBlush;
                    rtxtTenji.BackColor = System.Drawing.Color.LavenderBlush;
                }
            }
            else
            {
                lstBunsetu.BackColor = System.Drawing.SystemColors.Window;
                rtxtGenbun.BackColor = System.Drawing.SystemColors.Window;
                rtxtWakati.BackColor = System.Drawing.SystemColors.Window;
                rtxtTenji.BackColor = System.Drawing.SystemColors.Window;
            }


            //文字色設定
            //ハイコントラストモードの時は文字色を変えない
            if (SystemInformation.HighContrast)
            {
                // In high contrast the text colours are the system ones; otherwise ClWakati,
                // ClTenji and ClList are used, while rtxtGenbun's text colour is not set here.
                rtxtWakati.ForeColor = System.Drawing.SystemColors.WindowText;
                rtxtTenji.ForeColor = System.Drawing.SystemColors.WindowText;
                lstBunsetu.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            else
            {
                rtxtWakati.ForeColor = clsTenyaku.ClWakati;
                rtxtTenji.ForeColor = clsTenyaku.ClTenji;
                lstBunsetu.ForeColor = clsTenyaku.ClList;
            }

            this.rtxtGenbun.Refresh();
            this.rtxtWakati.Refresh();
            this.rtxtTenji.Refresh();
            this.lstBunsetu.Refresh();
        }

        /// <summary>
        /// アプリ終了確認
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //未保存の分かち・点字データがあれば分かち・点字書き下しファイルへ保存するか
            if (TPMode.Base != clsTenyaku.ProcessMode)
            {
                // Outside Base mode the current paragraph is stored first. A false result from
                // DocumentClose cancels the close and leaves the mode unchanged.
                clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
                if (false == clsTenyaku.DocumentClose(String.Empty))
                {
                    e.Cancel = true;
                    return;
                }
                clsTenyaku.ProcessMode = TPMode.Base;
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// メニューバー閉じる
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing goes through MainForm_FormClosing, so leaving by this button gets the same
            // save check.
            this.Close();
        }

        #region ボタン

        /// <summary>
        /// 原文一覧取得
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            //ファイル→開く
            OpenGenFile(String.Empty, clsTenyaku.OpenFileExt);
        }

        /// <summary>
        /// 編集を閉じる
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The control returned when the panel is disabled is handed back to the re-enable
            // call. WakChange is off while the paragraph is stored, and ModeSet returns to Base
            // only when DocumentClose returns true.
            System.Windows.Forms.Control ctrl = PanelButton2Enable(false);

            clsTenyaku.WakChange = false;
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            PanelButton2Enable(true, ctrl);
            if (clsTenyaku.DocumentClose(String.Empty))
            {
                ModeSet(TPMode.Base, true);
            }
            clsTenyaku.WakChange = true;
        }

        /// <summary>
        /// 段頭へ移動
        /// </summary>
        private void btnDanBegin_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Control ctrl = PanelButton2Enable(false);

            // The paragraph is stored under the current GenLineNum before it changes. GenLineNum
            // is 1-based, so 1 is the first paragraph, and UndoRedoClear keeps undo from reaching
            // back into another paragraph.
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);

            //最初の段落を表示
            clsTenyaku.WakChange = false;
            clsTenyaku.GenLineNum = 1;
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            UndoRedoClear();

            rtxtGenbun_SelStart = 0;
            rtxtGenbun.ScrollToCaret();
            PanelButton2Enable(true, ctrl);
        }

        /// <summary>
        /// 段落を戻す
        /// </summary>
        private void btnDanBack_Click(object sender, EventArgs e)
        {
            lstBunsetu.Items.Clear();
            // The list is cleared even when the move is refused. At the first paragraph the K005
            // message is shown and the method returns before the panel is disabled.
            if (clsTenyaku.GenLineNum <= 1)
            {
                clsTenyaku.OtenMessage("K005 先頭段落なので，戻せません。", 6);
                return;
            }
            System.Windows.Forms.Control ctrl = PanelButton2Enable(false);

            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);

            //前の段落を表示
            clsTenyaku.WakChange = false;
            // GenLineNum changes only after the current paragraph has been stored, and ReadTrans
            // loads the new one with WakChange off.
            clsTenyaku.GenLineNum--;
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            UndoRedoClear();
            rtxtGenbun_SelStart = 0;
            rtxtGenbun.ScrollToCaret();

            PanelButton2Enable(true, ctrl);
        }

        //再点訳
        public string GenRtf = String.Empty;
        /// <summary>
        /// Retranslates the current paragraph from rtxtGenbun's text and keeps the result's RTF in
        /// GenRtf.
        /// </summary>
        private void btnReTrans_Click(object sender, EventArgs e)
        {
            GenbunChangeControl(true);
            // The snapshot is taken before anything changes, so undo restores the state from
            // before the retranslation; UndoNotAdd keeps the changes made by ReadTrans out of the
            // history.
            undoData.AddUndo(clsTenyaku.GenBuffer,
                             rtxtGenbun_Rtf,
                             clsTenyaku.GenTextStringPos,
                             rtxtWakati_Text,
                             clsTenyaku.WakatiBunsetu,
                             rtxtGenbun_SelStart,
                             rtxtGenbun_SetFocus,
                             rtxtWakati_SelStart,
                             rtxtWakati_SetFocus,
                             true);
            UndoNotAdd = true;
            lstBunsetu.Items.Clear();
            int SaveTextPos = rtxtGenbun.SelectionStart;
            // The paragraph is stored with its Cr breaks removed at index GenLineNum-1. Its saved
            // RTF is cleared, and its WakFileRec entry is cleared only when it exists.
            clsTenyaku.GenFileRec[clsTenyaku.GenLineNum - 1] = rtxtGenbun_Text.Replace(clsTenyaku.Cr, "");
            clsTenyaku.GenFileRtf[clsTenyaku.GenLineNum - 1] = String.Empty;
            if ((clsTenyaku.GenLineNum - 1) < clsTenyaku.WakFileRec.Count)
            {
                clsTenyaku.WakFileRec[clsTenyaku.GenLineNum - 1] = String.Empty;
            }
            clsTenyaku.GenFileChanged = true;
            // GenTextStringPos is zeroed before ReadTrans rebuilds the mapping that CorrectAnalys
            // uses.
            for (int iI = 0; iI < clsTenyaku.GenTextStringPos.Length; iI++)
            {
                clsTenyaku.GenTextStringPos[iI] = 0;
            }
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);

            // An open jump window is refreshed to show the retranslated paragraph.
            if (Program.isJumpShow)
            {
                jumpForm.JumpDanShow();
            }

            clsTenyaku.WakChange = true;
            StartGenPos = 0;
            LengthGenPos = 0;
            // Clears the stored Genbun span and sets SelBunFlagSet before UndoNotAdd is lowered
            // again.
            clsTenyaku.SelBunFlagSet(true);
            UndoNotAdd = false;
            GenRtf = rtxtGenbun_Rtf;
        }

        #endregion

        #endregion
    }
}
