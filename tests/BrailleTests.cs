/*
 * Tests drive the braille engine clsTenyaku in-process, or run named Harness jobs through
 * TestEnv.RunHarness and search the logs they return. Dots writes braille pane characters as dot
 * numbers, so expected cells can be typed as digits, and BesDots first maps the engine's BES code
 * onto those pane characters. In-process tests call Init and then InitTenyaku. The engine keeps
 * its results in static members such as BesString, WakString and TenPos, so each test reads them
 * right after its own TenjiTrans or WakToTenji call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    public class BrailleTests
    {
        // 点字欄の文字（U+2800+点の組）を点の番号で書く: "14 1" は ⠉⠁、"_" は空白マス
        internal static string Dots(string pane) => string.Join(" ", pane.Select(c =>
            c == '\u25AF' ? "_" : c == '\n' ? "/" : string.Concat(Enumerable.Range(0, 6).Where(b => ((c - 0x2800) >> b & 1) == 1).Select(b => b + 1))));

        /// <summary>
        /// Maps clsTenyaku.beA0 to the blank-cell mark U+25AF and any other character c to U+2800 +
        /// (c − U+FF60), then formats the result with Dots. For example, U+FF61 becomes U+2801; bit
        /// 0 is set, so it prints "1".
        /// </summary>
        internal static string BesDots(string bes) => Dots(string.Concat(bes.Select(c => c == clsTenyaku.beA0 ? '\u25AF' : (char)(0x2800 + c - 0xFF60))));

        /// <summary>The dictionary in the user's folder and the engine initialised, as MainForm_Load leaves it.</summary>
        public static string Init()
        {
            // Every test gets a fresh app-data folder, and each shipped dictionary file is copied
            // over into its user dictionary folder, overwriting any file already there.
            string appData = TestEnv.NewAppData();
            string dict = TestEnv.UserDict(appData);
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)), true);
            return appData;
        }

        [Fact]
        public void EditingTheReadingShowsItsBraille()
        {
            // The job runs with its own app-data folder, and only its log is checked.
            string log = Job(nameof(Harness.EditTheReading));

            // Carriage returns are removed so the match holds whether the log's lines end in CR LF
            // or LF.
            Assert.Contains("pane: 5 16 2 246 25 _ 4 16\n", log.Replace("\r", ""));
        }

        [Theory]
        [InlineData("ぱん", "6 136 356")]                           // 半濁音
        [InlineData("じしょ", "5 1256 4 2456")]                     // 濁音、拗音は2文字で2マス
        [InlineData("１２あ", "3456 1 12 36 1")]                     // 数符、数字の後のア行につなぎ符
        [InlineData("１０％　３ｍ", "3456 1 245 56 1234 _ 3456 14 134")] // 数字の後の単位
        [InlineData("ａｂ　Ｃ", "56 1 12 _ 56 6 14")]                 // 外字符、大文字符
        [InlineData("ＮＨＫの", "56 6 1345 6 125 6 13 36 234")]       // 外字符の語の後の仮名につなぎ符
        [InlineData("「α」。", "36 46 1 36 256")]                    // 記号、ギリシャ文字
        public void ReadingBecomesBrailleCells(string reading, string dots)
        {
            Init();
            clsTenyaku.InitTenyaku();

            // The second argument is the number of cells per line (the wrapping test passes 5).
            // With 32, none of these short readings wraps, so the joined BesString holds all of
            // their cells.
            Assert.True(clsTenyaku.TenjiTrans(reading, 32, true, false));

            Assert.Equal(dots, BesDots(string.Concat(clsTenyaku.BesString)));
        }

        [Fact]
        public void LinesWrapAtASpaceAndTenPosFollowsThePane()
        {
            Init();
            clsTenyaku.InitTenyaku();

            // 5マスの行: 語の間で折り返し、空白は書かない。長い語は途中で折り返す。
            Assert.True(clsTenyaku.TenjiTrans("あい　うえお　かきくけこし\nし", 5, true, true));

            // Trace at 5 cells: "あい" and "うえお" each fit on a line, and the spaces between words
            // are dropped. "かきくけこし" is longer than 5, so it breaks after five characters and
            // leaves "し". The "\n" starts another record, "し".
            Assert.Equal(new[] { "あい", "うえお", "かきくけこ", "し", "し" }, clsTenyaku.WakString);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 14, 15, 16, 17 },
                clsTenyaku.TenPos.Take(16));
            // Only the first 16 positions are checked, and the entry after them must be 0.
            Assert.Equal(0, clsTenyaku.TenPos[16]);
        }

        [Fact]
        public void AnUntranslatableCharacterFailsUnlessTheReadingIsMarked()
        {
            Init();
            clsTenyaku.InitTenyaku();
            clsTenyaku.BesString.Clear();
            // "old" is seeded here so the failing call can be shown to leave the earlier output
            // untouched.
            clsTenyaku.BesString.Add("old");

            Assert.False(clsTenyaku.TenjiTrans("あ漢", 32, true, false));
            Assert.Equal(new[] { "old" }, clsTenyaku.BesString);

            // With the reading marked and the fourth argument true, the call succeeds but sets
            // TTError, and only the cell for あ is produced.
            Assert.True(clsTenyaku.TenjiTrans("あ漢点訳不能", 32, true, true));
            Assert.True(clsTenyaku.TTError);
            Assert.False(clsTenyaku.isErrUndo);
            Assert.Equal("1", BesDots(string.Concat(clsTenyaku.BesString)));

            // A reading made only of full-width spaces still succeeds, and it clears BesString.
            Assert.True(clsTenyaku.TenjiTrans("　　", 32, true, false));
            Assert.Empty(clsTenyaku.BesString);
        }

        static string Job(string name)
        {
            string appData = TestEnv.NewAppData();
            // The log is passed as the assertion message, so a failing job shows its output.
            Assert.True(TestEnv.RunHarness(name, appData, out string log) == 0, log);
            return log;
        }

        [Fact]
        public void SavedDocumentReopensWithTheSameParagraphsAndReadings()
        {
            string log = Job(nameof(Harness.SavedDocumentReopens));

            string saved = log.Split('\n').Single(l => l.StartsWith("saved: "));
            Assert.StartsWith("saved: False | 私は学校へ行きます。 | ２０２６年にＡＢＣを読む。 | わたしわ", saved);
            Assert.Contains("。　よむ\t 0 0 ", saved);
            string reopened = log.Split('\n').Single(l => l.StartsWith("reopened: "));
            // The reopened document must begin with the same paragraphs and readings that were
            // saved. Both the "saved: False | " prefix and the trailing CR are stripped before the
            // comparison.
            Assert.StartsWith("reopened: " + saved.Substring("saved: False | ".Length).TrimEnd('\r'), reopened);
        }

        [Fact]
        public void TestTranslationSavesAsADocumentOfItsLines()
        {
            string log = Job(nameof(Harness.TestTranslationSaves));

            Assert.Contains("reopened: 私は学校へ行きます。 | ２０２６年 | わたしわ　がっこーえ　いきます。\t 0 0 ", log);
        }

        [Fact]
        public void BesAndBesxBytesOfAKnownParagraphReadBack()
        {
            Init();
            clsTenyaku.InitTenyaku();
            clsTenyaku.WakFileRec = new List<string> { "あい　１\t 0 0", "［＃改丁］", "う" };
            clsTenyaku.LineChrs = 6;
            clsTenyaku.PageLines = 3;
            clsTenyaku.Paging = 1;
            clsTenyaku.PageBias = 3;
            clsTenyaku.TopPage = 1;
            int last = 0;
            // last receives the number of the last page written.
            clsTenyaku.WakToTenji(ref last);
            Assert.Equal(3, last);       // 改丁: page 2 is left blank, "う" starts page 3
            Assert.Empty(clsTenyaku.lstErrorDanraku);

            string dir = Harness.NewFolder();
            // Both files are written at 6 cells by 3 lines. The final true selects the .besx form,
            // whose header line is checked further down.
            Assert.True(clsTenyaku.WriteBesFile(Path.Combine(dir, "a.bes"), clsTenyaku.TenjiFileRec, 6, 3, false));
            Assert.True(clsTenyaku.WriteBesFile(Path.Combine(dir, "a.besx"), clsTenyaku.TenjiFileRec, 6, 3, true));

            byte[] page1 = { 0xA0, 0xA0, 0xA0, 0xDC, 0xA1, 0x0D, 0x0A, 0xA1, 0xA3, 0xA0, 0xDC, 0xA1, 0x0D, 0x0A, 0x0D, 0x0A, 0x0C };
            byte[] bes = File.ReadAllBytes(Path.Combine(dir, "a.bes"));
            // The .bes bytes are compared in pieces: the first 17 bytes, the next 12, then
            // everything after a further 7 bytes are skipped.
            Assert.Equal(page1, bes.Take(page1.Length));
            Assert.Equal(new byte[] { 0xA0, 0xA0, 0xA0, 0xDC, 0xA3, 0x0D, 0x0A, 0x0D, 0x0A, 0x0D, 0x0A, 0x0C }, bes.Skip(page1.Length).Take(12));
            Assert.Equal(new byte[] { 0xA9, 0x0D, 0x0A, 0x0D, 0x0A, 0x0C }, bes.Skip(page1.Length + 12 + 7));
            Assert.Equal("BESX 6 3\r\n", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "a.besx")), 0, 10));

            var lines = new List<string>();
            int pages = 0;
            // PPageLines is reset here so the following check shows that reading the .besx file
            // set it.
            clsTenyaku.PPageLines = 0;
            Assert.True(clsTenyaku.ReadBesFile(Path.Combine(dir, "a.besx"), ref lines, ref pages));
            Assert.Equal(3, clsTenyaku.PPageLines);
            Assert.Equal(3, pages);
            Assert.Equal(clsTenyaku.TenjiFileRec, lines);
            // The .bes file has no header, but it reads back the same lines into the reused list.
            Assert.True(clsTenyaku.ReadBesFile(Path.Combine(dir, "a.bes"), ref lines, ref pages));
            Assert.Equal(clsTenyaku.TenjiFileRec, lines);
        }

        [Fact]
        public void UnvisitedParagraphsOfADocumentReachThePagedBraille()
        {
            string log = Job(nameof(Harness.UnvisitedParagraphsReachTheBraille));

            Assert.Contains("|4 246 25 3 _ ", log); // きょーわ　…, paragraph 2, never shown
        }

        [Fact]
        public void AnUntranslatableParagraphRefusesBesExportAndIsNamed()
        {
            string log = Job(nameof(Harness.UntranslatableParagraphRefusesBes));

            Assert.Contains("E060 第2段落など 1の段落にエラーがあるので、BESファイルを作成できません。", log);
            // The refusal must appear as exactly one "box: " line after the first "job:" marker.
            Assert.Single(log.Substring(log.IndexOf("job:")).Split('\n').Where(l => l.StartsWith("box: ")));
            Assert.Contains("errors: 2\n", log.Replace("\r", ""));
        }

        [Fact]
        public void ABestOnTheCommandLineOffersTheBrailleEditor()
        {
            string log = Job(nameof(Harness.BestOnCommandLineOffersTheEditor));

            Assert.Contains("box: OpenSelectForm", log);
            Assert.Contains("点字編集システムで開く", log);
        }
    }
}
