/*
 * Handles the main window's button clicks and the selection and text events of the source box
 * (rtxtGenbun), the segmented reading box (rtxtWakati) and the braille box (rtxtTenji). The
 * paragraph buttons save the current record of clsTenyaku.GenFileRec and load another one while
 * WakChange is off, so the load is not treated as an edit. ReTrans and rtxtWakati_TextChanged
 * record an undo snapshot, rebuild the shared bunsetu table through clsTenyaku and regenerate the
 * braille. Around their own text writes they raise UndoNotAdd or drop WakSelection, so the event
 * handlers do not react to those writes. The SelectionChanged handlers map a caret in any box to a
 * bunsetu index and run the matching correction routine only when that index changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        private void btnDanNext_Click(object sender, EventArgs e)
        {
            lstBunsetu.Items.Clear();
            // Panel buttons stay disabled during the switch, and the value returned here is passed
            // back when they are enabled again.
            var ctl = PanelButton2Enable(false);
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            if (clsTenyaku.GenLineNum < clsTenyaku.GenFileRec.Count)
            {
                // WakChange is off while ReadTrans fills the boxes, so rtxtWakati_TextChanged
                // returns early instead of treating the loaded text as a user edit.
                clsTenyaku.WakChange = false;
                clsTenyaku.GenLineNum++;
                clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
                clsTenyaku.WakChange = true;
                // Undo history is cleared because its snapshots belong to the previous paragraph.
                UndoRedoClear();
                rtxtGenbun_SelStart = 0;
                rtxtGenbun.ScrollToCaret();
                PanelButton2Enable(true, ctl);
            }
            else
            {
                PanelButton2Enable(true, ctl);
                // A non-empty lstBESDanraku means the file came from another editing system, so
                // the user is warned that saving here discards that system's edits and
                // proofreading records.
                if (1 <= clsTenyaku.lstBESDanraku.Count)
                {
                    MessageBox.Show("このbestファイルは、点字編集システムで編集されたファイルです。点訳ちゃんでこのファイルを保存すると、点字編集システムで編集した内容や校正記録などは全て削除されます。", "ご注意ください。",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                DialogResult dr = clsTenyaku.OtenMessage("S005 原文の最後まで点訳が終了しました。結果を保存して、閉じますか？" + clsTenyaku.CrLf + "　　（保存しない場合は、画面上にデータが残ります）",
                    (int)MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // A .best file goes straight to closing, and any other extension first needs
                    // DocumentRename to succeed. The window returns to Base mode only when
                    // DocumentClose reports success.
                    if (System.IO.Path.GetExtension(clsTenyaku.GenFileName).ToLower() == ".best" || clsTenyaku.DocumentRename())
                    {
                        if (clsTenyaku.DocumentClose("Not"))
                        {
                            ModeSet(TPMode.Base, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current paragraph and loads the last record the same way btnDanNext_Click
        /// loads the next one, without the end-of-document prompt.
        /// </summary>
        private void btnDanEnd_Click(object sender, EventArgs e)
        {
            var ctl = PanelButton2Enable(false);
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = false;
            clsTenyaku.GenLineNum = clsTenyaku.GenFileRec.Count;
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            UndoRedoClear();
            rtxtGenbun_SelStart = 0;
            rtxtGenbun.ScrollToCaret();
            PanelButton2Enable(true, ctl);
        }

        /// <summary>
        /// Acts only in Tikuji mode, where it resets the line and bunsetu counters, empties the
        /// three boxes and the bunsetu list, and drops the undo history.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (clsTenyaku.ProcessMode == TPMode.Tikuji)
            {
                clsTenyaku.GenLineNum = 0;
                clsTenyaku.BunsetuCount = 0;
                rtxtGenbun.SelectionStart = 0;
                rtxtGenbun.SelectionLength = 1;
                lstBunsetu.Items.Clear();
                rtxtGenbun.Clear();
                rtxtWakati.Clear();
                rtxtTenji.Clear();
                UndoRedoClear();
            }
        }

        /// <summary>
        /// Re-runs the whole pipeline on the source box text: line breaks are normalised, the text
        /// goes through HtoZ_Kkana, then GetGenTextString, DanrakuTrans and TenjiTrans, and the
        /// braille is output. A snapshot of the current state is pushed onto the undo stack before
        /// anything changes.
        /// </summary>
        private void ReTrans()
        {
            string s = string.Empty;

            undoData.AddUndo(clsTenyaku.GenBuffer, rtxtGenbun_Rtf, clsTenyaku.GenTextStringPos,
                rtxtWakati_Text, clsTenyaku.WakatiBunsetu, rtxtGenbun_SelStart, rtxtGenbun_SetFocus,
                rtxtWakati_SelStart, rtxtWakati_SetFocus, true);

            // UndoNotAdd stops rtxtWakati_TextChanged from pushing a second undo entry while this
            // method rewrites the boxes. Both exit paths reset it.
            UndoNotAdd = true;
            try
            {
                lstBunsetu.Items.Clear();
                int GenSelectPos = rtxtGenbun.SelectionStart;

                if (clsTenyaku.ProcessMode == TPMode.Tikuji)
                {
                    // In Tikuji mode CRs become LFs and the text is made to end with an LF: an
                    // empty string becomes a lone LF, "abc" gets an LF appended and "abc" followed
                    // by an LF is kept.
                    s = rtxtGenbun.Text.Replace(clsTenyaku.Cr, clsTenyaku.Lf);
                    if (s.Length <= 0)
                    {
                        s += clsTenyaku.Lf;
                    }
                    else if (s.Substring(s.Length - 1) != clsTenyaku.Lf)
                    {
                        s += clsTenyaku.Lf;
                    }
                }
                else
                {
                    // Other modes drop CRs entirely.
                    s = rtxtGenbun.Text.Replace(clsTenyaku.Cr, "");
                }
                s = clsTenyaku.HtoZ_Kkana(s);

                if (clsTenyaku.ProcessMode == TPMode.Tikuji)
                {
                    // The line is written back to its 1-based record only when it differs. The
                    // record's stored RTF is then blanked and GenFileChanged marks the document as
                    // changed.
                    if (s != clsTenyaku.GenFileRec[clsTenyaku.GenLineNum - 1])
                    {
                        clsTenyaku.GenFileRec[clsTenyaku.GenLineNum - 1] = s;
                        clsTenyaku.GenFileRtf[clsTenyaku.GenLineNum - 1] = string.Empty;
                        clsTenyaku.GenFileChanged = true;
                    }
                }

                // Each stage reports failure with false. The throw turns that into a jump to the
                // catch, which returns before any of the output steps below run.
                if (!clsTenyaku.GetGenTextString(ref s))
                {
                    throw new Exception("ReTransでGetGenTextStringがfalseを返した。");
                }

                if (!clsTenyaku.DanrakuTrans())
                {
                    throw new Exception("ReTransでDanrakuTransがfalseを返した。");
                }
                if (!clsTenyaku.TenjiTrans(clsTenyaku.WakBuffer, clsTenyaku.LineChrs, false, true))
                {
                    throw new Exception("ReTransでTenjiTransがfalseを返した。");
                }

            }
            catch
            {
                UndoNotAdd = false;
                return;
            }

            // Reached only after all three stages succeed.
            clsTenyaku.WakChange = true;
            StartGenPos = 0;
            LengthGenPos = 0;
            clsTenyaku.TenjiOutput();
            clsTenyaku.SelBunFlagSet(true);

            if (clsTenyaku.ProcessMode == TPMode.Tikuji)
            {
                rtxtWakati.Focus();
            }
            UndoNotAdd = false;
            // GenRtf keeps a copy of the source box RTF as it stands after the rerun.
            GenRtf = rtxtGenbun_Rtf;
        }

        /// <summary>
        /// Runs a one-off translation of the source box with the menu, boxes and buttons locked.
        /// All record lists are emptied and one empty record is added with GenLineNum 1, so in
        /// Tikuji mode ReTrans's GenLineNum - 1 index lands on that record at index 0.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            rtxtWakati_Text = "";
            menuStrip1.Enabled = false;
            rtxtGenbun.ReadOnly = true;
            rtxtWakati.ReadOnly = true;
            SetTxtBackColor();
            foreach (Control ctl in pnlButton1.Controls)
            {
                ctl.Enabled = false;
            }

            clsTenyaku.WakbFileRec.Clear();
            clsTenyaku.WakFileRec.Clear();
            clsTenyaku.GenFileRec.Clear();
            clsTenyaku.GenFileRtf.Clear();
            clsTenyaku.TenjiFileRec.Clear();
            clsTenyaku.TenjiFileRec2.Clear();
            // The text list and the RTF list are kept parallel, one entry each.
            clsTenyaku.GenFileRec.Add(string.Empty); clsTenyaku.GenFileRtf.Add(string.Empty);
            clsTenyaku.GenLineNum = 1;
            clsTenyaku.AnalistFlag = false;
            clsTenyaku.NotMidashi = false;
            ReTrans();

            // Processes messages queued during ReTrans while the buttons and menu are still
            // disabled, before they are enabled again.
            Application.DoEvents();

            foreach (Control ctl in pnlButton1.Controls)
            {
                ctl.Enabled = true;
            }
            menuStrip1.Enabled = true;
            rtxtGenbun.ReadOnly = false;
            rtxtWakati.ReadOnly = false;
            SetTxtBackColor();
        }

        /// <summary>
        /// The three save buttons forward to their menu handlers with a null sender and null
        /// arguments.
        /// </summary>
        private void btnReSave_Click(object sender, EventArgs e)
        {
            menuReSave_Click(null, null);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            menuSave_Click(null, null);
        }

        private void btnBestSave_Click(object sender, EventArgs e)
        {
            menuBestSave_Click(null, null);
        }

        /// <summary>
        /// Program.isJumpShow decides between creating a new jump window owned by this form and
        /// focusing the one already open.
        /// </summary>
        private void btnDanJump_Click(object sender, EventArgs e)
        {
            if (!Program.isJumpShow)
            {
                jumpForm = new DanJumpForm();
                jumpForm.Show(this);
            }
            else
            {
                jumpForm.Focus();
            }
        }

        /// <summary>
        /// Opens the symbol input window with the characters just before and after the segmented
        /// box caret. At position 0 there is no previous character, and at the end there is no
        /// following one, so those properties are left unset.
        /// </summary>
        private void btnMarkInput1_Click(object sender, EventArgs e)
        {
            int CaretPos = rtxtWakati.SelectionStart;
            if (!Program.isMarkInputShow)
            {
                markForm = new MarkInputForm();
                if (1 <= CaretPos)
                {
                    markForm.SpecialMaeMoji = rtxtWakati.Text.Substring(CaretPos - 1, 1);
                }
                if (CaretPos < rtxtWakati.TextLength)
                {
                    markForm.SpecialUsiroMoji = rtxtWakati.Text.Substring(CaretPos, 1);
                }
                // The window's left edge is the screen X of the segmented box's client origin.
                Point localWakPoint = rtxtWakati.ClientRectangle.Location;
                Point Waklocation = rtxtWakati.PointToScreen(localWakPoint);
                markForm.WakLeft = Waklocation.X;
                markForm.Show(this);
            }
            else
            {
                markForm.Focus();
            }
        }

        /// <summary>
        /// The second symbol button behaves exactly like the first.
        /// </summary>
        private void btnMarkInput2_Click(object sender, EventArgs e)
        {
            btnMarkInput1_Click(sender, e);
        }

        /// <summary>
        /// Maps a caret in the braille box to the bunsetu it falls in and runs CorrectAnalysTenji
        /// when that differs from CurrentBunsetuNum. It does nothing while TenSelection is off,
        /// when either box is empty, or when a range is selected.
        /// </summary>
        private void rtxtTenji_SelectionChanged(object sender, EventArgs e)
        {
            if (!TenSelection)
            {
                return;
            }

            if ((0 >= rtxtTenji.TextLength) || (0 >= rtxtWakati.TextLength))
            {
                return;
            }

            if (0 < rtxtTenji_SelLength)
            {
                return;
            }
            int TenSelPos = rtxtTenji.SelectionStart;
            int BunsetuNum, i;
            int ret = -1;
            int EndPos;
            int StartPos = TenSelPos + 1;   // TenPos holds 1-based positions

            // Each bunsetu covers braille positions from TenPos at its own WakatiPos up to, but
            // not including, the next bunsetu's start, and the last one runs to TextLength + 1.
            // Example: bunsetu 0 starts at 1 and bunsetu 1 at 5, so a caret at index 3 gives
            // StartPos 4 and picks bunsetu 0.
            for (BunsetuNum = 0; BunsetuNum < clsTenyaku.BunsetuCount; BunsetuNum++)
            {
                if ((BunsetuNum + 1) == clsTenyaku.BunsetuCount)
                {
                    EndPos = rtxtTenji.TextLength + 1;
                }
                else
                {
                    EndPos = clsTenyaku.TenPos[clsTenyaku.WakatiBunsetu[BunsetuNum + 1].WakatiPos];
                }
                if ((StartPos >= clsTenyaku.TenPos[clsTenyaku.WakatiBunsetu[BunsetuNum].WakatiPos]) &&
                    (StartPos < EndPos))
                {
                    ret = BunsetuNum;
                    break;
                }
            }
            if (0 <= ret)
            {
                // The hit is dropped (ret = -1) when the bunsetu has a negative GenbunPos or the
                // space or paragraph-head Hinsi. It is also dropped when every braille character
                // from its start through the caret equals the character built from MakeWord(175,
                // 37).
                bool not_space = true;
                if (clsTenyaku.WakatiBunsetu[ret].GenbunPos >= 0)
                {
                    var str_hinsi = clsTenyaku.WakatiBunsetu[ret].Hinsi;
                    if ((str_hinsi != clsTenyaku.SpaceHinsi) && (str_hinsi != clsTenyaku.DanHeadHinsi))
                    {
                        // Subtracting one from the 1-based TenPos value gives the 0-based index
                        // into the box text.
                        for (i = clsTenyaku.TenPos[clsTenyaku.WakatiBunsetu[ret].WakatiPos] - 1; i <= TenSelPos; i++)
                        {
                            if (clsTenyaku.InSubstring(rtxtTenji.Text, i, 1) != Convert.ToChar(clsTenyaku.MakeWord(175, 37)).ToString())
                            {
                                not_space = false;
                                break;
                            }
                        }
                    }
                }
                if (not_space)
                {
                    ret = -1;
                }
            }
            // Correction runs only when the caret enters a different bunsetu, and
            // CorrectAnalysFlag then records that it ran.
            if (ret != clsTenyaku.CurrentBunsetuNum)
            {
                clsTenyaku.CurrentBunsetuNum = ret;
                CorrectAnalysTenji(TenSelPos);
                clsTenyaku.CorrectAnalysFlag = true;
            }
        }

        /// <summary>
        /// Source box counterpart of rtxtTenji_SelectionChanged. The caret goes through
        /// GenTextStringPos to a buffer position and is matched against the GenbunPos ranges, and
        /// CorrectAnalysGenbun runs when the bunsetu changes.
        /// </summary>
        private void rtxtGenbun_SelectionChanged(object sender, EventArgs e)
        {
            if (UndoRedoFlg)
            { 
                return; 
            }
            if (!GenSelection)
            {
                return;
            }
            if (0 < rtxtGenbun_SelLength)
            {
                return;
            }
            
            // The caret is kept for undo before the emptiness check, so it is recorded even when
            // no mapping is possible.
            UndoGenSelStart = rtxtGenbun_SelStart;

            if ((0 >= rtxtGenbun.TextLength) || (0 >= rtxtWakati.TextLength))
            {
                return;
            }
            int GenSelPos = rtxtGenbun.SelectionStart;
            int GenPos;
            int BunsetuNum;
            int i;
            int ret = -1;
            int EndPos;
            int StartPos;

            // This loop only finds GenPos equal to GenSelPos, so a caret beyond 10000 leaves
            // ret at -1. GenTextStringPos maps a position in the box to a position in the source
            // buffer.
            for (GenPos = 0; GenPos <= clsTenyaku.MaxGenText; GenPos++)
            {
                if (GenPos == GenSelPos)
                {
                    StartPos = clsTenyaku.GenTextStringPos[GenPos];
                    for (BunsetuNum = 0; BunsetuNum < clsTenyaku.BunsetuCount; BunsetuNum++)
                    {
                        // The last bunsetu extends to the end of the box text, and every other one
                        // ends where the next bunsetu's GenbunPos begins.
                        if ((BunsetuNum + 1) == clsTenyaku.BunsetuCount)
                        {
                            EndPos = rtxtGenbun.TextLength;
                        }
                        else
                        {
                            EndPos = clsTenyaku.WakatiBunsetu[BunsetuNum + 1].GenbunPos;
                        }
                        if ((StartPos >= clsTenyaku.WakatiBunsetu[BunsetuNum].GenbunPos) && (StartPos < EndPos))
                        {
                            ret = BunsetuNum;
                            break;
                        }
                    }
                    if (0 <= ret)
                    {
                        break;
                    }
                }
            }
            if (0 <= ret)
            {
                bool not_space = true;
                if (clsTenyaku.WakatiBunsetu[ret].GenbunPos >= 0)
                {
                    var str_hinsi = clsTenyaku.WakatiBunsetu[ret].Hinsi;
                    if ((str_hinsi != clsTenyaku.SpaceHinsi) && (str_hinsi != clsTenyaku.DanHeadHinsi))
                    {
                        // Here the leading-space test compares source box characters from
                        // GenbunPos through the caret against ZenSpace1.
                        for (i = clsTenyaku.WakatiBunsetu[ret].GenbunPos; i <= GenSelPos; i++)
                        {
                            if (clsTenyaku.InSubstring(rtxtGenbun.Text, i, 1) != clsTenyaku.ZenSpace1)
                            {
                                not_space = false;
                                break;
                            }
                        }
                    }
                }
                if (not_space)
                {
                    ret = -1;
                }
            }
            if (ret != clsTenyaku.CurrentBunsetuNum)
            {
                clsTenyaku.CurrentBunsetuNum = ret;
                CorrectAnalysGenbun(GenSelPos);
                clsTenyaku.CorrectAnalysFlag = true;
            }
        }

        /// <summary>
        /// Segmented box counterpart: the caret is matched directly against the WakatiPos ranges
        /// and CorrectAnalys runs on a bunsetu change. An open symbol window is also given the new
        /// neighbour characters.
        /// </summary>
        private void rtxtWakati_SelectionChanged(object sender, EventArgs e)
        {
            if (UndoRedoFlg)
            { 
                return;
            }
            if (SearchFlag)
            {
                return;
            }
            if (!WakSelection)
            {
                return;
            }
            if (0 < rtxtWakati_SelLength)
            {
                return;
            }
            UndoWakSelStart = rtxtWakati_SelStart;

            if ((0 >= rtxtGenbun.TextLength) || (0 >= rtxtWakati.TextLength))
            {
                return;
            }
            // When the box text no longer equals WakBuffer, the bunsetu positions describe older
            // text, so no mapping is attempted.
            if (clsTenyaku.WakBuffer != rtxtWakati.Text.Replace(clsTenyaku.Cr, clsTenyaku.Lf))
            {
                return;
            }
            // Cleared here and set again only when a new bunsetu is entered, so rtxtWakati_Click
            // can tell whether this selection change already ran CorrectAnalys.
            clsTenyaku.CorrectAnalysFlag = false;
            int WakSelectPos = rtxtWakati.SelectionStart;
            int BunsetuNum;
            int i;
            int ret = -1;
            int EndPos;
            for (BunsetuNum = 0; BunsetuNum < clsTenyaku.BunsetuCount; BunsetuNum++)
            {
                if ((BunsetuNum + 1) == clsTenyaku.BunsetuCount)
                {
                    EndPos = rtxtWakati.TextLength;
                }
                else
                {
                    EndPos = clsTenyaku.WakatiBunsetu[BunsetuNum + 1].WakatiPos;
                }
                if ((WakSelectPos >= clsTenyaku.WakatiBunsetu[BunsetuNum].WakatiPos) && (WakSelectPos < EndPos))
                {
                    ret = BunsetuNum;
                    break;
                }
            }
            if (0 <= ret)
            {
                bool not_space = true;
                if (clsTenyaku.WakatiBunsetu[ret].GenbunPos >= 0)
                {
                    var str_hinsi = clsTenyaku.WakatiBunsetu[ret].Hinsi;
                    if ((str_hinsi != clsTenyaku.SpaceHinsi) && (str_hinsi != clsTenyaku.DanHeadHinsi))
                    {
                        for (i = clsTenyaku.WakatiBunsetu[ret].WakatiPos; i <= WakSelectPos; i++)
                        {
                            if (clsTenyaku.InSubstring(rtxtWakati.Text, i, 1) != clsTenyaku.ZenSpace1)
                            {
                                not_space = false;
                                break;
                            }
                        }
                    }
                }
                if (not_space)
                {
                    ret = -1;
                }
            }
            if (ret != clsTenyaku.CurrentBunsetuNum)
            {
                clsTenyaku.CurrentBunsetuNum = ret;
                CorrectAnalys(WakSelectPos);
                clsTenyaku.CorrectAnalysFlag = true;
            }

            // 開いていたら特殊記号入力画面を動かす
            if (Program.isMarkInputShow)
            {
                int CaretPos = rtxtWakati.SelectionStart;
                // At either end of the text that side has no neighbour.
                markForm.SpecialMaeMoji = markForm.SpecialUsiroMoji = string.Empty;
                if (1 <= CaretPos)
                {
                    markForm.SpecialMaeMoji = rtxtWakati.Text.Substring(CaretPos - 1, 1);
                }
                if (CaretPos < rtxtWakati.TextLength)
                {
                    markForm.SpecialUsiroMoji = rtxtWakati.Text.Substring(CaretPos, 1);
                }
                // TEN_WAKCHANGE is sent to the symbol window after its neighbour
                // characters are updated.
                WinAPI.SendMessage(markForm.Handle, Program.TEN_WAKCHANGE, 0, 0);
            }
        }

        /// <summary>
        /// Runs CorrectAnalys for a click, unless the selection change before it already did so on
        /// entering a new bunsetu. In that case the flag is consumed and the click does nothing.
        /// </summary>
        private void rtxtWakati_Click(object sender, EventArgs e)
        {
            if (clsTenyaku.CorrectAnalysFlag)
            {
                clsTenyaku.CorrectAnalysFlag = false;
                return;
            }
            int WakSelectPos = rtxtWakati.SelectionStart;
            CorrectAnalys(WakSelectPos);
        }

        /// <summary>
        /// True when every character of str takes one byte in Shift_JIS, as ASCII and half-width
        /// katakana do. Any full-width character takes two bytes and makes the byte count exceed
        /// the length.
        /// </summary>
        private bool isHankaku(string str)
        {
            return ((System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(str) == str.Length));
        }

        /// <summary>
        /// Validates an edit to the segmented box and records undo. It then rebuilds the bunsetu
        /// table so that unchanged bunsetu before and after the edited span keep their data, and
        /// regenerates the braille.
        /// </summary>
        private void rtxtWakati_TextChanged(object sender, EventArgs e)
        {
            int ErrPos = 0;
            string ErrStr = string.Empty, sWakat;
            bool ErrFlag = false;
            int i, j, k, l, m, BunsetuNum;

            if (UndoRedoFlg)
            { 
                return;
            }
            if (clsTenyaku.ProcessMode == TPMode.Tikuji)
            {
                WakTextBoxFont();
            }
            rtxtWakati.SetLineSpace(clsTenyaku.WakLineSpaceNum);
            
            // Font and line spacing are reapplied on every change, but loads made with WakChange
            // off and writes made while WakSelection is off stop here.
            if (!clsTenyaku.WakChange)
            {
                return;
            }
            if (!WakSelection)
            {
                return;
            }

            sWakat = rtxtWakati_Text.Replace(clsTenyaku.Cr, clsTenyaku.Lf);
            // Nothing is resynced when the text still equals WakBuffer or the box shows the
            // WantReTrans or BesEdit text.
            if (sWakat == clsTenyaku.WakBuffer)
            {
                return;
            }
            if (rtxtWakati_Text == WantReTrans)
            {
                return;
            }
            if (rtxtWakati_Text == BesEdit)
            {
                return;
            }

            // Half-width characters and katakana other than ー are rejected. The exceptions are the
            // line feed in Tikuji mode and a character followed 2 to 4 positions later by 点訳不能.
            // Example: for i = 3 the marker is looked for at 5, 6 and 7, each only while the text
            // is longer than that start plus 4.
            for (i = 0; i < sWakat.Length; i++)
            {
                {
                    string S = sWakat.Substring(i, 1);
                    if ((isHankaku(S))
                        || (clsTenyaku.InIndexOf(clsTenyaku.Katakana, S) >= 0) && (S != "ー"))
                    {
                        if ((clsTenyaku.ProcessMode == TPMode.Tikuji) && (S == clsTenyaku.Lf))
                        {
                            continue;
                        }
                        bool TenyakuFunou = false;
                        for (j = i + 2; j < i + 5; j++)
                        {
                            if (sWakat.Length <= j + 4)
                            {
                                break;
                            }
                            if (sWakat.Substring(j, 4) == "点訳不能")
                            {
                                TenyakuFunou = true;
                                break;
                            }
                        }
                        if (TenyakuFunou)
                        {
                            continue;
                        }
                        // ErrPos keeps the first offending index, and ErrStr collects every
                        // offending character.
                        if (!ErrFlag)
                        {
                            ErrPos = i;
                        }
                        ErrFlag = true;
                        ErrStr += S;
                    }
                }
            }
            if (ErrFlag)
            {
                clsTenyaku.OtenMessage(string.Format("無効な文字【{0}】が入力されました。\r\n空白及び全角ひらがなおよび一部の全角記号のみ入力できます。", ErrStr),
                    (int)MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                // WakSelection is off while WakBuffer is written back, so this handler returns
                // early on the TextChanged that write causes. The caret lands on the first invalid
                // character.
                WakSelection = false;
                rtxtWakati_Text = clsTenyaku.WakBuffer;
                rtxtWakati.SetLineSpace(clsTenyaku.WakLineSpaceNum);
                rtxtWakati.SelectionStart = ErrPos;
                WakSelection = true;
                return;
            }
            // Text longer than twice MaxGenText goes to LongDanrakuError with code 4 and is left
            // unprocessed.
            if (sWakat.Length > (2 * clsTenyaku.MaxGenText))
            {
                clsTenyaku.LongDanrakuError(4, sWakat.Length);
                return;
            }
            // The undo entry stores the state before the edit, with the old WakBuffer. Its caret
            // is moved back by the growth in length and clamped at 0: a caret of 10 with text
            // grown by 3 is stored as 7. A non-negative PasteSelection overrides it.
            if (rtxtWakati_Text != clsTenyaku.WakBuffer && !UndoNotAdd)
            {
                UndoWakSelStart -= (rtxtWakati_Text.Length - clsTenyaku.WakBuffer.Length);
                if (0 > UndoWakSelStart)
                {
                    UndoWakSelStart = 0;
                }
                if(0 <= rtxtWakati.PasteSelection)
                {
                    UndoWakSelStart = rtxtWakati.PasteSelection;
                }
                undoData.AddUndo(clsTenyaku.GenBuffer, rtxtGenbun_Rtf, clsTenyaku.GenTextStringPos,
                    clsTenyaku.WakBuffer, clsTenyaku.WakatiBunsetu, rtxtGenbun_SelStart, rtxtGenbun_SetFocus,
                    UndoWakSelStart, rtxtWakati_SetFocus, true);
            }

            if (clsTenyaku.SelBunFlag)
            {
                lstBunsetu.Items.Clear();
            }
            int WakSelectPos = rtxtWakati.SelectionStart;

            // Without a bunsetu table the new text is taken as it is and only the braille is
            // regenerated. If TenjiTrans fails and isErrUndo is set, the edit is undone.
            if (0 == clsTenyaku.BunsetuCount)
            {
                clsTenyaku.WakBuffer = sWakat;
                if (clsTenyaku.TenjiTrans(clsTenyaku.WakBuffer, clsTenyaku.LineChrs, false, true))
                {
                    clsTenyaku.TenjiOutput();
                    rtxtWakati.SelectionStart = WakSelectPos;
                }
                else
                {
                    if (clsTenyaku.isErrUndo)
                    {
                        Program.mainForm.GoUndo();
                    }
                }
                return;
            }
            // Resync setup: j is the new length and k is the old length minus the new one, so k is
            // negative when text was added. TenPos serves here as a per-position marker array over
            // the new text, where 0 means no kept bunsetu starts at that position.
            WakSelection = false;
            j = sWakat.Length;
            k = clsTenyaku.WakBuffer.Length - j;
            for (i = 0; i <= j; i++)
            {
                clsTenyaku.TenPos[i] = 0;
            }

            bool NotFlg = false;
            BunsetuNum = clsTenyaku.BunsetuCount + 1;
            l = j + 1;
            // WakatiBunsetu1 keeps a copy of the old table, because the rebuild below overwrites
            // WakatiBunsetu entries that it later reads back from the copy.
            for (i = 0; i < clsTenyaku.BunsetuCount; i++)
            {
                clsTenyaku.WakatiBunsetu1[i] = clsTenyaku.WakatiBunsetu[i];
            }
            // Finds the first bunsetu whose reading no longer sits at its old WakatiPos. That
            // bunsetu and the ones after it become candidates for rebuilding from text position l.
            // If every bunsetu matches, BunsetuNum ends as BunsetuCount and l as j + 1.
            for (i = 0; i < clsTenyaku.BunsetuCount; i++)
            {
                if (clsTenyaku.WakatiBunsetu[i].Yomi != null)
                {
                    if ((clsTenyaku.WakatiBunsetu[i].WakatiPos > j) ||
                        (clsTenyaku.InSubstring(sWakat, clsTenyaku.WakatiBunsetu[i].WakatiPos, clsTenyaku.WakatiBunsetu[i].Yomi.Length) != clsTenyaku.WakatiBunsetu[i].Yomi))
                    {
                        BunsetuNum = i;
                        l = clsTenyaku.WakatiBunsetu[i].WakatiPos;
                        NotFlg = true;
                        break;
                    }
                }
            }
            if (!NotFlg)
            {
                BunsetuNum--;
            }
            // Working back from the last bunsetu, each one that still matches after shifting by
            // the length change is marked at its new start. The scan stops at the first mismatch
            // or once a position would fall before l. Example: text grew by 2 (k = -2), so a
            // bunsetu at old position 6 is checked and marked at 8.
            for (i = clsTenyaku.BunsetuCount - 1; i > BunsetuNum; i--)
            {
                m = clsTenyaku.WakatiBunsetu[i].WakatiPos - k;
                if ((m < l) || (clsTenyaku.InSubstring(sWakat, m, clsTenyaku.WakatiBunsetu[i].Yomi.Length) != clsTenyaku.WakatiBunsetu[i].Yomi))
                {
                    break;
                }
                // Marked indices are always greater than BunsetuNum, which is at least 0, so a
                // stored marker is never 0.
                clsTenyaku.TenPos[m] = i;
            }
            // Bunsetu before the changed one are kept untouched, and the count restarts there.
            clsTenyaku.BunsetuCount = BunsetuNum;
            BunsetuNum = clsTenyaku.BunsetuCount;
            k = 0;
            // Walks the new text from l and closes one entry at each marker, and at the end when
            // the current slot's reading ends at or before j. The first entry takes the whole
            // changed span from l to i as its reading and keeps the slot's other fields. Each
            // later entry copies the marked old bunsetu k, with WakatiPos shifted by the length
            // change.
            for (i = l; i <= j; i++)
            {
                if ((clsTenyaku.TenPos[i] > 0) || ((i == j) &&
                    (clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].WakatiPos + clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].Yomi.Length) <= j))
                {
                    if (k == 0)
                    {
                        clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].Yomi = clsTenyaku.InSubstring(sWakat, l, i - l);
                    }
                    else
                    {
                        clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].GenbunPos = clsTenyaku.WakatiBunsetu1[k].GenbunPos;
                        clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].WakatiPos = clsTenyaku.WakatiBunsetu1[k].WakatiPos - (clsTenyaku.WakBuffer.Length - j);
                        clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].Yomi = clsTenyaku.WakatiBunsetu1[k].Yomi;
                        clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].Hinsi = clsTenyaku.WakatiBunsetu1[k].Hinsi;
                        clsTenyaku.WakatiBunsetu[clsTenyaku.BunsetuCount].Condition = clsTenyaku.WakatiBunsetu1[k].Condition;
                    }
                    BunsetuNum++;
                    // BunsetuNum keeps counting past BunsetuMax while BunsetuCount stops there, so
                    // the overflow can be reported below.
                    if (BunsetuNum <= clsTenyaku.BunsetuMax)
                    {
                            clsTenyaku.BunsetuCount++;
                    }
                    k = clsTenyaku.TenPos[i];
                }
            }
            if (BunsetuNum > clsTenyaku.BunsetuMax)
            {
                clsTenyaku.LongDanrakuError(3, BunsetuNum);
            }
            else
            {
                // Writing rtxtWakati.Text raises TextChanged again, which returns early because
                // WakSelection is still off.
                clsTenyaku.WakBuffer = sWakat;
                rtxtWakati.Text = sWakat;
                if (clsTenyaku.TenjiTrans(clsTenyaku.WakBuffer, clsTenyaku.LineChrs, false, true))
                {
                    clsTenyaku.TenjiOutput();
                    // The caret goes back to where it was before the rewrite.
                    rtxtWakati_SelStart = WakSelectPos;
                    rtxtWakati_SelLength = 0;
                }
                else
                {
                    if (clsTenyaku.isErrUndo)
                    {
                        Program.mainForm.GoUndo();
                    }
                }
            }

            // 開いていたら特殊記号入力画面を動かす
            if (Program.isMarkInputShow)
            {
                WakSelectPos = rtxtWakati.SelectionStart;
                // At either end of the text that side has no neighbour.
                markForm.SpecialMaeMoji = markForm.SpecialUsiroMoji = string.Empty;
                if (1 <= WakSelectPos)
                {
                    markForm.SpecialMaeMoji = rtxtWakati.Text.Substring(WakSelectPos - 1, 1);
                }
                if (WakSelectPos < rtxtWakati.TextLength)
                {
                    markForm.SpecialUsiroMoji = rtxtWakati.Text.Substring(WakSelectPos, 1);
                }
                WinAPI.SendMessage(markForm.Handle, Program.TEN_WAKCHANGE, 0, 0);
            }

            // GenRtf is refreshed from the source box, and WakSelection is turned back on only
            // after the rebuild, so later edits are handled again.
            GenRtf = rtxtGenbun_Rtf;
            WakSelection = true; 
        }

    }
}
