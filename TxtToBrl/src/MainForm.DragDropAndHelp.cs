/*
 * Handles file drops, editor sync, web lookups, help links, updating and settings reset for the
 * main form. A dropped file path is packed into a Unicode buffer and sent to this window's own
 * open-file message, so drops take the same path as copy-data requests. SyncBESProcess sends a
 * file name and line to every process with a fixed name, but only while this form is active, in
 * Tikuji mode and on a .best file. The three web search handlers follow one pattern: skip when
 * nothing is selected, ask for confirmation, optionally pass the selection through ItaiCheck2,
 * then escape it into a query URL.
 */
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TxtToBrl
{
	/// <summary>
	/// Mainフォーム　メニュー等の処理
	/// </summary>
	public partial class MainForm : Form
	{
		private void MainForm_DragEnter(object sender, DragEventArgs e)
		{
			// Only file-drop data gets the Copy effect; any other data gets None, so the drop is
			// not accepted.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void MainForm_DragDrop(object sender, DragEventArgs e)
		{
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			// Only the first dropped path is used; any further files are ignored.
			var buf = files[0];

			var cds = new WinAPI.COPYDATASTRUCT2();
			// The path is encoded as UTF-16, so cbData is a byte count of two per character, with
			// no terminating null added.
			var data = Encoding.Unicode.GetBytes(buf);
			cds.lpData = Marshal.AllocHGlobal(data.Length);
			Marshal.Copy(data, 0, cds.lpData, data.Length);
			cds.cbData = (uint)data.Length;
			cds.dwData = new IntPtr(0); //0は開く
			Activate();
			// TEN_OPENGENFILE is sent to this window itself, so a dropped file takes the same
			// open path as a copy-data request. SendMessage is synchronous, so the handler is done
			// with the buffer before it is freed below.
			WinAPI.SendMessage(Handle, Program.TEN_OPENGENFILE, 0, ref cds);
			Marshal.FreeHGlobal(cds.lpData);
		}

		/// <summary>
		/// Bestエディタを同期する
		/// </summary>
		/// <param name="fname">フルパスファイル名</param>
		/// <param name="line">行数（先頭の行は0）</param>
		public void SyncBESProcess(string fname, int line)
		{
			// All three checks must hold; otherwise nothing is sent.
			if (this == Form.ActiveForm && clsTenyaku.ProcessMode == TPMode.Tikuji
				&& Path.GetExtension(clsTenyaku.GenFileName).ToLower() == ".best")
			{
				// Each running process with that name gets its own SendMessage, and each call
				// blocks until that window has handled it.
				foreach (Process f in Process.GetProcessesByName("Beswin"))
				{
					var cds = new WinAPI.COPYDATASTRUCT();
					cds.dwData = new IntPtr(0);
					// The length counts two bytes per character, so a
					// 10-character path gives 20. The line number goes in wParam, with 0 for the
					// first line.
					cds.cbData = (uint)fname.Length * 2;
					cds.lpData = fname;
					WinAPI.SendMessage(f.MainWindowHandle, WinAPI.WM_COPYDATA, line, ref cds);
				}
			}
		}

		/// <summary>
		/// コンテクストメニューのWeb検索　テンナビ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void subMenuWebSearch1_Click(object sender, EventArgs e)
		{
			//選択範囲がないときは検索しない
			if (rtxtGenbun.SelectionLength <= 0) return;

			DialogResult ret = clsTenyaku.OtenMessage(this, "インターネットサイトを開きます。よろしいですか？",
				clsTenyaku.OtenMessageButtonType.YesNo, MessageBoxDefaultButton.Button1);
			if (DialogResult.Yes != ret) return;

			string strWord = rtxtGenbun.SelectedText;
			// When the checkbox is on, ItaiCheck2 may rewrite the selected word in place before it
			// is escaped into the query.
			if (subMenuItai.Checked) clsTenyaku.ItaiCheck2(ref strWord);

			OpenShell(@"https://ten-navi.naiiv.net/?genre=全て&search_mode=part_and&word=" + Uri.EscapeDataString(strWord));
		}

		/// <summary>
		/// コンテクストメニューのWeb検索　（テニヲハ）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void subMenuWebSearch2_Click(object sender, EventArgs e)
		{
			//選択範囲がないときは検索しない
			if (rtxtGenbun.SelectionLength <= 0) return;

			DialogResult ret = clsTenyaku.OtenMessage(this, "インターネットサイトを開きます。よろしいですか？",
				clsTenyaku.OtenMessageButtonType.YesNo, MessageBoxDefaultButton.Button1);
			if (DialogResult.Yes != ret) return;

			string strWord = rtxtGenbun.SelectedText;
			if (subMenuItai.Checked) clsTenyaku.ItaiCheck2(ref strWord);

			// The same escaped word fills both keyword fields of the query.
			OpenShell(@"https://search.tenyaku.jp/dictionaries?q%5Bgroup%5D=all&matcher=partial_and&keyword=" +
				Uri.EscapeDataString(strWord) + @"&converted_keyword=" + Uri.EscapeDataString(strWord) + @"&commit=検索する#result_count");
		}

		/// <summary>
		/// コンテクストメニューのWeb検索　（Google）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void subMenuWebSearch3_Click(object sender, EventArgs e)
		{
			//選択範囲がないときは検索しない
			if (rtxtGenbun.SelectionLength <= 0) return;

			DialogResult ret = clsTenyaku.OtenMessage(this, "インターネットサイトを開きます。よろしいですか？",
				clsTenyaku.OtenMessageButtonType.YesNo, MessageBoxDefaultButton.Button1);
			if (DialogResult.Yes != ret) return;

			string strWord = rtxtGenbun.SelectedText;
			if (subMenuItai.Checked) clsTenyaku.ItaiCheck2(ref strWord);

			OpenShell(@"https://www.google.com/search?q=" + Uri.EscapeDataString(strWord));
		}

		private void menuVersion_Click(object sender, EventArgs e)
		{
			VersionForm f = new VersionForm();
			f.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			f.Dispose();
		}

		/// <summary>
		/// アップデータを呼び出し終了する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private async void menuUpdate_Click(object sender, EventArgs e)
		{
			// isRegist stops a second click from starting another updater while one is running;
			// the finally block resets it whether the updater ran or failed.
			if (Program.isRegist) return;

			// The form stays hidden until the updater process exits.
			Hide();

			await Task.Run(new Action(() =>
			{
				try
				{
					Program.isRegist = true;

					Process prc = Process.Start(Application.StartupPath + @"\ttUpdate.exe",
					"/app:TxtToBrl.exe /v" + Application.ProductVersion);
					// WaitForExit blocks the worker thread from Task.Run, not the UI thread.
					prc.WaitForExit();
					// 画面の操作はフォームのスレッドで行う
					Invoke((MethodInvoker)delegate { Show(); Activate(); });
				}
				catch
				{
					// If the updater cannot be started or waited on, the form is closed instead of
					// shown again.
					Invoke((MethodInvoker)Close);
				}
				finally
				{
					Program.isRegist = false;
				}
			}));
		}

		/// <summary>
		/// ヘルプメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuINETView_Click(object sender, EventArgs e)
		{
			DialogResult ret = clsTenyaku.OtenMessage(this, "インターネットサイトを開きます。よろしいですか？",
				clsTenyaku.OtenMessageButtonType.YesNo, MessageBoxDefaultButton.Button1);
			if (DialogResult.Yes != ret) return;

			string strURL = string.Empty;
			var tsmi = (ToolStripMenuItem)sender;
			// One handler serves three menu items, told apart by the sender's Name; an unmatched
			// sender leaves strURL empty, and nothing opens.
			if (tsmi.Name.Equals(nameof(menuHelpView)))
			{
				strURL = @"https://www.vendor.example/product/eyes/best/help/help.html";
			}
			else if (tsmi.Name.Equals(nameof(menuSupport)))
			{
				strURL = @"https://www.vendor.example/contact/support/";
			}
			else if (tsmi.Name.Equals(nameof(menuOpinion)))
			{
				strURL = @"https://www.vendor.example/product/eyes/best/survey01/";
			}

			if (1 <= strURL.Length) OpenShell(strURL);
		}

		/// <summary>
		/// //設定ファイル初期化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuInitSetting_Click(object sender, EventArgs e)
		{
			try
			{
				string strMes = "T024" + " "
					+ clsTenyaku.AppTitle + "の再起動が必要です。" + clsTenyaku.CrLf + "設定の初期化を行ないますか？";
				DialogResult ret = clsTenyaku.OtenMessage(this, strMes, 
					clsTenyaku.OtenMessageButtonType.YesNoWarning, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == ret)
				{
					// The config path is built under the user's roaming application data folder.
					string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					const string Config_FILE = @"\fentato\TxtToBrl\TxtToBrl.config";
					// File.Delete does not throw when the file is absent, but a missing folder or
					// a locked file throws into the catch, which skips the restart.
					File.Delete(sFolder + Config_FILE);

					// The flag is set after the config file is deleted and before Application.Exit
					// is called.
					Program.isRestarting = true;
					Application.Exit();
				}
			}
			catch
			{
				clsTenyaku.OtenMessage(this, "T025" + " " + @"初期化が正しく出来ませんでした。");
			}
		}
	}
}
