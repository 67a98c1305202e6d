/*
 * Opens documents, keeps the file history, and joins or splits paragraphs for the main window.
 * OpenGenFile first closes any open document, storing its current paragraph's reading. It then
 * reads either a .best file through ttblib or a text file converted to a UTF-8 temporary copy,
 * replaces all of clsTenyaku's per-document lists and file names, and translates paragraph 1. Join
 * and split edit GenFileRec, GenFileRtf and WakFileRec at the same index, after which ShiftDanraku
 * renumbers the error, BES and bookmark paragraph numbers and DanrakuChanged retranslates. The
 * history lives in clsTenyaku.lstFileHistory and in entry 10 of the settings file, and it is
 * rebuilt into the File menu after every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 原文ファイル・点訳ファイルを開く
        /// </summary>
        /// <param name="fileName">ファイル名（空のときはファイル選択画面）</param>
        /// <param name="ext">ファイルの種類 1:txt 2:txt/best 3:best 4:すべて</param>
        private void OpenGenFile(string fileName, int ext)
        {
            // 開いている文書を先に閉じる
            if (clsTenyaku.ProcessMode == TPMode.Danraku)
            {
                // WakChange is false only for the length of this call, the same bracket used
                // around every ReadTrans in this class.
                clsTenyaku.WakChange = false;
                clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
                clsTenyaku.WakChange = true;
                // If DocumentClose returns false, the open is abandoned and the current document
                // stays loaded.
                if (!clsTenyaku.DocumentClose(string.Empty)) return;
                // Passing clear as true empties the boxes before the new file is chosen.
                ModeSet(TPMode.Base, true);
            }
            // An empty name, as the Open menu items pass, shows the file dialog; history entries
            // and window messages pass a name and skip it.
            if (fileName == string.Empty)
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.InitialDirectory = clsTenyaku.GenFileDirec;
                    dlg.Filter = "TXTファイル(*.txt)|*.txt|TXTファイル(*.txt);BESTファイル(*.best)|*.txt;*.best" + "|BESTファイル(*.best)|*.best" + "|すべてのファイル(*.*)|*.*";
                    // FilterIndex is 1-based, so ext selects the filters in the order they appear
                    // in the filter string.
                    dlg.FilterIndex = ext;
                    dlg.Title = "開くファイルを選択してください";
                    dlg.CheckFileExists = true;
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    fileName = dlg.FileName;
                }
            }
            // A name taken from the history or from a message may no longer exist, so it is
            // checked on every path.
            if (!File.Exists(fileName))
            {
                clsTenyaku.OtenMessage("E041 " + fileName + "は存在しません。", 2);
                return;
            }

            // Only the extension decides which reader is used, and case is ignored, so a .BEST
            // file is also read as a braille file.
            bool isBest = Path.GetExtension(fileName).ToLower() == ".best";
            List<string> genRecs = new List<string>();
            List<string> rtfRecs = new List<string>();
            List<string> wakRecs = new List<string>();
            if (isBest)
            {
                string title = string.Empty;
                List<string> bFileRec = new List<string>();
                List<string> wbFileRec = new List<string>();
                List<string> rtfFileRec = new List<string>();
                ttblib.FileInfo info = new ttblib.FileInfo();
                // Any failure gives the same error: BESTLoad returning a negative value, or either
                // conversion returning false. clsTenyaku's document lists are left as they were,
                // because genRecs is not installed.
                if (ttblib.Class1.BESTLoad(fileName, false, ref title, ref bFileRec, ref wbFileRec, ref rtfFileRec, ref info) < 0
                    || !clsTenyaku.ReadGenBEST(bFileRec, ref genRecs, ref rtfRecs, clsTenyaku.CRMark.ToString())
                    || !clsTenyaku.ReadWakBEST(wbFileRec, ref wakRecs))
                {
                    clsTenyaku.OtenMessage("E043 " + fileName + "は点訳ファイルとして読めません。", 2);
                    return;
                }
            }
            else
            {
                // 文字コードを UTF-8 にしてから読む
                string tmp = Path.GetTempFileName();
                try
                {
                    // -1 gets its own message. Other negative results return here without one.
                    int ret = clsFileEncode.FileConvert(fileName, tmp);
                    if (ret == -1) clsTenyaku.OtenMessage("E044 " + fileName + "の文字コードを判定できません。", 2);
                    if (ret < 0 || !clsTenyaku.ReadGenFile(tmp, ref genRecs, ref rtfRecs, clsTenyaku.CRMark.ToString())) return;
                }
                finally
                {
                    // The temporary copy is deleted on every path, including the returns inside
                    // the try.
                    File.Delete(tmp);
                }
            }
            // An empty source is refused before any clsTenyaku state is replaced.
            if (genRecs.Count == 0)
            {
                clsTenyaku.OtenMessage("K020 " + fileName + "には原文がありません（中身が空っぽ）。", 6);
                return;
            }

            // From here on the new document replaces the old one. The reader's lists are
            // installed, every derived list is cleared, and the .best and .txt names are derived
            // from the opened name, so a.txt gives a.best and a.txt in the same folder.
            clsTenyaku.GenFileRec = genRecs;
            clsTenyaku.GenFileRtf = rtfRecs;
            clsTenyaku.WakFileRec = wakRecs;
            clsTenyaku.WakbFileRec.Clear();
            clsTenyaku.TenjiFileRec.Clear();
            clsTenyaku.TenjiFileRec2.Clear();
            clsTenyaku.lstErrorDanraku.Clear();
            clsTenyaku.lstBESDanraku.Clear();
            clsTenyaku.GenFileChanged = false;
            clsTenyaku.GenFileName = fileName;
            clsTenyaku.BESTFileName = Path.ChangeExtension(fileName, ".best");
            clsTenyaku.TxtFileName = Path.ChangeExtension(fileName, ".txt");
            clsTenyaku.GenFileDirec = Path.GetDirectoryName(fileName);
            AddFileHistory(fileName);

            // The mode is set after GenFileName is stored, so txtPath and the save buttons already
            // reflect the new file when paragraph 1 is translated.
            ModeSet(TPMode.Danraku, true);
            clsTenyaku.WakChange = false;
            clsTenyaku.GenLineNum = 1;
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            // Undo snapshots from the previous document would bring back text that does not belong
            // to this one, so they are cleared after the first paragraph has loaded.
            UndoRedoClear();
            rtxtGenbun_SelStart = 0;
            rtxtGenbun.ScrollToCaret();
            PanelButton2Enable(true);
            SetJumpDan();
        }

        /// <summary>
        /// 保存（上書き保存、.best でなければ名前を付けて）。DocumentClose から呼ばれる。
        /// </summary>
        public void SaveDocument()
        {
            menuSave_Click(null, null);
        }

        /// <summary>
        /// DocumentRename で文書の名前が変わった
        /// </summary>
        public void DocumentRenamed()
        {
            // ModeSet with clear set to false refreshes the path and the save buttons for the new
            // name without emptying the boxes. For example, a .txt document renamed to .best now
            // shows btnSave.
            if (clsTenyaku.ProcessMode == TPMode.Danraku) ModeSet(TPMode.Danraku, false);
            AddFileHistory(clsTenyaku.GenFileName);
        }

        /// <summary>
        /// ファイル履歴の先頭に入れて、設定（FileHistory）に保存する
        /// </summary>
        private void AddFileHistory(string fileName)
        {
            // The whole settings list is loaded and then saved back so its other sections are
            // kept. Index 9 holds OtherSetting, which supplies the FileShow limit, and index 10
            // holds FileHistory.
            ArrayList list = new ArrayList();
            clsSettings.LoadFromXmlFile(ref list, "", "TxtToBrl");
            int max = ((OtherSetting)list[9]).FileShow;
            // Removing before inserting at 0 moves a name already in the history to the top
            // instead of duplicating it. Opening a when the history is [b, a, c] gives [a, b, c].
            clsTenyaku.lstFileHistory.Remove(fileName);
            clsTenyaku.lstFileHistory.Insert(0, fileName);
            // Entries beyond FileShow are cut. With max 3 and four names, RemoveRange(3, 1) drops
            // the last one; with max 0 the list is emptied.
            if (clsTenyaku.lstFileHistory.Count > max) clsTenyaku.lstFileHistory.RemoveRange(max, clsTenyaku.lstFileHistory.Count - max);
            ((FileHistory)list[10]).Files = new List<string>(clsTenyaku.lstFileHistory);
            clsSettings.SaveToXmlFile(list, "", "TxtToBrl");
            ShowFileHistory();
        }

        /// <summary>
        /// ファイルメニューの固定の項目（MenuFileCount 個）の後にファイル履歴を並べる
        /// </summary>
        private void ShowFileHistory()
        {
            // Every item after the first MenuFileCount items is a history entry or its separator,
            // so removing from the end down to that count clears the old history.
            while (menuFile.DropDownItems.Count > MenuFileCount)
            {
                menuFile.DropDownItems.RemoveAt(menuFile.DropDownItems.Count - 1);
            }
            if (clsTenyaku.lstFileHistory.Count > 0) menuFile.DropDownItems.Add(new ToolStripSeparator());
            for (int i = 0; i < clsTenyaku.lstFileHistory.Count; i++)
            {
                // The leading & makes the number the access key, as in "&1 name". From the tenth
                // entry on, the key is the first digit.
                ToolStripMenuItem item = new ToolStripMenuItem("&" + (i + 1) + " " + clsTenyaku.lstFileHistory[i]);
                // Tag keeps the bare path, because the item text carries the number prefix.
                item.Tag = clsTenyaku.lstFileHistory[i];
                // MouseUp is used rather than Click so the handler can tell left and right buttons
                // apart.
                item.MouseUp += FileHistory_MouseUp;
                menuFile.DropDownItems.Add(item);
            }
        }

        // 左クリックで開く。右クリックで関連ファイルのメニュー（contextMenuStrip3、対象は Tag）
        private void FileHistory_MouseUp(object sender, MouseEventArgs e)
        {
            string fileName = (string)((ToolStripItem)sender).Tag;
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip3.Tag = fileName;
                contextMenuStrip3.Show(Cursor.Position);
            }
            else
            {
                // The File drop-down is hidden before the file is opened.
                menuFile.HideDropDown();
                OpenGenFile(fileName, clsTenyaku.OpenFileExt);
            }
        }

        /// <summary>
        /// 現在の段落と次の段落を結合する
        /// </summary>
        private void subMenuJoin_Click(object sender, EventArgs e)
        {
            // n is 1-based, so index n-1 is the current paragraph and index n the next one. The
            // menu item is enabled only while GenLineNum is below the count, so index n exists. On
            // paragraph 3 of 5, indexes 2 and 3 become one record and paragraphs 5 onward move
            // down by one.
            int n = clsTenyaku.GenLineNum;
            clsTenyaku.GenFileRec[n - 1] += clsTenyaku.GenFileRec[n];
            clsTenyaku.GenFileRec.RemoveAt(n);
            // The joined paragraph's formatting is dropped, not merged.
            clsTenyaku.GenFileRtf[n - 1] = string.Empty;
            clsTenyaku.GenFileRtf.RemoveAt(n);
            // WakFileRec can be shorter than GenFileRec, so each step is guarded. The next
            // paragraph's reading is removed only if it exists, and the current one is cleared
            // only if it exists.
            if (clsTenyaku.WakFileRec.Count > n) clsTenyaku.WakFileRec.RemoveAt(n);
            if (clsTenyaku.WakFileRec.Count >= n) clsTenyaku.WakFileRec[n - 1] = string.Empty;
            // Paragraph n+1 is merged away, so every number from n+1 on drops by one.
            ShiftDanraku(n + 1, -1);
            DanrakuChanged();
        }

        /// <summary>
        /// カーソル位置で段落を分割する
        /// </summary>
        private void subMenuSplit_Click(object sender, EventArgs e)
        {
            int n = clsTenyaku.GenLineNum;
            string s = clsTenyaku.GenFileRec[n - 1];
            DanSplitPos = rtxtGenbun.SelectionStart;
            // 先頭や末尾では空の段落ができるので分けない
            if (DanSplitPos <= 0 || DanSplitPos >= s.Length) return;
            // For example, 「あいうえ」 with the caret at 2 becomes 「あい」 and 「うえ」.
            clsTenyaku.GenFileRec[n - 1] = s.Substring(0, DanSplitPos);
            clsTenyaku.GenFileRec.Insert(n, s.Substring(DanSplitPos));
            clsTenyaku.GenFileRtf[n - 1] = string.Empty;
            clsTenyaku.GenFileRtf.Insert(n, string.Empty);
            // Both readings are reset only when WakFileRec reaches the current paragraph; a
            // shorter list is left unchanged.
            if (clsTenyaku.WakFileRec.Count >= n)
            {
                clsTenyaku.WakFileRec[n - 1] = string.Empty;
                clsTenyaku.WakFileRec.Insert(n, string.Empty);
            }
            // A new paragraph n+1 is inserted, so every number from the old n+1 on rises by one.
            ShiftDanraku(n + 1, 1);
            DanrakuChanged();
        }

        // 段落 from 以降の段落番号（エラー段落・点字編集段落・しおり）を delta ずらす。結合で消える段落は除く。
        private void ShiftDanraku(int from, int delta)
        {
            foreach (List<int> list in new[] { clsTenyaku.lstErrorDanraku, clsTenyaku.lstBESDanraku })
            {
                // On a join, the merged-away paragraph number is removed before the shift so it
                // does not become a duplicate of n. Joining at 3 with errors [2, 4, 6] removes 4
                // and turns 6 into 5, giving [2, 5]. Remove drops only the first occurrence.
                if (delta < 0) list.Remove(from);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] >= from) list[i] += delta;
                }
            }
            // The bookmark is shifted rather than cleared, so a bookmark on a merged-away
            // paragraph moves to the paragraph it joined.
            if (SioriLineNum >= from) SioriLineNum += delta;
        }

        // 結合・分割の後、現在の段落を点訳し直す
        private void DanrakuChanged()
        {
            clsTenyaku.GenFileChanged = true;
            clsTenyaku.WakChange = false;
            clsTenyaku.ReadTrans(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            // Undo snapshots hold the paragraph as it was before the join or split, so they are
            // discarded.
            UndoRedoClear();
            rtxtGenbun_SelStart = 0;
            PanelButton2Enable(true);
            SetJumpDan();
        }

        /// <summary>
        /// 履歴のファイルの .best で点訳を再開する
        /// </summary>
        private void SubMenuTtb_Click(object sender, EventArgs e)
        {
            // The Tag set by the right click in FileHistory_MouseUp names the history file.
            // Because a name is passed, no dialog opens and the ext argument has no effect.
            OpenGenFile(Path.ChangeExtension((string)contextMenuStrip3.Tag, ".best"), 3);
        }

        /// <summary>
        /// 履歴のファイルの原文（.txt）を開く
        /// </summary>
        private void SubMenuGenbun_Click(object sender, EventArgs e)
        {
            OpenGenFile(Path.ChangeExtension((string)contextMenuStrip3.Tag, ".txt"), 1);
        }

        /// <summary>
        /// 履歴のファイルのフォルダを開く
        /// </summary>
        private void SubMenuFolder_Click(object sender, EventArgs e)
        {
            OpenShell(Path.GetDirectoryName((string)contextMenuStrip3.Tag));
        }

        /// <summary>
        /// ページやフォルダを既定のアプリで開く。シェルで開けない環境（Mono）では xdg-open に渡す。
        /// </summary>
        private static void OpenShell(string target)
        {
            try
            {
                // Process.Start with a string argument goes through the shell. Where that throws
                // Win32Exception, xdg-open is run directly, with the target in quotes so a path
                // containing spaces stays one argument.
                Process.Start(target, "");
            }
            catch (System.ComponentModel.Win32Exception)
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
            }
        }
    }
}
