using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    public class EngineTests
    {
        /// <summary>A fresh copy of the shipped dictionary in the user's folder; returns that folder.</summary>
        static string CopyDict()
        {
            string dict = TestEnv.UserDict(TestEnv.NewAppData());
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)));
            return dict;
        }

        /// <summary>The engine as InitTenyaku leaves it, without a window.</summary>
        static void Init()
        {
            CopyDict();
            clsTenyaku.InitTenyaku();
            clsTenyaku.CurrentBunsetuNum = -1;
        }

        static string Reading(string src)
        {
            string s = src;
            Assert.True(clsTenyaku.GetGenTextString(ref s));
            Assert.True(clsTenyaku.DanrakuTrans());
            return clsTenyaku.WakBuffer;
        }

        /// <summary>Runs Harness.NAME over a fresh user folder; returns its KEY=value lines.</summary>
        static System.Collections.Generic.Dictionary<string, string> Job(string name, out string appData)
        {
            appData = TestEnv.NewAppData();
            Assert.True(TestEnv.RunHarness(name, appData, out string log) == 0, log);
            var shown = new System.Collections.Generic.Dictionary<string, string>();
            foreach (string line in log.Split('\n').Where(l => l.Contains("=")))
                shown[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return shown;
        }

        // 点字欄: わたしわ / わたくしわ で始まる（わ=⠄）
        const string WatasiwaCells = "⠄⠕⠳⠄▯", WatakusiwaCells = "⠄⠕⠩⠳⠄▯";

        [Fact]
        public void TestTranslationEditingTheReadingAndClearingTheScreen()
        {
            var shown = Job(nameof(Harness.EngineTestTranslation), out _);

            Assert.Equal("わたしわ　がっこーえ　いきます。⏎", shown["reading"]);
            Assert.StartsWith(WatasiwaCells, shown["braille"]);
            Assert.Equal("False", shown["error"]);
            Assert.Equal("わたくしわ　がっこーえ　いきます。⏎", shown["edited"]);
            Assert.StartsWith(WatakusiwaCells, shown["edited braille"]);
            Assert.Equal("0", shown["cleared"]);
        }

        /// <summary>A click on 私は lists both readings of 私; choosing わたくし changes reading and
        /// braille, and with learning on the dictionary file is rewritten so that the next run
        /// prefers it; with learning off the file is unchanged.</summary>
        [Theory]
        [InlineData(TDicLearn.Automatic, "わたくしわ")]
        [InlineData(TDicLearn.NotLearn, "わたしわ")]
        public void ChoosingACandidateChangesTheReadingAndLearnsIt(TDicLearn learn, string next)
        {
            Environment.SetEnvironmentVariable("TTB_LEARN", learn.ToString());
            var shown = Job(nameof(Harness.EngineChooseCandidate), out string appData);

            string[] items = shown["candidates"].Split('|');
            Assert.StartsWith("わたしわ ", items[0]);
            Assert.Contains(items, i => i.StartsWith("わたくしわ "));
            Assert.Equal("わたくしわ　がっこーえ　いきます。⏎", shown["chosen"]);
            Assert.StartsWith(WatakusiwaCells, shown["chosen braille"]);
            Assert.Equal(next + "　がっこーえ　いきます。⏎", shown["reading"]);
            string[] dict = File.ReadAllLines(Path.Combine(TestEnv.UserDict(appData), "点訳用辞書.txt"));
            if (learn == TDicLearn.Automatic)
            {
                Assert.Contains("私\tわたくし\t代名詞\t\t\t\t", dict);
                Assert.Contains("私\tわたし\t代名詞\t\t１\t\t", dict);
            }
            else
            {
                Assert.Equal(File.ReadAllLines(Path.Combine(TestEnv.ShippedDict, "点訳用辞書.txt")), dict);
            }
        }

        /// <summary>A click on 学校 in the source pane selects its phrase; 解析リスト shows it.</summary>
        [Fact]
        public void TheAnalysisListOpensWithItsTree()
        {
            var shown = Job(nameof(Harness.EngineAnalysisList), out _);

            Assert.Equal("原文　学校へ行きます。(0)|候補（読み <評価, 総合評価> 品詞）(1)", shown["tree"]);
            Assert.Equal("False", shown["flag"]);
        }

        /// <summary>Word division: particles and auxiliaries join the word before them, は/へ are read
        /// わ/え; katakana, digits and Latin letters that no entry covers are read by rule; the
        /// joining rules choose 年=ねん after a number but とし at the head of a line, and the
        /// suffix 人=じん after a noun.</summary>
        [Theory]
        [InlineData("今日は雨です。明日は天気がいいです。", "きょーわ　あめです。　あしたわ　てんきが　いいです。")]
        [InlineData("２０２６年３月に東京へ行った。", "２０２６ねん　３がつに　とーきょーえ　いった。")]
        [InlineData("年が明日", "としが　あした")]
        [InlineData("日本人の先生", "にほんじんの　せんせい")]
        [InlineData("コンピューターでＡＢＣを読む。", "こんぴゅーたーで　ＡＢＣを　よむ。")]
        [InlineData("髙い山 abc", "たかい　やま　ａｂｃ")]   // 異体字は母字、半角は全角で読む
        [InlineData("私は\u21B5学校へ", "わたしわ　がっこーえ")]  // 段落の中に残した改行は空白
        [InlineData("テ\u3099ータとコヽアを時々", "でーたと　ここあを　ときどき")] // 結合濁点、繰り返し記号
        [InlineData("ぬるぬるぬるぬるぬるだ", "ぬるぬるぬるぬるぬるだ")]   // 辞書に無いかなの長い並び
        [InlineData("「こんにちは」と言いました。", "「こんにちわ」と　いいました。")]
        public void SentencesAreDividedAndReadAsBrailleWritesThem(string src, string reading)
        {
            Init();
            Assert.Equal(reading + "\n", Reading(src + "\n"));
            Assert.Equal(clsTenyaku.WakBuffer, string.Concat(Enumerable.Range(0, clsTenyaku.BunsetuCount).Select(i => clsTenyaku.WakatiBunsetu[i].Yomi)));
            Assert.All(Enumerable.Range(0, clsTenyaku.BunsetuCount), i =>
                Assert.Equal(clsTenyaku.WakBuffer.Length - string.Concat(Enumerable.Range(i, clsTenyaku.BunsetuCount - i).Select(j => clsTenyaku.WakatiBunsetu[j].Yomi)).Length, clsTenyaku.WakatiBunsetu[i].WakatiPos));
        }

        [Fact]
        public void RubyAndAnnotationsAreReadAsMarkedUp()
        {
            Init();
            clsTenyaku.RubyUse = true;
            clsTenyaku.ComUse = true;
            string src = "｜私《わたくし》は東京《とーきょー》へ［＃「東京」に傍点］行《い》く\n［＃改ページ］\n";

            Assert.Equal("わたくしわ　とーきょーえ　いく\n" + clsTenyaku.PageChangeString + "\n", Reading(src));
            Assert.Equal("わたくしは", clsTenyaku.GenTextString.Substring(0, 5));
            Assert.Equal(0, clsTenyaku.GenTextStringPos[1]);                  // 私 → its reading
            Assert.Equal(1, clsTenyaku.GenTextStringPos[4]);                  // the ruby's た
            Assert.Equal(5, clsTenyaku.GenTextStringPos[9]);                  // は
            Assert.Equal(2, clsTenyaku.GenCrCount);
        }

        [Fact]
        public void WhatCannotBeReadIsMarkedAndLineBreaksNeedTestMode()
        {
            Init();
            Assert.Equal("龘" + clsTenyaku.HukanoMark + "わ　やま\n", Reading("龘は山\n"));
            Assert.True(clsTenyaku.DTError);

            clsTenyaku.ProcessMode = TPMode.Danraku;
            string s = "山\n川";
            Assert.False(clsTenyaku.GetGenTextString(ref s));
            Assert.True(clsTenyaku.GGError);
        }
    }
}
