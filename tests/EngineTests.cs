using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TxtToBrl.Tests
{
    public class EngineTests
    {
        /// <summary>The engine as InitTenyaku leaves it, over a fresh copy of the shipped dictionary.</summary>
        static string Init()
        {
            string appData = TestEnv.NewAppData();
            string dict = TestEnv.UserDict(appData);
            Directory.CreateDirectory(dict);
            foreach (string f in Directory.GetFiles(TestEnv.ShippedDict)) File.Copy(f, Path.Combine(dict, Path.GetFileName(f)));
            clsTenyaku.InitTenyaku();
            clsTenyaku.ProcessMode = TPMode.Tikuji;
            clsTenyaku.CurrentBunsetuNum = -1;
            return dict;
        }

        static string Reading(string src)
        {
            string s = src;
            Assert.True(clsTenyaku.GetGenTextString(ref s));
            Assert.True(clsTenyaku.DanrakuTrans());
            return clsTenyaku.WakBuffer;
        }

        [Fact]
        public void Scratch()
        {
            Init();
            foreach (string s in new[] { "私は学校へ行きます。\n", "今日は雨です。明日は天気がいいです。\n", "２０２６年３月に東京へ行った。\n", "コンピューターでＡＢＣを読む。\n", "日本人の先生\n", "龘は読めない\n", "｜私《わたくし》は東京《とうきょう》へ\n", "「こんにちは」と言いました。\n" })
                Console.WriteLine(s + " => " + Reading(s).Replace("\n", "⏎") + " | " + string.Join("/", Enumerable.Range(0, clsTenyaku.BunsetuCount).Select(i => clsTenyaku.WakatiBunsetu[i].Yomi + ":" + clsTenyaku.WakatiBunsetu[i].Hinsi)));
        }
    }
}
