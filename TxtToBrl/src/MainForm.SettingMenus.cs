/*
 * These are the settings and dictionary menus. ChangeSettings loads the settings list from XML,
 * lets SettingForm edit the given indices, applies them with SetSettings, and saves only after
 * they apply; menuCondition and menuSetting then refresh the display. menuDic branches on the
 * clicked item's name. Export zips the dict folder and adds the config file. Import and backup
 * reload go through RestoreDict, which extracts the archive and exits for a restart. Backup and
 * difference-dictionary work use a TTBDictUpdate.Form1 made by NewDictUpdate and disposed
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace TxtToBrl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 点訳条件の変更（変換条件・点字ファイル）
        /// </summary>
        private void menuCondition_Click(object sender, EventArgs e)
        {
            if (ChangeSettings("点訳条件の変更", 1, 2))
            {
                setStatusLabel();
                // 表示中の段落を新しい条件で点訳し直す
                ReTrans();
            }
        }

        /// <summary>
        /// 辞書と設定のエクスポート・インポート、簡易バックアップ、差分辞書
        /// </summary>
        private void menuDic_Click(object sender, EventArgs e)
        {
            // The export source, the backup reload folder and the extraction target are all under
            // this AppData folder.
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ttools\TxtToBrl";
            // The clicked item's Name must equal the field name that nameof gives, or no branch
            // runs.
            string name = ((ToolStripMenuItem)sender).Name;

            if (name.Equals(nameof(menuDicExport)))
            {
                // The suggested name carries the current date in yyyyMMdd form.
                string fname = AskFileName(new SaveFileDialog(), "TxtToBrl辞書と設定_" + DateTime.Now.ToString("yyyyMMdd") + ".zip", "ZIPファイル|*.zip");
                if (fname == null) return;
                // dict フォルダ（バックアップと同じ形）に設定ファイルを加える
                File.Delete(fname);
                // The old file is deleted first because CreateFromDirectory throws if the target
                // exists. includeBaseDirectory true puts every entry under "dict/", which is the
                // prefix RestoreDict checks for.
                ZipFile.CreateFromDirectory(appDataDir + @"\dict", fname, CompressionLevel.Optimal, true);
                using (ZipArchive zip = ZipFile.Open(fname, ZipArchiveMode.Update))
                {
                    // The config entry sits at the zip root as TxtToBrl.config, the exact name
                    // RestoreDict looks for.
                    zip.CreateEntryFromFile(clsSettings.GetSettingPath("", "TxtToBrl"), "TxtToBrl.config");
                }
                clsTenyaku.OtenMessage(this, "辞書と設定をエクスポートしました。", 1);
            }
            else if (name.Equals(nameof(menuDicImport)) || name.Equals(nameof(menuDicBackupReload)))
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // Backup reload starts in appDataDir and filters to TTBDict_*.zip, while import
                // accepts any zip.
                if (name.Equals(nameof(menuDicBackupReload))) dlg.InitialDirectory = appDataDir;
                string fname = AskFileName(dlg, string.Empty, name.Equals(nameof(menuDicImport)) ? "ZIPファイル|*.zip" : "辞書Backup|TTBDict_*.zip");
                if (fname == null) return;
                RestoreDict(fname, appDataDir);
            }
            else if (name.Equals(nameof(menuDicBackupCreate)))
            {
                TTBDictUpdate.Form1 du = NewDictUpdate();
                // The message appears only when DictBackup returns true. du is disposed either
                // way.
                if (du.DictBackup()) clsTenyaku.OtenMessage(this, "辞書のバックアップを作成しました。", 1);
                du.Dispose();
            }
            else if (name.Equals(nameof(menuDicSabunCreate)))
            {
                string fname = AskFileName(new SaveFileDialog(), "差分辞書_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", "テキストファイル|*.txt");
                if (fname == null) return;
                TTBDictUpdate.Form1 du = NewDictUpdate();
                // 基準辞書との差分を更新差分辞書.txt に書き、選んだファイルへ移す
                if (du.InitDict() >= 0 && du.MakeDicSabun())
                {
                    // The work file is copied over the chosen name and then deleted, so DictDir
                    // keeps no copy. Both difference operations need InitDict to return 0 or more.
                    File.Copy(du.DictDir + "更新差分辞書.txt", fname, true);
                    File.Delete(du.DictDir + "更新差分辞書.txt");
                    clsTenyaku.OtenMessage(this, "差分辞書を作成しました。", 1);
                }
                du.Dispose();
            }
            else if (name.Equals(nameof(menuDicSabunAdd)))
            {
                string fname = AskFileName(new OpenFileDialog(), string.Empty, "テキストファイル|*.txt");
                if (fname == null) return;
                TTBDictUpdate.Form1 du = NewDictUpdate();
                // 差分辞書を更新差分辞書.txt として置き、辞書の更新と同じく追加・削除する（読みと品詞を確かめる）
                if (du.InitDict() >= 0)
                {
                    // The chosen file overwrites any existing work file in DictDir.
                    File.Copy(fname, du.DictDir + "更新差分辞書.txt", true);
                    if (du.ReloadDicSabun())
                    {
                        // After a successful reload, DicRecAll is loaded again from DicName, so
                        // the running translation uses the updated dictionary.
                        clsTenyaku.LoadFromDic(clsTenyaku.DicName, ref clsTenyaku.DicRecAll);
                        clsTenyaku.OtenMessage(this, "差分辞書で辞書を更新しました。", 1);
                    }
                }
                du.Dispose();
            }
        }

        /// <summary>
        /// 環境設定（表示・その他・辞書学習）
        /// </summary>
        private void menuSetting_Click(object sender, EventArgs e)
        {
            // Six settings entries, 4, 5, 6, 7, 3 and 9, are shown in this order. On OK, all the
            // text boxes get their fonts and colours again.
            if (ChangeSettings("環境設定", 4, 5, 6, 7, 3, 9))
            {
                GenTextBoxFont();
                WakTextBoxFont();
                TenTextBoxFont();
                ListTextBoxFont();
                setStatusLabel();
                SetTxtBackColor();
                // フォントの設定で消えた原文の色分けを、元のフォントの控えを使わずに付け直す
                if (clsTenyaku.ProcessMode == TPMode.Danraku) clsTenyaku.GenFileRtf[clsTenyaku.GenLineNum - 1] = string.Empty;
                rtxtGenbunColor();
                Invalidate();
            }
        }

        /// <summary>
        /// 設定の一覧の index の項目を SettingForm で変え、OK なら保存して点訳のフィールドへ入れる。
        /// 値が使えなければ（色の書式など）知らせてもう一度開く。
        /// </summary>
        private bool ChangeSettings(string title, params int[] index)
        {
            // The same mylist goes to SettingForm, then to SetSettings, and then to SaveToXmlFile.
            ArrayList mylist = new ArrayList();
            clsSettings.LoadFromXmlFile(ref mylist, "", "TxtToBrl");
            using (SettingForm f = new SettingForm(title, mylist, index))
            {
                // The dialog reopens after invalid values. Cancel leaves the loop and returns
                // false with nothing saved.
                while (f.ShowDialog(this) == DialogResult.OK)
                {
                    // ファイル履歴は開いたファイルの記録なので、ここでは今のものを残す
                    List<string> history = clsTenyaku.lstFileHistory;
                    // lstFileHistory is captured before SetSettings and put back in finally, on
                    // success and on failure alike.
                    try
                    {
                        clsTenyaku.SetSettings(mylist);
                    }
                    catch (Exception)
                    {
                        // On failure, the last saved settings are reloaded from XML and applied,
                        // so the fields return to their saved values. The form then reopens with
                        // the same edited list.
                        ArrayList saved = new ArrayList();
                        clsSettings.LoadFromXmlFile(ref saved, "", "TxtToBrl");
                        clsTenyaku.SetSettings(saved);
                        clsTenyaku.OtenMessage(this, "設定の値が正しくありません。", 6);
                        continue;
                    }
                    finally
                    {
                        clsTenyaku.lstFileHistory = history;
                    }
                    // The settings are written only after SetSettings succeeds.
                    clsSettings.SaveToXmlFile(mylist, "", "TxtToBrl");
                    settingList = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ファイルを選ばせる。キャンセルなら null。
        /// </summary>
        private string AskFileName(FileDialog dlg, string fname, string filter)
        {
            // The using disposes the dialog that is passed in, so each caller must hand over a
            // fresh dialog.
            using (dlg)
            {
                dlg.FileName = fname;
                dlg.Filter = filter;
                if (dlg.ShowDialog(this) != DialogResult.OK) return null;
                return dlg.FileName;
            }
        }

        /// <summary>
        /// 辞書の更新（TTBDictUpdate）の処理を使うためのフォーム。メッセージを出すためにハンドルを作る。
        /// </summary>
        private TTBDictUpdate.Form1 NewDictUpdate()
        {
            TTBDictUpdate.Form1 du = new TTBDictUpdate.Form1();
            // Reading Handle forces the window handle to be created without showing the form; the
            // value itself is not used.
            IntPtr handle = du.Handle;
            return du;
        }

        /// <summary>
        /// エクスポートしたファイルまたは辞書Backup（dict フォルダが根）から辞書と設定を戻し、再起動する。
        /// </summary>
        private void RestoreDict(string fname, string appDataDir)
        {
            using (ZipArchive zip = ZipFile.OpenRead(fname))
            {
                // A zip counts as a dictionary only if it has dict/点訳用辞書.txt; both exports and
                // TTBDict backups are rooted at dict/.
                if (zip.GetEntry("dict/点訳用辞書.txt") == null)
                {
                    clsTenyaku.OtenMessage(this, fname + "は辞書のファイルではありません。", 2);
                    return;
                }
                string strMes = "T024" + " " + clsTenyaku.AppTitle + "の再起動が必要です。" + clsTenyaku.CrLf + "辞書を戻しますか？";
                // No is the default button; anything other than Yes leaves every file untouched.
                if (clsTenyaku.OtenMessage(this, strMes, clsTenyaku.OtenMessageButtonType.YesNoWarning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (entry.FullName == "TxtToBrl.config")
                    {
                        entry.ExtractToFile(clsSettings.GetSettingPath("", "TxtToBrl"), true);
                    }
                    else if (entry.FullName.StartsWith("dict/") && entry.Name != string.Empty)
                    {
                        // Entries under dict/ are flattened to their file name in appDataDir\dict
                        // and overwrite existing files. Directory entries have an empty Name and
                        // are skipped, and all other entries are ignored.
                        entry.ExtractToFile(appDataDir + @"\dict\" + entry.Name, true);
                    }
                }
            }
            // This is reached only after extraction; the early returns above skip the exit.
            Program.isRestarting = true;
            Application.Exit();
        }
    }
}
