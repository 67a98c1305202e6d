using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        /// <summary>
        /// 異体字を母字に置き換える
        /// </summary>
        public static void ItaiCheck2(ref string s)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 原文の1文字 tanji を次の文字 kakari と合わせて正規化する。1単位になれば kakari を "" にする。
        /// </summary>
        public static void SeitaiTrans(ref string tanji, ref string kakari)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 原文の行の右寄せ指定を取り出して記憶する
        /// </summary>
        public static bool MigiyoseGet(string genLine)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 記憶した右寄せを分かち書きの行に付ける
        /// </summary>
        public static void MigiyoseSet(ref string wakLine)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 大域的配列の初期化（候補探索の前に解析用の作業配列を戻す）
        /// </summary>
        public static void GlobalArrayInitialize()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 原文から GenBuffer・GenTextString・GenTextStringPos・GenTextColor などを作る
        /// </summary>
        public static bool GetGenTextString(ref string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GenTextString を文節に分けて WakatiBunsetu・WakBuffer を作る
        /// </summary>
        public static bool DanrakuTrans()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GenTextString[genPos] から始まる最良の文節と候補 kouho[0..resultMax-1] を求める
        /// </summary>
        public static TBunsetuArray BestBunsetu(int genPos, TBunsetuArray prev, ref int resultMax, ref int bestPoint, ref TBunsetuArray[] kouho)
        {
            throw new NotImplementedException();
        }
    }
}
