/*
 * Runs a single-instance Windows Forms app. Main takes a named mutex; if another copy already
 * holds it, Main brings that copy's window forward, sends it the first command-line argument
 * through WM_COPYDATA, and exits. Otherwise it queries the native license library, syncs the
 * dictionary folder under roaming application data, starts an update check in the background and
 * runs MainForm. After the form closes it releases the mutex and, if isRestarting is set, launches
 * a fresh process.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TxtToBrl
{
	internal static class Program
    {
		/// <summary>
		/// Message numbers start at WM_APP, and each TEN_ value below is WM_APP plus 1 to 8, so
		/// they stay in the application-defined range.
		/// </summary>
		public const int WM_APP = 0x8000;		// アプリケーション メッセージ自由定義領域する
		public const int TEN_WAKCHANGE = 0x8001;	// 訓読み読みが変わった
		public const int TEN_MARKINPUT = 0x8002;// 句読点記号等の入力
		public const int TEN_GENSEARCH = 0x8003;// 原文のキー入力
		public const int TEN_WAKSEARCH = 0x8004;// 訳文のキー入力
		public const int TEN_GENSETSEL = 0x8005;// 原文のカーソル位置設定
		public const int TEN_OPENGENFILE = 0x8006;// 原文ファイルの呼出し
		public const int TEN_WAKSELSTART = 0x8007;// 訳文カーソル移動設定
		public const int TEN_WNDCHANGE = 0x8008;// ウィンドウサイズ変更時の原文のカーソル位置設定
		/// <summary>
		/// The mutex is named by ProductName, so every process of this program contends for the
		/// same one; it is held from Main until the form closes.
		/// </summary>
		public static Mutex mutex = null;
		public static bool isDicShow = false;
		public static bool isSearchShow = false;
		public static bool isJumpShow = false;
		public static bool isMokurokuShow = false;
		public static bool isMarkInputShow = false;
		public static bool isRestarting = false;

		public static MainForm mainForm = null;
		
		public static bool isRegist = false;

		[DllImport("LicenseLib.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLicense(ref TLicense lic1);
		[DllImport("LicenseLib.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern int CheckLicenseWiz();
		public static TLicense lic1;

		/// <summary>
		/// The layout must match what GetLicense fills on the native side: three ints, then five
		/// fixed 32-byte arrays, in this order.
		/// </summary>
		internal struct TLicense
		{
			public int lcnStartDate;
			public int lcnLastDate;
			public int lcnStatus;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] lcnProdID;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] lcnLicense;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] lcnMCCode;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] lcnPassCode;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] lcnUSBSerial;
		}

		/// <summary>
		/// This stays 0 unless GetLicense returns 1 or more and the first byte of lcnLicense is
		/// non-zero, in which case Main sets it to 1.
		/// </summary>
		public static int EditionMode = 0;
		public static int ChkEdition
		{
			get { return EditionMode; }
			set { EditionMode = value; }
		}

		public const string ProductName = "TxtToBrl";
		[STAThread]
		static void Main()
		{
			string exeName = ProductName;
			bool createdNew;
			// Passing true requests initial ownership; createdNew comes back false when a mutex of
			// this name already exists.
			mutex = new System.Threading.Mutex(true, exeName, out createdNew);
			if (!createdNew)
			{
				//二重起動の時は、先に起動しているプロセスをアクティブにして終了する
				Process prevProcess = GetPreviousProcess();
				if (prevProcess != null)
				{
					try
					{
						IntPtr hWnd = prevProcess.MainWindowHandle;
						if (hWnd != IntPtr.Zero)
						{
							if (WinAPI.IsIconic(hWnd))
							{
								WinAPI.ShowWindowAsync(hWnd, 9/*SW_RESTORE*/);
							}
							WinAPI.SetForegroundWindow(hWnd);
							if (Environment.GetCommandLineArgs().Length > 1)
							{
								if (Environment.GetCommandLineArgs()[1] != "")
								{
									string sPath = Environment.GetCommandLineArgs()[1];

									WinAPI.COPYDATASTRUCT2 cds = new WinAPI.COPYDATASTRUCT2();
									// The path is sent as UTF-16 bytes with no terminating null,
									// and cbData gives the exact length; for example, "a.txt"
									// gives 10 bytes.
									byte[] b = Encoding.Unicode.GetBytes(sPath);
									cds.lpData = Marshal.AllocHGlobal(b.Length);
									Marshal.Copy(b, 0, cds.lpData, b.Length);
									cds.cbData = (uint)b.Length;
									cds.dwData = (IntPtr)0;
									// SendMessage blocks until the target window has handled
									// WM_COPYDATA, so the buffer is freed only after the receiver
									// has had it.
									WinAPI.SendMessage(hWnd, (uint)WinAPI.WM_COPYDATA, -1, ref cds);
									Marshal.FreeHGlobal(cds.lpData);
								}
							}
						}
					}
					catch { }
				}
				// This instance never owned the mutex, so it only closes its handle and skips
				// ReleaseMutex.
				mutex.Close();
				return;
			}

			// A negative result ends startup with no message. If GetLicense throws, EditionMode
			// stays 0.
			int i = CheckLicenseWiz();
			if (i >= 0)
			{
				//LicenseLibで持っていないと試用する
				try
				{
					i = GetLicense(ref lic1);
					if (i >= 1)
					{
						if (lic1.lcnLicense[0] != 0)
						{
							ChkEdition = 1;
						}
					}
				}
				catch { }
			}
			else
			{
				return;
			}
			// If the dictionary setup fails, startup stops here; CheckDict has already shown the
			// error.
			if (CheckDict()==false)
			{
				return;
			}

			//バックグランドでttUpdateを呼び出しアップデートをチェック
			Task.Run(()=>Interaction.Shell(Application.StartupPath + @"\ttUpdate.exe /app:TxtToBrl.exe /v" + Application.ProductVersion + @" /check2 /active", AppWinStyle.NormalNoFocus));

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());

			//先に作ったmutexリリースと同じプロセス内でしかできないので・・・
			if (mutex != null)
			{
				// ReleaseMutex has to run on the thread that acquired the mutex, which is Main's
				// thread after Application.Run returns.
				mutex.ReleaseMutex();
				mutex.Close();
			}

			//再起動
			if (isRestarting == true)
			{
				// The new process starts after the mutex is released, so its Main gets createdNew
				// true instead of handing off to this process.
				Process.Start(Application.ExecutablePath);
			}
		}

		/// <summary>
		/// Returns false only when a folder creation or copy throws; a bundled file that is missing
		/// is skipped silently.
		/// </summary>
		private static bool CheckDict()
		{
			//辞書未登録の時はStartupPathから登録する
			try
			{
				string localAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ttools";
				if (System.IO.Directory.Exists(localAppDataPath) == false)
				{
					Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(localAppDataPath);
				}
				localAppDataPath += @"\TxtToBrl";
				if (System.IO.Directory.Exists(localAppDataPath) == false)
				{
					Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(localAppDataPath);
				}
				string dicDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ttools" + @"\TxtToBrl" + @"\dict";
				if (System.IO.Directory.Exists(dicDir) == false)
				{
					Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(dicDir);
					// On first run the whole bundled dict folder is copied in.
					Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(Application.StartupPath + @"\dict", dicDir);
				}
				else
				{
					// For an existing folder only these six files are refreshed, and other files
					// there are left untouched.
					foreach (string f in new string[] { @"品詞一覧.txt", @"品詞結合.txt", @"同訓語.txt", @"異体字.txt", @"文字定数.txt", @"基準辞書.txt" })
					{
						string filePath = dicDir + @"\" + f;
						string startupPath = Application.StartupPath + @"\dict\" + f;
						try
						{
							if (System.IO.File.Exists(filePath) == true
							    && System.IO.File.Exists(startupPath) == true)
							{
								//存在していれば日付チェックして新ければ上書き
								DateTime fdate = System.IO.File.GetLastWriteTime(filePath);
								DateTime sdate = System.IO.File.GetLastWriteTime(startupPath);
								// A bundled file with a later write time overwrites the user's
								// copy; an older or equal one leaves it alone.
								if (fdate < sdate)
								{
									//StartupPathの方が新しい時
									System.IO.File.Copy(startupPath, filePath, true);
								}
							}
							else if (System.IO.File.Exists(startupPath) == true)
							{
								System.IO.File.Copy(startupPath, filePath, true);
							}
						}
						catch
						{
							// If the check or copy throws, one more overwriting copy is attempted;
							// if that throws too, the outer catch reports failure.
							System.IO.File.Copy(startupPath, filePath, true);
						}
					}
				}
			}
			catch
			{
				MessageBox.Show("T004 辞書のコピーが正しく出来ませんでした。", clsTenyaku.AppTitle);
				return false;
			}
			return true;
		}

		/// <summary>
		/// x, y, h and w come from the primary screen, or stay 0 if none is primary. all adds
		/// height plus width for every screen, so two 1920x1080 screens give 6000.
		/// </summary>
		public static void GetScreenBound(ref int x, ref int y, ref int h, ref int w, ref int all)
		{
			x = y = h = w = all = 0;
			foreach (Screen s in Screen.AllScreens)
			{
				if (s.Primary == true)
				{
					x = s.Bounds.X;
					y = s.Bounds.Y;
					h = s.Bounds.Height;
					w = s.Bounds.Width;
				}
				all = all + s.Bounds.Height + s.Bounds.Width;
			}
		}

		/// <summary>
		/// すでに起動している同一プログラムのプロセスを取得する
		/// </summary>
		/// <returns>なければnull</returns>
		public static Process GetPreviousProcess()
		{
			Process current = Process.GetCurrentProcess();
			string path = current.MainModule.FileName;
			// Candidates are matched first by process name, then by full executable path, so a
			// same-named program in another folder is not chosen.
			foreach (Process process in Process.GetProcessesByName(current.ProcessName))
			{
				//自身は除外する
				if (process.Id != current.Id)
				{
					//ファイルのフルパスを比較して同一ならそのプロセスはこのソフト
					string othPath;
					try
					{
						othPath = process.MainModule.FileName;
					}
					catch (Win32Exception)
					{
						// A process whose main module can't be read is skipped rather than ending
						// the search.
						continue;//Processが 64-bit アプリケーションの場合
					}
					if (string.Compare(othPath, path, true) == 0)
					{
						return process;
					}
				}
			}
			return null;
		}
	}
	
	public class DicSort
	{
		/// <summary>
		/// Matches the Comparison&lt;TDicRecArray&gt; shape, ordering entries by Tango through
		/// clsTenyaku.InCompare.
		/// </summary>
		public static int Sort(TDicRecArray e1, TDicRecArray e2)
		{
			return clsTenyaku.InCompare(e1.Tango, e2.Tango);
		}
	}

	public class DicSearch
	{
		private string _s;
		public DicSearch(string s) { _s = s; }

		/// <summary>
		/// The prefix test is ordinal, so results do not depend on the current culture.
		/// </summary>
		public bool StartsWith(TDicRecArray e)
		{
			return e.Tango.StartsWith(_s, StringComparison.Ordinal);
		}
	}
}
