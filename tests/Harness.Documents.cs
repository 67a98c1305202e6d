/*
 * Drives the main window through whole document sessions and checks the static state in clsTenyaku
 * after each move. Most tests build a DocSession, write text files into its docs folder with Txt,
 * and hand Run a list of steps. Run starts the window's message loop and runs one step per timer
 * tick, while a second timer answers each modal box and counts it in Boxes. Each test wrapped in
 * Documents turns success or an exception into the 0 or 1 that Main returns. The last test instead
 * uses Open and Answering, with no message loop of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    /// <summary>The documents' jobs in the main window: open, paragraphs, jump, join and split, close.</summary>
    static partial class Harness
    {
        /// <summary>
        /// Success gives 0. Any exception, including a failed Assert or the one Run rethrows, is
        /// printed and gives 1, so a failure reaches the caller as the return value instead of as
        /// an exception.
        /// </summary>
        static int Documents(Action job)
        {
            try
            {
                job();
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return 1;
            }
        }

        /// <summary>The main window in its message loop. One timer answers every message box with
        /// Answer and counts it; another runs the steps one per tick (a step may wait in a box:
        /// Mono does not re-enter a timer's Tick). The boxes of the start-up, which takes the test
        /// harness's argument for a file, are not counted. Then the window is closed and the
        /// first failure rethrown.</summary>
        class DocSession
        {
            public readonly MainForm Form;
            public readonly string Dir;
            /// <summary>
            /// The DialogResult put on each box the answering timer finds. It is No by default, and
            /// Run sets it back to No before closing the window, so a question asked at close is
            /// declined.
            /// </summary>
            public DialogResult Answer = DialogResult.No;
            /// <summary>
            /// Counts boxes answered since start-up settled. Run zeroes it when the steps begin, so
            /// a test's count covers only boxes raised by its own steps.
            /// </summary>
            public int Boxes;

            public DocSession()
            {
                // The user folder comes from XDG_CONFIG_HOME; the user dictionary and docs folders
                // are made under it.
                string appData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
                Directory.CreateDirectory(TestEnv.UserDict(appData));
                // File.Copy without overwrite throws if a file of that name is already there, so
                // each session needs a user dictionary folder that holds none of the shipped files
                // yet.
                foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(TestEnv.UserDict(appData), Path.GetFileName(f)));
                Dir = Path.Combine(appData, "docs");
                Directory.CreateDirectory(Dir);
                Form = new MainForm();
            }

            public string Txt(string name, Encoding enc, params string[] paragraphs)
            {
                string path = Path.Combine(Dir, name);
                // Encoding.GetBytes writes no byte-order mark, even for a UTF8Encoding made to
                // emit one, so a file starts with a mark only when the first paragraph begins with
                // U+FEFF. Example: paragraphs "x" and "y" give x CR LF y CR LF, and the full path
                // under Dir is returned.
                File.WriteAllBytes(path, enc.GetBytes(string.Join("\r\n", paragraphs) + "\r\n"));
                return path;
            }

            public object Call(string method, params object[] args) => TestEnv.Call(Form, method, args);
            /// <summary>
            /// Calls a handler the way a click would reach it, with no sender and empty event
            /// arguments.
            /// </summary>
            public void Click(string handler) => Call(handler, null, EventArgs.Empty);

            /// <summary>Lets a posted open request run to its end inside the current step.</summary>
            public static void Pump()
            {
                // Each Application.DoEvents handles the messages then waiting. Three passes let a
                // posted request, and what its handlers post in turn, run before the step returns,
                // so the next step sees the result.
                for (int i = 0; i < 3; i++) Application.DoEvents();
            }

            public void Run(params Action[] steps)
            {
                Exception failure = null;
                // next counts up from -3. Each stepping tick with no modal form open adds one, so
                // steps begin only after three such ticks, about 300 ms at the least, and Boxes is
                // zeroed as next reaches 0. A tick that finds a box open leaves next as it is.
                int next = -3;
                // Every 50 ms, each modal form other than the main window is given Answer, which
                // ends its modal loop, and is counted.
                var answering = new Timer { Interval = 50 };
                answering.Tick += (s, e) =>
                {
                    // ToList takes the forms first, since setting DialogResult can change
                    // Application.OpenForms while the loop would still be reading it.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Modal).ToList())
                    {
                        Boxes++;
                        f.DialogResult = Answer;
                    }
                };
                var stepping = new Timer { Interval = 100 };
                stepping.Tick += (s, e) =>
                {
                    if (next < 0)
                    {
                        // the start-up's boxes have been answered
                        if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal) && ++next == 0) Boxes = 0;
                        return;
                    }
                    try
                    {
                        // At most one step runs per tick, and none after a failure. A step that
                        // throws is recorded instead of escaping the Tick handler, so the loop
                        // keeps running and the window can still be closed.
                        if (failure == null && next < steps.Length) steps[next++]();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    // Ends the session after the last step or the first failure. With no steps at
                    // all, next equals steps.Length on the first tick after start-up, and the
                    // window closes there.
                    if (failure != null || next == steps.Length)
                    {
                        stepping.Stop();
                        Answer = DialogResult.No;
                        Form.Close();
                    }
                };
                // The answering timer keeps running until the window has closed, so boxes raised
                // by Form.Close itself are still answered.
                Form.FormClosed += (s, e) => answering.Stop();
                answering.Start();
                stepping.Start();
                // Blocks in the window's message loop until Form.Close; both timers tick only
                // inside it.
                Application.Run(Form);
                // The step's exception is wrapped with its message and kept as InnerException, so
                // Documents prints both.
                if (failure != null) throw new Exception(failure.Message, failure);
            }
        }

        /// <summary>
        /// Checks that paragraph mode shows paragraph line with source in the source pane, and that
        /// the reading and braille panes are filled. The reading pane must match WakBuffer once its
        /// Cr characters become Lf, so the two may differ only in line ends.
        /// </summary>
        static void Shows(DocSession s, int line, string source)
        {
            Assert.Equal(TPMode.Danraku, clsTenyaku.ProcessMode);
            Assert.Equal(line, clsTenyaku.GenLineNum);
            Assert.Equal(source, s.Form.rtxtGenbun_Text);
            Assert.NotEqual("", s.Form.rtxtWakati_Text);
            Assert.Equal(clsTenyaku.WakBuffer, s.Form.rtxtWakati_Text.Replace(clsTenyaku.Cr, clsTenyaku.Lf));
            Assert.NotEqual("", s.Form.rtxtTenji_Text);
        }

        public static int Utf8TextDroppedAndShiftJisTextFromTheCommandLineOpenParagraphByParagraph() => Documents(() =>
        {
            var s = new DocSession();
            // UTF8Encoding(true) still gives no byte-order mark here, because Txt uses GetBytes.
            string utf8 = s.Txt("utf8.txt", new UTF8Encoding(true), "今日は晴れです。", "明日は雨でしょう。");
            string sjis = s.Txt("sjis.txt", Encoding.GetEncoding(932), "春が来た。", "夏が来た。");
            // Encoding.Unicode is little-endian UTF-16, so the leading U+FEFF becomes the bytes FF
            // FE at the file's start. The last step expects records without that character.
            string utf16 = s.Txt("utf16.txt", Encoding.Unicode, "\uFEFFSpring.", "Summer.");
            s.Run(
                () =>
                {
                    // Sends the drop of one file path to the DragDrop handler, as a FileDrop data
                    // object would carry it. Pump then lets the open it starts finish inside this
                    // step.
                    s.Call("MainForm_DragDrop", s.Form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { utf8 }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    DocSession.Pump();
                },
                () =>
                {
                    Assert.Equal(new[] { "今日は晴れです。", "明日は雨でしょう。" }, clsTenyaku.GenFileRec);
                    Shows(s, 1, "今日は晴れです。");
                    Assert.Equal(utf8, clsTenyaku.GenFileName);
                    // The opened file is put first in the history list.
                    Assert.Equal(utf8, clsTenyaku.lstFileHistory[0]);
                    // After the move to paragraph 2, record 0 must hold a reading for paragraph 1.
                    s.Click("btnDanNext_Click");
                    Shows(s, 2, "明日は雨でしょう。");
                    Assert.NotEqual("", clsTenyaku.WakFileRec[0]);
                    // as at start-up with a file argument; the changed document is closed first
                    clsTenyaku.GenFileName = sjis;
                    // The request is posted, not called, so the message loop handles it. Pump runs
                    // it before this step ends, and the answering timer meets the box it raises.
                    WinAPI.PostMessage(s.Form.Handle, 0x8006u, 1u, 0u);
                    DocSession.Pump();
                },
                () =>
                {
                    // Exactly one box since the steps began: the question about the changed UTF-8
                    // document, answered No.
                    Assert.Equal(1, s.Boxes);
                    Assert.Equal(new[] { "春が来た。", "夏が来た。" }, clsTenyaku.GenFileRec);
                    Shows(s, 1, "春が来た。");
                    // The newer file comes first and the earlier one moves to second.
                    Assert.Equal(new[] { sjis, utf8 }, clsTenyaku.lstFileHistory.Take(2));
                    // Opened directly, not by drop or message; its records are checked on the next
                    // tick.
                    s.Call("OpenGenFile", utf16, 1);
                },
                () => Assert.Equal("Spring.|Summer.", string.Join("|", clsTenyaku.GenFileRec)));
        });

        public static int JumpWindowAndBookmarkMoveToTheirParagraph() => Documents(() =>
        {
            var s = new DocSession();
            string txt = s.Txt("jump.txt", Encoding.UTF8, "一の段落。", "二の段落。", "三の段落。");
            s.Run(
                () => s.Call("OpenGenFile", txt, 1),
                () =>
                {
                    // The jump window is taken from the form's jumpForm field. Its number box is
                    // set to 3 and its Jump handler called.
                    s.Click("btnDanJump_Click");
                    var jump = TestEnv.Field<DanJumpForm>(s.Form, "jumpForm");
                    TestEnv.Field<NumericUpDown>(jump, "numDan").Value = 3;
                    TestEnv.Call(jump, "btnJump_Click", null, EventArgs.Empty);
                    Shows(s, 3, "三の段落。");
                    Assert.NotEqual("", clsTenyaku.WakFileRec[0]);
                    // The mark is set on paragraph 3. The view then goes to paragraph 1, and the
                    // mark's jump brings it back to 3.
                    s.Click("menuSiori_Click");
                    s.Click("btnDanBegin_Click");
                    Shows(s, 1, "一の段落。");
                    s.Click("menuSioriJump_Click");
                    Shows(s, 3, "三の段落。");
                });
        });

        public static int SplitAtTheCaretThenJoinKeepsTheRecordsInStep() => Documents(() =>
        {
            var s = new DocSession();
            string txt = s.Txt("split.txt", Encoding.UTF8, "あいうえお。", "かきくけこ。", "さしすせそ。");
            string second = null;
            s.Run(
                () => s.Call("OpenGenFile", txt, 1),
                () =>
                {
                    // Going forward and back gives paragraph 2 a reading record and ends on
                    // paragraph 1 again. That record is kept in second so it can be followed
                    // through the split and the join.
                    s.Click("btnDanNext_Click");
                    s.Click("btnDanBack_Click");
                    second = clsTenyaku.WakFileRec[1];
                    // A caret at 3 in あいうえお。 splits it into あいう and えお。, so three paragraphs
                    // become four.
                    s.Form.rtxtGenbun_SelStart = 3;
                    s.Click("subMenuSplit_Click");
                    Assert.Equal(new[] { "あいう", "えお。", "かきくけこ。", "さしすせそ。" }, clsTenyaku.GenFileRec);
                    // Both halves get empty reading records, and paragraph 2's reading moves from
                    // index 1 to index 2. The rich-text records stay in step with the source, four
                    // of each.
                    Assert.Equal(new[] { "", "", second }, clsTenyaku.WakFileRec);
                    Assert.Equal(4, clsTenyaku.GenFileRtf.Count);
                    Shows(s, 1, "あいう");
                    // The join undoes the split: three paragraphs, one empty reading for the
                    // rejoined one, and second back at index 1. The document stays marked as
                    // changed.
                    s.Click("subMenuJoin_Click");
                    Assert.Equal(new[] { "あいうえお。", "かきくけこ。", "さしすせそ。" }, clsTenyaku.GenFileRec);
                    Assert.Equal(new[] { "", second }, clsTenyaku.WakFileRec);
                    Shows(s, 1, "あいうえお。");
                    Assert.True(clsTenyaku.GenFileChanged);
                });
        });

        public static int BestWrittenAndOpenedGivesTheSameRecordsAndClosesUnasked() => Documents(() =>
        {
            var s = new DocSession();
            string best = Path.Combine(s.Dir, "doc.best");
            var b = new List<string> { "春が来た。", "夏が来た。" };
            // Each reading record is the reading, a tab, then numbers read back on opening;
            // paragraph 2 has no reading yet.
            var wb = new List<string> { "はるが　きた。\t 0 0 2 4", "" };
            Assert.Equal(0, ttblib.Class1.BESTSave(best, false, "題", b, wb, new List<string> { "", "" }, new ttblib.FileInfo()));
            s.Run(
                () => s.Call("OpenGenFile", best, 3),
                () =>
                {
                    Assert.Equal(b, clsTenyaku.GenFileRec);
                    Assert.Equal(wb, clsTenyaku.WakFileRec);
                    // paragraph 1 comes from its record, not from a new translation
                    Shows(s, 1, "春が来た。");
                    // WakBuffer is the record's text before the tab. Its phrases split after the
                    // full-width space, which stays with the first phrase.
                    Assert.Equal("はるが　きた。", clsTenyaku.WakBuffer);
                    Assert.Equal(2, clsTenyaku.BunsetuCount);
                    Assert.Equal(new[] { "はるが　", "きた。" }, new[] { clsTenyaku.WakatiBunsetu[0].Yomi, clsTenyaku.WakatiBunsetu[1].Yomi });
                    // 2 is where 来 stands in 春が来た。, with 春 at 0 and が at 1.
                    Assert.Equal(2, clsTenyaku.WakatiBunsetu[1].GenbunPos);
                    // Paragraph 1 writes to index 0. The same text goes back, so the document is
                    // not marked as changed.
                    clsTenyaku.AddWakFileRec(1);
                    Assert.Equal(wb[0], clsTenyaku.WakFileRec[0]);
                    Assert.False(clsTenyaku.GenFileChanged);
                    // Closing an unchanged document raises no box and returns the window to Base
                    // mode with an empty source pane.
                    s.Click("btnClose_Click");
                    Assert.Equal(0, s.Boxes);
                    Assert.Equal(TPMode.Base, clsTenyaku.ProcessMode);
                    Assert.Equal("", s.Form.rtxtGenbun_Text);
                });
        });

        public static int ClosingAChangedDocumentAsksToSave() => Documents(() =>
        {
            var s = new DocSession();
            string txt = s.Txt("close.txt", Encoding.UTF8, "一の段落。", "二の段落。");
            s.Run(
                () => s.Call("OpenGenFile", txt, 1),
                () =>
                {
                    // Cancel at the close question keeps the document open in paragraph mode with
                    // its records.
                    s.Answer = DialogResult.Cancel;
                    s.Click("btnClose_Click");
                    Assert.Equal(1, s.Boxes);
                    Assert.Equal(TPMode.Danraku, clsTenyaku.ProcessMode);
                    Assert.NotEqual("", clsTenyaku.WakFileRec[0]);
                    // No at the second question closes it, and the source records are emptied.
                    s.Answer = DialogResult.No;
                    s.Click("btnClose_Click");
                    Assert.Equal(2, s.Boxes);
                    Assert.Equal(TPMode.Base, clsTenyaku.ProcessMode);
                    Assert.Empty(clsTenyaku.GenFileRec);
                });
        });

        /// <summary>テキストファイルを作成 while paragraph 2 of the document was never visited.</summary>
        public static int TextExportHoldsTheUnvisitedParagraphs()
        {
            // No DocSession here. Open shows the window outside a message loop, and each call that
            // can raise a box is wrapped in Answering.
            MainForm form = Open(out string appData);
            string txt = Path.Combine(appData, "doc.txt"), exported = Path.Combine(appData, "reading.txt");
            File.WriteAllText(txt, "私は学校へ行きます。\r\n今日は雨です。\r\n");
            // No answer is queued, so any box the open raises is cancelled.
            Answering(() => TestEnv.Call(form, "OpenGenFile", txt, 1));

            // The save dialog is answered by typing exported into its name box and pressing its
            // button.
            Answering(() => Click(form, "menuTxtSave_Click", "menuTxtSave"), FileName(exported));

            // The file's first line is the reading of the visited paragraph. The second is a
            // reading made for paragraph 2, which was never shown. GenLineNum stays 1, so the
            // export did not move the view.
            Assert.Equal(new[] { clsTenyaku.WakBuffer, "きょーわ　あめです。" }, File.ReadAllLines(exported));
            Assert.Equal(1, clsTenyaku.GenLineNum);
            // Closing asks about the document, and the answer is No.
            Answering(form.Close, Say(DialogResult.No));
            return 0;
        }
    }
}
