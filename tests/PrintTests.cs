/*
 * Drives the main window in this process. Print shows MainForm and uses a 100 ms WinForms timer to
 * run the setup action, click the print menu, and feed the step functions to the print-settings
 * dialog one tick at a time. Along the way it answers every other modal dialog with OK and
 * collects its text. Click and Preview build those steps, with Preview copying page counts and
 * records into lists that the tests assert on afterwards. Document and TestTranslation build the
 * setup that loads a saved document or runs a test translation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    /// <summary>
    /// 印刷（メニューの「印刷」、印刷設定の画面）。Mono の印刷とプレビューには CUPS のプリンタが要る（cups-pdf）。
    /// </summary>
    public class PrintTests
    {
        // PrintTenji の読み方（文字の低いバイト − 0x60 が点の組、0xF0 が空白マス）で点の番号を書く: "1 12" は ⠁⠃
        static string Dots(string bes) => string.Join(" ", bes.Select(c => (byte)c == 0xF0 ? "_" :
            string.Concat(Enumerable.Range(0, 6).Where(b => (((byte)c - 0x60) >> b & 1) == 1).Select(b => b + 1))));

        /// <summary>二段落の文書（.best）を開く。</summary>
        static Action<MainForm> Document(params string[] wak) => Document(new[] { "今日は晴れ。", "明日は雨。" }, wak);

        /// <summary>原文 gen と分かち書き wak の文書（.best）を開く。</summary>
        static Action<MainForm> Document(string[] gen, params string[] wak) => main =>
        {
            // The document goes into this test's own config folder, with one empty string per
            // original paragraph as the third list so all lists have the same length.
            string best = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "二段落.best");
            ttblib.Class1.BESTSave(best, false, "二段落", gen.ToList(), wak.ToList(),
                gen.Select(g => "").ToList(), new ttblib.FileInfo(), new List<string>());
            TestEnv.Call(main, "OpenGenFile", best, 3);
        };

        /// <summary>
        /// 主画面を出して setup をし、メニューの「印刷」で印刷設定の画面を開いて、steps を順に（true を返すまで
        /// 繰り返し）行ってから閉じる。その間に出たダイアログには OK で答え、その文を返す（起動時にコマンド行の
        /// 引数を文書として開こうとして出るものは除く）。
        /// </summary>
        static List<string> Print(Action<MainForm> setup, params Func<PrintSelectForm, bool>[] steps)
        {
            // Fills the user dictionary from the shipped one, so the window finds a dictionary
            // without the start-up copy.
            string dict = TestEnv.UserDict(TestEnv.NewAppData());
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)), true);
            var main = new MainForm();
            var boxes = new List<string>();
            // -2 means setup has not run and -1 means waiting for the print dialog. 0 up to
            // steps.Length-1 indexes the current step, and steps.Length means close. With two
            // steps the ticks go -2, -1, 0, 1, 2, then the dialog closes and then the main window
            // closes.
            int step = -2;
            // A step that opens a modal dialog runs a nested message loop in which this timer
            // keeps ticking; busy lets those nested ticks only answer dialogs.
            bool busy = false;
            // After a minute the remaining steps are skipped and the dialog is closed, so a step
            // that never returns true cannot hang the test.
            DateTime limit = DateTime.Now.AddSeconds(60);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is PrintSelectForm) && f != main).ToList();
                foreach (Form box in open)
                {
                    // Message boxes keep their text in a private field; any other dialog is
                    // recorded by its title.
                    boxes.Add(box.GetType().Name == "MessageBoxForm" ? TestEnv.Field<string>(box, "msgbox_text") : box.Text);
                    box.DialogResult = DialogResult.OK;
                }
                if (busy || open.Count > 0) return;
                busy = true;
                PrintSelectForm form = Application.OpenForms.OfType<PrintSelectForm>().FirstOrDefault();
                try
                {
                    if (step == -2)
                    {
                        // Drops whatever was answered before setup, so the result holds only
                        // dialogs from the print flow.
                        boxes.Clear();
                        setup(main);
                        // Queued rather than called directly, because the click opens the print
                        // dialog modally and would block this tick while busy is true, leaving no
                        // tick to drive it.
                        main.BeginInvoke(new Action(() => TestEnv.Field<ToolStripMenuItem>(main, "menuPrint").PerformClick()));
                        step++;
                    }
                    else if (form != null && step < steps.Length && DateTime.Now < limit)
                    {
                        // A step returning false is retried on the next tick, which is how Preview
                        // polls.
                        if (step == -1 || steps[step](form)) step++;
                    }
                    else if (form != null)
                        form.Close();
                    else if (step >= 0)
                    {
                        timer.Stop();
                        // Closing the main window ends Application.Run, which lets Print return.
                        main.Close();
                    }
                }
                catch (Exception ex)
                {
                    // An exception becomes a recorded entry, so Assert.Empty fails with its trace,
                    // and jumping to the last step closes the dialog and window.
                    boxes.Add(ex.ToString());
                    step = steps.Length;
                }
                busy = false;
            };
            timer.Start();
            Application.Run(main);
            return boxes;
        }

        /// <summary>
        /// Returns true at once, so the following step starts on the next tick.
        /// </summary>
        static Func<PrintSelectForm, bool> Click(string list, string button) => f =>
        {
            // 開くダイアログがこの Tick の外で閉じられるように
            f.BeginInvoke(new Action(() =>
            {
                TestEnv.Field<RadioButton>(f, list).Checked = true;
                TestEnv.Field<Button>(f, button).PerformClick();
            }));
            return true;
        };

        /// <summary>プレビューの全ページができるのを待って、ページ数を pages に、印刷するレコードを recs に足す。</summary>
        static IEnumerable<Func<PrintSelectForm, bool>> Preview(string list, List<int> pages, List<List<string>> recs)
        {
            // Done when the page count is positive and unchanged between two ticks: polls of 0, 3,
            // 3 finish on the third.
            int last = -1;
            yield return Click(list, "btnPreview");
            yield return f =>
            {
                int p = TestEnv.Field<int>(f, "printPage");
                bool done = p > 0 && p == last;
                last = p;
                if (done)
                {
                    pages.Add(p);
                    // ToList copies the records, so a later preview cannot change what was stored.
                    recs.Add(TestEnv.Field<List<string>>(f, "PrintFileRec").ToList());
                }
                return done;
            };
        }

        static readonly string[] Lists = { "rdoList1", "rdoList2", "rdoList3", "rdoList4", "rdoList5" };

        [Fact]
        public void EachListOfTheOpenDocumentIsPreviewed()
        {
            var pages = new List<int>();
            var recs = new List<List<string>>();

            // Each list gives two steps, ten in all, and one page count.
            List<string> boxes = Print(Document("きょーわ　はれ。", "あしたわ　あめ。"), Lists.SelectMany(l => Preview(l, pages, recs)).ToArray());

            Assert.Empty(boxes);
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, pages);
            // 六点: ページ番号の行（右端に数符と 1）、それから第1段落の点字
            Assert.EndsWith("_ _ 3456 1", Dots(recs[0][0]));
            Assert.Equal("4 246 25 3 _ 136 1245 256", Dots(recs[0][1]));
            // The fourth and fifth lists print the original text and the spaced text, one record
            // per paragraph.
            Assert.Equal(new[] { "今日は晴れ。", "明日は雨。" }, recs[3]);
            Assert.Equal(new[] { "きょーわ　はれ。", "あしたわ　あめ。" }, recs[4]);
        }

        [Fact]
        public void AParagraphOverThreePagesKeepsItsColoursAndASavedTextLeavesTheDocumentAlone()
        {
            var pages = new List<int>();
            var recs = new List<List<string>>();
            var carried = new List<System.Drawing.Color>();
            var rtf = new List<int>();
            // 520 copies of a six-character sentence give 3120 characters, enough to need at least
            // three pages.
            string longText = string.Concat(Enumerable.Repeat("今日は晴れ。", 520));
            // 二度目の改ページで持ち越す字の色（三ページ目の最初の字）と、開いている文書の段落ごとの控えの数
            Func<PrintSelectForm, bool> colour = f =>
            {
                carried.Add(TestEnv.Field<System.Drawing.Color[]>(f, "nextGenTextColor")[0]);
                rtf.Add(clsTenyaku.GenFileRtf.Count);
                return true;
            };
            // 保存してある原文（txt）を選ぶ（画面では隠れている選択肢）
            Func<PrintSelectForm, bool> saved = f =>
            {
                string txt = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "三段落.txt");
                File.WriteAllText(txt, longText + "\n明日は雨。\n雪。\n");
                TestEnv.Field<RadioButton>(f, "rdoPrint2").Checked = true;
                TestEnv.Field<ComboBox>(f, "cmbFile").Text = txt;
                return true;
            };

            // Three previews run in turn: list 3, list 4, then list 4 from the saved text. Each is
            // followed by a colour sample, so every result list gets three entries.
            List<string> boxes = Print(Document(new[] { longText, "明日は雨。" }, "きょーわ　はれ。", "あしたわ　あめ。"),
                Preview("rdoList3", pages, recs).Append(colour).Concat(Preview("rdoList4", pages, recs)).Append(colour)
                    .Append(saved).Concat(Preview("rdoList4", pages, recs)).Append(colour).ToArray());

            Assert.Empty(boxes);
            Assert.All(pages, p => Assert.True(p >= 3));
            // Alpha 255 rules out Color.Empty, whose alpha is 0, so a colour really was carried
            // over.
            Assert.All(carried, c => Assert.Equal(255, c.A));
            // The third preview comes from the three-line file, not from the open document's two
            // paragraphs.
            Assert.Equal(3, recs[2].Count);
            // The open document's two paragraph copies stay two even after the three-paragraph
            // file is printed.
            Assert.Equal(new[] { 2, 2, 2 }, rtf);
        }

        static Action<MainForm> TestTranslation(string src) => main =>
        {
            main.rtxtGenbun_Text = src;
            // Called by reflection with a null sender, as the test-translation button would.
            TestEnv.Call(main, "btnTest_Click", null, EventArgs.Empty);
        };

        [Fact]
        public void TheTestTranslationIsPrintedAsADocumentOfItsLines()
        {
            var pages = new List<int>();
            var recs = new List<List<string>>();

            List<string> boxes = Print(TestTranslation("私は学校へ行きます。\r山へ行きます。"), Preview("rdoList5", pages, recs).ToArray());

            Assert.Empty(boxes);
            Assert.Equal(new[] { 1 }, pages);
            // The \r splits the input into two lines, and each becomes one record whose first tab
            // field is the spaced text.
            Assert.Equal(new[] { "わたしわ　がっこーえ　いきます。", "やまえ　いきます。" }, recs[0].Select(r => r.Split('\t')[0]));
        }

        [Fact]
        public void ATestTranslationWithAWordItCannotReadIsRefused()
        {
            List<string> boxes = Print(TestTranslation("今日は晴れ。"), Click("rdoList5", "btnPreview"));

            Assert.Equal(new[] { "E059 分かち書きにエラーがあるので、印刷できません。" }, boxes);
        }

        [Fact]
        public void TheBrailleListOfADocumentWithAnErrorParagraphIsRefused()
        {
            // The second spaced paragraph holds the marker that the expected message reports as
            // paragraph 2.
            List<string> boxes = Print(Document("きょーわ　はれ。", "あした【エラー】　あめ。"), Click("rdoList1", "btnPreview"));

            Assert.Equal(new[] { "E060 第2段落など 1の段落にエラーがあるので、印刷できません。" }, boxes);
        }

        [Fact]
        public void PrintingWritesThePagesToThePrinter()
        {
            // The start time is moved back one second, so a PDF written within the same second
            // still counts despite coarse file times.
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);

            List<string> boxes = Print(Document("きょーわ　はれ。", "あしたわ　あめ。"), Click("rdoList1", "btnPrint"));

            // The single answered dialog is not a message box, so its title "Print" is what was
            // recorded.
            Assert.Equal(new[] { "Print" }, boxes);
            string pdf = null, text = "";
            // Polls for up to 30 seconds (60 × 500 ms) until the newest PDF contains %%EOF,
            // meaning the file is complete.
            for (int i = 0; i < 60 && !text.Contains("%%EOF"); i++)
            {
                System.Threading.Thread.Sleep(500);
                pdf = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start) : null;
                text = (pdf == null) ? "" : File.ReadAllText(pdf);
            }
            Assert.Contains("%%EOF", text);
            // [^s] skips the /Pages tree node, so exactly one page object must exist.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page[^s]"));
            // 下の余白のページ番号「- 1 -」が紙に出ている（ページの下 1 割に黒い点がある）
            string png = Path.ChangeExtension(Path.GetTempFileName(), ".png");
            // Renders the page as a 40 dpi greyscale PNG so its pixels can be read.
            System.Diagnostics.Process.Start("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=pnggray -r40 -sOutputFile=" + png + " \"" + pdf + "\"").WaitForExit();
            using (var page = new System.Drawing.Bitmap(png))
                Assert.Contains(Enumerable.Range(page.Height * 9 / 10, page.Height / 10).SelectMany(y => Enumerable.Range(0, page.Width).Select(x => page.GetPixel(x, y).GetBrightness())), b => b < 0.5);
        }
    }
}
