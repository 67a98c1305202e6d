/*
 * Shows the main window outside a message loop and drives its settings, dictionary, export and
 * help menus, answering each dialog from a queue. Open builds and shows the window through
 * EngineForm. Each call that may raise a modal window then goes through Answering, whose timer
 * hands every new modal window to the next Action<Form> (Say, FileName, OK, or Edit calls joined
 * with +) and cancels any window beyond the queue. The tests then check the settings file, the
 * user dictionary file and the static state in clsTenyaku.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    static partial class Harness
    {
        static string SettingsFile(string appData) => Path.Combine(appData, "fentato", "TxtToBrl", "TxtToBrl.config");

        /// <summary>CheckDict, then the main window shown and loaded, outside a message loop.</summary>
        static MainForm EngineForm()
        {
            // CheckDict is private to Program, so it is reached by reflection; it runs before the
            // window is built.
            typeof(MainForm).Assembly.GetType("TxtToBrl.Program").GetMethod("CheckDict", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            var form = new MainForm();
            // Show and one DoEvents let Load and the first paint run without Application.Run, so
            // the caller keeps control and every later call runs on this thread.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>The main window over the child's user folder (EngineForm: CheckDict, then shown).
        /// Load takes this child's argument for a file to open; its "not found" box is answered.</summary>
        static MainForm Open(out string appData)
        {
            appData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            MainForm form = null;
            // Load raises its box inside Show, so the answer must be queued before EngineForm is
            // called; OK answers it.
            Answering(() => form = EngineForm(), Say(DialogResult.OK));
            return form;
        }

        /// <summary>Runs <paramref name="job"/> while each modal window that opens is handed, in turn,
        /// to the next of <paramref name="answers"/>; returns the texts of the windows answered.</summary>
        static List<string> Answering(Action job, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var queue = new Queue<Action<Form>>(answers);
            Form last = null;
            var timer = new Timer { Interval = 100 };
            // A Windows Forms Timer ticks only while this thread pumps messages, so answers arrive
            // while job sits in a modal loop or DoEvents, never during plain code.
            timer.Tick += (s, e) =>
            {
                // The topmost open, visible modal window is taken. last keeps one window from
                // being answered again on later ticks while it closes. A window shown again after
                // another was answered is new to last, so it is answered again, as the preferences
                // test needs.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null || f == last) return;
                last = f;
                seen.Add(f.Text + ":" + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                Console.WriteLine("window: " + seen.Last());
                // Answers go out in the order windows appear. Once the queue is empty each further
                // window is cancelled, so passing no answers and checking for an empty result
                // means no window opened.
                if (queue.Count > 0) queue.Dequeue()(f); else f.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            // The timer stops even when job throws, so it never fires during a later call.
            try { job(); } finally { timer.Stop(); }
            return seen;
        }

        static Action<Form> Say(DialogResult answer) => f => f.DialogResult = answer;

        /// <summary>
        /// Searches three levels: the parent's children, their children and their grandchildren.
        /// First throws if no control of type T passes which.
        /// </summary>
        static T Control<T>(Control parent, Func<T, bool> which) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(d => new[] { d }.Concat(d.Controls.Cast<Control>()))))
                .OfType<T>().First(which);

        /// <summary>Types a path into the file dialog's name box and presses its Save/Open button.</summary>
        static Action<Form> FileName(string path) => f =>
        {
            // The name box is the first combo box found whose style is DropDown.
            Control<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Control<Button>(f, b => b.Text == "Save" || b.Text == "Open").PerformClick();
        };

        /// <summary>Edits the settings object shown on the tab named <paramref name="tab"/>.</summary>
        static Action<Form> Edit<T>(string tab, Action<T> change) => f =>
        {
            // Uses the dialog's first TabControl and finds the page by caption. The page's first
            // control must be a PropertyGrid, whose SelectedObject is cast to T and changed in
            // place.
            TabPage page = Control<TabControl>(f, c => true).TabPages.Cast<TabPage>().First(p => p.Text == tab);
            change((T)((PropertyGrid)page.Controls[0]).SelectedObject);
        };

        static readonly Action<Form> OK = f => Control<Button>(f, b => b.Text == "OK").PerformClick();

        /// <summary>
        /// The menu item, taken from its field, is passed as sender. One handler serves several
        /// items, such as menuDic_Click for export, import and both difference commands, and they
        /// differ only in the sender.
        /// </summary>
        static void Click(MainForm form, string handler, string item) =>
            TestEnv.Call(form, handler, TestEnv.Field<ToolStripMenuItem>(form, item), EventArgs.Empty);

        public static int ConditionDialogIsSavedAndFollowedByEngineAndStatusBar()
        {
            MainForm form = Open(out string appData);
            Translate(form, "今日は天気が良いので、公園へ散歩に出かけました。");
            // The widest braille line, counting characters between CR breaks.
            Func<int> widest = () => form.rtxtTenji_Text.Split('\r').Max(line => line.Length);
            // Before the change the lines are 21 to 32 characters wide, so the later limit of 20
            // visibly changes them.
            Assert.InRange(widest(), 21, 32);

            // Joined with +, the two edits and OK run in order on the same dialog as one answer.
            Answering(() => Click(form, "menuCondition_Click", "menuCondition"),
                Edit<ConditionsSettings>("変換条件", c => c.GenAnnotation = true) + Edit<TenjiFileSettings>("点字ファイル", t => t.CPL = 20) + OK);

            // OK writes CPL 20 to the settings file and to LineChrs. The braille already shown is
            // laid out again at 20, with no new translation.
            Assert.Contains("<CPL>20</CPL>", File.ReadAllText(SettingsFile(appData)));
            Assert.Equal(20, clsTenyaku.LineChrs);
            Assert.InRange(widest(), 1, 20);
            Assert.Equal("ルビ注釈処理あり", TestEnv.Field<ToolStripStatusLabel>(form, "stsLabel4").Text);
            form.Close();
            return 0;
        }

        /// <summary>A colour the program can't read is refused and the dialog comes back; after a
        /// correct change the panes follow; Cancel leaves everything as it was.</summary>
        public static int PreferencesRefuseABadColourAndApplyAGoodChange()
        {
            MainForm form = Open(out string appData);
            string before = File.ReadAllText(SettingsFile(appData));

            // Three windows are answered in turn: the dialog, with a colour name and OK; the
            // refusal message, with OK; the dialog shown again, with Cancel.
            List<string> seen = Answering(() => Click(form, "menuSetting_Click", "menuSetting"),
                Edit<GenbunSettings>("原文表示", g => g.GenColorKanji = "くろ") + OK, Say(DialogResult.OK), Say(DialogResult.Cancel));

            // Each seen entry is a caption and control texts joined by a colon; the captions alone
            // give the order of the windows.
            Assert.Equal(new[] { "環境設定", clsTenyaku.AppTitle, "環境設定" }, seen.Select(s => s.Split(':')[0]));
            // The refused edit wrote nothing and left the kanji colour at #000000.
            Assert.Equal(before, File.ReadAllText(SettingsFile(appData)));
            Assert.Equal(System.Drawing.ColorTranslator.FromHtml("#000000").ToArgb(), clsTenyaku.ClKanji.ToArgb());

            Answering(() => Click(form, "menuSetting_Click", "menuSetting"),
                Edit<BunsetuListSettings>("文節一覧表示", b => { b.OneClick = true; b.FontSize = 20; }) + OK);

            // OneClick and a font size of 20 reach the settings file, the static flag, the hint
            // label and the phrase list's font.
            Assert.Contains("<OneClick>true</OneClick>", File.ReadAllText(SettingsFile(appData)));
            Assert.True(clsTenyaku.BunOneClick);
            Assert.Equal("※クリック/エンターで決定", TestEnv.Field<Label>(form, "lblListClick").Text);
            Assert.Equal(20, TestEnv.Field<ListBox>(form, "lstBunsetu").Font.Size);
            form.Close();
            return 0;
        }

        static string Translate(MainForm form, string src)
        {
            // Fills the source pane, runs the test translation, and returns the reading pane after
            // one DoEvents lets the panes update.
            form.rtxtGenbun_Text = src;
            TestEnv.Call(form, "btnTest_Click", null, EventArgs.Empty);
            Application.DoEvents();
            return form.rtxtWakati_Text;
        }

        /// <summary>辞書登録: a reading in katakana is refused; 鰯 いわし registered is read by the next
        /// テスト点訳, changed to まいわし is read so, and deleted leaves the reading as before.</summary>
        public static int RegisteredWordIsUsedByTheNextTranslation()
        {
            MainForm form = Open(out string appData);
            // The reading of 鰯 with no entry; it must come back once the entry is deleted.
            string before = Translate(form, "鰯");
            Assert.DoesNotContain("いわし", before);
            TestEnv.Call(form, "menuDicMainte_Click", null, EventArgs.Empty);
            DictionaryForm dic = TestEnv.Field<DictionaryForm>(form, "dictForm");
            TestEnv.Field<TextBox>(dic, "txtTango").Text = "鰯";
            TestEnv.Field<TextBox>(dic, "txtYomi").Text = "イワシ";
            TestEnv.Field<ComboBox>(dic, "cmbHinsi").SelectedItem = "名詞";
            // The same add action runs twice, once for each reading.
            Action add = () => TestEnv.Call(dic, "btnAdd_Click", null, EventArgs.Empty);

            // A katakana reading raises one box, answered OK, and adds nothing: the translation is
            // unchanged.
            Assert.Single(Answering(add, Say(DialogResult.OK)));
            Assert.Equal(before, Translate(form, "鰯"));

            TestEnv.Field<TextBox>(dic, "txtYomi").Text = "いわし";
            // A hiragana reading adds the word with no box; any box would be cancelled and break
            // the empty check.
            Assert.Empty(Answering(add));
            Assert.StartsWith("いわし", Translate(form, "鰯"));

            ListBox list = TestEnv.Field<ListBox>(dic, "lstDic");
            // Both the change and the delete act on the list's first row.
            list.SelectedIndex = 0;
            TestEnv.Field<TextBox>(dic, "txtYomi").Text = "まいわし";
            Assert.Empty(Answering(() => TestEnv.Call(dic, "btnChange_Click", null, EventArgs.Empty)));
            Assert.StartsWith("まいわし", Translate(form, "鰯"));
            // The user dictionary file now holds the entry as seven tab-separated fields, the last
            // four empty.
            Assert.Contains("鰯\tまいわし\t名詞\t\t\t\t", File.ReadAllLines(Path.Combine(appData, "ttools", "TxtToBrl", "dict", "点訳用辞書.txt")));

            list.SelectedIndex = 0;
            // The delete question is answered Yes.
            Answering(() => TestEnv.Call(dic, "btnDel_Click", null, EventArgs.Empty), Say(DialogResult.Yes));
            Assert.Equal(before, Translate(form, "鰯"));
            dic.Close();
            form.Close();
            return 0;
        }

        /// <summary>
        /// Reads every line of the user dictionary, so whole contents can be compared before and
        /// after.
        /// </summary>
        static string[] UserDic(string appData) => File.ReadAllLines(Path.Combine(appData, "ttools", "TxtToBrl", "dict", "点訳用辞書.txt"));

        /// <summary>辞書と設定のエクスポート, then a word deleted and a setting changed, then the
        /// インポート (answering the restart question): both are back, and the program restarts.</summary>
        public static int ExportThenImportRestoresTheDictionary()
        {
            MainForm form = Open(out string appData);
            string zip = Path.Combine(appData, "export.zip");
            string[] dic = UserDic(appData);
            string settings = File.ReadAllText(SettingsFile(appData));
            // Export asks for a file name and then shows one more window, answered OK.
            Answering(() => Click(form, "menuDic_Click", "menuDicExport"), FileName(zip), Say(DialogResult.OK));
            Assert.True(File.Exists(zip));

            int pos = 0;
            // TangoSearch looks up 犬 from position pos and TangoDel removes what it found, so the
            // dictionary file no longer matches the export.
            clsTenyaku.TangoDel(clsTenyaku.TangoSearch("犬", ref pos, false));
            // The setting is changed in the file only, by replacing the text of the CPL element.
            File.WriteAllText(SettingsFile(appData), settings.Replace("<CPL>32</CPL>", "<CPL>40</CPL>"));
            Assert.NotEqual(dic, UserDic(appData));

            // Import asks for the file, then a question answered Yes. Afterwards Program's
            // isRestarting field, read by reflection, must be true.
            Answering(() => Click(form, "menuDic_Click", "menuDicImport"), FileName(zip), Say(DialogResult.Yes));

            Assert.Equal(dic, UserDic(appData));
            Assert.Equal(settings, File.ReadAllText(SettingsFile(appData)));
            Assert.True((bool)typeof(MainForm).Assembly.GetType("TxtToBrl.Program").GetField("isRestarting").GetValue(null));
            return 0;
        }

        /// <summary>差分辞書の作成 holds a word of the user's; after the dictionary is reset to the
        /// shipped one, 差分辞書による更新 brings it back, in the file and in the program.</summary>
        public static int DifferenceDictionaryKeepsAUserEntry()
        {
            MainForm form = Open(out string appData);
            string diff = Path.Combine(appData, "diff.txt");
            const string word = "鰯\tいわし\t名詞\t\t\t\t";
            // The word is added through clsTenyaku directly, not through the dictionary window.
            clsTenyaku.TangoAdd(new TDicRecArray { Tango = "鰯", Yomi = "いわし", Hinsi = "名詞", MaeHinsi = "", Level = "", Comment = "", Condition = "" });

            Answering(() => Click(form, "menuDic_Click", "menuDicSabunCreate"), FileName(diff), Say(DialogResult.OK));
            // The difference file marks the entry with 追加 and a tab before the same fields.
            Assert.Contains("追加\t" + word, File.ReadAllLines(diff));

            // Resets the dictionary by copying the shipped file over DicName, with overwrite, and
            // reloading DicRecAll from it.
            File.Copy(Path.Combine(TestEnv.ShippedDict, "点訳用辞書.txt"), clsTenyaku.DicName, true);
            clsTenyaku.LoadFromDic(clsTenyaku.DicName, ref clsTenyaku.DicRecAll);
            Assert.DoesNotContain(word, UserDic(appData));

            Answering(() => Click(form, "menuDic_Click", "menuDicSabunAdd"), FileName(diff), Say(DialogResult.OK));

            // Applying the difference puts the word back in the file and in DicRecAll, and leaves
            // no 更新差分辞書.txt in the user dictionary folder.
            Assert.Contains(word, UserDic(appData));
            Assert.Contains(clsTenyaku.DicRecAll, r => r.Tango == "鰯" && r.Yomi == "いわし");
            Assert.False(File.Exists(Path.Combine(TestEnv.UserDict(appData), "更新差分辞書.txt")));
            form.Close();
            return 0;
        }

        /// <summary>ヘルプ ▸ ヘルプ and a Google search of the selected word, each answered Yes, then
        /// バージョン情報, which shows the version without the source revision.</summary>
        public static int HelpAndWebSearchOpenTheirPagesAndVersionIsThePrograms()
        {
            MainForm form = Open(out string appData);
            // The help item's handler raises one window, answered Yes.
            Answering(() => Click(form, "menuINETView_Click", "menuHelpView"), Say(DialogResult.Yes));
            form.rtxtGenbun_Text = "点字の本";
            // Selecting the first two characters, 点字, gives the web search a selected word.
            TestEnv.Field<RichTextBox>(form, "rtxtGenbun").Select(0, 2);
            Answering(() => TestEnv.Call(form, "subMenuWebSearch3_Click", null, EventArgs.Empty), Say(DialogResult.Yes));

            List<string> seen = Answering(() => TestEnv.Call(form, "menuVersion_Click", null, EventArgs.Empty), Say(DialogResult.OK));

            string version = typeof(MainForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            Assert.DoesNotContain("+", version);
            // The version window is the only one seen. Its texts must hold バージョン followed by the
            // informational version, which has no + part.
            Assert.Contains("バージョン " + version, seen.Single());
            form.Close();
            return 0;
        }
    }
}
