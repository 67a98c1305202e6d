/*
 * Runs the main window's three text boxes (source, reading and braille) and the bunsetsu list, and
 * the commands that act on them. ModeSet switches between test translation and document mode and
 * decides which panels, buttons and menu items appear. Undo and redo restore snapshots through
 * UndoRedoRestore, which puts both the boxes and the engine's buffers back. The flags UndoRedoFlg,
 * GenChange, SearchFlag and the selection flags are shared with the box event handlers, which
 * check them to ignore changes the code makes itself. Window messages insert special marks or
 * queue file opens. ProcessCmdKey and the Edit and context menus send clipboard commands to the
 * box in focus.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        //しおり（段落番号、0は未設定）
        private int SioriLineNum = 0;

        //設定ファイルの内容（フォント設定用、最初の使用時に読む）
        private ArrayList settingList = null;

        #region メソッド

        /// <summary>
        /// 処理モードの切り替え
        /// </summary>
        /// <param name="mode">TPMode.Base(=Tikuji): 文書なし（テスト点訳）, TPMode.Danraku: 文書を段落ごとに点訳</param>
        /// <param name="clear">true: 文書なしにするとき画面を消去する</param>
        private void ModeSet(TPMode mode, bool clear)
        {
            // The mode is stored first, so everything called below sees the new mode.
            clsTenyaku.ProcessMode = mode;
            bool doc = (mode == TPMode.Danraku);
            // best compares the extension case-insensitively and is false whenever no document is
            // open.
            bool best = doc && Path.GetExtension(clsTenyaku.GenFileName).ToLower() == ".best";

            // The two button panels share one place; btnSave/btnBestSave and menuReSave/menuBestSave
            // share a place or an access key, so only one of each pair is shown.
            pnlButton1.Visible = !doc;
            pnlButton2.Visible = doc;
            // For a .txt document, btnBestSave and menuBestSave show. For a .best document,
            // btnSave and menuReSave show. With no document, neither save button shows and
            // menuReSave stays.
            btnSave.Visible = best;
            btnBestSave.Visible = doc && !best;
            menuReSave.Visible = !doc || best;
            menuBestSave.Visible = doc && !best;
            menuTest.Visible = !doc;
            menuReTrans.Visible = doc;

            // Document items; in document mode GenbunChangeControl keeps them in step afterwards.
            menuSave.Enabled = doc;
            menuClose.Enabled = doc;
            menuBesSave.Enabled = doc;
            menuBesxSave.Enabled = doc;
            menuTxtSave.Enabled = doc;
            menuDanBack.Enabled = doc;
            menuDanNext.Enabled = doc;
            menuDanBegin.Enabled = doc;
            menuDanEnd.Enabled = doc;
            menuDanJump.Enabled = doc;
            menuSiori.Enabled = doc;
            menuSioriJump.Enabled = doc;
            menuGenSearch.Enabled = doc;
            menuWakSearch.Enabled = doc;

            stsLabel1.Text = doc ? "段落処理" : "逐次処理";
            txtPath.Text = doc ? clsTenyaku.GenFileName : string.Empty;
            // The progress bar is hidden on every mode change.
            prgFile.Visible = false;

            if (!doc)
            {
                // Leaving document mode drops the bookmark, so the next document starts without
                // one.
                SioriLineNum = 0;
                stsLabel3.Text = string.Empty;
                if (clear)
                {
                    // UndoRedoFlg is raised while the boxes are emptied so rtxtGenbun_TextChanged
                    // returns at once and records nothing. The caller's value is then put back.
                    bool saveFlg = UndoRedoFlg;
                    UndoRedoFlg = true;
                    rtxtGenbun.Clear();
                    rtxtWakati.Clear();
                    rtxtTenji.Clear();
                    lstBunsetu.Items.Clear();
                    UndoRedoFlg = saveFlg;
                }
                // Undo history is cleared whenever document mode is left, whether or not the boxes
                // were emptied.
                UndoRedoClear();
            }
            SetTxtBackColor();
            Invalidate();
        }

        /// <summary>
        /// 段落 num へ移動する（段落ジャンプ画面から）
        /// </summary>
        public void JumpDan(int num)
        {
            // Like the other paragraph moves, a jump waits until the edited source is retranslated.
            if (!btnDanJump.Enabled) return;
            // The value returned when the panel is disabled is handed back to PanelButton2Enable
            // at the end of the move.
            var ctl = PanelButton2Enable(false);
            // The current paragraph's reading is stored before GenLineNum changes, so it is saved
            // under the old number.
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = false;
            // num is not range-checked here. DanJumpForm passes numDan's value, which stays within
            // 1 and the paragraph count, and menuSioriJump_Click checks the bookmark before
            // calling.
            clsTenyaku.GenLineNum = num;
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            UndoRedoClear();
            rtxtGenbun_SelStart = 0;
            rtxtGenbun.ScrollToCaret();
            PanelButton2Enable(true, ctl);
        }

        /// <summary>
        /// 元に戻す
        /// </summary>
        public void GoUndo()
        {
            // The current state is passed to Undo. UndoRedoRestore does nothing if the result is
            // null.
            UndoRedoRestore(undoData.Undo(CurrentUndoData()));
        }

        /// <summary>
        /// やり直し
        /// </summary>
        public void GoRedo()
        {
            UndoRedoRestore(undoData.Redo(CurrentUndoData()));
        }

        /// <summary>
        /// 元に戻す・やり直しの消去
        /// </summary>
        private void UndoRedoClear()
        {
            undoData.Clear();
            menuUndoRedoEnable(false, false);
        }

        private UndoRedo.UndoData CurrentUndoData()
        {
            // The engine buffers, box contents, selections and focus flags are taken together, so
            // undo restores the source, the reading and the bunsetsu split as one unit.
            return UndoRedo.Snapshot(clsTenyaku.GenBuffer, rtxtGenbun_Rtf, clsTenyaku.GenTextStringPos, rtxtWakati_Text,
                clsTenyaku.WakatiBunsetu, rtxtGenbun_SelStart, rtxtGenbun_SetFocus, rtxtWakati_SelStart, rtxtWakati_SetFocus);
        }

        /// <summary>
        /// Puts a snapshot back into the boxes and the engine, then rebuilds the braille from the
        /// restored reading. UndoRedoFlg keeps the boxes' handlers quiet meanwhile.
        /// </summary>
        private void UndoRedoRestore(UndoRedo.UndoData d)
        {
            if (d == null) return;
            UndoRedoFlg = true;
            try
            {
                clsTenyaku.GenBuffer = d.GenBuffer;
                // An empty RTF clears the box instead of being assigned.
                if (d.GenRtf == string.Empty) rtxtGenbun.Clear();
                else rtxtGenbun_Rtf = d.GenRtf;
                // Array.Copy writes into the engine's existing arrays instead of replacing them,
                // so anything else holding those arrays sees the restored values. The snapshot's
                // length sets how much is copied.
                Array.Copy(d.GenTextStringPos, clsTenyaku.GenTextStringPos, d.GenTextStringPos.Length);
                rtxtWakati_Text = d.WakText;
                // In a document a snapshot taken after the source was edited holds the WantReTrans
                // placeholder: the lock comes back and the braille stays; otherwise it goes.
                bool locked = clsTenyaku.ProcessMode == TPMode.Danraku && rtxtWakati_Text == WantReTrans;
                Array.Copy(d.WakatiBunsetu, clsTenyaku.WakatiBunsetu, d.WakatiBunsetu.Length);
                clsTenyaku.BunsetuCount = d.BunsetuCount;
                if (!locked)
                {
                    // Cr line ends in the reading become Lf in WakBuffer, and then the braille is
                    // rebuilt from it. TenjiOutput runs only when TenjiTrans returns true.
                    clsTenyaku.WakBuffer = d.WakText.Replace(clsTenyaku.Cr, clsTenyaku.Lf);
                    if (clsTenyaku.TenjiTrans(clsTenyaku.WakBuffer, clsTenyaku.LineChrs, false, true))
                    {
                        clsTenyaku.TenjiOutput();
                    }
                }
                if (clsTenyaku.ProcessMode == TPMode.Danraku)
                {
                    // Passing false keeps navigation locked when the snapshot holds the
                    // placeholder; otherwise navigation is unlocked and DanButtonEnable resets the
                    // paragraph buttons.
                    GenbunChangeControl(!locked);
                    if (!locked) DanButtonEnable();
                }
                rtxtGenbun_SelStart = d.GenSelStart;
                rtxtWakati_SelStart = d.WakSelStart;
                // Focus goes back to at most one box, with the source box taking precedence.
                if (d.GenFocus) rtxtGenbun_SetFocus = true;
                else if (d.WakFocus) rtxtWakati_SetFocus = true;
                // GenRtf follows the restored box, so the next source edit is compared with the
                // restored text rather than the text before the undo.
                GenRtf = rtxtGenbun_Rtf;
            }
            finally
            {
                // The flag is lowered even if the restore throws, so the box handlers do not stay
                // silenced.
                UndoRedoFlg = false;
            }
        }

        /// <summary>
        /// The settings list (clsSettings order). InitTenyaku has written it when it was missing.
        /// </summary>
        private T Setting<T>(int index) where T : new()
        {
            if (settingList == null)
            {
                settingList = new ArrayList();
                clsSettings.LoadFromXmlFile(ref settingList, "", "TxtToBrl");
            }
            // An index past the end of the list, or an entry of another type, gives a new default
            // T, so a short or mismatched settings file still yields default settings.
            if (index < settingList.Count && settingList[index] is T)
            {
                return (T)settingList[index];
            }
            return new T();
        }

        // 行間の設定文字列（"行間なし" など）の数字。無ければ 0。
        private static int LineSpaceValue(string lineSpace)
        {
            // Digits are collected from anywhere in the string, left to right. 「行間2」 gives 2,
            // "1.5" gives 15, a full-width 「２」 gives 2, and null or 「行間なし」 gives 0.
            int n = 0;
            foreach (char c in lineSpace ?? string.Empty)
            {
                if (char.IsDigit(c)) n = n * 10 + (int)char.GetNumericValue(c);
            }
            return n;
        }

        private void GenTextBoxFont()
        {
            GenbunSettings gen = Setting<GenbunSettings>(4);
            rtxtGenbun.Font = new Font(clsTenyaku.GenFontName, clsTenyaku.GenFontSize);
            rtxtGenbun.SetLineSpace(LineSpaceValue(gen.LineSpace));
        }

        /// <summary>
        /// Also runs on every reading change in Tikuji, so it keeps the text, the selection and
        /// the style (bold placeholder).
        /// </summary>
        private void WakTextBoxFont()
        {
            WakatiSettings wak = Setting<WakatiSettings>(5);
            // The font is assigned only when the new one differs, so the same name, size and style
            // skip the assignment.
            Font f = new Font(wak.FontName, wak.FontSize, rtxtWakati.Font.Style);
            if (!f.Equals(rtxtWakati.Font)) rtxtWakati.Font = f;
            rtxtWakati.ForeColor = clsTenyaku.ClWakati;
            rtxtWakati.SetLineSpace(clsTenyaku.WakLineSpaceNum);
            rtxtWakati.SpaceDisp = wak.SpaceToMasu;
        }

        private void TenTextBoxFont()
        {
            TenjiSettings ten = Setting<TenjiSettings>(7);
            rtxtTenji.Font = new Font(ten.FontName, ten.TenjiSize);
            rtxtTenji.ForeColor = clsTenyaku.ClTenji;
            rtxtTenji.SetLineSpace(clsTenyaku.TenLineSpaceNum);
            rtxtTenji.SpaceDisp = ten.TenjiSpace;
        }

        private void ListTextBoxFont()
        {
            BunsetuListSettings bun = Setting<BunsetuListSettings>(6);
            lstBunsetu.Font = new Font(bun.FontName, bun.FontSize);
            lstBunsetu.ForeColor = clsTenyaku.ClList;
        }

        /// <summary>
        /// 特殊記号の挿入: replaces the selection of the reading box, so its TextChanged checks
        /// and retranslates, and leaves the caret after the mark.
        /// </summary>
        private void InsertMark(string mark)
        {
            // An empty mark, or a reading box that is read-only, leaves everything unchanged.
            if (mark == string.Empty || rtxtWakati.ReadOnly) return;
            rtxtWakati.SelectedText = mark;
        }

        // COPYDATASTRUCT2 の UTF-16 文字列（終端なし、長さは cbData）
        private static string CopyDataString(IntPtr lParam)
        {
            // cbData counts bytes and UTF-16 uses two bytes per character here, so cbData 10 gives
            // a 5-character string.
            WinAPI.COPYDATASTRUCT2 cds = (WinAPI.COPYDATASTRUCT2)Marshal.PtrToStructure(lParam, typeof(WinAPI.COPYDATASTRUCT2));
            byte[] b = new byte[cds.cbData];
            Marshal.Copy(cds.lpData, b, 0, b.Length);
            return Encoding.Unicode.GetString(b);
        }

        /// <summary>
        /// 特殊記号入力パネル・ファイルを開く依頼（ドラッグ＆ドロップ、コマンドライン、二重起動）
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Program.TEN_MARKINPUT:
                    if (markForm != null)
                    {
                        // SpecialMark is emptied after the mark is inserted, so a repeated message
                        // with no new mark inserts nothing.
                        InsertMark(markForm.SpecialMark);
                        markForm.SpecialMark = string.Empty;
                    }
                    // Result 1 is returned to the sender as handled.
                    m.Result = (IntPtr)1;
                    return;
                case Program.TEN_OPENGENFILE:
                case WinAPI.WM_COPYDATA:
                    // wParam 1 (posted by Load): the name is already in GenFileName. Otherwise lParam
                    // holds the name, whose buffer is freed when the sender returns, so it is copied
                    // here and the file is opened after this message.
                    string fname = (m.Msg == Program.TEN_OPENGENFILE && m.WParam == (IntPtr)1) ? clsTenyaku.GenFileName : CopyDataString(m.LParam);
                    BeginInvoke(new Action(() => OpenGenFile(fname, clsTenyaku.OpenFileExt)));
                    m.Result = (IntPtr)1;
                    return;
            }
            // Every other message goes to the default handling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// A key or click in the source box makes its changes edits again: CorrectAnalys, run by a
        /// click in the reading, clears GenChange and sets it again only in test translation.
        /// </summary>
        private void ArmGenChange(object box)
        {
            // Only the source box sets the flag; keys and clicks in the other boxes leave it
            // alone.
            if (box == rtxtGenbun) clsTenyaku.GenChange = true;
        }

        private MyRichTextBox ActiveBox()
        {
            // Null when focus is on anything other than a MyRichTextBox; every caller treats that
            // as nothing to do.
            return ActiveControl as MyRichTextBox;
        }

        private MyRichTextBox ContextBox2()
        {
            // The box the context menu was opened on, or null.
            return contextMenuStrip2.SourceControl as MyRichTextBox;
        }

        /// <summary>
        /// Selects the whole text. Under Mono, SelectAll first moves the caret to 0, and the phrase
        /// lookup of that selection change would put the old selection back.
        /// </summary>
        private void BoxSelectAll(MyRichTextBox box)
        {
            GenSelection = WakSelection = TenSelection = false;
            box?.SelectAll();
            // The three flags are set back to true afterwards, whatever they were before.
            GenSelection = WakSelection = TenSelection = true;
        }

        private void BoxCut(MyRichTextBox box)
        {
            // Cut does nothing without a selection or in a read-only box.
            if (box != null && !box.ReadOnly && box.SelectionLength > 0) box.Cut();
        }

        /// <summary>
        /// Pastes the clipboard as plain text. The reading box learns where the paste starts.
        /// </summary>
        private void BoxPaste(MyRichTextBox box)
        {
            if (box == null || box.ReadOnly || !Clipboard.ContainsText()) return;
            // PasteSelection holds the paste start only during the assignment and is -1 otherwise.
            box.PasteSelection = box.SelectionStart;
            // Assigning SelectedText inserts plain text, so the clipboard's formatting is not
            // pasted.
            box.SelectedText = Clipboard.GetText();
            box.PasteSelection = -1;
        }

        /// <summary>
        /// 検索で見つかった文字列を選択する。分かち書きでは SearchFlag が選択変更による文節の解析を止める。
        /// </summary>
        public void SearchSelect(bool wakati, int start, int length)
        {
            if (wakati)
            {
                // SearchFlag is true only while the reading box's selection is moved.
                SearchFlag = true;
                rtxtWakatiCursor(start, length);
                SearchFlag = false;
            }
            else
            {
                // The source box takes focus first so the selection is visible.
                rtxtGenbun.Focus();
                rtxtGenbun.Select(start, length);
                rtxtGenbun.ScrollToCaret();
            }
        }

        /// <summary>
        /// The boxes have ShortcutsEnabled off, so the keys the Edit menu shows are handled here
        /// while one of the boxes has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            MyRichTextBox box = ActiveBox();
            // Each key that reaches this method while the source box has focus re-arms GenChange
            // before the box handles it.
            ArmGenChange(box);
            // The shortcuts work only while the menu bar is enabled, the same condition under
            // which the Edit menu is usable.
            if (box != null && menuStrip1.Enabled)
            {
                switch (keyData)
                {
                    // Returning true consumes the key so the box does not handle it again.
                    case Keys.Control | Keys.Z: GoUndo(); return true;
                    case Keys.Control | Keys.Y: GoRedo(); return true;
                    case Keys.Control | Keys.C: box.Copy(); return true;
                    case Keys.Control | Keys.X: BoxCut(box); return true;
                    case Keys.Control | Keys.V: BoxPaste(box); return true;
                    case Keys.Control | Keys.A: BoxSelectAll(box); return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ShowSearch(bool wakati)
        {
            // An open search window is reused and switched to the requested box instead of opening
            // a second one.
            if (!Program.isSearchShow)
            {
                searchForm = new SearchForm(wakati);
                searchForm.Show(this);
            }
            else
            {
                searchForm.Wakati = wakati;
                searchForm.Focus();
            }
        }

        #endregion

        #region イベント

        private void rtxtGenbun_TextChanged(object sender, EventArgs e)
        {
            // Changes made during an undo restore, or while GenChange is off, are not recorded as
            // edits.
            if (UndoRedoFlg || !clsTenyaku.GenChange) return;
            string rtf = rtxtGenbun_Rtf;
            // The RTF is compared with the last recorded one, so a TextChanged that leaves the
            // content unchanged adds no undo step.
            if (rtf == GenRtf) return;
            // The state before this change is recorded; GenRtf then follows the box, so each edit
            // of the source is one undo step.
            if (!UndoNotAdd)
            {
                undoData.AddUndo(clsTenyaku.GenBuffer, GenRtf, clsTenyaku.GenTextStringPos, rtxtWakati_Text,
                    clsTenyaku.WakatiBunsetu, UndoGenSelStart, rtxtGenbun_SetFocus, rtxtWakati_SelStart, rtxtWakati_SetFocus, true);
            }
            GenRtf = rtf;
            // In a document the reading no longer matches the source: navigation waits for 段落再点訳.
            if (clsTenyaku.ProcessMode == TPMode.Danraku && rtxtWakati_Text != WantReTrans)
            {
                // Once the reading shows WantReTrans, further edits skip this call.
                GenbunChangeControl(false);
            }
        }

        /// <summary>
        /// A half-width space is typed as a full-width one (the reading's word separator); a line
        /// feed is allowed only in test translation.
        /// </summary>
        private void rtxtWakati_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (rtxtWakati.ReadOnly) return;
            if (e.KeyChar == ' ')
            {
                // The typed character is replaced in place, so the box receives the full-width
                // space.
                e.KeyChar = clsTenyaku.ZenSpace1[0];
            }
            else if (e.KeyChar == '\r' && clsTenyaku.ProcessMode != TPMode.Tikuji)
            {
                // In document mode a Return is swallowed, so no line break is typed into a
                // paragraph's reading.
                e.Handled = true;
            }
        }

        /// <summary>
        /// A right click focuses the box and puts the caret where it was clicked, unless it was in
        /// the selection, so the context commands act there.
        /// </summary>
        private void rtxt_MouseDown(object sender, MouseEventArgs e)
        {
            ArmGenChange(sender);
            if (e.Button != MouseButtons.Right) return;
            MyRichTextBox box = (MyRichTextBox)sender;
            box.Focus();
            // A click inside the selection, or at either end of it, keeps the selection. With
            // start 5 and length 3, indexes 5 through 8 keep it; any other index moves the caret
            // there.
            int i = box.GetCharIndexFromPosition(e.Location);
            if (i < box.SelectionStart || i > box.SelectionStart + box.SelectionLength)
            {
                box.Select(i, 0);
            }
        }

        private void contextMenuStrip_Opened(object sender, EventArgs e)
        {
            bool doc = clsTenyaku.ProcessMode == TPMode.Danraku;
            bool locked = rtxtWakati_Text == WantReTrans;
            // The list command needs a current bunsetsu, meaning an index of 0 or more.
            subMenuList.Enabled = clsTenyaku.CurrentBunsetuNum >= 0;
            subMenuCopy.Enabled = rtxtGenbun.SelectionLength > 0;
            subMenuCut.Enabled = rtxtGenbun.SelectionLength > 0 && !rtxtGenbun.ReadOnly;
            subMenuPaste.Enabled = !rtxtGenbun.ReadOnly && Clipboard.ContainsText();
            subMenuSelectAll.Enabled = rtxtGenbun.TextLength > 0;
            // Join needs a following paragraph. On the last paragraph GenLineNum equals the count,
            // so the item is off.
            subMenuJoin.Enabled = doc && !locked && clsTenyaku.GenLineNum < clsTenyaku.GenFileRec.Count;
            // Both join and split stay off while the reading shows the retranslation placeholder.
            subMenuSplit.Enabled = doc && !locked;
            subMenuWebSearch.Enabled = rtxtGenbun.SelectionLength > 0;
        }

        private void contextMenuStrip2_Opened(object sender, EventArgs e)
        {
            MyRichTextBox box = ContextBox2();
            bool wak = box == rtxtWakati;
            // Undo and redo appear only in the reading box's menu, although they act on the shared
            // history.
            SubMenuUndo2.Enabled = wak && undoData.CanUndo;
            SubMenuRedo2.Enabled = wak && undoData.CanRedo;
            SubMenuCopy2.Enabled = box != null && box.SelectionLength > 0;
            // wak is tested first, so box is non-null by the time ReadOnly is read.
            SubMenuCut2.Enabled = wak && !box.ReadOnly && box.SelectionLength > 0;
            SubMenuPaste2.Enabled = wak && !box.ReadOnly && Clipboard.ContainsText();
            SubMenuSelectAll2.Enabled = box != null && box.TextLength > 0;
        }

        private void menuEdit_DropDownOpened(object sender, EventArgs e)
        {
            MyRichTextBox box = ActiveBox();
            bool doc = clsTenyaku.ProcessMode == TPMode.Danraku;
            // Enabled states are worked out when the menu opens, from whichever box has focus at
            // that moment.
            menuCopy.Enabled = box != null && box.SelectionLength > 0;
            menuCut.Enabled = box != null && box.SelectionLength > 0 && !box.ReadOnly;
            menuPaste.Enabled = box != null && !box.ReadOnly && Clipboard.ContainsText();
            menuSelectAll.Enabled = box != null && box.TextLength > 0;
            menuGenSearch.Enabled = doc;
            menuWakSearch.Enabled = doc;
        }

        // ファイル
        private void menuGenbun_Click(object sender, EventArgs e)
        {
            // Automatic detection is restored for the plain Open command, whatever an earlier
            // encoding choice set.
            GenFileEncoding = TGenEncoding.AutoDetect;
            OpenGenFile(string.Empty, 1);
        }

        private void menuGenbunEncode_Click(object sender, EventArgs e)
        {
            // The chosen encoding applies to this open only. The finally restores detection even
            // if the open is cancelled or fails.
            if (sender == menuGenbunUTF) GenFileEncoding = TGenEncoding.UTF8;
            else if (sender == menuGenbunSJIS) GenFileEncoding = TGenEncoding.SJIS;
            else if (sender == menuGenbunJIS) GenFileEncoding = TGenEncoding.JIS;
            else if (sender == menuGenbunEUC) GenFileEncoding = TGenEncoding.EUC;
            try
            {
                OpenGenFile(string.Empty, 1);
            }
            finally
            {
                GenFileEncoding = TGenEncoding.AutoDetect;
            }
        }

        private void menuWakati_Click(object sender, EventArgs e)
        {
            // Opens with the .best filter (index 3).
            OpenGenFile(string.Empty, 3);
        }

        private void menuClose_Click(object sender, EventArgs e)
        {
            btnClose_Click(sender, e);
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            btnExit_Click(sender, e);
        }

        // 編集
        private void menuUndo_Click(object sender, EventArgs e)
        {
            GoUndo();
        }

        private void menuRedo_Click(object sender, EventArgs e)
        {
            GoRedo();
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            ActiveBox()?.Copy();
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            BoxPaste(ActiveBox());
        }

        private void menuCut_Click(object sender, EventArgs e)
        {
            BoxCut(ActiveBox());
        }

        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            BoxSelectAll(ActiveBox());
        }

        private void menuGenSearch_Click(object sender, EventArgs e)
        {
            ShowSearch(false);
        }

        private void menuWakSearch_Click(object sender, EventArgs e)
        {
            ShowSearch(true);
        }

        private void menuMokuroku_Click(object sender, EventArgs e)
        {
            if (!Program.isMokurokuShow)
            {
                mokurokuForm = new MokurokuForm();
                mokurokuForm.Show(this);
            }
            else
            {
                mokurokuForm.Focus();
            }
        }

        // 点訳
        private void menuTest_Click(object sender, EventArgs e)
        {
            btnTest_Click(sender, e);
        }

        private void menuReTrans_Click(object sender, EventArgs e)
        {
            btnReTrans_Click(sender, e);
        }

        private void menuDanBack_Click(object sender, EventArgs e)
        {
            btnDanBack_Click(sender, e);
        }

        private void menuDanNext_Click(object sender, EventArgs e)
        {
            btnDanNext_Click(sender, e);
        }

        private void menuDanBegin_Click(object sender, EventArgs e)
        {
            btnDanBegin_Click(sender, e);
        }

        private void menuDanEnd_Click(object sender, EventArgs e)
        {
            btnDanEnd_Click(sender, e);
        }

        private void menuDanJump_Click(object sender, EventArgs e)
        {
            btnDanJump_Click(sender, e);
        }

        private void menuSiori_Click(object sender, EventArgs e)
        {
            // The bookmark is just the current paragraph number; setting it again replaces the old
            // one.
            SioriLineNum = clsTenyaku.GenLineNum;
        }

        private void menuSioriJump_Click(object sender, EventArgs e)
        {
            // 0 means no bookmark, and a number beyond GenFileRec.Count is refused as well.
            if (SioriLineNum < 1 || SioriLineNum > clsTenyaku.GenFileRec.Count)
            {
                clsTenyaku.OtenMessage(this, "しおりが設定されていません。", 6);
                return;
            }
            // JumpDan still ignores the jump while navigation is locked for retranslation.
            JumpDan(SioriLineNum);
        }

        private void menuMarkInput_Click(object sender, EventArgs e)
        {
            btnMarkInput1_Click(sender, e);
        }

        // 辞書
        private void menuDicMainte_Click(object sender, EventArgs e)
        {
            // The dictionary window is opened once and focused when it is already open.
            if (!Program.isDicShow)
            {
                dictForm = new DictionaryForm();
                dictForm.Show(this);
            }
            else
            {
                dictForm.Focus();
            }
        }

        // 原文のコンテキストメニュー
        private void SubMenuUndo_Click(object sender, EventArgs e)
        {
            GoUndo();
        }

        private void SubMenuRedo_Click(object sender, EventArgs e)
        {
            GoRedo();
        }

        private void subMenuCopy_Click(object sender, EventArgs e)
        {
            // Copy works even while the box is read-only.
            rtxtGenbun.Copy();
        }

        private void subMenuCut_Click(object sender, EventArgs e)
        {
            BoxCut(rtxtGenbun);
        }

        private void subMenuPaste_Click(object sender, EventArgs e)
        {
            BoxPaste(rtxtGenbun);
        }

        private void subMenuSelectAll_Click(object sender, EventArgs e)
        {
            BoxSelectAll(rtxtGenbun);
        }

        // 分かち書き・点字のコンテキストメニュー
        private void SubMenuUndo2_Click(object sender, EventArgs e)
        {
            GoUndo();
        }

        private void SubMenuRedo2_Click(object sender, EventArgs e)
        {
            GoRedo();
        }

        private void SubMenuCopy2_Click(object sender, EventArgs e)
        {
            ContextBox2()?.Copy();
        }

        private void SubMenuCut2_Click(object sender, EventArgs e)
        {
            BoxCut(ContextBox2());
        }

        private void SubMenuPaste2_Click(object sender, EventArgs e)
        {
            BoxPaste(ContextBox2());
        }

        private void SubMenuSelectAll2_Click(object sender, EventArgs e)
        {
            BoxSelectAll(ContextBox2());
        }

        #endregion
    }
}
