using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TxtToBrl.Tests
{
    static partial class Harness
    {
        /// <summary>CheckDict, then the main window shown and loaded, outside a message loop.</summary>
        static MainForm EngineForm()
        {
            Type program = typeof(MainForm).Assembly.GetType("TxtToBrl.Program");
            program.GetMethod("CheckDict", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Show(string key, string value) => Console.WriteLine(key + "=" + value.Replace("\r", "⏎").Replace("\n", "⏎"));

        static void TestTranslate(MainForm form, string src)
        {
            form.rtxtGenbun_Text = src;
            TestEnv.Call(form, "btnTest_Click", null, EventArgs.Empty);
            Application.DoEvents();
            Show("reading", form.rtxtWakati_Text);
            Show("braille", form.rtxtTenji_Text);
        }

        /// <summary>テスト点訳, then an edit of the reading, then 画面クリア.</summary>
        public static int EngineTestTranslation()
        {
            MainForm form = EngineForm();
            TestTranslate(form, "私は学校へ行きます。");
            Show("error", (clsTenyaku.GGError || clsTenyaku.DTError || clsTenyaku.TTError).ToString());
            form.rtxtWakati_Text = "わたくしわ　がっこーえ　いきます。\r";
            Application.DoEvents();
            Show("edited", clsTenyaku.WakBuffer);
            Show("edited braille", form.rtxtTenji_Text);
            TestEnv.Call(form, "btnClear_Click", null, EventArgs.Empty);
            Show("cleared", form.rtxtGenbun_Text + form.rtxtWakati_Text + form.rtxtTenji_Text + clsTenyaku.BunsetuCount);
            return 0;
        }

        /// <summary>A click on 私は, the candidate わたくしわ chosen, and a new テスト点訳; learning as
        /// the first argument after the name says (the child gets it through the environment).</summary>
        public static int EngineChooseCandidate()
        {
            MainForm form = EngineForm();
            clsTenyaku.DicLearn = (TDicLearn)Enum.Parse(typeof(TDicLearn), Environment.GetEnvironmentVariable("TTB_LEARN"));
            TestTranslate(form, "私は学校へ行きます。");
            form.CorrectAnalys(1);
            ListBox list = TestEnv.Field<ListBox>(form, "lstBunsetu");
            string[] items = list.Items.Cast<string>().ToArray();
            Show("candidates", string.Join("|", items));
            list.SelectedIndex = Array.FindIndex(items, i => i.StartsWith("わたくしわ "));
            TestEnv.Call(form, "SelectClick");
            Show("chosen", form.rtxtWakati_Text);
            Show("chosen braille", form.rtxtTenji_Text);
            TestTranslate(form, "私は学校へ行きます。");
            return 0;
        }

        /// <summary>解析リスト for the phrase clicked: the tree AnalysForm shows.</summary>
        public static int EngineAnalysisList()
        {
            MainForm form = EngineForm();
            TestTranslate(form, "私は学校へ行きます。");
            form.CorrectAnalysGenbun(3);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                AnalysForm box = Application.OpenForms.OfType<AnalysForm>().FirstOrDefault();
                if (box == null) return;
                timer.Stop();
                TreeView tree = TestEnv.Field<TreeView>(box, "treeView1");
                Show("tree", string.Join("|", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + "(" + n.Nodes.Count + ")")));
                box.Close();
            };
            timer.Start();
            TestEnv.Call(form, "subMenuList_Click", null, EventArgs.Empty);
            Show("flag", clsTenyaku.AnalistFlag.ToString());
            return 0;
        }
    }
}
