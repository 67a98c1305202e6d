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
        static string Dots(string pane) => string.Join(" ", pane.Select(c =>
            c == '\u25AF' ? "_" : c == '\n' ? "/" : string.Concat(Enumerable.Range(0, 6).Where(b => ((c - 0x2800) >> b & 1) == 1).Select(b => b + 1))));

        static string BesDots(string bes) => Dots(string.Concat(bes.Select(c => c == clsTenyaku.beA0 ? '\u25AF' : (char)(0x2800 + c - 0xFF60))));

        /// <summary>The dictionary in the user's folder and the engine initialised, as MainForm_Load leaves it.</summary>
        public static string Init()
        {
            string appData = TestEnv.NewAppData();
            string dict = TestEnv.UserDict(appData);
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)), true);
            return appData;
        }

        public static MainForm ShownForm()
        {
            Init();
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void EditingTheReadingShowsItsBraille()
        {
            using (MainForm form = ShownForm())
            {
                clsTenyaku.BunsetuCount = 0;
                clsTenyaku.WakChange = true;
                clsTenyaku.LineChrs = 32;
                form.rtxtWakati_Text = "がっこー　きゃ";

                Assert.Equal("がっこー　きゃ", clsTenyaku.WakBuffer);
                Assert.Equal("5 16 2 246 25 _ 4 16", Dots(form.rtxtTenji_Text.Replace("\r", "\n")));
            }
        }

        [Theory]
        [InlineData("ぱん", "6 136 356")]                           // 半濁音
        [InlineData("じしょ", "5 1256 4 2456")]                     // 濁音、拗音は2文字で2マス
        [InlineData("１２あ", "3456 1 12 36 1")]                     // 数符、数字の後のア行につなぎ符
        [InlineData("１０％　３ｍ", "3456 1 245 56 1234 _ 3456 14 134")] // 数字の後の単位
        [InlineData("ａｂ　Ｃ", "56 1 12 _ 56 6 14")]                 // 外字符、大文字符
        [InlineData("「α」。", "36 46 1 36 256")]                    // 記号、ギリシャ文字
        public void ReadingBecomesBrailleCells(string reading, string dots)
        {
            Init();
            clsTenyaku.InitTenyaku();

            Assert.True(clsTenyaku.TenjiTrans(reading, 32, true, false));

            Assert.Equal(dots, BesDots(string.Concat(clsTenyaku.BesString)));
            Assert.False(clsTenyaku.TTError);
        }

        [Fact]
        public void LinesWrapAtASpaceAndTenPosFollowsThePane()
        {
            Init();
            clsTenyaku.InitTenyaku();

            // 5マスの行: 語の間で折り返し、空白は書かない。長い語は途中で折り返す。
            Assert.True(clsTenyaku.TenjiTrans("あい　うえお　かきくけこし\nし", 5, true, true));

            Assert.Equal(new[] { "あい", "うえお", "かきくけこ", "し", "し" }, clsTenyaku.WakString);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 14, 15, 16, 17 },
                clsTenyaku.TenPos.Take(16));
            Assert.Equal(0, clsTenyaku.TenPos[16]);
        }

        [Fact]
        public void AnUntranslatableCharacterFailsUnlessTheReadingIsMarked()
        {
            Init();
            clsTenyaku.InitTenyaku();
            clsTenyaku.BesString.Clear();
            clsTenyaku.BesString.Add("old");

            Assert.False(clsTenyaku.TenjiTrans("あ漢", 32, true, false));
            Assert.True(clsTenyaku.TTError && clsTenyaku.isErrUndo);
            Assert.Equal(new[] { "old" }, clsTenyaku.BesString);

            Assert.True(clsTenyaku.TenjiTrans("あ漢点訳不能", 32, true, false));
            Assert.True(clsTenyaku.TTError);
            Assert.Equal("1", BesDots(string.Concat(clsTenyaku.BesString)));

            Assert.True(clsTenyaku.TenjiTrans("　　", 32, true, false));
            Assert.Empty(clsTenyaku.BesString);
        }
    }
}
