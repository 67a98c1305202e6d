/*
 * Backs the main window of a tool that turns text into braille, with three rich text boxes: the
 * original text (rtxtGenbun), the segmented text (rtxtWakati) and the braille (rtxtTenji). Public
 * wrapper properties let other code read and write these boxes, the progress bar and the labels;
 * the text wrappers swap clsTenyaku.Lf and clsTenyaku.Cr so callers work with Cr-separated text.
 * The helper methods read the paragraph state held in clsTenyaku (GenLineNum, GenFileRec,
 * WakFileRec, GenFileRtf, ProcessMode) to enable buttons and menus, set colours and fonts, and
 * colour the original text one character at a time. PanelButton2Enable calls SetTxtBackColor and
 * then DanButtonEnable last, so the paragraph-position rules decide the final state of the
 * navigation buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Win32 import: a window handle stops drawing of that window, and IntPtr.Zero lets it draw
        /// again.
        /// </summary>
        [DllImport("user32")]
        private static extern long LockWindowUpdate(IntPtr Handle);

        public TGenEncoding GenFileEncoding;
        private bool UndoRedoFlg;
        private bool UndoNotAdd;
        private bool SearchFlag = false;
        private int MenuFileCount = 0;
        private int StartGenPos;
        private int LengthGenPos;
        private int StartWakPos;
        private int LengthWakPos;
        private int StartTenPos;
        private int LengthTenPos;
        private int DanSplitPos;
        /// <summary>
        /// The box holds clsTenyaku.Lf line breaks, and callers see clsTenyaku.Cr ones. For
        /// example, a value "a" + Cr + "b" is stored as "a" + Lf + "b" and is read back as "a" + Cr
        /// + "b".
        /// </summary>
        public string rtxtGenbun_Text
        {
            get { return rtxtGenbun.Text.Replace(clsTenyaku.Lf, clsTenyaku.Cr); }
            set { rtxtGenbun.Text = value.Replace(clsTenyaku.Cr, clsTenyaku.Lf); }
        }

        public string rtxtGenbun_Rtf
        {
            get { return rtxtGenbun.Rtf; }
            set { rtxtGenbun.Rtf = value; }
        }

        public int rtxtGenbun_SelStart
        {
            get { return rtxtGenbun.SelectionStart; }
            set { rtxtGenbun.SelectionStart = value; }
        }

        public int rtxtGenbun_SelLength
        {
            get { return rtxtGenbun.SelectionLength; }
            set { rtxtGenbun.SelectionLength = value; }
        }

        /// <summary>
        /// The setter ignores the value it is given and always calls Focus(), so assigning false
        /// still moves focus here. The getter reports whether the box has focus right now.
        /// </summary>
        public bool rtxtGenbun_SetFocus
        {
            get { return rtxtGenbun.Focused; }
            set { rtxtGenbun.Focus(); }
        }

        /// <summary>
        /// Uses the same Lf/Cr conversion as rtxtGenbun_Text.
        /// </summary>
        public string rtxtWakati_Text
        {
            get { return rtxtWakati.Text.Replace(clsTenyaku.Lf, clsTenyaku.Cr); }
            set { rtxtWakati.Text = value.Replace(clsTenyaku.Cr, clsTenyaku.Lf); }
        }

        public int rtxtWakati_SelStart
        {
            get { return rtxtWakati.SelectionStart; }
            set { rtxtWakati.SelectionStart = value; }
        }

        public int rtxtWakati_SelLength
        {
            get { return rtxtWakati.SelectionLength; }
            set { rtxtWakati.SelectionLength = value; }
        }

        public bool rtxtWakati_SetFocus
        {
            get { return rtxtWakati.Focused; }
            set { rtxtWakati.Focus(); }
        }

        /// <summary>
        /// Uses the same Lf/Cr conversion as rtxtGenbun_Text.
        /// </summary>
        public string rtxtTenji_Text
        {
            get { return rtxtTenji.Text.Replace(clsTenyaku.Lf, clsTenyaku.Cr); }
            set { rtxtTenji.Text = value.Replace(clsTenyaku.Cr, clsTenyaku.Lf); }
        }

        public int rtxtTenji_SelStart
        {
            get { return rtxtTenji.SelectionStart; }
            set { rtxtTenji.SelectionStart = value; }
        }

        public int rtxtTenji_SelLength
        {
            get { return rtxtTenji.SelectionLength; }
            set { rtxtTenji.SelectionLength = value; }
        }

        public Font rtxtTenji_Font
        {
            get { return rtxtTenji.Font; }
            set { rtxtTenji.Font = value; }
        }

        public bool prgProcStatus_Visible
        {
            get { return prgProcStatus.Visible; }
            set { prgProcStatus.Visible = value; }
        }

        public int prgProcStatus_Value
        {
            get { return prgProcStatus.Value; }
            set { prgProcStatus.Value = value; }
        }

        /// <summary>
        /// The setter adds a fixed prefix, so the getter returns the prefixed label and not the
        /// value last assigned. Writing back a value that was read adds the prefix a second time.
        /// </summary>
        public string stsLabelDanraku_Text
        {
            get { return stsLabel3.Text; }
            set { stsLabel3.Text = "段落 " + value; }
        }

        /// <summary>
        /// Adds a prefix like stsLabelDanraku_Text, so reading and then writing doubles the prefix.
        /// </summary>
        public string lblGenbun_Text
        {
            get { return lblGenbun.Text; }
            set { lblGenbun.Text = "原文(&G) " + value; }
        }

        /// <summary>
        /// Adds a prefix like stsLabelDanraku_Text, so reading and then writing doubles the prefix.
        /// </summary>
        public string lblWakati_Text
        {
            get { return lblWakati.Text; }
            set { lblWakati.Text = "分かち書き(&W) " + value; }
        }

        private int UndoGenSelStart;
        private int UndoWakSelStart;
        private int TabChangeIndex;

        /// <summary>
        /// 検索ウィンドウ
        /// </summary>
        private SearchForm searchForm;
        private DanJumpForm jumpForm;
        private MokurokuForm mokurokuForm;
        private DictionaryForm dictForm;
        private MarkInputForm markForm;

        private StatusStrip stsStrip;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblGenbun;
        private Label lblWakati;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuGenbun;
        private ToolStripMenuItem menuReSave;
        private ToolStripMenuItem menuPrint;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem menuSet;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuCopy;
        private ToolStripMenuItem menuPaste;
        private ToolStripMenuItem menuVersion;
        private ToolStripStatusLabel stsLabel1;
        private ToolStripStatusLabel stsLabel2;
        private ToolStripStatusLabel stsLabel3;
        private ToolStripStatusLabel stsTerminology1;
        private ToolStripStatusLabel stsTerminology2;
        private ToolStripStatusLabel stsTerminology3;
        private ToolStripStatusLabel stsTerminology4;
        private ToolStripStatusLabel stsTerminology5;
        private ToolStripStatusLabel stsTerminology6;
        private ProgressBar prgFile;
        private MyRichTextBox rtxtGenbun;
        private MyRichTextBox rtxtWakati;
        private MyRichTextBox rtxtTenji;
        private ToolStripMenuItem menuDicMainte;
        private ToolStripMenuItem menuCondition;
        private ToolStripMenuItem menuMokuroku;
        private ToolStripMenuItem menuSiori;
        private ToolStripMenuItem menuGenSearch;
        private ToolStripMenuItem menuWakSearch;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem subMenuList;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem subMenuCopy;
        private ToolStripMenuItem subMenuCut;
        private ToolStripMenuItem subMenuPaste;
        private ToolStripMenuItem subMenuSelectAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem subMenuJoin;
        private ToolStripMenuItem subMenuSplit;
        private Label label4;
        private ToolStripStatusLabel stsDicLarn;
        private Panel panel1;
        private Label label1;
        private ListBox lstBunsetu;
        private Panel panel2;
        private ProgressBar prgProcStatus;
        private Panel pnlButton2;
        private Button btnDanEnd;
        private Button btnDanBegin;
        private Button btnDanNext;
        private Button btnDanJump;
        private Button btnMarkInput2;
        private Button btnClose;
        private Button btnReTrans;
        private Button btnDanBack;
        private Panel pnlButton1;
        private Button btnOpen;
        private Button btnMarkInput1;
        private Button btnExit;
        private Button btnTest;
        private Button btnClear;
        private ToolStripMenuItem menuTenyaku;
        private ToolStripMenuItem menuDic;
        private ToolStripMenuItem menuSetting;
        private ToolStripMenuItem menuInitSetting;
        private ToolStripMenuItem menuHelpView;
        private ToolStripMenuItem menuUndo;
        private ToolStripMenuItem menuRedo;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuCut;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuSelectAll;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuTest;
        private ToolStripMenuItem menuReTrans;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem menuDanBack;
        private ToolStripMenuItem menuDanNext;
        private ToolStripMenuItem menuDanBegin;
        private ToolStripMenuItem menuDanEnd;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem menuSioriJump;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuMarkInput;
        private ToolStripMenuItem menuClose;
        private ToolStripMenuItem menuDanJump;
        private Button btnReSave;
        private Button btnSave;
        private ToolStripMenuItem menuSave;
        private Label lblLearn;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem SubMenuCopy2;
        private ToolStripMenuItem SubMenuCut2;
        private ToolStripMenuItem SubMenuPaste2;
        private ToolStripMenuItem SubMenuSelectAll2;
        private ToolStripMenuItem SubMenuUndo2;
        private ToolStripMenuItem SubMenuRedo2;
        private ToolStripSeparator SubMenuSeparator2;
        private ToolStripMenuItem SubMenuUndo;
        private ToolStripMenuItem SubMenuRedo;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem menuWakati;
        private TextBox txtPath;
        private ToolStripMenuItem menuTxtSave;
        private ToolStripStatusLabel stsLabel4;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem SubMenuTtb;
        private ToolStripMenuItem SubMenuGenbun;
        private ToolStripMenuItem SubMenuFolder;
        private ToolStripMenuItem SubMenuBes;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem subMenuWebSearch;
        private ToolStripMenuItem subMenuWebSearch1;
        private ToolStripMenuItem subMenuWebSearch2;
        private ToolStripMenuItem subMenuWebSearch3;
        private ToolStripMenuItem subMenuItai;
        private ToolStripMenuItem menuUpdate;
        private ToolStripMenuItem menuBesSave;
        private ToolStripMenuItem menuBesxSave;
        private ToolStripMenuItem menuBestSave;
        private Button btnBestSave;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem menuGenbunEncode;
        private ToolStripMenuItem menuGenbunUTF;
        private ToolStripMenuItem menuGenbunSJIS;
        private ToolStripMenuItem menuGenbunJIS;
        private ToolStripMenuItem menuGenbunEUC;
        private ToolStripMenuItem menuDicBackup;
        private ToolStripMenuItem menuDicSabunCreate;
        private ToolStripMenuItem menuDicSabunAdd;
        private ToolStripMenuItem menuDicBackupCreate;
        private ToolStripMenuItem menuDicBackupReload;
        private ToolStripMenuItem menuDicExport;
        private ToolStripMenuItem menuDicImport;
        private Label lblListClick;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem menuSupport;
        private ToolStripMenuItem menuOpinion;

        /// <summary>
        /// プログレスバーの設定
        /// </summary>
        /// <param name="min">最小</param>
        /// <param name="max">最大</param>
        public void Set_prgProcStatus(int min, int max)
        {
            // rtxtGenbunColor calls this with (0, TextLength) and then moves Value from 0 up to
            // TextLength - 1. With empty text, both bounds are 0.
            prgProcStatus.Minimum = min;
            prgProcStatus.Maximum = max;
        }

        /// <summary>
        /// 元に戻すボタン状態セット
        /// </summary>
        /// <param name="_undo">元に戻すボタン状態</param>
        /// <param name="_redo">やり直しボタン状態</param>
        public void menuUndoRedoEnable(bool _undo, bool _redo)
        {
            // Keeps the undo and redo entries of the main menu and of both context menus in step,
            // so one call updates all six items.
            menuUndo.Enabled = _undo;
            SubMenuUndo.Enabled = _undo;
            SubMenuUndo2.Enabled = _undo;
            menuRedo.Enabled = _redo;
            SubMenuRedo.Enabled = _redo;
            SubMenuRedo2.Enabled = _redo;
        }

        /// <summary>
        /// 文節改めリストボックスをだクリアする
        /// </summary>
        public void Clear_lstBunsetu()
        {
            this.lstBunsetu.Items.Clear();
        }

        /// <summary>
        /// 段落ジャンプウィンドウ内容をセットする
        /// </summary>
        public void SetJumpDan()
        {
            // The error paragraph list is sorted before the jump window, if it is shown, lists it
            // again, so the entries appear in ascending order.
            clsTenyaku.lstErrorDanraku.Sort();
            if (Program.isJumpShow) jumpForm.JumpDanShow();
        }

        /// <summary>
        /// 段落ボタン状態セット
        /// </summary>
        public void DanButtonEnable()
        {
            // GenLineNum is 1-based (GenFileRtf is indexed with GenLineNum - 1), so on the first
            // paragraph there is nothing to go back to.
            if (clsTenyaku.GenLineNum <= 1)
            {
                btnDanBack.Enabled = false;
                btnDanBegin.Enabled = false;
            }
            else
            {
                btnDanBack.Enabled = true;
                btnDanBegin.Enabled = true;
            }
            // On or past the last paragraph, the Next button turns into the save-result action and
            // End is switched off.
            if (clsTenyaku.GenLineNum >= clsTenyaku.GenFileRec.Count)
            {
                btnDanNext.Text = "点訳結果保存(&N)";
                btnDanEnd.Enabled = false;
            }
            else
            {
                btnDanNext.Text = "次の段落(&N)";
                // End is allowed only once enough paragraphs exist. For example, with 10 original
                // paragraphs, 10 segmented ones and paragraph 3 current, max(10, 3) = 10 >= 10, so
                // End is enabled; with 5 segmented, max(5, 3) = 5 < 10, so End is disabled.
                if (clsTenyaku.GenFileRec.Count <= Math.Max(clsTenyaku.WakFileRec.Count, clsTenyaku.GenLineNum))
                    btnDanEnd.Enabled = true;
                else
                    btnDanEnd.Enabled = false;
            }
        }

        public void SetTxtBackColor()
        {
            // The tinted backgrounds are used only when the WindowColor setting is on and Windows
            // high contrast is off. The tint shows the mode: Azure for Tikuji, LavenderBlush for
            // the other modes.
            if (clsTenyaku.WindowColor && !SystemInformation.HighContrast)
            {
                if (clsTenyaku.ProcessMode == TPMode.Tikuji)
                {
                    rtxtGenbun.BackColor = Color.Azure;
                    rtxtWakati.BackColor = Color.Azure;
                    rtxtTenji.BackColor = Color.Azure;
                }
                else
                {
                    rtxtGenbun.BackColor = Color.LavenderBlush;
                    rtxtWakati.BackColor = Color.LavenderBlush;
                    rtxtTenji.BackColor = Color.LavenderBlush;
                }
            }
            else
            {
                rtxtGenbun.BackColor = SystemColors.Window;
                rtxtWakati.BackColor = SystemColors.Window;
                rtxtTenji.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// 下段のボタン類の状態セット
        /// </summary>
        /// <param name="_enable">状態</param>
        /// <param name="_control">フォーカスコントロール(使用しない場合はnull)</param>
        /// <returns>前のフォーカスを持っていたコントロール</returns>
        public Control PanelButton2Enable(bool _enable, Control _control = null)
        {
            // Queued window messages are handled before any control is enabled again.
            if (_enable) Application.DoEvents();
            // In Tikuji mode the menu bar and both edit boxes are locked as well. SetTxtBackColor
            // runs again afterwards so the colours match the current mode.
            if (clsTenyaku.ProcessMode == TPMode.Tikuji)
            {
                this.menuStrip1.Enabled = _enable;
                rtxtGenbun.ReadOnly = !_enable;
                rtxtWakati.ReadOnly = !_enable;
                SetTxtBackColor();
            }
            Control _focus = null;
            // Every button in the lower panel gets the same Enabled state. The first one found to
            // have focus is kept so the caller can put focus back on it later.
            foreach (Control control in pnlButton2.Controls)
            {
                if (_focus == null)
                {
                    if (control.Focused)
                    {
                        _focus = control;
                    }
                }
                control.Enabled = _enable;
            }
            if (!rtxtWakati_SetFocus) btnMarkInput2.Enabled = false; //分かち書きにフォーカスがない場合は；ボタン使用不可
            if (_enable)
            {
                btnDanBack.Enabled = true;
                // The loop above has already set every button to _enable, so this test can only
                // turn Next on. It never turns it off.
                if (clsTenyaku.WakFileRec.Count >= (clsTenyaku.GenLineNum + 1))
                    btnDanNext.Enabled = true;
                //最終段落で改行マークが削除されていた場合は段落終了時にエラーが出るのを防ぐ
                if (clsTenyaku.GenFileRec.Count <= Math.Max(clsTenyaku.WakFileRec.Count, clsTenyaku.GenLineNum))
                {
                    btnDanEnd.Enabled = true;
                    menuDanEnd.Enabled = true;
                }
                else
                {
                    btnDanEnd.Enabled = false;
                    menuDanEnd.Enabled = false;
                }
                // The caller can choose which control gets focus once the buttons are usable
                // again.
                if (_control != null)
                {
                    _control.Focus();
                }

                // Runs last, so its rules override the back, begin and end states set above. On
                // paragraph 1, for example, back and begin end up disabled, and on the last
                // paragraph End is turned off.
                DanButtonEnable();
            }
            else
            {
                // While the panel is disabled, the braille box is emptied and focus moves to the
                // list box.
                rtxtTenji.Clear();
                lstBunsetu.Focus();
            }
            // Selecting all the text makes SelectionFont describe the whole box.
            rtxtWakati.SelectAll();
            // A selection of mixed fonts has no SelectionFont, so the box's own font stands in.
            Font fView = rtxtWakati.SelectionFont ?? rtxtWakati.Font;
            // When the segmented box shows one of the placeholder texts WantReTrans or BesEdit, it
            // becomes bold and read-only; otherwise it is plain and editable. This last assignment
            // of ReadOnly overrides the one made earlier for Tikuji mode.
            if (rtxtWakati_Text == WantReTrans || rtxtWakati_Text == BesEdit)
            {
                rtxtWakati.Font = new Font(fView, fView.Style | FontStyle.Bold);
                rtxtWakati.ReadOnly = true;
            }
            else
            {
                rtxtWakati.Font = new Font(fView, fView.Style & ~FontStyle.Bold);
                rtxtWakati.ReadOnly = false;
            }
            // Returns the button that had focus before the change, or null if none of them did.
            return _focus;
        }

        /// <summary>
        /// 原文/分かち書き入力可/不可に応じた状態セット
        /// </summary>
        /// <param name="_enable">状態</param>
        public void GenbunChangeControl(bool _enable)
        {
            // The whole text is selected so that SelectionFont can be read. If the text mixes
            // fonts it is null, and then the font, text and read-only change below are all
            // skipped.
            rtxtWakati.SelectAll();
            Font fView = rtxtWakati.SelectionFont;
            if (fView != null)
            {
                if (_enable)
                {
                    rtxtWakati.Font = new Font(fView, fView.Style & ~FontStyle.Bold);
                    rtxtWakati.ReadOnly = false;
                }
                else
                {
                    // The placeholder text is written before the font is changed, so the
                    // whole-control bold font also applies to the new text.
                    this.rtxtWakati_Text = WantReTrans;
                    rtxtWakati.Font = new Font(fView, fView.Style | FontStyle.Bold);
                    rtxtWakati.ReadOnly = true;
                }
            }
            // Removes the selection made by SelectAll so that typing does not replace the text.
            this.rtxtWakati_SelLength = 0;

            foreach (Control control in pnlButton2.Controls)
            {
                control.Enabled = _enable;
            }
            // Re-translate stays available in both states, because it is the way out of the locked
            // state.
            btnReTrans.Enabled = true;
            menuReTrans.Enabled = true;

            // The menu items that match the paragraph buttons follow the same state, so menu
            // shortcuts cannot get round the disabled buttons.
            menuClose.Enabled = _enable;
            menuSave.Enabled = _enable;
            menuDanBack.Enabled = _enable;
            menuDanNext.Enabled = _enable;
            menuDanBegin.Enabled = _enable;
            menuDanEnd.Enabled = _enable;
            menuDanJump.Enabled = _enable;
            menuSiori.Enabled = _enable;
            menuSioriJump.Enabled = _enable;
        }

        /// <summary>
        /// Colours the original text of the current paragraph one character at a time from
        /// clsTenyaku.GenTextColor, or in non-Tikuji modes reuses the RTF cached for that
        /// paragraph. It does nothing when original-text colouring is off or while UndoRedoFlg is
        /// set.
        /// </summary>
        public void rtxtGenbunColor()
        {
            if (!clsTenyaku.ClGenbun)
                return;

            if (UndoRedoFlg)
                return;

            int SelStart = 0;
            bool Focused = rtxtGenbun_SetFocus;
            // The caret position is saved, and focus is moved to the segmented box while the
            // selection is moved through the original text. Both are restored at the end.
            if (Focused)
            {
                SelStart = rtxtGenbun_SelStart;
                rtxtWakati.Focus();
            }

            // In Tikuji mode the configured font name and size are applied to the whole text
            // first, keeping the current style.
            if (clsTenyaku.ProcessMode == TPMode.Tikuji)
            {
                Font ToFont = rtxtGenbun.Font;
                Font NewFont = new Font(clsTenyaku.GenFontName, clsTenyaku.GenFontSize, ToFont.Style);
                rtxtGenbun.Font = NewFont;
                rtxtGenbun.SelectAll();
                rtxtGenbun.SelectionFont = NewFont;
                rtxtGenbun.SelectionLength = 0;
            }

            // GenSelection is false for exactly as long as the selection is being moved during
            // recolouring.
            GenSelection = false;

            // Recolours when in Tikuji mode or when the current paragraph has no cached RTF yet.
            // In Tikuji mode, || returns before GenFileRtf is read at all. The index is GenLineNum
            // - 1, so paragraph 1 uses slot 0.
            if (clsTenyaku.ProcessMode == TPMode.Tikuji || clsTenyaku.GenFileRtf[clsTenyaku.GenLineNum - 1] == "")
            {
                Set_prgProcStatus(0, rtxtGenbun.TextLength);
                prgProcStatus_Value = 0;
                prgProcStatus_Visible = true;

                // あまりに長い文章だと原文の色付け処理が終わらないため、
                // 色付け文字数(テキストの長さ)の上限を 10000 文字にしておく。
                for (int i = 0; i < rtxtGenbun.TextLength && i < 10000; i++)
                {
                    rtxtGenbun.SelectionStart = i;
                    rtxtGenbun.SelectionLength = 1;
                    // The setting is checked again for each character. If it becomes false during
                    // the loop, while DoEvents runs other handlers, the remaining characters get
                    // the default window text colour.
                    if (clsTenyaku.ClGenbun)
                        rtxtGenbun.SelectionColor = clsTenyaku.GenTextColor[i];
                    else
                        rtxtGenbun.SelectionColor = SystemColors.WindowText;
                    // The bar's maximum is TextLength and i stays below it, so Value is always in
                    // range. For text over 10000 characters the bar stops partway.
                    prgProcStatus_Value = i;
                    Application.DoEvents();
                }
                // The last character's selection is dropped, so no key overwrites it.
                rtxtGenbun.SelectionLength = 0;
                rtxtGenbun.Refresh();
                prgProcStatus_Value = 0;
                // Outside Tikuji mode the coloured RTF is cached for this paragraph, so a later
                // visit loads it instead of running the loop again.
                if (clsTenyaku.ProcessMode != TPMode.Tikuji)
                    clsTenyaku.GenFileRtf[clsTenyaku.GenLineNum - 1] = rtxtGenbun_Rtf;
            }
            else
            {
                // Loads the cached RTF, which brings back both the text and its colours in one
                // assignment.
                rtxtGenbun_Rtf = clsTenyaku.GenFileRtf[clsTenyaku.GenLineNum - 1];
            }

            GenSelection = true;
            // Focus and the caret go back to the original box only if it had focus on entry.
            if (Focused)
            {
                rtxtGenbun_SetFocus = Focused;
                rtxtGenbun_SelStart = SelStart;
            }
        }

        /// <summary>
        /// Focuses the segmented box, selects len characters starting at start and scrolls the
        /// selection into view.
        /// </summary>
        public void rtxtWakatiCursor(int start, int len)
        {
            rtxtWakati.Focus();
            rtxtWakati.SelectionStart = start;
            rtxtWakati.SelectionLength = len;
            rtxtWakati.ScrollToCaret();
        }
    }
}
