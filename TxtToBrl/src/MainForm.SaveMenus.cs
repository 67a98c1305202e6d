/*
 * These are the save-related menu handlers: overwrite save, save-as, creating a .best file,
 * BES/BESX export, plain-text export, and opening a history file's BES file in the braille editor.
 * Most handlers first flush the paragraph on screen with AddWakFileRec, with WakChange set to
 * false for just that call. Saving to .best goes through SaveBEST, and through DocumentRename
 * whenever the current file is not already .best. BESCheck finds Bes.exe for SubMenuBes_Click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 点字編集システム（Bes.exe）が入っているか。Program Files\Beswin と、このプログラムのフォルダを見る。
        /// </summary>
        private bool BESCheck(ref string besEditorFullName)
        {
            // Program Files\Beswin is checked before the startup folder, so a copy there wins when
            // both exist.
            foreach (string dir in new string[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Beswin"), Application.StartupPath })
            {
                if (File.Exists(Path.Combine(dir, "Bes.exe")))
                {
                    // besEditorFullName is set only when Bes.exe is found; otherwise it keeps the
                    // caller's value.
                    besEditorFullName = Path.Combine(dir, "Bes.exe");
                    return true;
                }
            }
            return false;
        }

        // 点字編集システムで編集した文書を保存する前の注意
        private void BESWarning()
        {
            // Any entry in lstBESDanraku triggers the warning. The save still goes ahead after OK.
            if (1 <= clsTenyaku.lstBESDanraku.Count)
            {
                MessageBox.Show("このbestファイルは、点字編集システムで編集されたファイルです。点訳ちゃんでこのファイルを保存すると、点字編集システムで編集した内容や校正記録などは全て削除されます。", "ご注意ください。",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 上書き保存。.best はその場所に、それ以外（.txt）は DocumentRename で .best の名前を決めてから保存する。
        /// </summary>
        private void menuSave_Click(object sender, EventArgs e)
        {
            // WakChange is false only around AddWakFileRec and is left true afterward, whatever it
            // was before.
            clsTenyaku.WakChange = false;
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            BESWarning();
            // ToLower makes the check case-insensitive, so ".BEST" also saves in place.
            if (Path.GetExtension(clsTenyaku.GenFileName).ToLower() == ".best")
            {
                clsTenyaku.SaveBEST(clsTenyaku.GenFileName);
            }
            else
            {
                RenameSave();
            }
        }

        // DocumentRename で決めた .best（GenFileName）に保存する
        private void RenameSave()
        {
            // When DocumentRename returns false, nothing is saved.
            if (clsTenyaku.DocumentRename())
            {
                clsTenyaku.SaveBEST(clsTenyaku.GenFileName);
            }
        }

        /// <summary>
        /// 名前を付けて保存。文書なし（テスト点訳）では画面の原文と分かち書きを段落に分けて保存する。
        /// </summary>
        private void menuReSave_Click(object sender, EventArgs e)
        {
            // In Danraku mode, save-as takes the DocumentRename path with the warning and shows no
            // SaveFileDialog.
            if (clsTenyaku.ProcessMode == TPMode.Danraku)
            {
                clsTenyaku.WakChange = false;
                clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
                clsTenyaku.WakChange = true;
                BESWarning();
                RenameSave();
                return;
            }

            // In other modes, the editor text must be stored by EditorToFileRec first; if that
            // returns false, no dialog opens.
            if (!PrintSelectForm.EditorToFileRec(this, "保存"))
            {
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "点訳ファイル(*.best)|*.best";
            dlg.InitialDirectory = clsTenyaku.GenFileDirec;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen path goes straight to SaveBEST; GenFileName is not changed here.
                clsTenyaku.SaveBEST(dlg.FileName);
            }
        }

        /// <summary>
        /// 点訳ファイルを作成（.txt から開いた文書を .best にする）
        /// </summary>
        private void menuBestSave_Click(object sender, EventArgs e)
        {
            // This does the same flush as overwrite save, but shows no BESWarning.
            clsTenyaku.WakChange = false;
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            RenameSave();
        }

        private void menuBesSave_Click(object sender, EventArgs e)
        {
            BesSave(false);
        }

        private void menuBesxSave_Click(object sender, EventArgs e)
        {
            BesSave(true);
        }

        // 文書の点字をページに組んで BES/BESX ファイルに書く。エラーの段落があれば作らない。
        private void BesSave(bool besx)
        {
            // page is filled by WakToTenji through ref and is not used further here.
            int page = 0;
            string ext = besx ? ".besx" : ".bes";

            clsTenyaku.WakChange = false;
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            clsTenyaku.WakToTenji(ref page);
            // Any error paragraph blocks the file. The message shows the first entry and the
            // count; for example, errors in paragraphs 3 and 7 produce "第3段落など 2の段落". SetJumpDan
            // is then called.
            if (clsTenyaku.lstErrorDanraku.Count > 0)
            {
                clsTenyaku.OtenMessage(this, "E060 第" + Convert.ToString(clsTenyaku.lstErrorDanraku[0]) + "段落など " + Convert.ToString(clsTenyaku.lstErrorDanraku.Count) + "の段落にエラーがあるので、" + ext.Substring(1).ToUpper() + "ファイルを作成できません。", 2, MessageBoxDefaultButton.Button1);
                SetJumpDan();
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            // ext.Substring(1).ToUpper() gives "BES" or "BESX" for the label. The suggested name
            // is the document name with its extension swapped, e.g. b.best becomes b.bes in the
            // same folder.
            dlg.Filter = ext.Substring(1).ToUpper() + "ファイル(*" + ext + ")|*" + ext;
            dlg.FileName = Path.GetFileName(Path.ChangeExtension(clsTenyaku.GenFileName, ext));
            dlg.InitialDirectory = Path.GetDirectoryName(clsTenyaku.GenFileName);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The braille records are laid out with LineChrs characters per line and PageLines
                // lines per page, and besx picks the format.
                clsTenyaku.WriteBesFile(dlg.FileName, clsTenyaku.TenjiFileRec, clsTenyaku.LineChrs, clsTenyaku.PageLines, besx);
            }
        }

        /// <summary>
        /// テキストファイルを作成: 全段落の分かち書き（1段落1行、UTF-8）
        /// </summary>
        private void menuTxtSave_Click(object sender, EventArgs e)
        {
            clsTenyaku.WakChange = false;
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            clsTenyaku.WakChange = true;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "テキストファイル(*.txt)|*.txt";
            dlg.FileName = Path.GetFileName(clsTenyaku.TxtFileName);
            dlg.InitialDirectory = Path.GetDirectoryName(clsTenyaku.GenFileName);
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // Each AllWakati record becomes one output line, but any Lf inside a record is turned
            // into CrLf, so such a record spans several lines in the file. File.WriteAllLines
            // writes UTF-8 by default.
            List<string> lines = new List<string>();
            foreach (string rec in clsTenyaku.AllWakati())
            {
                lines.Add(rec.Replace(clsTenyaku.Lf, clsTenyaku.CrLf));
            }
            try
            {
                File.WriteAllLines(dlg.FileName, lines);
            }
            catch (Exception ex)
            {
                // A write failure is reported in a message and not rethrown.
                clsTenyaku.OtenMessage(this, dlg.FileName + "に書き込めません。" + clsTenyaku.CrLf + ex.Message, 2);
            }
        }

        /// <summary>
        /// 履歴のファイル（contextMenuStrip3.Tag）の bes/besx ファイルを点字編集システムで開く
        /// </summary>
        private void SubMenuBes_Click(object sender, EventArgs e)
        {
            string besEditorFullName = string.Empty;
            string fname = (string)contextMenuStrip3.Tag;
            // .bes is preferred over .besx when both exist. If neither exists, the error names the
            // .bes path.
            string bes = Path.ChangeExtension(fname, ".bes");
            if (!File.Exists(bes))
            {
                bes = Path.ChangeExtension(fname, ".besx");
            }
            if (!File.Exists(bes))
            {
                clsTenyaku.OtenMessage(this, "E041 " + Path.ChangeExtension(fname, ".bes") + "は存在しません。", 2);
                return;
            }
            if (!BESCheck(ref besEditorFullName))
            {
                clsTenyaku.OtenMessage(this, "点字編集システムが見つかりません。", 2);
                return;
            }
            // The path is quoted so that a path with spaces arrives as a single argument.
            System.Diagnostics.Process.Start(besEditorFullName, "\"" + bes + "\"");
        }
    }
}
