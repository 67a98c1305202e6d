/*
 * Builds one tab for each given index, each tab holding a PropertyGrid bound straight to
 * mylist[index]. Edits therefore change the caller's objects at once, even if the dialog is then
 * cancelled, and OK and Cancel only set DialogResult.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
    /// <summary>
    /// 点訳条件の変更・環境設定: shows entries of the settings list (clsSettings order), one tab
    /// each, with their own properties. The entries are edited in place; the caller saves them on OK.
    /// </summary>
    public class SettingForm : Form
    {
        // 設定の一覧の各項目の名前（clsSettings の Type[] の順）
        private static readonly string[] SettingNames = { "全体", "変換条件", "点字ファイル", "辞書", "原文表示",
            "分かち書き表示", "文節一覧表示", "点字表示", "印刷", "その他", "ファイル履歴" };

        private TabControl tabSettings;
        private Button btnOK;
        private Button btnCancel;

        public SettingForm(string title, ArrayList mylist, params int[] index)
        {
            InitializeComponent();
            Text = title;
            foreach (int i in index)
            {
                // An index picks both the tab name and the list entry, so it must be below 11 and
                // below mylist.Count; index 8 shows mylist[8] under the tab 印刷.
                TabPage page = new TabPage(SettingNames[i]);
                PropertyGrid grid = new PropertyGrid();
                grid.Dock = DockStyle.Fill;
                grid.ToolbarVisible = false;
                grid.SelectedObject = mylist[i];
                page.Controls.Add(grid);
                tabSettings.TabPages.Add(page);
            }
        }

        private void InitializeComponent()
        {
            this.tabSettings = new TabControl();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.tabSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabSettings.Location = new Point(12, 12);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new Size(496, 330);
            this.tabSettings.TabIndex = 0;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(322, 352);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(418, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(520, 394);
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("MS UI Gothic", 9.75F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
