using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TxtToBrl.Tests
{
    /// <summary>
    /// The child side of TestEnv.RunHarness: "mono TxtToBrl.Tests.exe" with TTB_HARNESS=NAME runs
    /// the method NAME, with Application.StartupPath this folder, and exits with its result. The
    /// name is not an argument, because MainForm opens its first argument as a document.
    /// </summary>
    static partial class Harness
    {
        [STAThread]
        static int Main() => (int)typeof(Harness).GetMethod(Environment.GetEnvironmentVariable("TTB_HARNESS")).Invoke(null, null);

        /// <summary>Answers every message box that opens over <paramref name="main"/> with
        /// <paramref name="answer"/>, and calls <paramref name="done"/> until it says the job is
        /// over; then closes the window.</summary>
        public static void RunAnswering(Form main, DialogResult answer, Func<bool> done, int seconds = 60)
        {
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var boxes = Application.OpenForms.Cast<Form>().Where(f => f != main && f.Modal).ToList();
                foreach (Form f in boxes)
                {
                    Console.WriteLine("box: " + f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.DialogResult = answer;
                }
                // the window is not closed while a box is still open over it
                if (boxes.Count == 0 && (done() || DateTime.Now > limit))
                {
                    timer.Stop();
                    main.Close();
                }
            };
            timer.Start();
            Application.Run(main);
        }

        /// <summary>What Program.Main does once the licence check lets it go on: CheckDict, then
        /// the main window, shown and loaded.</summary>
        public static int StartBehindLicence()
        {
            Type program = typeof(MainForm).Assembly.GetType("TxtToBrl.Program");
            if (!(bool)program.GetMethod("CheckDict", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)) return 2;
            var form = new MainForm();
            bool shown = false;
            form.Shown += (s, e) => shown = true;
            RunAnswering(form, DialogResult.OK, () => shown);
            return shown ? 0 : 1;
        }

        /// <summary>TTBDictUpdate's 辞書の更新 button, answering its question with Yes.</summary>
        public static int DictUpdateButton()
        {
            var form = new TTBDictUpdate.Form1();
            bool clicked = false;
            form.Shown += (s, e) => { TestEnv.Field<Button>(form, "btnUpdate").PerformClick(); clicked = true; };
            RunAnswering(form, DialogResult.Yes,
                () => clicked && !form.isUpdate && TestEnv.Field<TextBox>(form, "textBox1").Text == "辞書の更新が完了しました。");
            return TestEnv.Field<TextBox>(form, "textBox1").Text == "辞書の更新が完了しました。" ? 0 : 1;
        }
    }
}
