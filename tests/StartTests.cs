/*
 * Checks start-up in child processes and the WinAPI message wrappers in this process. The real exe
 * must exit cleanly without creating the user dictionary. The StartBehindLicence harness case must
 * copy the shipped dictionary and write settings. Recorder logs messages numbered 0x8000 to
 * 0x8FFF, so sent and posted messages can be told apart.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    public class StartTests
    {
        static string SettingsFile(string appData) => Path.Combine(appData, "fentato", "TxtToBrl", "TxtToBrl.config");

        [Fact]
        public void MainEndsAtTheLicenceCheck()
        {
            string appData = TestEnv.NewAppData();

            Assert.Equal(0, TestEnv.Run(Path.Combine(TestEnv.OutDir, "TxtToBrl.exe"), "", appData, out string log));

            Assert.DoesNotContain("Exception", log);
            Assert.False(Directory.Exists(TestEnv.UserDict(appData)));
        }

        [Fact]
        public void FirstStartCopiesTheDictionaryAndWritesDefaultSettings()
        {
            string appData = TestEnv.NewAppData();

            Assert.True(TestEnv.RunHarness(nameof(Harness.StartBehindLicence), appData, out string log) == 0, log);

            Assert.Equal(Directory.GetFiles(TestEnv.ShippedDict).Select(Path.GetFileName).OrderBy(f => f),
                Directory.GetFiles(TestEnv.UserDict(appData)).Select(Path.GetFileName).OrderBy(f => f));
            string settings = File.ReadAllText(SettingsFile(appData));
            // Splitting on the tag gives one more piece than there are tags, so 12 pieces mean 11
            // entries.
            Assert.Equal(11, settings.Split(new[] { "<anyType " }, StringSplitOptions.None).Length - 1);
        }

        class Recorder : Form
        {
            public string Log = "";
            protected override void WndProc(ref Message m)
            {
                // Only this message range is logged, so the window's own traffic stays out of the
                // log.
                if (m.Msg >= 0x8000 && m.Msg < 0x9000) Log += $"{m.Msg:X}:{m.WParam}:{m.LParam} ";
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void WinApiDeliversMessagesToFormsOfThisProcess()
        {
            using (var form = new Recorder())
            {
                IntPtr handle = form.Handle;

                WinAPI.SendMessage(handle, 0x8002u, 3, 4);
                // SendMessage is handled before it returns, so the log is already updated.
                Assert.Equal("8002:3:4 ", form.Log);

                WinAPI.PostMessage(handle, 0x8006u, 1u, 0u);
                // A posted message only waits in the queue until DoEvents pumps it.
                Assert.Equal("8002:3:4 ", form.Log);
                Application.DoEvents();
                Assert.Equal("8002:3:4 8006:1:0 ", form.Log);
            }
        }
    }
}
