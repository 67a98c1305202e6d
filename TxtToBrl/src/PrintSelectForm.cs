/*
 * Turns the selected text into printed lists: a six-dot image list, braille with its spaced-word
 * reading beneath, original and spaced-word text side by side, the original alone, or the
 * spaced-word text alone. LoadData fills PrintFileRec, and for the side-by-side list also
 * PrintFileRec1. It reads them either from the open document's shared clsTenyaku buffers or from a
 * saved txt/best file. The preview and print buttons then build a PrintDocument whose page handler
 * calls one Print* method per page. Those methods resume from the page counters and carry-over
 * fields (printLine, danLine, heikiLine, nextGenbun, nextWakati, nextGenTextColor). For this to
 * work, the counters must be zeroed before each run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Drawing.Printing;
using ttblib;


namespace TxtToBrl
{
    public partial class PrintSelectForm : MyForm
    {
        /// <summary>
        /// Name shown in each page header. It is set from clsTenyaku.BESTFileName or GenFileName
        /// for the open document, or from the combo box text for a saved one.
        /// </summary>
        public string PrintFileName = string.Empty;
        /// <summary>
        /// Set for the side-by-side list to the chosen file's name with a .best extension, and used
        /// only for an existence check.
        /// </summary>
        public string PrintFileName1 = string.Empty;
        public string printFile = string.Empty;
        /// <summary>
        /// Main lines to print, one per paragraph or braille line. Which lines it holds depends on
        /// PrintType: braille codes, spaced-word records, or original text.
        /// </summary>
        public List<string> PrintFileRec;
        /// <summary>
        /// Second column of the side-by-side list (PrintType 3): spaced-word records that pair,
        /// index for index, with the original lines in PrintFileRec.
        /// </summary>
        public List<string> PrintFileRec1;
        public List<string> PrintFileRtf;
        /// <summary>
        /// Selected list type, from 1 to 5, set by rdoList_CheckedChanged. It decides which loader
        /// branch runs in LoadData and which Print* method each page calls.
        /// </summary>
        public int PrintType;
        /// <summary>
        /// Braille page count, filled only for the six-dot list. For the open document it is
        /// computed from WakToTenji's last page; for a saved file ReadBesFile fills it.
        /// </summary>
        public int PrintPages;
        /// <summary>
        /// Page being drawn. pdoc_PrintPage increments it first, so the first page is 1. It feeds
        /// the header parity, the footer, the braille page number in the bilingual list and the
        /// next-page button limit.
        /// </summary>
        private int printPage;
        /// <summary>
        /// Running count of printed lines. PrintTenji uses it as the index of the first record on
        /// the next page; the other lists only add wrapped-line counts to it.
        /// </summary>
        private int printLine;
        /// <summary>
        /// Paragraph cursor for the original, side-by-side and spaced-word lists, and the number
        /// printed in front of each paragraph (danLine + 1). In the bilingual list it only counts
        /// paragraphs for numbering.
        /// </summary>
        private int danLine;
        /// <summary>
        /// Index into the three parallel Print*Rec lists used by the bilingual list, kept across
        /// pages.
        /// </summary>
        private int heikiLine;
        /// <summary>
        /// Three parallel lists built by PrintWakToTenji: a braille code line, the matching
        /// spaced-word line, and the paragraph number for that entry (0 for continuation lines and
        /// page-break entries).
        /// </summary>
        List<string> PrintTenjiRec = new List<string>();
        List<string> PrintWakatiRec = new List<string>();
        List<int> PrintDanNumRec = new List<int>();
        /// <summary>
        /// Ruby groups seen in the current line. The callers reset it to -1 before each
        /// GetGenTextColor call, and GetGenTextColor stops colouring after too many groups.
        /// </summary>
        int PrintRubyCount;
        /// <summary>
        /// Margins of the current page. X and Y are the left and top margins; Width and Height are
        /// overwritten with the right and bottom margins by pdoc_PrintPage.
        /// </summary>
        System.Drawing.Rectangle MarginRect;

        /// <summary>
        /// Delegate types for the two local anonymous methods in PrintHeiki: one draws the braille
        /// page-number line, one converts a code line into drawable characters.
        /// </summary>
        private delegate void PrintHeiki_PageChange();
        private delegate void PrintHeiki_WakToTenji(string src, ref string str);

        public PrintSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the record lists, applies the optional window colours, and hides the preview
        /// panel. It then picks a default list type and source document and fills the file combo
        /// box from the recent-file history.
        /// </summary>
        private void PrintSelectForm_Load(object sender, EventArgs e)
        {
            SetCenterForm();

            PrintFileRec = new List<string>();
            PrintFileRec1 = new List<string>();
            PrintFileRtf = new List<string>();

            // When the shared WindowColor setting is on, the form and its two group boxes use a
            // pale colour scheme instead of the system colours.
            if (clsTenyaku.WindowColor == true)
            {
                this.BackColor = System.Drawing.Color.Ivory;
                this.grpList.BackColor = System.Drawing.Color.Honeydew;
                this.grpPrint.BackColor = System.Drawing.Color.Honeydew;
                this.rtxtNote.BackColor = System.Drawing.Color.Honeydew;
            }

            PreviewVisible(false, null);
            // Checking this button raises rdoList_CheckedChanged, which sets PrintType to 3, so
            // the side-by-side list is the default until the user picks another.
            this.rdoList3.Checked = true;

            this.rdoPrint1.Checked = true;
            // In editor mode the "current document" option needs both the original buffer and the
            // spaced-word text box to be non-empty. Otherwise only a saved file can be printed.
            if (clsTenyaku.ProcessMode == ProcessMode.Editor)
            {
                // Editor mode with nothing translated yet: the open-document option is disabled
                // and the saved-document option is selected instead.
                if (clsTenyaku.GenBuffer == "" || Program.mainForm.rtxtWakati_Text == "")
                {
                    this.rdoPrint1.Enabled = false;
                    this.rdoPrint2.Checked = true;
                }
                else
                    this.rdoPrint1.Text = "テスト点訳した文書を印刷";
            }
            else
            {
                // Outside editor mode the open document is always offered and selected.
                this.rdoPrint1.Enabled = true;
                this.rdoPrint1.Checked = true;
            }

            // The combo box receives each history entry in order, so the most recent files appear
            // as clsTenyaku.lstFileHistory orders them.
            for (int i = 0; i < clsTenyaku.lstFileHistory.Count; i++)
            {
                string fileName = clsTenyaku.lstFileHistory[i];
                cmbFile.Items.Add(fileName);
            }
        }

        /// <summary>
        /// All five list radio buttons share this handler. It runs for both the button losing its
        /// check and the one gaining it, but only the checked one changes PrintType and the sample
        /// picture.
        /// </summary>
        private void rdoList_CheckedChanged(object sender, EventArgs e)
        {
            // Any change of list type hides the preview, because the preview on screen was
            // rendered for the previous type.
            PreviewVisible(false, null);

            RadioButton rdo = (RadioButton)sender;
            // Acts only for the newly checked button; the button being unchecked leaves PrintType
            // alone.
            if (rdo.Checked == true)
            {
                if ("rdoList1" == rdo.Name)
                {
                    PrintType = 1;
                    this.pictureBox1.Image = Properties.Resources._6ten;
                }
                else if ("rdoList2" == rdo.Name)
                {
                    PrintType = 2;
                    pictureBox1.Image = Properties.Resources.Heiki;
                }
                else if ("rdoList3" == rdo.Name)
                {
                    PrintType = 3;
                    pictureBox1.Image = Properties.Resources.Taihi;
                }
                else if ("rdoList4" == rdo.Name)
                {
                    PrintType = 4;
                    pictureBox1.Image = Properties.Resources.Genbun;
                }
                else if ("rdoList5" == rdo.Name)
                {
                    PrintType = 5;
                    pictureBox1.Image = Properties.Resources.Wakati;
                }
            }
        }

        /// <summary>
        /// Lets the user pick a saved document and puts its full path into the combo box text,
        /// which LoadData reads as PrintFileName. Cancelling leaves the combo text unchanged.
        /// </summary>
        private void btnFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofldFile = new OpenFileDialog();

            ofldFile.FileName = clsTenyaku.TxtFileName;
            ofldFile.InitialDirectory = clsTenyaku.GenFileDirec;
            // Four filter entries, indexed from 1: txt, txt and best, best, all files.
            ofldFile.Filter = "TXTファイル(*.txt)|*.txt|TXTファイル(*.txt);BESTファイル(*.best)|*.txt;*.best" + "|BESTファイル(*.best)|*.best" + "|すべてのファイル(*.*)|*.*";
            // All files is the default. The braille, bilingual, side-by-side and spaced-word lists
            // preselect best only (index 3); the original-text list preselects txt and best (index
            // 2).
            ofldFile.FilterIndex = 4;
            if (PrintType == 1 || PrintType == 2 || PrintType == 3 || PrintType == 5)
                ofldFile.FilterIndex = 3;
            else if (PrintType == 4)
                ofldFile.FilterIndex = 2;

            ofldFile.Title = "印刷するファイルを選択してください";
            ofldFile.RestoreDirectory = true;
            ofldFile.CheckFileExists = true;
            ofldFile.CheckPathExists = true;

            // The dialog checks that the file and path exist, but the extension is checked again
            // later in LoadData, since "all files" is still selectable.
            if (ofldFile.ShowDialog() == DialogResult.OK)
                cmbFile.Text = ofldFile.FileName;
        }

        /// <summary>
        /// テスト点訳（Editor）の画面の原文と分かち書きから GenFileRec・GenFileRtf・WakFileRec を作る。
        /// act は「印刷」か「保存」で、エラーのときの文に入る。
        /// </summary>
        public static bool EditorToFileRec(IWin32Window owner, string act)
        {
            // The spaced-word text is read first only to look for the error markers. A paragraph
            // marked too long or untranslatable stops the whole action before any shared buffer is
            // rebuilt.
            clsTenyaku.WakBuffer = Program.mainForm.rtxtWakati_Text;
            if (clsTenyaku.InIndexOf(clsTenyaku.WakBuffer, "長すぎる") >= 0 || clsTenyaku.InIndexOf(clsTenyaku.WakBuffer, "点訳不能") >= 0)
            {
                clsTenyaku.OtenMessage(owner, "E059 分かち書きにエラーがあるので、" + act + "できません。", 2, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Carriage returns become line feeds so that GetItem can split both buffers on Lf.
            clsTenyaku.GenBuffer = Program.mainForm.rtxtGenbun_Text.Replace(clsTenyaku.Cr, clsTenyaku.Lf);
            if (clsTenyaku.GenBuffer == "")
            {
                // The message wording depends on act: for printing it asks the user to start
                // printing, otherwise to save.
                clsTenyaku.OtenMessage(owner, "E036 画面に原文等が表示されるまで、前の段落 に移動してから" + act + (act == "印刷" ? "を開始して" : "して") + "ください。", 2, MessageBoxDefaultButton.Button1);
                return false;
            }
            clsTenyaku.WakBuffer = Program.mainForm.rtxtWakati_Text.Replace(clsTenyaku.Cr, clsTenyaku.Lf);
            if (clsTenyaku.WakBuffer == "")
            {
                clsTenyaku.OtenMessage(owner, "E037 保存すべき分かち書きデータがありません。", 2, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Any of the three translation error flags blocks the build, whatever act says.
            if (clsTenyaku.GGError || clsTenyaku.DTError || clsTenyaku.TTError)
            {
                clsTenyaku.OtenMessage(owner, "E038 点訳エラーがあるので、保存できません。", 2, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The four shared record lists are cleared before refilling, so a failed check above
            // leaves the previous contents untouched, while a successful run replaces them
            // completely.
            clsTenyaku.GenFileRec.Clear();
            clsTenyaku.GenFileRtf.Clear();
            clsTenyaku.WakFileRec.Clear();
            clsTenyaku.WakbFileRec.Clear();
            // Three read cursors advance in step: p1 over GenBuffer, p2 over GenTextString and w2
            // over WakBuffer. Each GetItem call moves its cursor past one Lf-terminated line.
            int p1 = 0;
            int p2 = 0;
            int w2 = 0;
            // One iteration per paragraph, using GenCrCount as the paragraph count. Each original
            // line is added to GenFileRec with an empty RTF entry, and the matching spaced-word
            // line to WakFileRec.
            for (int i = 0; i < clsTenyaku.GenCrCount; i++)
            {
                string src = clsTenyaku.GetItem(clsTenyaku.GenBuffer, ref p1, clsTenyaku.Lf);
                clsTenyaku.MigiyoseGet(src);
                clsTenyaku.GenFileRec.Add(src);
                clsTenyaku.GenFileRtf.Add("");
                // start and start1 keep each line's starting offset in GenTextString and
                // WakBuffer, so segment positions below can be made relative to the line.
                int start = p2;
                clsTenyaku.GetItem(clsTenyaku.GenTextString, ref p2, clsTenyaku.Lf);
                int start1 = w2;
                string wStr = clsTenyaku.GetItem(clsTenyaku.WakBuffer, ref w2, clsTenyaku.Lf);
                clsTenyaku.MigiyoseSet(ref wStr);
                string pStr = "";
                // Every entry of WakatiBunsetu is checked. A segment belongs to this line when its
                // spaced-word position lies between start1 and the cursor after the line was read,
                // and its reading is not a bare line feed.
                for (int j = 0; j < clsTenyaku.BunsetuCount; j++)
                {
                    int xStr = clsTenyaku.WakatiBunsetu[j].WakatiPos;
                    if (xStr >= start1 && xStr < w2 && clsTenyaku.WakatiBunsetu[j].Yomi != clsTenyaku.Lf)
                    {
                        int x;
                        // A segment whose reading contains a line feed gets original offset 0;
                        // otherwise its offset is GenbunPos minus the line start.
                        if (clsTenyaku.InIndexOf(clsTenyaku.WakatiBunsetu[j].Yomi, clsTenyaku.Lf) >= 0)
                            x = 0;
                        else
                            x = clsTenyaku.WakatiBunsetu[j].GenbunPos - start;
                        // Appends one position pair. Example: a line starting at 10 in
                        // GenTextString and 8 in WakBuffer, with a segment at GenbunPos 13 and
                        // WakatiPos 11, appends HanSpace1 + "3" + HanSpace1 + "3".
                        pStr += clsTenyaku.HanSpace1 + x.ToString() + clsTenyaku.HanSpace1 + (xStr - start1).ToString();
                    }
                }
                // Lines without any matching segment are stored bare. Otherwise the spaced-word
                // text and the position pairs are separated by a tab, which the printers later
                // split off at the first tab.
                if (pStr == "")
                    clsTenyaku.WakFileRec.Add(wStr);
                else
                    clsTenyaku.WakFileRec.Add(wStr + clsTenyaku.Tab + pStr);
            }
            return true;
        }

        /// <summary>
        /// Fills PrintFileRec (and PrintFileRec1 for type 3) for the chosen list type and source,
        /// showing a message and returning false on the first failure. It returns true only when
        /// something printable was loaded.
        /// </summary>
        private bool LoadData()
        {
            // Receives the last braille page number from WakToTenji in the six-dot branch.
            int Page = 0;

            PrintFileRec.Clear();
            PrintFileRec1.Clear();
            PrintFileRtf.Clear();

            // Open-document source: data comes from the shared clsTenyaku records. Saved-file
            // source: data comes from reading cmbFile.Text.
            if (rdoPrint1.Checked == true)
            {
                if (clsTenyaku.ProcessMode == ProcessMode.Editor)
                {
                    // In editor mode the records are rebuilt from the screen first. A failure
                    // there has already shown its own message.
                    if (!EditorToFileRec(this, "印刷")) return false;

                    // Editor text has no saved layout of its own, so paging, headroom, style and
                    // line geometry are reset to fixed values and the defaults (the D* fields)
                    // before printing.
                    clsTenyaku.MinHeadSpace = 2;
                    clsTenyaku.Style = TStyle.その他;
                    clsTenyaku.Paging = 1;
                    clsTenyaku.TopPage = 1;
                    clsTenyaku.PageBias = 5;
                    clsTenyaku.GenFileType = clsTenyaku.DGenFileType;
                    clsTenyaku.TenjiFileType = clsTenyaku.DTenjiFileType;
                    clsTenyaku.LineChrs = clsTenyaku.DLineChrs;
                    clsTenyaku.PageLines = clsTenyaku.DPageLines;
                }

                // The layout used while drawing is copied into the P* print settings, so later
                // reads during drawing see the values fixed here.
                clsTenyaku.PMinHeadSpace = clsTenyaku.MinHeadSpace;
                clsTenyaku.PPaging = clsTenyaku.Paging;
                clsTenyaku.PTopPage = clsTenyaku.TopPage;
                clsTenyaku.PPageBias = clsTenyaku.PageBias;
                clsTenyaku.PTenjiFileType = clsTenyaku.TenjiFileType;
                clsTenyaku.PLineChrs = clsTenyaku.LineChrs;
                clsTenyaku.PPageLines = clsTenyaku.PageLines;
                if (PrintType == 1)
                {
                    PrintFileName = clsTenyaku.BESTFileName;
                    // The braille list translates the whole text first. Any paragraph left in
                    // lstErrorDanraku aborts printing; the message names the first bad paragraph
                    // and the count.
                    clsTenyaku.WakToTenji(ref Page);
                    if (clsTenyaku.lstErrorDanraku.Count > 0)
                    {
                        clsTenyaku.OtenMessage(this, "E060 第" + Convert.ToString(clsTenyaku.lstErrorDanraku[0]) + "段落など " + Convert.ToString(clsTenyaku.lstErrorDanraku.Count) + "の段落にエラーがあるので、印刷できません。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    clsTenyaku.CopyFileRec(ref PrintFileRec, clsTenyaku.TenjiFileRec);
                    // Pages are counted from TopPage. Example: TopPage 1 and a last page of 12
                    // gives PrintPages 12.
                    PrintPages = Page - clsTenyaku.TopPage + 1;
                }
                // The bilingual list needs braille per line, so the spaced-word records are copied
                // and then expanded by PrintWakToTenji into the three parallel lists.
                if (PrintType == 2)
                {
                    PrintFileName = clsTenyaku.BESTFileName;
                    clsTenyaku.CopyFileRec(ref PrintFileRec, clsTenyaku.WakFileRec);
                    PrintWakToTenji();
                }
                // Side-by-side list: the original lines go into the first column and the
                // spaced-word records into the second, index for index.
                if (PrintType == 3)
                {
                    PrintFileName = clsTenyaku.BESTFileName;
                    clsTenyaku.CopyFileRec(ref PrintFileRec, clsTenyaku.GenFileRec);
                    clsTenyaku.CopyFileRec(ref PrintFileRec1, clsTenyaku.WakFileRec);
                }
                if (PrintType == 4)
                {
                    PrintFileName = clsTenyaku.GenFileName;
                    clsTenyaku.CopyFileRec(ref PrintFileRec, clsTenyaku.GenFileRec);
                }
                if (PrintType == 5)
                {
                    PrintFileName = clsTenyaku.BESTFileName;
                    clsTenyaku.CopyFileRec(ref PrintFileRec, clsTenyaku.WakFileRec);
                }
            }
            else
            {
                // Saved-file source. Only the line width and lines per page are copied to the
                // print settings here; the other P* values keep whatever they held before.
                bool is_best;
                ttblib.FileInfo info = new ttblib.FileInfo();

                clsTenyaku.PLineChrs = clsTenyaku.LineChrs;
                clsTenyaku.PPageLines = clsTenyaku.PageLines;
                PrintFileName = cmbFile.Text;
                if (PrintFileName == string.Empty)
                {
                    clsTenyaku.OtenMessage(this, "E061 保存してある「文書名」が指定されていません。", 6, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // The combo text may be typed by hand, so existence is checked here rather than
                // relying on the file dialog.
                if (!File.Exists(PrintFileName))
                {
                    clsTenyaku.OtenMessage(this, "E041 " + PrintFileName + "は存在しません。", 2, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Only a .best extension (in any letter case) counts as a best file; every later
                // branch also decides by the extension, not by the content.
                if (Path.GetExtension(PrintFileName).ToLower() == ".best")
                    is_best = true;
                else
                    is_best = false;

                List<string> bFileRec = new List<string>();
                List<string> wbFileRec = new List<string>();
                List<string> rtfFileRec = new List<string>();
                // A best file is read once into three local lists: original records, spaced-word
                // records and RTF records. The type branches below then parse the list they need.
                // A negative result from BESTLoad aborts without a message here.
                if (is_best == true)
                {
                    string Title = string.Empty;
                    int ret = ttblib.Class1.BESTLoad(PrintFileName, false, ref Title, ref bFileRec, ref wbFileRec, ref rtfFileRec, ref info);
                    if (0 > ret)
                        return false;
                    // An empty title falls back to the file's name with a .best extension, but the
                    // title is not used further in this method.
                    if ("" == Title)
                        Title = Path.ChangeExtension(Path.GetFileName(PrintFileName), ".best");
                }

                // The six-dot list accepts only best files. It reads the braille lines and page
                // count straight from the file with ReadBesFile, instead of from the lists loaded
                // above.
                if (PrintType == 1)
                {
                    if (Path.GetExtension(PrintFileName).ToLower() == ".best")
                        clsTenyaku.PTenjiFileType = TDTenjiFileType.BEST;
                    else
                    {
                        clsTenyaku.OtenMessage(this, "E062 指定された文書ファイルは、BESTファイルではありません。" + clsTenyaku.CrLf + "点字リストを印刷するには、BESTを指定して下さい。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }

                    // ReadBesFile fills PrintFileRec and PrintPages; a false return aborts with no
                    // further message here.
                    if (!clsTenyaku.ReadBesFile(PrintFileName, ref PrintFileRec, ref PrintPages))
                        return false;
                }

                // Bilingual list from a saved file: the spaced-word records from the best file are
                // parsed and then turned into braille line by line, just as for the open document.
                if (PrintType == 2)
                {
                    if (Path.GetExtension(PrintFileName).ToLower() != ".best")
                    {
                        clsTenyaku.OtenMessage(this, "E068 指定された文書ファイルは、分かち書き(best)ファイルではありません。" + clsTenyaku.CrLf + "併記リストを印刷するには、分かち書きファイルを指定して下さい。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    if (!clsTenyaku.ReadWakBEST(wbFileRec, ref PrintFileRec))
                        return false;

                    PrintWakToTenji();
                }

                // Side-by-side list from a saved file needs a best file. Both columns come from
                // the same file: spaced-word records into PrintFileRec1, original records (plus
                // RTF) into PrintFileRec.
                if (PrintType == 3)
                {
                    if (Path.GetExtension(PrintFileName).ToLower() != ".best")
                    {
                        clsTenyaku.OtenMessage(this, "E066 指定された文書ファイルは、分かち書き(best)ではありません。" + clsTenyaku.CrLf + "対比リストを印刷するには、分かち書きファイルを指定して下さい。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }

                    // Because PrintFileName already ends in .best at this point, PrintFileName1
                    // names the same file, and the existence check repeats the one above.
                    PrintFileName1 = Path.ChangeExtension(PrintFileName, ".best");
                    if (!File.Exists(PrintFileName1))
                    {
                        clsTenyaku.OtenMessage(this, "E041 " + PrintFileName1 + "は存在しません。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }

                    if (!clsTenyaku.ReadWakBEST(wbFileRec, ref PrintFileRec1))
                        return false;

                    if (!clsTenyaku.ReadGenBEST(bFileRec, ref PrintFileRec, ref PrintFileRtf, clsTenyaku.CRMark.ToString()))
                        return false;
                }

                // The original-text list is the only one that accepts a plain txt file as well as
                // a best file.
                if (PrintType == 4)
                {
                    if (Path.GetExtension(PrintFileName).ToLower() != ".txt" && Path.GetExtension(PrintFileName).ToLower() != ".best")
                    {
                        clsTenyaku.OtenMessage(this, "E067 指定された文書ファイルは、原文(txt)ファイルでも分かち書き(best)でもありません。" + clsTenyaku.CrLf + "原文リストを印刷するには、原文ファイルまたは分かち書きファイルファイルを指定して下さい。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }

                    // A txt file is read from disk by ReadGenFile. A best file reuses the original
                    // records already loaded by BESTLoad. Both use CRMark to mark line ends.
                    if (Path.GetExtension(PrintFileName).ToLower() == ".txt")
                    {
                        if (!clsTenyaku.ReadGenFile(PrintFileName, ref PrintFileRec, ref PrintFileRtf, clsTenyaku.CRMark.ToString()))
                            return false;
                    }
                    else if (Path.GetExtension(PrintFileName).ToLower() == ".best")
                    {
                        if (!clsTenyaku.ReadGenBEST(bFileRec, ref PrintFileRec, ref PrintFileRtf, clsTenyaku.CRMark.ToString()))
                            return false;
                    }
                }

                // Spaced-word list: only the spaced-word records of a best file are needed.
                if (PrintType == 5)
                {
                    if (Path.GetExtension(PrintFileName).ToLower() != ".best")
                    {
                        clsTenyaku.OtenMessage(this, "E068 指定された文書ファイルは、分かち書き(best)ファイルではありません。" + clsTenyaku.CrLf + "分かち書きリストを印刷するには、分かち書きファイルを指定して下さい。", 2, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    if (!clsTenyaku.ReadWakBEST(wbFileRec, ref PrintFileRec))
                        return false;

                }
            }

            // Emptiness is judged on the list that drives drawing: PrintFileRec1 for the
            // side-by-side list, PrintFileRec for all others. Example: a side-by-side load with
            // originals but no spaced-word records is rejected.
            if ((PrintType != 3 && PrintFileRec.Count == 0) || (PrintType == 3 && PrintFileRec1.Count == 0))
            {
                clsTenyaku.OtenMessage(this, "K019 印刷すべきデータがありません（中身が空っぽ）。", 6, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the data, builds a document drawn by pdoc_PrintPage, and shows it in the embedded
        /// preview. Nothing is shown if loading fails.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (!LoadData())
                return;

            PrintDocument pdoc = new PrintDocument();
            // The preview draws directly, without the bitmap step used for real printing.
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);

            // The page handlers resume from these counters, so they must be zero before the
            // preview control asks for the first page.
            printPage = 0;
            printLine = 0;
            danLine = 0;
            heikiLine = 0;
            // Showing the preview panel with the new document is what makes the control render all
            // pages, running the page handler once per page.
            PreviewVisible(true, pdoc);
        }

        /// <summary>
        /// Same loading and counter reset as the preview, but pages go to a printer chosen in the
        /// print dialog, through the bitmap-based handler.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!LoadData())
                return;

            PrintDocument pdoc = new PrintDocument();
            // Printing goes through pdoc_PrintPageImage, which renders each page to a bitmap with
            // pdoc_PrintPage and then sends that image to the printer.
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPageImage);

            printPage = 0;
            printLine = 0;
            danLine = 0;
            heikiLine = 0;
            // The dialog starts from fresh default printer settings. Only on OK are the chosen
            // settings copied to the document and the print started; cancelling prints nothing.
            PrintDialog dlg = new PrintDialog();
            dlg.Document = pdoc;
            dlg.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pdoc.PrinterSettings = dlg.PrinterSettings;
                pdoc.Print();
            }
        }

        /// <summary>
        /// Draws one page: header, the body for the current PrintType, and the footer. The body
        /// method returns whether another page is needed; the counters it advances carry the
        /// position over to the next call.
        /// </summary>
        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Incremented before drawing, so the header parity, the footer and the bilingual page
            // number all see 1 on the first page.
            printPage++;

            // MarginRect keeps the left and top margins in X and Y, and gets the right and bottom
            // margins as Width and Height. Example: page width 850 with margin bounds at X 100 and
            // width 650 gives a right margin of 100.
            MarginRect = e.MarginBounds;
            MarginRect.Width = e.PageBounds.Width - e.MarginBounds.Width - e.MarginBounds.X;
            MarginRect.Height = e.PageBounds.Height - e.MarginBounds.Height - e.MarginBounds.Y;

            // Header and footer are placed in the full page bounds; the body is limited to the
            // margin bounds.
            PrintHeader(e.Graphics, e.PageBounds);
            // Each body method gets the margin bounds and decides for itself when the page is
            // full. An out-of-range PrintType draws no body and leaves HasMorePages at its
            // default.
            if (PrintType == 1)
                e.HasMorePages = PrintTenji(e.Graphics, e.MarginBounds);
            else if (PrintType == 2)
                e.HasMorePages = PrintHeiki(e.Graphics, e.MarginBounds);
            else if (PrintType == 3)
                e.HasMorePages = PrintTaihi(e.Graphics, e.MarginBounds);
            else if (PrintType == 4)
                e.HasMorePages = PrintGenbun(e.Graphics, e.MarginBounds);
            else if (PrintType == 5)
                e.HasMorePages = PrintWakati(e.Graphics, e.MarginBounds);
            PrintFooter(e.Graphics, e.PageBounds);
        }

        /// <summary>
        /// 印刷用。ページを 300dpi の画像に描いてから印刷する。Mono の CUPS 印刷では DrawString の位置が
        /// 1/100 インチでなくポイントとして扱われ、枠を指定した文字は描かれないので（プレビューは画像なので正しい）。
        /// </summary>
        private void pdoc_PrintPageImage(object sender, PrintPageEventArgs e)
        {
            // The bitmap is three times the page size in pixels. Example: a page of 850 by 1100
            // hundredths of an inch becomes a 2550 by 3300 bitmap.
            using (Bitmap bmp = new Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3))
            {
                // At 100 dpi one bitmap pixel equals one page unit before scaling. With the
                // threefold scale below, the same drawing code fills the large bitmap at 300
                // pixels per inch.
                bmp.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(3, 3);
                    // A new event-args object with the bitmap's Graphics is handed to the normal
                    // page handler, so both paths share one set of drawing code.
                    PrintPageEventArgs pe = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
                    pdoc_PrintPage(sender, pe);
                    // The body's answer about further pages is copied back to the real printer
                    // event, which otherwise would not see it.
                    e.HasMorePages = pe.HasMorePages;
                }
                // The finished bitmap is stretched over the page bounds, shrinking 300 dpi pixels
                // back to the page size.
                e.Graphics.DrawImage(bmp, e.PageBounds);
            }
        }

        /// <summary>
        /// Shows or hides the preview panel. When showing, it attaches the document and resets zoom
        /// and start page; hiding leaves the control's document in place.
        /// </summary>
        private void PreviewVisible(bool visible, PrintDocument pdoc)
        {
            if (visible)
            {
                this.pnlPrintView.Visible = visible;
                this.printPreviewControl1.Document = pdoc;
                // Mono の PrintPreviewControl は Document を替えても前のページを出し続けるので作り直させる
                this.printPreviewControl1.InvalidatePreview();
                // 0.6 is the starting zoom; the zoom buttons step it by 0.2 from here.
                this.printPreviewControl1.Zoom = 0.6;		//プレビューの縮尺率
                this.printPreviewControl1.StartPage = 0;		//開始ページ(最初)
            }
            else
            {
                this.pnlPrintView.Visible = visible;
            }
        }

        /// <summary>
        /// Expands PrintFileRec into the parallel braille, spaced-word and paragraph-number lists
        /// used by PrintHeiki. Each paragraph becomes one entry per braille line that TenjiTrans
        /// produces.
        /// </summary>
        private void PrintWakToTenji()
        {
            int page;

            // page is fixed at TopPage - 1 and is not changed inside the loop.
            page = clsTenyaku.TopPage - 1;

            PrintTenjiRec.Clear();
            PrintWakatiRec.Clear();
            PrintDanNumRec.Clear();
            for (int i = 0; i < PrintFileRec.Count; i++)
            {
                List<string> TenjiStringArray = new List<string>();
                List<string> WakatiStringArray = new List<string>();

                // Only the text before the first tab is translated; the position pairs that
                // EditorToFileRec appends after a tab are dropped.
                string SrcGen = PrintFileRec[i].Split(new char[] { '\t' })[0];
                // A paragraph with an error marker, or one that TenjiTrans rejects, still adds one
                // empty, numbered entry to each list. This keeps paragraph numbering aligned with
                // PrintFileRec.
                if (clsTenyaku.InIndexOf(SrcGen, "長すぎる") >= 0 || clsTenyaku.InIndexOf(SrcGen, "点訳不能") >= 0 || clsTenyaku.InIndexOf(SrcGen, clsTenyaku.ErrorMark) >= 0 || !clsTenyaku.TenjiTrans(SrcGen, clsTenyaku.LineChrs, true, false))
                {
                    PrintTenjiRec.Add("");
                    PrintWakatiRec.Add("");
                    PrintDanNumRec.Add(i + 1);
                    continue;
                }

                // Paragraphs that hold a page-change or paper-change marker add no text lines,
                // only the break entries below.
                if (clsTenyaku.InIndexOf(SrcGen, clsTenyaku.PageChangeString) < 0 && clsTenyaku.InIndexOf(SrcGen, clsTenyaku.PaperChangeString) < 0)
                {
                    // The braille and spaced-word lines are copied out of the shared BesString and
                    // WakString right after TenjiTrans, since both lists are refilled by the next
                    // paragraph's call.
                    TenjiStringArray = clsTenyaku.BesString.GetRange(0, clsTenyaku.BesString.Count);
                    WakatiStringArray = clsTenyaku.WakString.GetRange(0, clsTenyaku.WakString.Count);
                    // When translation yields no line at all, one line is made from the
                    // paragraph's full-width spaces. Example: a paragraph of two U+3000 characters
                    // gives two beA0 codes and two U+3000 characters.
                    if (TenjiStringArray.Count <= 0)
                    {
                        string lStr = string.Empty;
                        string nStr = string.Empty;
                        for (int j = 0; j < SrcGen.Length; j++)
                        {
                            if (SrcGen[j] == 0x3000)
                            {
                                lStr += clsTenyaku.beA0.ToString();
                                nStr += '\u3000'.ToString();
                            }
                        }
                        TenjiStringArray.Add(lStr);
                        WakatiStringArray.Add(nStr);
                    }

                    // Only a paragraph's first line carries its number (i + 1); the lines that
                    // follow get 0, so PrintHeiki does not print a number for them.
                    for (int j = 0; j < TenjiStringArray.Count; j++)
                    {
                        PrintTenjiRec.Add(TenjiStringArray[j]);
                        PrintWakatiRec.Add(WakatiStringArray[j]);
                        if (j == 0)
                            PrintDanNumRec.Add(i + 1);
                        else
                            PrintDanNumRec.Add(0);
                    }
                }

                if (clsTenyaku.InIndexOf(SrcGen, clsTenyaku.PaperChangeString) >= 0 && (((page - clsTenyaku.TopPage) % 2) == 0))
                {
                    PrintTenjiRec.Add(clsTenyaku.CL);
                    PrintWakatiRec.Add(clsTenyaku.CL);
                    PrintDanNumRec.Add(0);
                }
                // A page or paper change adds a CL entry to both text lists, numbered 0, in the
                // place of the paragraph's text.
                if (clsTenyaku.InIndexOf(SrcGen, clsTenyaku.PageChangeString) >= 0 || clsTenyaku.InIndexOf(SrcGen, clsTenyaku.PaperChangeString) >= 0)
                {
                    PrintTenjiRec.Add(clsTenyaku.CL);
                    PrintWakatiRec.Add(clsTenyaku.CL);
                    PrintDanNumRec.Add(0);
                }
            }
        }

        /// <summary>
        /// Draws the document's file name centred at the top of the page, shifted down by half the
        /// top margin.
        /// </summary>
        private void PrintHeader(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            System.Drawing.Font PHFont = new System.Drawing.Font("ＭＳ Ｐゴシック", 10);
            System.Drawing.StringFormat stringFormatHeader = new System.Drawing.StringFormat();
            string StrHeader = System.DateTime.Now.ToLongDateString();
            if ((printPage % 2) != 0)
                stringFormatHeader.Alignment = System.Drawing.StringAlignment.Far;
            else
                stringFormatHeader.Alignment = System.Drawing.StringAlignment.Near;
            stringFormatHeader.LineAlignment = System.Drawing.StringAlignment.Near;
            // The header text shown is the file name only, without its folder.
            StrHeader = Path.GetFileName(PrintFileName);
            stringFormatHeader.Alignment = System.Drawing.StringAlignment.Center;
            // pgSize is a copy, so moving its top down by half the top margin does not affect the
            // caller's rectangle. Example: a top margin of 100 puts the header 50 units below the
            // page edge.
            pgSize.Y += MarginRect.Y / 2;
            pg.DrawString(StrHeader, PHFont, System.Drawing.Brushes.Black, pgSize, stringFormatHeader);
        }

        /// <summary>
        /// Draws "- n -" with the current page number, centred at the bottom, lifted by half the
        /// bottom margin.
        /// </summary>
        private void PrintFooter(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            System.Drawing.Font PFFont = new System.Drawing.Font("ＭＳ Ｐゴシック", 10);
            System.Drawing.StringFormat stringFormatFooter = new System.Drawing.StringFormat();
            string StrFooter = string.Format("- {0} -", printPage);
            stringFormatFooter.Alignment = System.Drawing.StringAlignment.Center;
            stringFormatFooter.LineAlignment = System.Drawing.StringAlignment.Far;
            // Shrinking the height moves the bottom edge up, and with far line alignment the text
            // sits on that edge. Example: a bottom margin of 100 puts the footer 50 units above
            // the page bottom.
            pgSize.Height -= MarginRect.Height / 2;
            pg.DrawString(StrFooter, PFFont, System.Drawing.Brushes.Black, pgSize, stringFormatFooter);
        }

        /// <summary>
        /// Draws up to PPageLines braille code lines per page, starting at record printLine. Each
        /// line is converted from stored byte codes to characters and drawn one character at a
        /// time.
        /// </summary>
        private bool PrintTenji(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            int i;
            System.Drawing.Font TenjiFont = new System.Drawing.Font("ＭＳ Ｐゴシック", 16);
            bool HasMore = true;
            int Col = 0;
            int Row = 0;
            System.Drawing.Rectangle rect = pgSize;

            // Example: with PPageLines 22 and 30 records, page 1 draws records 0 to 21; page 2
            // draws 22 to 29, reaches the end and returns false.
            for (int Line = 0; Line < clsTenyaku.PPageLines; Line++)
            {
                if (printLine + Line >= PrintFileRec.Count)
                {
                    HasMore = false;
                    break;
                }
                string PrintString = string.Empty;
                string src = PrintFileRec[printLine + Line];
                // Each stored character is read as a single byte. A zero byte ends the line; 0xf0
                // becomes ZenSpace1; 0x0a and 0xf2 are dropped; 0xfe and 0x0d become line breaks.
                // Any other code is shifted and mapped through MakeWord.
                for (i = 0; i < src.Length; i++)
                {
                    byte sc = (byte)src[i];
                    if (sc == 0)
                    {
                        PrintString += '\n';
                        break;
                    }
                    else if (sc == 0xf0)
                        PrintString += clsTenyaku.ZenSpace1;
                    else if (sc == 0x0a || sc == 0xf2)
                        PrintString = PrintString + "";
                    else if (sc == 0xfe || sc == 0x0d)
                        PrintString += '\n';
                    else
                    {
                        char l = Convert.ToChar(clsTenyaku.MakeWord((byte)(sc - 0x60), 40));
                        PrintString += l.ToString();
                    }
                }
                // Characters are drawn one at a time, and the x position advances by each measured
                // width, so each glyph's place follows from the measured widths of those before
                // it.
                for (i = 0; i < PrintString.Length; i++)
                {
                    string Str = PrintString.Substring(i, 1);
                    pg.DrawString(Str, TenjiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    // A blank is measured as "⠿", so it advances the pen by the width of a drawn
                    // cell rather than by the blank's own measure.
                    if (Str == clsTenyaku.ZenSpace1)
                        Str = "⠿";
                    SizeF sz = pg.MeasureString(Str, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                    rect.X += sz.ToSize().Width;
                }
                float TenjiFonthi = TenjiFont.GetHeight(pg);
                // Row receives how many rows "⠿" occupies in the remaining area, and the next line
                // starts that many font heights lower.
                pg.MeasureString("⠿", TenjiFont, rect.Size, System.Drawing.StringFormat.GenericTypographic, out Col, out Row);
                rect.X = pgSize.X;
                rect.Y += (int)(TenjiFonthi * Row);
            }
            // The record cursor moves by a full page even when the last page stopped early; the
            // end check then ends the job.
            printLine += clsTenyaku.PPageLines;
            if (printLine >= PrintFileRec.Count)
                HasMore = false;
            return HasMore;
        }

        /// <summary>
        /// Reserves a 50-unit column for the paragraph number and then moves the rectangle's left
        /// edge past it plus a 10-unit gap. Passing outFlg false moves the edge without drawing,
        /// which lines up text that carries over.
        /// </summary>
        private void PrintDanNumber(Graphics pg, ref System.Drawing.Rectangle pgSize, bool outFlg = true)
        {
            System.Drawing.Font danFont = new System.Drawing.Font("ＭＳ Ｐゴシック", 12);
            System.Drawing.StringFormat stringFormatDan = new System.Drawing.StringFormat();
            stringFormatDan.Alignment = System.Drawing.StringAlignment.Far;
            stringFormatDan.LineAlignment = System.Drawing.StringAlignment.Near;
            pgSize.Width = 50;
            // The number shown is danLine + 1, padded to four digits. Example: danLine 0 prints
            // "0001：".
            string StrDan = string.Format("{0:0000}：", danLine + 1);
            if (outFlg)
                pg.DrawString(StrDan, danFont, System.Drawing.Brushes.Black, pgSize, stringFormatDan);
            // The left edge moves by 60 in all, which is why wrapped lines elsewhere restart at
            // pgSize.X + 60.
            pgSize.X += pgSize.Width + 10;
        }

        /// <summary>
        /// Draws the bilingual list: each braille character is drawn in black, with its spaced-word
        /// character in blue one braille line-height lower. So every text line uses two
        /// line-heights. A braille page-number line heads each page, and text that does not fit
        /// carries over through nextGenbun and nextWakati.
        /// </summary>
        private bool PrintHeiki(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            System.Drawing.Font TenjiFont = new System.Drawing.Font("ＭＳ 明朝", 14);
            float TenjiFonthi = TenjiFont.GetHeight(pg);
            System.Drawing.Font WakatiFont = new System.Drawing.Font("ＭＳ 明朝", 10);
            float WakatiFonthi = WakatiFont.GetHeight(pg);

            bool HasMore = true;
            int Line = 0;
            string PrintString = string.Empty;
            string PrintString1 = string.Empty;
            string PrintString2 = string.Empty;
            string Yaku;
            int i;
            System.Drawing.Rectangle rect = pgSize;

            // Builds and draws the braille page-number line for printPage, with its readable form
            // below in blue. Each call advances printLine by one.
            PrintHeiki_PageChange DrawPageNumber = delegate ()
            {
                PrintString = string.Empty;
                Yaku = string.Empty;
                PrintString2 = string.Empty;
                PrintString1 = string.Empty;
                int tmpltr = 0;
                int k1 = 0;
                int chPos = 0;
                // With Paging 0 or below, no number is built; the line is still skipped because
                // the vertical advance after the drawing loop runs anyway.
                if (clsTenyaku.Paging > 0)
                {
                    // Paging 3 indents by at least 5 cells. Example: LineChrs 32 and PageBias 2
                    // give max(5, 2) = 5, so 27 beA0 codes come before the marker characters.
                    if (clsTenyaku.Paging == 3)
                    {
                        tmpltr = 5;
                        tmpltr = Math.Max(tmpltr, clsTenyaku.PageBias);
                        PrintString = clsTenyaku.DupeString(clsTenyaku.beA0.ToString(), clsTenyaku.LineChrs - tmpltr) + "ﾞﾉﾜ";
                        PrintString2 = clsTenyaku.DupeString("\u3000", clsTenyaku.LineChrs - tmpltr);
                    }
                    else
                    {
                        PrintString = clsTenyaku.DupeString(clsTenyaku.beA0.ToString(), clsTenyaku.LineChrs - clsTenyaku.PageBias) + "ﾜ";
                        PrintString2 = clsTenyaku.DupeString("\u3000", clsTenyaku.LineChrs - clsTenyaku.PageBias);
                    }
                    // Each decimal digit of the page number picks the character at that digit's
                    // position in a ten-character table, and the table chosen depends on whether
                    // Paging is 2.
                    Yaku = Convert.ToString(printPage);
                    for (k1 = 0; k1 < Yaku.Length; k1++)
                    {
                        chPos = Convert.ToInt32(clsTenyaku.InSubstring(Yaku, k1, 1));
                        if (clsTenyaku.Paging == 2)
                            PrintString += clsTenyaku.InSubstring("ﾔ｢ｦｲﾒﾂｶﾖﾆｴ", chPos, 1);
                        else
                            PrintString += clsTenyaku.InSubstring("ｺ｡｣ｩｹｱｫｻｳｪ", chPos, 1);
                    }
                    // The readable line gets the same indent in U+3000 characters, then "数" and
                    // the digits. Each of its characters is drawn under the braille character with
                    // the same index.
                    PrintString2 += "数" + Yaku;
                    string src = PrintString;
                    // Same byte conversion as PrintTenji, except that 0x0d and 0xfe are dropped
                    // here instead of starting a new line.
                    for (int i1 = 0; i1 < src.Length; i1++)
                    {
                        byte sc = (byte)src[i1];
                        if (sc == 0)
                        {
                            PrintString1 += '\n';
                            break;
                        }
                        else if (sc == 0xf0)
                            PrintString1 += clsTenyaku.ZenSpace1;
                        else
                        if (sc == 0x0a || sc == 0x0d || sc == 0xfe)
                            PrintString1 = PrintString1 + "";
                        else
                        {
                            char l = Convert.ToChar(clsTenyaku.MakeWord((byte)(sc - 0x60), 40));
                            PrintString1 += l.ToString();
                        }
                    }
                }
                for (int j = 0; j < PrintString1.Length; j++)
                {
                    string pageChr = PrintString1.Substring(j, 1);
                    pg.DrawString(pageChr, TenjiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    if (pageChr == clsTenyaku.ZenSpace1)
                        pageChr = "⠿";
                    SizeF pageSz = pg.MeasureString(pageChr, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                    // Moves down to draw the blue spaced-word character under the braille one,
                    // then back up before the next character.
                    rect.Y += (int)TenjiFonthi;
                    if (j < PrintString2.Length)
                    {
                        System.Drawing.StringFormat stringFormatPage = new System.Drawing.StringFormat();
                        stringFormatPage.LineAlignment = System.Drawing.StringAlignment.Near;
                        string pageWakati = PrintString2.Substring(j, 1);
                        pg.DrawString(pageWakati, WakatiFont, System.Drawing.Brushes.Blue, rect, stringFormatPage);
                    }
                    rect.X += pageSz.ToSize().Width;
                    rect.Y -= (int)TenjiFonthi;
                }
                // Two line-heights: one for the braille row and one for the blue row under it.
                rect.Y += (int)TenjiFonthi * 2;
                printLine++;
            };

            // Converts one stored code line into drawable characters. Unlike PrintTenji, 0x0d
            // gives a line break while 0xfe, like 0x0a and 0xf2, is dropped; a zero byte ends the
            // line with a break.
            PrintHeiki_WakToTenji CodesToTenji = delegate (string src, ref string str)
            {
                str = string.Empty;
                for (int i1 = 0; i1 < src.Length; i1++)
                {
                    byte sc = (byte)src[i1];
                    if (sc == 0)
                    {
                        str += '\n';
                        return;
                    }
                    else if (sc == 0xf0)
                        str += clsTenyaku.ZenSpace1;
                    else
                    if (sc == 0x0d)
                        str += '\n';
                    else if (sc == 0x0a || sc == 0xf2 || sc == 0xfe)
                        str = str + "";
                    else
                    {
                        char l = Convert.ToChar(clsTenyaku.MakeWord((byte)(sc - 0x60), 40));
                        str += l.ToString();
                    }
                }
            };

            rect.X = pgSize.X;
            PrintDanNumber(pg, ref rect, false);
            // The drawing rectangle reaches from past the number column into the right margin.
            // Example: margin bounds at X 100, width 650 and a right margin of 100 give X 160 and
            // width 690, ending at the page edge.
            rect.Width = pgSize.Width + MarginRect.Width - rect.X;

            // The page-number line comes first on every page, before any carried text.
            DrawPageNumber();
            // Text cut off at the bottom of the previous page is drawn first, without a paragraph
            // number, starting past the number column.
            if (0 < nextGenbun.Length)
            {
                string nxtGBuf = nextGenbun;
                nextGenbun = string.Empty;
                string nxtWAKBuf = nextWakati;
                nextWakati = string.Empty;
                for (int i1 = 0; i1 < nxtGBuf.Length; i1++)
                {
                    Yaku = nxtGBuf.Substring(i1, 1);
                    pg.DrawString(Yaku, TenjiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    if (Yaku == clsTenyaku.ZenSpace1)
                        Yaku = "⠿";
                    SizeF sz1 = pg.MeasureString(Yaku, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                    rect.Y += (int)TenjiFonthi;
                    if (i1 < nxtWAKBuf.Length)
                    {
                        System.Drawing.StringFormat stringFormatWakati1 = new System.Drawing.StringFormat();
                        stringFormatWakati1.LineAlignment = System.Drawing.StringAlignment.Near;
                        string WakatiN = nxtWAKBuf.Substring(i1, 1);
                        pg.DrawString(WakatiN, WakatiFont, System.Drawing.Brushes.Blue, rect, stringFormatWakati1);
                    }
                    rect.X += sz1.ToSize().Width;
                    // When the x position reaches the right edge of the margin bounds, drawing
                    // wraps to pgSize.X + 60 two line-heights lower. It stops if another braille
                    // row would not fit.
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        rect.X = pgSize.X + 60;
                        rect.Y += (int)TenjiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y + (int)TenjiFonthi)
                            break;
                        Line++;
                    }
                    else
                        rect.Y -= (int)TenjiFonthi;
                }
                printLine += Line;
            }

            // Draws entries from heikiLine onward until the page bottom is reached or the parallel
            // lists run out.
            while (pgSize.Y + pgSize.Height > rect.Y)
            {
                if (heikiLine >= PrintDanNumRec.Count)
                    break;

                // A paragraph number is drawn only for entries whose number is not 0, which are
                // the first line of each paragraph.
                int dnn = PrintDanNumRec[heikiLine];
                rect.X = pgSize.X;
                rect.Width = pgSize.Width;
                PrintDanNumber(pg, ref rect, dnn != 0);
                rect.Width = pgSize.Width + MarginRect.Width - rect.X;
                string TenjiBuffer = PrintTenjiRec[heikiLine];
                string WakatiBuffer = PrintWakatiRec[heikiLine];
                string gStr = string.Empty;
                // Braille is drawn from the converted string, while the spaced-word line is
                // indexed by the same character positions, so the two rows stay aligned character
                // for character.
                CodesToTenji(TenjiBuffer, ref gStr);
                for (i = 0; i < gStr.Length; i++)
                {
                    Yaku = gStr.Substring(i, 1);
                    pg.DrawString(Yaku, TenjiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    if (Yaku == clsTenyaku.ZenSpace1)
                        Yaku = "⠿";
                    SizeF sz = pg.MeasureString(Yaku, TenjiFont, (1000), System.Drawing.StringFormat.GenericTypographic);
                    rect.Y += (int)TenjiFonthi;
                    if (i < WakatiBuffer.Length)
                    {
                        System.Drawing.StringFormat stringFormatWakati = new System.Drawing.StringFormat();
                        stringFormatWakati.LineAlignment = System.Drawing.StringAlignment.Near;
                        string Wakati = WakatiBuffer.Substring(i, 1);
                        pg.DrawString(Wakati, WakatiFont, System.Drawing.Brushes.Blue, rect, stringFormatWakati);
                    }
                    rect.X += sz.ToSize().Width;
                    // Wrapping rule: when the x position passes the right edge, the next row
                    // starts at +60 two line-heights lower. If a further braille row would cross
                    // the bottom, the rest of both strings is saved for the next page.
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        rect.X = pgSize.X + 60;
                        rect.Y += (int)TenjiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y + (int)TenjiFonthi)
                        {
                            // The character just drawn is already on this page, so the carried
                            // strings start at the next index.
                            i++;
                            if (i < gStr.Length)
                                nextGenbun = gStr.Substring(i);
                            if (i < WakatiBuffer.Length)
                                nextWakati = WakatiBuffer.Substring(i);
                            break;
                        }
                        else
                            Line++;
                    }
                    else
                        rect.Y -= (int)TenjiFonthi;
                }
                // Two more line-heights end the entry: one for the blue row and one as the gap
                // before the next entry.
                rect.Y += (int)TenjiFonthi;
                rect.Y += (int)TenjiFonthi;
                printLine += Line;
                heikiLine++;
                // danLine counts paragraphs: it moves on only when the next entry starts a
                // numbered paragraph, so continuation lines keep the same number.
                if (heikiLine < PrintDanNumRec.Count && PrintDanNumRec[heikiLine] != 0)
                    danLine++;
            }
            // The job ends only when every entry has been drawn and nothing is waiting in the
            // carry-over strings.
            if (heikiLine >= PrintDanNumRec.Count)
            {
                if (0 >= nextGenbun.Length && 0 >= nextWakati.Length)
                    HasMore = false;
            }
            return HasMore;
        }

        /// <summary>
        /// Draws the side-by-side list: original text in a coloured left column 40% of the body
        /// width wide, and spaced-word text in a right column. Each paragraph starts below the
        /// taller of the two columns, and either column can carry over to the next page
        /// independently.
        /// </summary>
        private bool PrintTaihi(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            System.Drawing.Font TenjiFont = new System.Drawing.Font("ＭＳ 明朝", 14);
            float TenjiFonthi = TenjiFont.GetHeight(pg);
            System.Drawing.Font WakatiFont = new System.Drawing.Font("ＭＳ 明朝", 12);
            float WakatiFonthi = WakatiFont.GetHeight(pg);

            bool HasMore = true;
            int i1;
            int Col = 0;
            int ColMax = 0;
            int Col1 = 0;
            int Col2 = 0;
            // One colour per character of the line being drawn, filled by GetGenTextColor. Lines
            // longer than this array are not coloured.
            System.Drawing.Color[] GenTextColor = new System.Drawing.Color[10000];
            System.Drawing.Rectangle rect = pgSize;
            // Moves past the number column without drawing, so carried text lines up with numbered
            // text.
            PrintDanNumber(pg, ref rect, false);
            rect.Width = (int)(pgSize.Width * 0.4);
            System.Drawing.Rectangle rect1 = rect;
            // Carried original text is drawn first, using the colours that were saved for it in
            // nextGenTextColor.
            if (0 < nextGenbun.Length)
            {
                string nxtGBuf = nextGenbun;
                nextGenbun = string.Empty;
                for (i1 = 0; i1 < nxtGBuf.Length; i1++)
                {
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(nextGenTextColor[i1]);
                    string Yaku = nxtGBuf.Substring(i1, 1);
                    string Yaku1 = string.Empty;
                    if (i1 + 1 < nxtGBuf.Length)
                        Yaku1 = nxtGBuf.Substring(i1 + 1, 1);
                    // A surrogate pair is drawn as one unit, in the font that the hidden rich text
                    // box reports after being given the pair. The row height grows if that font is
                    // taller.
                    if (clsTenyaku.ContainSurrogatePair(Yaku + Yaku1))
                    {
                        Yaku = Yaku + Yaku1;
                        richTextBox1.Text = Yaku;
                        richTextBox1.Select(0, Yaku.Length);
                        System.Drawing.Font f = new System.Drawing.Font(richTextBox1.SelectionFont.Name, 14);
                        float localTenjiFonthi = f.GetHeight(pg);
                        if (TenjiFonthi < localTenjiFonthi)
                            TenjiFonthi = localTenjiFonthi;
                        pg.DrawString(Yaku, f, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                        i1++;
                        SizeF sz = pg.MeasureString(Yaku, f, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                    }
                    else
                    {
                        float localTenjiFonthi = TenjiFont.GetHeight(pg);
                        if (TenjiFonthi <= localTenjiFonthi)
                            TenjiFonthi = localTenjiFonthi;
                        pg.DrawString(Yaku, TenjiFont, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                        if (Yaku == clsTenyaku.ZenSpace1)
                            Yaku = "□";
                        SizeF sz = pg.MeasureString(Yaku, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                    }
                    // On the last character, the carry is cleared and the loop ends.
                    if (i1 + 1 >= nxtGBuf.Length)
                    {
                        nextGenbun = string.Empty;
                        break;
                    }
                    // Left-column wrap happens at the column's own right edge. If the next row
                    // would start at or below the page bottom, the rest of the text and its
                    // colours are carried again.
                    if (rect1.X + rect1.Width <= rect.X)
                    {
                        rect.X = rect1.X;
                        rect.Y += (int)TenjiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y)
                        {
                            i1++;
                            nextGenbun = nxtGBuf.Substring(i1);
                            // The carried colours are read back from GenTextColor, so they are
                            // copied there before nextGenTextColor is cleared.
                            nextGenTextColor.CopyTo(GenTextColor, 0);
                            {
                                int g;
                                for (g = 0; g < nextGenTextColor.Length; g++)
                                    nextGenTextColor[g] = System.Drawing.Color.Black;
                            }
                            int g2 = 0;
                            while (i1 < nxtGBuf.Length)
                            {
                                nextGenTextColor[g2] = GenTextColor[i1];
                                i1++;
                                g2++;
                            }
                            break;
                        }
                        Col++;
                    }
                }
                rect.Y += (int)TenjiFonthi;
                ColMax = rect.Y;
            }
            // The right column starts 30 units past the left column's edge, at the same top as the
            // left column.
            rect.X = rect1.X + rect1.Width + 30;
            rect.Width = pgSize.Width;
            rect.Y = rect1.Y;
            rect1 = rect;
            // Carried spaced-word text is drawn in the right column and wraps at the right edge of
            // the margin bounds.
            if (0 < nextWakati.Length)
            {
                string nxtWak = nextWakati;
                nextWakati = string.Empty;
                for (i1 = 0; i1 < nxtWak.Length; i1++)
                {
                    string Wakati = nxtWak.Substring(i1, 1);
                    pg.DrawString(Wakati, WakatiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    SizeF sz = pg.MeasureString(Wakati, WakatiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                    rect.X += sz.ToSize().Width;
                    if (i1 + 1 >= nxtWak.Length)
                    {
                        nextWakati = string.Empty;
                        break;
                    }
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        rect.X = rect1.X;
                        rect.Y += (int)WakatiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y)
                        {
                            i1++;
                            nextWakati = nxtWak.Substring(i1);
                            break;
                        }
                        Col1++;
                    }
                }
                rect.Y += (int)WakatiFonthi;
                Col2 = rect.Y;
            }
            // While either column still has text left over, the page is full: the wrapped-row
            // count is added to printLine and another page is requested.
            if (1 <= nextGenbun.Length || 1 <= nextWakati.Length)
            {
                printLine += (Col >= Col1 ? Col : Col1);
                return true;
            }
            // Ends the job when both record lists have been fully walked by danLine.
            if (danLine >= PrintFileRec.Count && danLine >= PrintFileRec1.Count)
                HasMore = false;
            if (pgSize.Y + pgSize.Height <= rect.Y)
                return HasMore;
            // ColMax and Col2 hold the bottom y of the left and right columns. The next paragraph
            // starts below the lower of the two.
            if (ColMax >= 1 || Col2 >= 1)
                rect.Y = (ColMax >= Col2 ? ColMax : Col2);
            while (pgSize.Y + pgSize.Height > rect.Y)
            {
                if (danLine >= PrintFileRec.Count && danLine >= PrintFileRec1.Count)
                {
                    HasMore = false;
                    break;
                }
                // Reset before each line, so the ruby limit inside GetGenTextColor applies per
                // line.
                PrintRubyCount = -1;
                rect.X = pgSize.X;
                rect.Width = pgSize.Width;
                PrintDanNumber(pg, ref rect);
                rect.Width = (int)(pgSize.Width * 0.4);
                rect1 = rect;
                Col = 0;
                TenjiFonthi = TenjiFont.GetHeight(pg);
                // A column whose list is shorter than the other is left blank for the rest of the
                // paragraphs.
                if (danLine < PrintFileRec.Count)
                {
                    string LineString = PrintFileRec[danLine];
                    // Colours are worked out for the whole line before drawing, so each
                    // character's brush is taken from GenTextColor by index.
                    GetGenTextColor(LineString, ref GenTextColor);
                    for (i1 = 0; i1 < LineString.Length; i1++)
                    {
                        System.Drawing.Brush brush = new System.Drawing.SolidBrush(GenTextColor[i1]);
                        string Yaku = LineString.Substring(i1, 1);
                        string Yaku1 = string.Empty;
                        if (i1 + 1 < LineString.Length)
                            Yaku1 = LineString.Substring(i1 + 1, 1);
                        if (clsTenyaku.ContainSurrogatePair(Yaku + Yaku1))
                        {
                            Yaku = Yaku + Yaku1;
                            richTextBox1.Text = Yaku;
                            richTextBox1.Select(0, Yaku.Length);
                            System.Drawing.Font f = new System.Drawing.Font(richTextBox1.SelectionFont.Name, 14);
                            float localTenjiFonthi = f.GetHeight(pg);
                            if (TenjiFonthi < localTenjiFonthi)
                                TenjiFonthi = localTenjiFonthi;
                            pg.DrawString(Yaku, f, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                            i1++;
                            SizeF sz = pg.MeasureString(Yaku, f, 1000, System.Drawing.StringFormat.GenericTypographic);
                            rect.X += sz.ToSize().Width;
                        }
                        else
                        {
                            float localTenjiFonthi = TenjiFont.GetHeight(pg);
                            if (TenjiFonthi <= localTenjiFonthi)
                                TenjiFonthi = localTenjiFonthi;
                            pg.DrawString(Yaku, TenjiFont, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                            if (Yaku == clsTenyaku.ZenSpace1)
                                Yaku = "□";
                            SizeF sz = pg.MeasureString(Yaku, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                            rect.X += sz.ToSize().Width;
                        }
                        if (i1 + 1 >= LineString.Length)
                            break;
                        if (rect1.X + rect1.Width <= rect.X)
                        {
                            rect.X = rect1.X;
                            rect.Y += (int)TenjiFonthi;
                            // On overflow the rest of the line is carried. The colours are shifted
                            // to start at index 0 of nextGenTextColor, and the unused tail is
                            // reset to black.
                            if (pgSize.Y + pgSize.Height <= rect.Y)
                            {
                                i1++;
                                nextGenbun = LineString.Substring(i1);
                                {
                                    int g;
                                    for (g = 0; g < nextGenTextColor.Length; g++)
                                        nextGenTextColor[g] = System.Drawing.Color.Black;
                                }
                                int g2 = 0;
                                while (i1 < LineString.Length)
                                {
                                    nextGenTextColor[g2] = GenTextColor[i1];
                                    i1++;
                                    g2++;
                                }
                                break;
                            }
                            Col++;
                        }
                    }
                    rect.Y += (int)TenjiFonthi;
                    ColMax = rect.Y;
                }
                // The right column is laid out at the same top as the left column, from rect1.Y.
                rect.X = rect1.X + rect1.Width + 30;
                rect.Width = pgSize.Width;
                rect.Y = rect1.Y;
                rect1 = rect;
                Col1 = 0;
                if (danLine < PrintFileRec1.Count)
                {
                    // Only the text before the first tab is printed, so the position pairs are
                    // left out, and U+3000 is shown as □ so word gaps are visible.
                    string LineString = PrintFileRec1[danLine].Split(new char[] { '\t' })[0].Replace('\u3000', '□');
                    for (i1 = 0; i1 < LineString.Length; i1++)
                    {
                        string Wakati = LineString.Substring(i1, 1);
                        pg.DrawString(Wakati, WakatiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                        SizeF sz = pg.MeasureString(Wakati, WakatiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                        if (i1 + 1 >= LineString.Length)
                            break;
                        if (pgSize.X + pgSize.Width <= rect.X)
                        {
                            rect.X = rect1.X;
                            rect.Y += (int)WakatiFonthi;
                            if (pgSize.Y + pgSize.Height <= rect.Y)
                            {
                                i1++;
                                nextWakati = LineString.Substring(i1);
                                break;
                            }
                            Col1++;
                        }
                    }
                    rect.Y += (int)WakatiFonthi;
                    Col2 = rect.Y;
                }
                // The next paragraph starts below whichever column ended lower. Example: left
                // ending at y 400 and right at 380 gives 400.
                rect.Y = (ColMax >= Col2 ? ColMax : Col2);
                printLine += (Col >= Col1 ? Col : Col1);
                danLine++;
            }
            // Finished only when both lists are done and nothing is carried in either column.
            if (danLine >= PrintFileRec.Count && danLine >= PrintFileRec1.Count)
            {
                if (0 >= nextGenbun.Length && 0 >= nextWakati.Length)
                    HasMore = false;
            }
            return HasMore;
        }

        /// <summary>
        /// Draws the original-text list, one numbered, coloured paragraph after another across the
        /// full body width. Wrapped rows start past the number column, and text that overflows a
        /// page carries over to the next.
        /// </summary>
        private bool PrintGenbun(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            System.Drawing.Font TenjiFont = new System.Drawing.Font("ＭＳ 明朝", 14);
            float TenjiFonthi = TenjiFont.GetHeight(pg);

            bool HasMore = true;
            int i;
            int Col = 0;
            System.Drawing.Color[] GenTextColor = new System.Drawing.Color[10000];
            System.Drawing.Rectangle rect = pgSize;
            PrintDanNumber(pg, ref rect, false);
            // Width runs from past the number column into the right margin, the same as in the
            // bilingual list.
            rect.Width = pgSize.Width + MarginRect.Width - rect.X;
            // The carried part of a paragraph is drawn first, unnumbered, in its saved colours. It
            // wraps at the right edge of the margin bounds and is carried again if it still does
            // not fit.
            if (0 < nextGenbun.Length)
            {
                string nxtGBuf = nextGenbun;
                nextGenbun = string.Empty;
                for (i = 0; i < nxtGBuf.Length; i++)
                {
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(nextGenTextColor[i]);
                    string Yaku = nxtGBuf.Substring(i, 1);
                    string Yaku1 = string.Empty;
                    if (i + 1 < nxtGBuf.Length)
                        Yaku1 = nxtGBuf.Substring(i + 1, 1);
                    if (clsTenyaku.ContainSurrogatePair(Yaku + Yaku1))
                    {
                        Yaku = Yaku + Yaku1;
                        richTextBox1.Text = Yaku;
                        richTextBox1.Select(0, Yaku.Length);
                        System.Drawing.Font f = new System.Drawing.Font(richTextBox1.SelectionFont.Name, 14);
                        float localTenjiFonthi = f.GetHeight(pg);
                        if (TenjiFonthi < localTenjiFonthi)
                            TenjiFonthi = localTenjiFonthi;
                        pg.DrawString(Yaku, f, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                        i++;
                        SizeF sz = pg.MeasureString(Yaku, f, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                    }
                    else
                    {
                        float localTenjiFonthi = TenjiFont.GetHeight(pg);
                        if (TenjiFonthi <= localTenjiFonthi)
                            TenjiFonthi = localTenjiFonthi;
                        pg.DrawString(Yaku, TenjiFont, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                        if (Yaku == clsTenyaku.ZenSpace1)
                            Yaku = "□";
                        SizeF sz = pg.MeasureString(Yaku, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                    }
                    if (i + 1 >= nxtGBuf.Length)
                        break;
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        // Wrapped rows start at pgSize.X + 60, under the first character after the
                        // number column.
                        rect.X = pgSize.X + 60;
                        rect.Y += (int)TenjiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y)
                        {
                            i++;
                            nextGenbun = nxtGBuf.Substring(i);
                            // The carried colours are read back from GenTextColor, so they are
                            // copied there before nextGenTextColor is cleared.
                            nextGenTextColor.CopyTo(GenTextColor, 0);
                            {
                                int g;
                                for (g = 0; g < nextGenTextColor.Length; g++)
                                    nextGenTextColor[g] = System.Drawing.Color.Black;
                            }
                            int g2 = 0;
                            while (i < nxtGBuf.Length)
                            {
                                nextGenTextColor[g2] = GenTextColor[i];
                                i++;
                                g2++;
                            }
                            break;
                        }
                        Col++;
                    }
                }
                printLine += Col;
            }
            // The vertical move after the carried text also runs when nothing was carried, so the
            // first numbered paragraph starts one line-height below the top.
            rect.Y += (int)TenjiFonthi;

            if (danLine >= PrintFileRec.Count)
                HasMore = false;
            if (pgSize.Y + pgSize.Height <= rect.Y)
                return HasMore;

            // Each pass draws one paragraph numbered danLine + 1 and then advances danLine, until
            // the page bottom or the end of PrintFileRec.
            while (pgSize.Y + pgSize.Height > rect.Y)
            {
                if (danLine >= PrintFileRec.Count)
                {
                    HasMore = false;
                    break;
                }
                PrintRubyCount = -1;
                rect.X = pgSize.X;
                rect.Width = pgSize.Width;
                PrintDanNumber(pg, ref rect);
                rect.Width = pgSize.Width + MarginRect.Width - rect.X;
                Col = 0;
                TenjiFonthi = TenjiFont.GetHeight(pg);
                // GetGenTextColor is run for each paragraph before drawing it, and the colours it
                // leaves in GenTextColor are read by index below.
                string LineString = PrintFileRec[danLine];
                GetGenTextColor(LineString, ref GenTextColor);
                for (i = 0; i < LineString.Length; i++)
                {
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(GenTextColor[i]);
                    string Yaku = LineString.Substring(i, 1);
                    string Yaku1 = string.Empty;
                    if (i + 1 < LineString.Length)
                        Yaku1 = LineString.Substring(i + 1, 1);
                    if (clsTenyaku.ContainSurrogatePair(Yaku + Yaku1))
                    {
                        Yaku = Yaku + Yaku1;
                        richTextBox1.Text = Yaku;
                        richTextBox1.Select(0, Yaku.Length);
                        System.Drawing.Font f = new System.Drawing.Font(richTextBox1.SelectionFont.Name, 14);
                        float localTenjiFonthi = f.GetHeight(pg);
                        if (TenjiFonthi < localTenjiFonthi)
                            TenjiFonthi = localTenjiFonthi;
                        pg.DrawString(Yaku, f, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                        i++;
                        SizeF sz = pg.MeasureString(Yaku, f, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                    }
                    else
                    {
                        float localTenjiFonthi = TenjiFont.GetHeight(pg);
                        if (TenjiFonthi <= localTenjiFonthi)
                            TenjiFonthi = localTenjiFonthi;
                        pg.DrawString(Yaku, TenjiFont, brush, rect, System.Drawing.StringFormat.GenericTypographic);
                        if (Yaku == clsTenyaku.ZenSpace1)
                            Yaku = "□";
                        SizeF sz = pg.MeasureString(Yaku, TenjiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                        rect.X += sz.ToSize().Width;
                    }
                    if (i + 1 >= LineString.Length)
                        break;
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        rect.X = pgSize.X + 60;
                        rect.Y += (int)TenjiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y)
                        {
                            i++;
                            nextGenbun = LineString.Substring(i);
                            {
                                int g;
                                for (g = 0; g < nextGenTextColor.Length; g++)
                                    nextGenTextColor[g] = System.Drawing.Color.Black;
                            }
                            int g2 = 0;
                            while (i < LineString.Length)
                            {
                                nextGenTextColor[g2] = GenTextColor[i];
                                i++;
                                g2++;
                            }
                            break;
                        }
                        Col++;
                    }
                }
                rect.Y += (int)TenjiFonthi;
                danLine++;
                printLine += Col;
            }
            if (danLine >= PrintFileRec.Count)
            {
                if (0 >= nextGenbun.Length)
                    HasMore = false;
            }
            return HasMore;
        }

        /// <summary>
        /// Draws the spaced-word list: each record's text before the tab, with □ for U+3000, as
        /// numbered paragraphs. It uses the same wrapping and page carry-over as the original-text
        /// list but has no colouring.
        /// </summary>
        private bool PrintWakati(Graphics pg, System.Drawing.Rectangle pgSize)
        {
            System.Drawing.Font WakatiFont = new System.Drawing.Font("ＭＳ 明朝", 12);
            float WakatiFonthi = WakatiFont.GetHeight(pg);

            bool HasMore = true;
            int i;
            int Col = 0;
            System.Drawing.Rectangle rect = pgSize;
            PrintDanNumber(pg, ref rect, false);
            rect.Width = pgSize.Width + MarginRect.Width - rect.X;
            // Carried spaced-word text is drawn first, unnumbered and in black, wrapping to
            // pgSize.X + 60.
            if (0 < nextWakati.Length)
            {
                string nxtWak = nextWakati;
                nextWakati = string.Empty;
                for (i = 0; i < nxtWak.Length; i++)
                {
                    string Wakati = nxtWak.Substring(i, 1);
                    pg.DrawString(Wakati, WakatiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    SizeF sz = pg.MeasureString(Wakati, WakatiFont, 1000, System.Drawing.StringFormat.GenericTypographic);
                    rect.X += sz.ToSize().Width;
                    if (i + 1 >= nxtWak.Length)
                        break;
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        rect.X = pgSize.X + 60;
                        rect.Y += (int)WakatiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y)
                        {
                            i++;
                            nextWakati = nxtWak.Substring(i);
                            break;
                        }
                        Col++;
                    }
                }
                printLine += Col;
            }
            rect.Y += (int)WakatiFonthi;
            if (danLine >= PrintFileRec.Count)
                HasMore = false;
            if (pgSize.Y + pgSize.Height <= rect.Y)
                return HasMore;

            while (pgSize.Y + pgSize.Height > rect.Y)
            {
                if (danLine >= PrintFileRec.Count)
                {
                    HasMore = false;
                    break;
                }
                rect.X = pgSize.X;
                rect.Width = pgSize.Width;
                PrintDanNumber(pg, ref rect);
                rect.Width = pgSize.Width + MarginRect.Width - rect.X;
                Col = 0;
                // The position pairs after the tab are dropped, and full-width spaces become □ to
                // show word gaps.
                string LineGenString = PrintFileRec[danLine].Split(new char[] { '\t' })[0].Replace('\u3000', '□');
                for (i = 0; i < LineGenString.Length; i++)
                {
                    string Wakati = LineGenString.Substring(i, 1);
                    pg.DrawString(Wakati, WakatiFont, System.Drawing.Brushes.Black, rect, System.Drawing.StringFormat.GenericTypographic);
                    SizeF sz = pg.MeasureString(Wakati, WakatiFont, (1000), System.Drawing.StringFormat.GenericTypographic);
                    rect.X += sz.ToSize().Width;
                    if (i + 1 >= LineGenString.Length)
                        break;
                    if (pgSize.X + pgSize.Width <= rect.X)
                    {
                        rect.X = pgSize.X + 60;
                        rect.Y += (int)WakatiFonthi;
                        if (pgSize.Y + pgSize.Height <= rect.Y)
                        {
                            i++;
                            nextWakati = LineGenString.Substring(i);
                            break;
                        }
                        Col++;
                    }
                }
                rect.Y += (int)WakatiFonthi;
                danLine++;
                printLine += Col;
            }
            // The job ends only when every record is drawn and nothing is carried in nextWakati.
            if (danLine >= PrintFileRec.Count)
            {
                if (0 >= nextWakati.Length)
                    HasMore = false;
            }
            return HasMore;
        }

        /// <summary>
        /// StartPage is zero-based, so the first page is 0 and going back stops there.
        /// </summary>
        private void btnBackPage_Click(object sender, EventArgs e)
        {
            if (0 < printPreviewControl1.StartPage)
                printPreviewControl1.StartPage--;
        }

        /// <summary>
        /// printPage holds the number of pages the last rendering pass drew, so this allows moving
        /// on while StartPage + 1 &lt; printPage. Example: with 3 pages, StartPage goes 0, 1, 2 and
        /// then stops.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            if (printPage > printPreviewControl1.StartPage + 1)
                printPreviewControl1.StartPage++;
        }

        /// <summary>
        /// Zoom out by 0.2 only while the result stays above zero. Starting from 0.6, it stops at
        /// about 0.2.
        /// </summary>
        private void btnSmall_Click(object sender, EventArgs e)
        {
            if (0 < printPreviewControl1.Zoom - 0.2)
                printPreviewControl1.Zoom -= 0.2;
        }

        /// <summary>
        /// Zooming in has no upper limit here.
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            printPreviewControl1.Zoom += 0.2;
        }

        /// <summary>
        /// Text cut off at the bottom of a page, for the original column (nextGenbun) and the
        /// spaced-word or bilingual column (nextWakati). The next page draws it first.
        /// </summary>
        string nextGenbun = string.Empty;
        string nextWakati = string.Empty;
        /// <summary>
        /// Colours for the characters in nextGenbun, starting at index 0. Entries past the carried
        /// text are reset to black when a carry is saved.
        /// </summary>
        Color[] nextGenTextColor = new Color[10000];
        /// <summary>
        /// Fills GenTextColor with one colour per character of a paragraph. Ordinary text is
        /// coloured by kind: hiragana, katakana, digits, kanji, half-width, other. Ruby and
        /// bracketed commands get the ruby colour, and leading spaces light gray. It also updates
        /// the shared clsTenyaku.GenTextString, and returns false on an overlong text, too many
        /// ruby groups, or a line feed outside editor mode.
        /// </summary>
        public bool GetGenTextColor(string GenbunText, ref Color[] GenTextColor)
        {
            bool rtn = false;
            int end;
            int tsp = 0;
            int m;
            int ii;
            int i;
            int r;
            int rst = 0;
            int k;
            int w;
            TGenStatus status = TGenStatus.Ordinary;
            TGenStatus mode = TGenStatus.Ordinary;
            string Tanji = string.Empty;
            string tanji = string.Empty;
            string Tmp = string.Empty;
            string Kakari = string.Empty;
            string ruby = string.Empty;
            bool Set = false;
            bool SetBlue = false;
            bool SpCommand = false;
            bool CommentInit = false;
            Color LgColor = Color.Empty;

            rtn = true;
            // Text longer than MaxGenText is rejected before any colour is set, so the caller
            // keeps whatever colours the array already held.
            if (GenbunText.Length > clsTenyaku.MaxGenText)
            {
                rtn = false;
                return rtn;
            }
            end = GenbunText.Length;

            clsTenyaku.MigiyoseGet(GenbunText);
            // LgColor holds the colour of the last non-ruby character and starts as hiragana; a
            // long-vowel mark copies it.
            LgColor = clsTenyaku.ClHiragana;
            Tanji = string.Empty;
            // m is advanced by rst (always 1) at the bottom, or by the leading-space loop and the
            // pair step inside.
            for (m = 0; m < end;)
            {
                tanji = Tanji;
                rst = 1;
                Tanji = clsTenyaku.InSubstring(GenbunText, m, rst);
                // At the start of a paragraph (GenTextString empty or ending in Lf), a run of
                // half- and full-width spaces is skipped. Full-width ones are coloured light gray,
                // and Tanji is left on the first non-space character.
                if (Tanji == clsTenyaku.ZenSpace1 || Tanji == clsTenyaku.HanSpace1)
                {
                    if (clsTenyaku.GenTextString == string.Empty || clsTenyaku.InRight(clsTenyaku.GenTextString, 1) == clsTenyaku.Lf)
                    {
                        for (w = 0; m < end; w++)
                        {
                            tanji = Tanji;
                            rst = 1;
                            Tanji = clsTenyaku.InSubstring(GenbunText, m, rst);
                            if (Tanji != clsTenyaku.HanSpace1)
                            {
                                if (Tanji != clsTenyaku.ZenSpace1)
                                    break;
                                GenTextColor[m] = Color.LightGray;
                            }
                            m += rst;
                        }
                    }
                }

                // Ordinary status picks a colour from the character's kind; ruby and comment
                // status colour everything with the ruby colour until the closing bracket.
                if (status == TGenStatus.Ordinary)
                {
                    if (Tanji == clsTenyaku.ZenSpace1)
                        GenTextColor[m] = Color.LightGray;
                    else if (Tanji == "ー")
                    {
                        if (LgColor == clsTenyaku.ClKatakana)
                            GenTextColor[m] = clsTenyaku.ClKatakana;
                        else
                            GenTextColor[m] = clsTenyaku.ClHiragana;
                    }
                    else if (clsTenyaku.InIsHiragana(Tanji) == true)
                        GenTextColor[m] = clsTenyaku.ClHiragana;
                    else if (0 <= clsTenyaku.InCompare(Tanji, "ァ") && 0 >= clsTenyaku.InCompare(Tanji, "ヶ"))
                        GenTextColor[m] = clsTenyaku.ClKatakana;
                    else if (clsTenyaku.InIndexOf(clsTenyaku.ZenSuuji, Tanji) >= 0 || clsTenyaku.InIndexOf(clsTenyaku.HNumeric, Tanji) >= 0)
                        GenTextColor[m] = clsTenyaku.ClSuuji;
                    else if (clsTenyaku.InIsKanji(Tanji) == true)
                        GenTextColor[m] = clsTenyaku.ClKanji;
                    else if (clsTenyaku.InIsHankaku(Tanji) == true)
                        GenTextColor[m] = clsTenyaku.ClHanOther;
                    else
                        GenTextColor[m] = clsTenyaku.ClZenOther;
                    // The tests below turn a bar down only at index 1 after a half-width space.
                    // Any other bar is a ruby base marker, and the base starts just after it
                    // (tsp = m + 1); a turned-down bar is kept as ordinary text in GenTextString.
                    if ((Tanji == "｜" || Tanji == "│") && clsTenyaku.RubyUse == true)
                    {
                        Set = false;
                        if (m == 0)
                            Set = true;
                        else if (m > 1)
                        {
                            if (clsTenyaku.InSubstring(GenbunText, m - 1, 1) != clsTenyaku.ZenSpace1)
                                Set = true;
                        }
                        if (clsTenyaku.InSubstring(GenbunText, m - 1, 1) != clsTenyaku.HanSpace1)
                            Set = true;
                        SetBlue = false;
                        if (m + 1 <= end)
                        {
                            if (clsTenyaku.InSubstring(GenbunText, m + 1, 1) != clsTenyaku.HanSpace1)
                                SetBlue = true;
                            else if (m + 1 < end)
                            {
                                if (clsTenyaku.InSubstring(GenbunText, m + 1, 1) != clsTenyaku.ZenSpace1)
                                    SetBlue = true;
                            }
                        }
                        if (Set && SetBlue)
                        {
                            GenTextColor[m] = clsTenyaku.ClRuby;
                            tsp = m + 1;
                        }
                        else
                            clsTenyaku.GenTextString += Tanji;
                    }
                    else if (Tanji == "《" && clsTenyaku.RubyUse == true)
                    {
                        GenTextColor[m] = clsTenyaku.ClRuby;
                        status = TGenStatus.Ruby;
                        // PrintRubyCount starts at -1 and is checked before it is increased, so
                        // 501 ruby openings pass and the 502nd ends colouring with false.
                        if (500 <= PrintRubyCount)
                        {
                            rtn = false;
                            return rtn;
                        }
                        PrintRubyCount++;
                        mode = TGenStatus.Ordinary;
                        // tsp >= 0 means a start point for the base is known; after a reading
                        // closes, tsp is -1 and the backward kanji scan is used instead.
                        if (tsp >= 0)
                        {
                            for (ii = m - 1; ii >= tsp; ii--)
                            {
                                tanji = clsTenyaku.InSubstring(GenbunText, ii, 1);
                                if (mode == TGenStatus.Ordinary)
                                {
                                    if (tanji == "］" && clsTenyaku.ComUse == true)
                                        mode = TGenStatus.Comment;
                                    else
                                        Kakari = tanji + Kakari;
                                }
                                else if (tanji == "［")
                                    mode = TGenStatus.Ordinary;
                            }
                            tsp = -1;
                        }
                        else
                        {
                            // The scan moves back over kanji, 々, 仝 and ヶ, jumps over bracketed
                            // comments, and steps over surrogate pairs. It stops at the first
                            // other character.
                            for (i = m - 1; i >= 0; i--)
                            {
                                Tmp = string.Empty;
                                tanji = clsTenyaku.InSubstring(GenbunText, i, 1);
                                if (1 <= i)
                                    Tmp = clsTenyaku.InSubstring(GenbunText, i - 1, 1);
                                if (mode == TGenStatus.Ordinary)
                                {
                                    if (clsTenyaku.InIsKanji(tanji) == false && tanji != "々" && tanji != "仝" && tanji != "ヶ")
                                    {
                                        if (tanji == "］" && clsTenyaku.ComUse == true)
                                            mode = TGenStatus.Comment;
                                        else if (clsTenyaku.ContainSurrogatePair(Tmp + tanji))
                                            i--;
                                        else
                                            break;
                                    }
                                }
                                else if (tanji == "［")
                                    mode = TGenStatus.Ordinary;
                            }
                        }
                    }
                    else
                    {
                        // "［" opens a bracketed command only when comments are on and the file
                        // type is not English. A doubled "［［", or a "［" right after another, is
                        // treated as text.
                        if (Tanji == "［" && clsTenyaku.ComUse == true && clsTenyaku.GenFileType != TGenFileType.English)
                        {
                            SpCommand = true;
                            if (m + 2 < end && clsTenyaku.InSubstring(GenbunText, m + 1, 1) == "［")
                                SpCommand = false;
                            else if (tanji == "［")
                                SpCommand = false;
                        }
                        else
                            SpCommand = false;
                        if (SpCommand == true)
                        {
                            GenTextColor[m] = clsTenyaku.ClRuby;
                            status = TGenStatus.Comment;
                        }
                        else if (CommentInit == false || Tanji == clsTenyaku.Lf)
                        {
                            // A line feed inside the text is allowed only in editor mode, where it
                            // also clears CommentInit. In other modes colouring ends with false.
                            if (Tanji == clsTenyaku.Lf)
                            {
                                if (clsTenyaku.ProcessMode == ProcessMode.Editor)
                                {
                                    Tanji = clsTenyaku.Lf;
                                    CommentInit = false;
                                }
                                else
                                {
                                    rtn = false;
                                    return rtn;
                                }
                            }
                            else
                            {
                                // Iteration marks are expanded against GenTextString so that
                                // SeitaiTrans sees the repeated character. In a doubled "々々" the
                                // first mark takes the character three positions back and the
                                // second the one two back, so 部分々々 reads 部分部分.
                                if (Tanji == "々" && m > 1)
                                {
                                    Tmp = clsTenyaku.InRight(clsTenyaku.GenTextString, 1);
                                    r = clsTenyaku.GenTextString.Length;
                                    if (Tmp == "々" && clsTenyaku.InSubstring(GenbunText, m + 1, 1) != "々" && r >= 3 && clsTenyaku.InSubstring(clsTenyaku.GenTextString, r - 3, 1) != "々" && clsTenyaku.InSubstring(clsTenyaku.GenTextString, r - 2, 1) != "々")
                                    {
                                        clsTenyaku.MidChange(ref clsTenyaku.GenTextString, r - 1, 1, clsTenyaku.InSubstring(clsTenyaku.GenTextString, r - 3, 1));
                                        Tanji = clsTenyaku.InSubstring(clsTenyaku.GenTextString, r - 2, 1);
                                    }
                                }
                                else if (clsTenyaku.InIndexOf("ゝヽ", Tanji) >= 0 && m > 1)
                                {
                                    // "ゝ" and "ヽ" repeat the last character of GenTextString.
                                    Tanji = clsTenyaku.InRight(clsTenyaku.GenTextString, 1);
                                }
                                else if (clsTenyaku.InIndexOf("ヾゞ", Tanji) >= 0 && m > 1)
                                {
                                    // "ヾ" and "ゞ" take the voiced form of the last character: its
                                    // position in Dakuten1 selects the character at the same
                                    // position in Dakuten2. Without a match the mark is kept.
                                    Tmp = clsTenyaku.InRight(clsTenyaku.GenTextString, 1);
                                    if (clsTenyaku.InIndexOf(clsTenyaku.Dakuten1, Tmp) >= 0)
                                        Tanji = clsTenyaku.InSubstring(clsTenyaku.Dakuten2, clsTenyaku.InIndexOf(clsTenyaku.Dakuten1, Tmp), 1);
                                }
                                else
                                {
                                    // For NonTrans files katakana is replaced by the hiragana at
                                    // the same index before the pair check below.
                                    k = clsTenyaku.InIndexOf(clsTenyaku.Katakana, Tanji);
                                    if (clsTenyaku.GenFileType == TGenFileType.NonTrans && k >= 0)
                                        Tanji = clsTenyaku.InSubstring(clsTenyaku.Hiragana, k, 1);
                                }
                                // Kakari is the next character, or empty at the end of the text.
                                // SeitaiTrans receives both the current and the next character by
                                // reference.
                                Kakari = string.Empty;
                                if (m + 1 < end)
                                    Kakari = clsTenyaku.InSubstring(GenbunText, m + 1, 1);
                                clsTenyaku.SeitaiTrans(ref Tanji, ref Kakari);
                                // If the next character exists but Kakari comes back empty, the
                                // pair is treated as one unit. Both characters get the kanji
                                // colour and m skips the second one.
                                if (m + 1 < end && string.Empty == Kakari)
                                {
                                    GenTextColor[m] = clsTenyaku.ClKanji;
                                    m++;
                                    GenTextColor[m] = clsTenyaku.ClKanji;
                                }
                            }
                        }
                    }
                }
                else if (status == TGenStatus.Ruby)
                {
                    // Inside a ruby reading every character, including the closing "》", gets the
                    // ruby colour; "》" returns to ordinary status and drops the base start.
                    GenTextColor[m] = clsTenyaku.ClRuby;
                    if (Tanji == "》")
                    {
                        status = TGenStatus.Ordinary;
                        tsp = -1;
                    }
                }
                else
                {
                    // Inside a bracketed command every character gets the ruby colour until "］"
                    // returns to ordinary status.
                    GenTextColor[m] = clsTenyaku.ClRuby;
                    if (Tanji == "］")
                    {
                        status = TGenStatus.Ordinary;
                        if (ruby == "改頁" || ruby == "♯改頁" || ruby == "＃改頁" || ruby == "改ページ" || ruby == "♯改ページ" || ruby == "＃改ページ" || ruby == "改丁" || ruby == "♯改丁" || ruby == "＃改丁")
                        {
                            if (!CommentInit)
                            {
                                i = m - ruby.Length - 1;
                                for (; i <= m; i++)
                                    ;
                                CommentInit = true;
                            }
                        }
                    }
                }
                // Ruby-coloured characters do not change LgColor, so a long-vowel mark after a
                // reading still follows the base text's kind.
                if (GenTextColor[m] != clsTenyaku.ClRuby)
                    LgColor = GenTextColor[m];
                m += rst;
            }
            return rtn;
        }
    }
}
