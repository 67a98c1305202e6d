/*
 * These tests drive a live MainForm in this process. They click its buttons, set its panes and
 * call private members through TestEnv.Field and TestEnv.Call, then check the reading, braille and
 * source panes against the static clsTenyaku state they share. Open gives every test a new folder
 * holding a copy of the shipped dictionary, so learning and rewrites never touch the shipped
 * files. OpenDocument seeds clsTenyaku's records before any paragraph navigation.
 * Application.DoEvents after each action lets queued handlers run before the assertions read
 * anything.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    public class EditingTests
    {
        static MainForm Open()
        {
            // The copy goes into a new app-data folder, so DicRewrite in one test cannot change
            // the readings another test sees.
            string dict = TestEnv.UserDict(TestEnv.NewAppData());
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)));
            var form = new MainForm();
            // Load takes the test host's first argument for a file to open (E041 in a box)
            Answering(DialogResult.OK, () => { form.Show(); for (int i = 0; i < 5; i++) Application.DoEvents(); });
            return form;
        }

        static T Get<T>(object o, string name) => TestEnv.Field<T>(o, name);

        /// <summary>Source typed into the source box, then テスト点訳.</summary>
        static void TestTranslate(MainForm f, string source)
        {
            f.rtxtGenbun_Text = source;
            Get<Button>(f, "btnTest").PerformClick();
            // The pump lets the handlers the click started finish before the caller reads the
            // panes.
            Application.DoEvents();
        }

        /// <summary>Opens a document of these paragraphs at paragraph 1, as OpenGenFile leaves it.</summary>
        static void OpenDocument(MainForm f, params string[] paragraphs)
        {
            clsTenyaku.GenFileName = "doc.txt";
            // clsTenyaku is static, so records left by an earlier test would otherwise mix with
            // these paragraphs.
            clsTenyaku.GenFileRec.Clear(); clsTenyaku.GenFileRtf.Clear(); clsTenyaku.WakFileRec.Clear();
            // Each paragraph gets an empty RTF entry, so GenFileRtf keeps the same index as
            // GenFileRec.
            foreach (string p in paragraphs) { clsTenyaku.GenFileRec.Add(p); clsTenyaku.GenFileRtf.Add(""); }
            TestEnv.Call(f, "ModeSet", TPMode.Danraku, false);
            // WakChange is off while ReadTrans loads paragraph 1 and on afterwards, matching the
            // state OpenGenFile leaves; GenLineNum counts from 1, so paragraph 1 is GenFileRec[0].
            clsTenyaku.WakChange = false;
            clsTenyaku.GenLineNum = 1;
            clsTenyaku.ReadTrans(1);
            clsTenyaku.WakChange = true;
            Application.DoEvents();
        }

        /// <summary>A key pressed while <paramref name="box"/> has focus.</summary>
        static void Key(MainForm f, MyRichTextBox box, Keys keys)
        {
            f.ActiveControl = box;
            // ProcessCmdKey gets an empty Message, so only the key data and ActiveControl decide
            // what happens; a false result means the form did not handle the shortcut, and the
            // test fails.
            Assert.True((bool)TestEnv.Call(f, "ProcessCmdKey", new Message(), keys));
            Application.DoEvents();
        }

        /// <summary>テスト点訳 of <paramref name="source"/>, then the symbol window opened with the
        /// caret at 1 in the reading.</summary>
        static MarkInputForm SymbolWindow(MainForm f, string source, out MyRichTextBox wak)
        {
            TestTranslate(f, source);
            wak = Get<MyRichTextBox>(f, "rtxtWakati");
            wak.Focus();
            // With the caret at 1, between あ and the space, any mark the window inserts lands
            // after あ.
            wak.Select(1, 0);
            Get<Button>(f, "btnMarkInput1").PerformClick();
            // markForm is read after the click because the click is what creates the window.
            return Get<MarkInputForm>(f, "markForm");
        }

        /// <summary>Answers the message boxes that open while <paramref name="job"/> runs.</summary>
        static string Answering(DialogResult answer, Action job)
        {
            string asked = "";
            var timer = new Timer { Interval = 100 };
            // The tick runs only while messages are pumped, that is inside a modal loop or
            // DoEvents, which is exactly when a box can be open.
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because setting DialogResult closes the box and changes
                // OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.Modal).ToList())
                {
                    // A modal form with no msgbox_text field adds only "|", since the null value
                    // joins as an empty string; two boxes give "first|second|".
                    asked += box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) + "|";
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            // The finally block disposes the timer even when the job throws, so it cannot answer
            // boxes in a later test.
            try { job(); } finally { timer.Dispose(); }
            return asked;
        }

        [Fact]
        public void SymbolButtonsInsertTheirMarkAtTheCaretAndTheBrailleFollows()
        {
            using (MainForm f = Open())
            {
                MarkInputForm mark = SymbolWindow(f, "あい", out MyRichTextBox wak);
                string reading = f.rtxtWakati_Text;            // あ　い

                Get<Button>(mark, "btnKakko1Open").PerformClick();
                Assert.Equal(reading.Insert(1, "（"), f.rtxtWakati_Text);
                Assert.Equal("", mark.SpecialMark);
                Get<Button>(mark, "btnLine1").PerformClick();     // 線類 build a line click by click
                Get<Button>(mark, "btnLine1").PerformClick();

                Assert.Equal(reading.Insert(1, "（－－"), f.rtxtWakati_Text);
                // Three characters were inserted at 1, so the caret ends at 1 + 3 = 4, right after
                // the second dash.
                Assert.Equal(4, wak.SelectionStart);
                // The engine buffer must equal the pane with each \r turned into \n, which shows
                // the insert went through the reading update as well as the text box.
                Assert.Equal(f.rtxtWakati_Text.Replace('\r', '\n'), clsTenyaku.WakBuffer);
                Assert.Contains("⠁⠶⠤⠤⠤⠤⠃", f.rtxtTenji_Text);
                mark.Close();
            }
        }

        /// <summary>次の段落 from the source box colours the new paragraph and leaves nothing
        /// selected there for the next key to overwrite.</summary>
        [Fact]
        public void ColouringTheSourceLeavesItsCaretUnselected()
        {
            using (MainForm f = Open())
            {
                // ClGenbun is set before OpenDocument, so the first paragraph is already loaded in
                // this mode.
                clsTenyaku.ClGenbun = true;
                OpenDocument(f, "あいう", "かきく");
                MyRichTextBox gen = Get<MyRichTextBox>(f, "rtxtGenbun");
                gen.Focus();
                // A caret with no selection at 1 is what the colouring must not turn into a
                // selection on the new paragraph.
                gen.Select(1, 0);
                Get<Button>(f, "btnDanNext").PerformClick();

                Assert.Equal(2, clsTenyaku.GenLineNum);
                Assert.Equal(0, f.rtxtGenbun_SelLength);
            }
        }

        /// <summary>Choosing わたし over わたくし of the same priority, with learning on, moves
        /// わたくし one step down.</summary>
        [Fact]
        public void LearningFromAnEqualReadingLowersTheOtherOneStep()
        {
            using (MainForm f = Open())
            {
                clsTenyaku.DicLearn = TDicLearn.Automatic;
                TDicRecArray watasi = clsTenyaku.DicRecAll.Find(r => r.Tango == "私" && r.Yomi == "わたし");
                // Giving わたし the level "１" puts it on an equal footing with わたくし before the
                // choice; DicRewrite stores the change in the copied dictionary.
                watasi.Level = "１";
                clsTenyaku.DicRewrite(watasi);
                TestTranslate(f, "私は");
                f.CorrectAnalys(1);
                ListBox list = Get<ListBox>(f, "lstBunsetu");
                // Candidate items begin with the reading and a space; if no item matched,
                // FindIndex would give -1 and leave nothing selected.
                list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith("わたしわ "));
                TestEnv.Call(f, "SelectClick");

                // The other reading moves down one step, "１" to "２", while the chosen one keeps
                // "１".
                Assert.Equal("２", clsTenyaku.DicRecAll.Find(r => r.Yomi == "わたくし").Level);
                Assert.Equal("１", clsTenyaku.DicRecAll.Find(r => r.Yomi == "わたし").Level);
            }
        }

        /// <summary>％ between 「 and あ, which it joins, takes no space; at the text's start it takes
        /// none before it, whatever the caret last passed; an indicator put before 「 takes one
        /// after it.</summary>
        [Fact]
        public void SymbolsAreSpacedOnlyFromTheNeighboursTheyDoNotJoin()
        {
            using (MainForm f = Open())
            {
                MarkInputForm mark = SymbolWindow(f, "「あ」", out MyRichTextBox wak);
                string reading = f.rtxtWakati_Text;

                Get<Button>(mark, "btnOthers1").PerformClick();
                // ％ goes in at 1, between 「 and あ, with no space, because it joins あ.
                Assert.Equal(reading.Insert(1, "％"), f.rtxtWakati_Text);
                wak.Select(0, 0);
                Get<Button>(mark, "btnOthers1").PerformClick();
                reading = reading.Insert(1, "％").Insert(0, "％　");
                Assert.Equal(reading, f.rtxtWakati_Text);
                wak.Select(2, 0);
                Get<Button>(mark, "btnSiji1Open").PerformClick();
                Assert.Equal(reading.Insert(2, Get<Button>(mark, "btnSiji1Open").Text + "　"), f.rtxtWakati_Text);
                mark.Close();
            }
        }

        /// <summary>A click on the first braille cell selects the first phrase; one on the blank
        /// cell that leads the next phrase selects none, as in the reading.</summary>
        [Fact]
        public void ABrailleClickSelectsThePhraseOfTheCellClicked()
        {
            using (MainForm f = Open())
            {
                TestTranslate(f, "私は学校へ行きます。");
                MyRichTextBox ten = Get<MyRichTextBox>(f, "rtxtTenji");
                ten.Focus();
                // Caret 0 is the first cell, so CurrentBunsetuNum must index the phrase read わたしわ.
                ten.Select(0, 0);
                Application.DoEvents();
                Assert.Equal("わたしわ", clsTenyaku.WakatiBunsetu[clsTenyaku.CurrentBunsetuNum].Yomi);

                // The first ▯ is the blank cell that opens the second phrase; CurrentBunsetuNum of
                // -1 means no phrase is selected.
                ten.Select(f.rtxtTenji_Text.IndexOf('\u25AF'), 0);
                Application.DoEvents();
                Assert.Equal(-1, clsTenyaku.CurrentBunsetuNum);
            }
        }

        [Fact]
        public void UndoAndRedoRestoreTheReadingAndTheBraille()
        {
            using (MainForm f = Open())
            {
                TestTranslate(f, "あい");
                MyRichTextBox wak = Get<MyRichTextBox>(f, "rtxtWakati");
                string reading = f.rtxtWakati_Text, braille = f.rtxtTenji_Text;
                wak.Focus();
                wak.Select(0, 0);
                // Setting SelectedText works like typing at the caret, so the braille pane must
                // follow the new う.
                wak.SelectedText = "う";
                Assert.Contains("⠉⠁", f.rtxtTenji_Text);

                Key(f, wak, Keys.Control | Keys.Z);
                Assert.Equal(reading, f.rtxtWakati_Text);
                Assert.Equal(braille, f.rtxtTenji_Text);
                // Redo becomes available only after the undo, and it is disabled again once the
                // one undone edit has been redone.
                Assert.True(Get<ToolStripMenuItem>(f, "menuRedo").Enabled);

                Get<ToolStripMenuItem>(f, "menuRedo").PerformClick();
                Assert.Equal("う" + reading, f.rtxtWakati_Text);
                Assert.Contains("⠉⠁", f.rtxtTenji_Text);
                Assert.False(Get<ToolStripMenuItem>(f, "menuRedo").Enabled);
            }
        }

        [Fact]
        public void CutAndPasteKeysGoThroughTheReadingChecksAndUndoToo()
        {
            using (MainForm f = Open())
            {
                TestTranslate(f, "あい");
                MyRichTextBox wak = Get<MyRichTextBox>(f, "rtxtWakati");
                string reading = f.rtxtWakati_Text;            // あ　い
                wak.Focus();
                wak.Select(0, 1);
                Key(f, wak, Keys.Control | Keys.X);
                Assert.Equal(reading.Substring(1), f.rtxtWakati_Text);
                Assert.Equal(reading.Substring(1).Replace('\r', '\n'), clsTenyaku.WakBuffer);
                wak.Select(2, 0);
                Key(f, wak, Keys.Control | Keys.V);
                Assert.Equal(reading.Substring(1).Insert(2, "あ"), f.rtxtWakati_Text);
                Assert.Equal(-1, wak.PasteSelection);

                Key(f, wak, Keys.Control | Keys.Z);                // the caret goes back where the paste began
                Assert.Equal(reading.Substring(1), f.rtxtWakati_Text);
                Assert.Equal(2, wak.SelectionStart);
            }
        }

        [Fact]
        public void SearchFindsAWordInALaterParagraphAndSelectsIt()
        {
            using (MainForm f = Open())
            {
                OpenDocument(f, "あいう", "かきく", "さしす");
                // The search starts from paragraph 1 and goes forward until "しす" is found at 1,
                // length 2, in paragraph 3.
                clsTenyaku.GenSearchWord = "しす";

                clsTenyaku.SearchGenNext(0);

                Assert.Equal(3, clsTenyaku.GenLineNum);
                // The pane text may end in \r, so that is trimmed before comparing.
                Assert.Equal("さしす", f.rtxtGenbun_Text.TrimEnd('\r'));
                Assert.Equal("1 2", f.rtxtGenbun_SelStart + " " + f.rtxtGenbun_SelLength);

                clsTenyaku.WakSearchWord = "い";                   // paragraph 1 has a reading now
                clsTenyaku.SearchWakBack(0);
                Assert.Equal(1, clsTenyaku.GenLineNum);
                Assert.Equal(f.rtxtWakati_Text.IndexOf("い"), f.rtxtWakati_SelStart);
                Assert.Equal("い", Get<MyRichTextBox>(f, "rtxtWakati").SelectedText);
            }
        }

        [Fact]
        public void SearchPastTheEndAsksToWrapAndStopsOnCancel()
        {
            using (MainForm f = Open())
            {
                OpenDocument(f, "あいう", "かきく");
                clsTenyaku.SearchWakNext(0);                      // no word: nothing happens
                clsTenyaku.GenSearchWord = "い";
                // The caret after い in "あいう" leaves no い ahead in either paragraph, so the search
                // reaches the end and asks whether to wrap.
                Get<MyRichTextBox>(f, "rtxtGenbun").Select(2, 0);

                string asked = Answering(DialogResult.Cancel, () => clsTenyaku.SearchGenNext(0));
                Assert.Contains("最後まで検索しました", asked);
                Assert.Equal(1, clsTenyaku.GenLineNum);
                // Cancel keeps paragraph 1 and selects nothing.
                Assert.Equal(0, f.rtxtGenbun_SelLength);

                asked = Answering(DialogResult.OK, () => clsTenyaku.SearchGenNext(0));
                // OK wraps to the start, where い is found at 1 with length 1.
                Assert.Equal(1, f.rtxtGenbun_SelStart);
                Assert.Equal(1, f.rtxtGenbun_SelLength);

                clsTenyaku.GenSearchWord = "ん";
                asked = Answering(DialogResult.OK, () => clsTenyaku.SearchGenBack(0));
                Assert.Contains("先頭まで検索しました", asked);
                // The backward search reaches the head and asks to wrap, then reports the word as
                // not found, and paragraph 1 stays current.
                Assert.Contains("「ん」が見つかりません", asked);
                Assert.Equal(1, clsTenyaku.GenLineNum);
            }
        }

        [Fact]
        public void UndoingASourceEditInADocumentLiftsTheReTranslationLock()
        {
            using (MainForm f = Open())
            {
                OpenDocument(f, "あいう", "かきく");
                string reading = f.rtxtWakati_Text;
                MyRichTextBox gen = Get<MyRichTextBox>(f, "rtxtGenbun");
                gen.Focus();
                // The caret goes to 3, the end of "あいう"; typing there locks the paragraph,
                // disabling 次の段落 and making the reading read-only.
                gen.Select(3, 0);
                gen.SelectedText = "え";
                Assert.False(Get<Button>(f, "btnDanNext").Enabled);
                Assert.True(Get<MyRichTextBox>(f, "rtxtWakati").ReadOnly);

                // The undo must bring back both the text and the earlier reading, and lift the
                // lock.
                Key(f, gen, Keys.Control | Keys.Z);

                Assert.Equal("あいう", f.rtxtGenbun_Text.TrimEnd('\r'));
                Assert.Equal(reading, f.rtxtWakati_Text);
                Assert.True(Get<Button>(f, "btnDanNext").Enabled);
                Assert.False(Get<MyRichTextBox>(f, "rtxtWakati").ReadOnly);

                Get<ToolStripMenuItem>(f, "menuRedo").PerformClick();   // the edit comes back locked
                Assert.False(Get<Button>(f, "btnDanNext").Enabled);
            }
        }

        [Fact]
        public void SourceTypedAfterAReadingClickLocksTheParagraphAndIsKeptByReTranslation()
        {
            using (MainForm f = Open())
            {
                OpenDocument(f, "あいう", "かきく");
                MyRichTextBox wak = Get<MyRichTextBox>(f, "rtxtWakati"), gen = Get<MyRichTextBox>(f, "rtxtGenbun");
                wak.Focus();
                wak.Select(1, 0);                                 // the reading's phrase is looked up
                f.ActiveControl = gen;
                gen.Select(0, 0);
                // The key goes first through ProcessCmdKey, as the message loop would send it;
                // WM_CHAR 'X' is then posted so the box inserts it as typed input.
                TestEnv.Call(f, "ProcessCmdKey", new Message(), Keys.X);     // a typed key, as the message loop hands it on
                WinAPI.PostMessage(gen.Handle, 0x0102u, 'X', 0u);              // WM_CHAR
                Application.DoEvents();

                Assert.False(Get<Button>(f, "btnDanNext").Enabled);
                // Re-translation writes the edited source into GenFileRec[0] ("Xあいう") and lifts
                // the lock again.
                Get<Button>(f, "btnReTrans").PerformClick();
                Assert.Equal("Xあいう", clsTenyaku.GenFileRec[0]);
                Assert.True(Get<Button>(f, "btnDanNext").Enabled);
            }
        }
    }
}
