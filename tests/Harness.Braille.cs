using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TxtToBrl.Tests
{
    static partial class Harness
    {
        /// <summary>Shows the main window over a fresh dictionary and runs <paramref name="job"/> once it
        /// is shown, answering every message box or dialog with OK and printing its text ("box: ...").
        /// OpenSelectForm is answered with its first button (open here).</summary>
        static int RunJob(Func<MainForm, bool> job)
        {
            BrailleTests.Init();
            var form = new MainForm();
            bool ok = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToList())
                {
                    Console.WriteLine("box: " + f.GetType().Name + " " + f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))
                        + " " + string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))));
                    if (f is OpenSelectForm) TestEnv.Field<Button>(f, "btnTxtToBrl").PerformClick();
                    else f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            form.Shown += (s, e) =>
            {
                // the harness's own argument was taken as a file to open (E041) before the job starts
                Application.DoEvents();
                Console.WriteLine("job:");
                try { ok = job(form); }
                catch (Exception ex) { Console.WriteLine(ex); }
                form.Close();
            };
            Application.Run(form);
            return ok ? 0 : 1;
        }

        internal static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ttbdoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A .best given on the command line, with the braille editor stand-in (Bes.exe) beside
        /// the program: the choice of where to open it is offered, and "here" goes on normally.</summary>
        public static int BestOnCommandLineOffersTheEditor() => RunJob(form =>
        {
            string best = Path.Combine(NewFolder(), "a.best");
            ttblib.Class1.BESTSave(best, false, "t", new List<string> { "あ" }, new List<string> { "あ" }, new List<string> { "" }, new ttblib.FileInfo());
            return false.Equals(TestEnv.Call(form, "OpenCommandLine", best));
        });

        /// <summary>A document translated paragraph by paragraph is saved in place (menuSave, as after
        /// DocumentRename) and opened again.</summary>
        public static int SavedDocumentReopens() => RunJob(form =>
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "doc.txt"), "私は学校へ行きます。\r\n２０２６年にＡＢＣを読む。\r\n");
            TestEnv.Call(form, "OpenGenFile", Path.Combine(dir, "doc.txt"), 1);
            TestEnv.Call(form, "btnDanNext_Click", null, EventArgs.Empty);
            form.rtxtWakati_Text = clsTenyaku.WakBuffer + "　よむ";
            clsTenyaku.GenFileName = Path.Combine(dir, "doc.best");
            TestEnv.Call(form, "menuSave_Click", null, EventArgs.Empty);
            Console.WriteLine("saved: " + clsTenyaku.GenFileChanged + " | " + string.Join(" | ", clsTenyaku.GenFileRec) + " | " + string.Join(" | ", clsTenyaku.WakFileRec));
            TestEnv.Call(form, "OpenGenFile", Path.Combine(dir, "doc.best"), 3);
            Console.WriteLine("reopened: " + string.Join(" | ", clsTenyaku.GenFileRec) + " | " + string.Join(" | ", clsTenyaku.WakFileRec) + " | pane: " + form.rtxtWakati_Text);
            var pages = new List<string>();
            int count = 0;
            clsTenyaku.PPageLines = clsTenyaku.PageLines;
            return clsTenyaku.ReadBesFile(Path.Combine(dir, "doc.best"), ref pages, ref count) && count == 1 && pages.Count == clsTenyaku.PageLines;
        });

        /// <summary>The paged braille of a .txt document whose later paragraphs were never visited; the
        /// current paragraph stays on screen.</summary>
        public static int UnvisitedParagraphsReachTheBraille() => RunJob(form =>
        {
            string txt = Path.Combine(NewFolder(), "doc.txt");
            File.WriteAllText(txt, "私は学校へ行きます。\r\n今日は雨です。\r\n");
            TestEnv.Call(form, "OpenGenFile", txt, 1);
            clsTenyaku.AddWakFileRec(clsTenyaku.GenLineNum);
            string pane = form.rtxtWakati_Text;
            int last = 0;
            clsTenyaku.WakToTenji(ref last);
            Console.WriteLine("braille: " + string.Join("|", clsTenyaku.TenjiFileRec.Where(l => l != "").Skip(1).Select(BrailleTests.BesDots)));
            return clsTenyaku.lstErrorDanraku.Count == 0 && form.rtxtWakati_Text == pane && clsTenyaku.GenLineNum == 1;
        });

        /// <summary>BES export of a document whose paragraph 2 could not be translated.</summary>
        public static int UntranslatableParagraphRefusesBes() => RunJob(form =>
        {
            clsTenyaku.ProcessMode = TPMode.Danraku;
            clsTenyaku.GenFileName = Path.Combine(NewFolder(), "doc.best");
            clsTenyaku.GenFileRec = new List<string> { "あ", "龘", "い" };
            clsTenyaku.WakFileRec = new List<string> { "あ", "龘点訳不能", "い" };
            clsTenyaku.GenLineNum = 0;
            TestEnv.Call(form, "menuBesSave_Click", null, EventArgs.Empty);
            Console.WriteLine("errors: " + string.Join(",", clsTenyaku.lstErrorDanraku));
            return Directory.GetFiles(Path.GetDirectoryName(clsTenyaku.GenFileName)).Length == 0;
        });

        /// <summary>Typing a reading into the word-split pane with no phrases yet.</summary>
        public static int EditTheReading() => RunJob(form =>
        {
            clsTenyaku.BunsetuCount = 0;
            clsTenyaku.WakChange = true;
            clsTenyaku.LineChrs = 32;
            form.rtxtWakati_Text = "がっこー　きゃ";
            Console.WriteLine("pane: " + BrailleTests.Dots(form.rtxtTenji_Text));
            return clsTenyaku.WakBuffer == "がっこー　きゃ";
        });

        /// <summary>テスト点訳 of two lines, then the records 名前を付けて保存 writes from the panes,
        /// saved and opened as a document.</summary>
        public static int TestTranslationSaves() => RunJob(form =>
        {
            form.rtxtGenbun_Text = "私は学校へ行きます。\r２０２６年";
            TestEnv.Call(form, "btnTest_Click", null, EventArgs.Empty);
            if (!PrintSelectForm.EditorToFileRec(form, "保存")) return false;
            string best = Path.Combine(NewFolder(), "test.best");
            clsTenyaku.SaveBEST(best);
            TestEnv.Call(form, "OpenGenFile", best, 3);
            Console.WriteLine("reopened: " + string.Join(" | ", clsTenyaku.GenFileRec) + " | " + string.Join(" | ", clsTenyaku.WakFileRec));
            return true;
        });
    }
}
