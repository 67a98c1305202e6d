/*
 * Starts the WinForms message loop with a single Form1 window and records whether any command-line
 * arguments were given. Once that window closes, Main returns whatever nCmdLineResult holds as the
 * process exit code.
 */
using System;
using System.Windows.Forms;

namespace TTBDictUpdate
{
    static class Program
    {
        // 引数があればコマンドラインでの更新（Form1_Load で実行される）
        public static bool isCmdLine = false;
        public static int nCmdLineResult = 0;

        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            isCmdLine = args.Length > 0;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());

            return nCmdLineResult;
        }
    }
}
