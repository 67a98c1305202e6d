/*
 * The dictionary updater TTBDictUpdate is tested both as an executable run with /update and
 * in-process through Form1. OldInstall builds an install whose base lacks NewWord and whose user
 * dictionary adds UserWord. AssertUpdated then checks that the user dictionary holds both words,
 * the base header reads 2026, exactly one TTBDict_*.zip exists and no difference file is left.
 * Form-level tests first set Program.isCmdLine, create the form's handle and call InitDict, and
 * only then call MakeDicSabun or ReloadDicSabun.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TTBDictUpdate;
using Xunit;

namespace TxtToBrl.Tests
{
    public class DictUpdateTests
    {
        /// <summary>
        /// Entries have seven tab-separated fields, of which only the first three (word, reading,
        /// part of speech) are filled here.
        /// </summary>
        const string UserWord = "猫\tねこ\t名詞\t\t\t\t";
        const string NewWord = "点字\tてんじ\t名詞\t\t\t\t";

        // An older install: its base lacked 点字, which the shipped base now has, and the user
        // added 猫 of their own.
        static string OldInstall(string appData) =>
            TestEnv.OldInstall(appData, b => b.Without(NewWord), u => u.With(UserWord));

        static void AssertUpdated(string appData)
        {
            string[] user = File.ReadAllLines(Path.Combine(TestEnv.UserDict(appData), "点訳用辞書.txt"));
            Assert.Contains(UserWord, user);
            Assert.Contains(NewWord, user);
            Assert.StartsWith("点訳用基準辞書 2026", File.ReadLines(Path.Combine(TestEnv.UserDict(appData), "基準辞書.txt")).First());
            Assert.Single(Directory.GetFiles(Path.Combine(appData, "ttools", "TxtToBrl"), "TTBDict_*.zip"));
            Assert.False(File.Exists(Path.Combine(TestEnv.UserDict(appData), "更新差分辞書.txt")));
        }

        [Fact]
        public void CommandLineUpdateKeepsUserEntriesThenReportsCurrent()
        {
            string appData = TestEnv.NewAppData();
            OldInstall(appData);
            string exe = Path.Combine(TestEnv.OutDir, "TTBDictUpdate.exe");

            Assert.Equal(0, TestEnv.Run(exe, "/update", appData, out string log));
            AssertUpdated(appData);
            // A second run against the already updated install exits with 254 instead of 0.
            Assert.Equal(254, TestEnv.Run(exe, "/update", appData, out log));
        }

        [Fact]
        public void UnreadableUserDictionaryStopsTheUpdate()
        {
            string appData = TestEnv.NewAppData();
            File.Delete(Path.Combine(OldInstall(appData), "点訳用辞書.txt"));

            Assert.Equal(255, TestEnv.Run(Path.Combine(TestEnv.OutDir, "TTBDictUpdate.exe"), "/update", appData, out string log));
            // With the user dictionary deleted, the run exits with 255 and the base file keeps its
            // 2020 header.
            Assert.StartsWith("点訳用基準辞書 2020", File.ReadLines(Path.Combine(TestEnv.UserDict(appData), "基準辞書.txt")).First());

            // Without the user's base file the update goes as far as its E001 and then fails.
            appData = TestEnv.NewAppData();
            string dict = OldInstall(appData);
            File.Delete(Path.Combine(dict, "基準辞書.txt"));
            // With the base file deleted instead, the exit code is 253, and the user's own word is
            // still in the user dictionary.
            Assert.Equal(253, TestEnv.Run(Path.Combine(TestEnv.OutDir, "TTBDictUpdate.exe"), "/update", appData, out log));
            Assert.Contains(UserWord, File.ReadAllLines(Path.Combine(dict, "点訳用辞書.txt")));
        }

        [Fact]
        public void ButtonUpdateKeepsUserEntries()
        {
            string appData = TestEnv.NewAppData();
            OldInstall(appData);

            Assert.True(TestEnv.RunHarness(nameof(Harness.DictUpdateButton), appData, out string log) == 0, log);
            AssertUpdated(appData);
        }

        static Form1 LoadedForm()
        {
            // The static isCmdLine of TTBDictUpdate.Program is set through reflection before the
            // form is constructed.
            TestEnv.SetStatic(typeof(Form1).Assembly.GetType("TTBDictUpdate.Program"), "isCmdLine", true);
            var form = new Form1();
            IntPtr handle = form.Handle; // DTxtMsg invokes on the form's thread
            Assert.Equal(0, form.InitDict());
            return form;
        }

        [Fact]
        public void DifferenceRecordsAddedDeletedAndChangedEntries()
        {
            string appData = TestEnv.NewAppData();
            const string changedBefore = "本\tほん\t名詞\t\t\t\t", changedAfter = "本\tほん\t名詞\t\tＡ\t\t";
            const string deleted = "川\tかわ\t名詞\t\t\t\t", reread = "川\tがわ\t名詞\t\t\t\t";
            // The user dictionary differs from the base in four ways: 川/かわ is removed, 川/がわ is
            // added, 本 gains Ａ in its fifth field, and 猫 is added.
            TestEnv.OldInstall(appData, b => b, u => u.With(UserWord).Without(deleted).With(reread).Without(changedBefore).With(changedAfter));
            Form1 form = LoadedForm();

            Assert.True(form.MakeDicSabun());

            string[] diff = File.ReadAllLines(Path.Combine(TestEnv.UserDict(appData), "更新差分辞書.txt"));
            Assert.Equal("点訳用基準辞書 2020/01/01", diff[0]);
            // The expected order is a deletion, then an addition, then a 更新前/更新後 pair for the
            // changed entry, and finally the user's added word.
            Assert.Equal(new[] { "削除\t" + deleted, "追加\t" + reread, "更新前\t" + changedBefore, "更新後\t" + changedAfter, "追加\t" + UserWord },
                diff.Skip(1));
        }

        [Fact]
        public void ReplayAddsOnlyValidEntriesAndDeletes()
        {
            string appData = TestEnv.NewAppData();
            // The other 来る comes first, and its fields' differences cancel out.
            const string twin = "来る\tほる\t助詞\t\t\t\t", deletedVerb = "来る\tくる\t動詞\t\t\t\t";
            string dict = TestEnv.OldInstall(appData, b => b, u => u.Without(deletedVerb).With(twin).With(deletedVerb));
            const string katakanaReading = "犬\tイヌ\t名詞\t\t\t\t", unknownHinsi = "鳥\tとり\t謎詞\t\t\t\t";
            const string exempt = "猿\tサル\t名詞\t\t\t\tＹ", deleted = "川\tかわ\t名詞\t\t\t\t";
            // The difference file's additions cover a katakana reading, an unknown part of speech
            // and an entry with Ｙ in its last field, and it also holds two deletions.
            File.WriteAllLines(Path.Combine(dict, "更新差分辞書.txt"), new[] { "header 2020/01/01",
                "追加\t" + UserWord, "追加\t" + katakanaReading, "追加\t" + unknownHinsi, "追加\t" + exempt, "削除\t" + deleted, "削除\t" + deletedVerb });
            Form1 form = LoadedForm();

            Assert.True(form.ReloadDicSabun());

            string[] user = File.ReadAllLines(Path.Combine(dict, "点訳用辞書.txt"));
            Assert.Contains(UserWord, user);
            Assert.Contains(exempt, user);
            Assert.DoesNotContain(katakanaReading, user);
            Assert.DoesNotContain(unknownHinsi, user);
            Assert.DoesNotContain(deleted, user);
            Assert.DoesNotContain(deletedVerb, user);
            // Deleting 来る/くる removes only that entry and leaves the other 来る entry in place.
            Assert.Contains(twin, user);
            // After a successful replay, the difference file is deleted.
            Assert.False(File.Exists(Path.Combine(dict, "更新差分辞書.txt")));
        }

        [Fact]
        public void ReplayThatCannotWriteTheDictionaryFails()
        {
            string dict = TestEnv.OldInstall(TestEnv.NewAppData(), b => b, u => u);
            File.WriteAllLines(Path.Combine(dict, "更新差分辞書.txt"), new[] { "header 2020/01/01", "追加\t" + UserWord });
            Form1 form = LoadedForm();
            File.Delete(Path.Combine(dict, "点訳用辞書.txt"));
            // A folder is put where the user dictionary file was, so the replay cannot write the
            // dictionary and must return false.
            Directory.CreateDirectory(Path.Combine(dict, "点訳用辞書.txt"));

            Assert.False(form.ReloadDicSabun());
        }
    }
}
