using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        /// <summary>
        /// 段落 genLineNum を読み込んで表示する
        /// </summary>
        public static void ReadTrans(int genLineNum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 現在の段落の分かち書きを WakFileRec[genLineNum-1] に入れる
        /// </summary>
        public static void AddWakFileRec(int genLineNum)
        {
            throw new NotImplementedException();
        }

        public static bool ReadGenBEST(List<string> bSection, ref List<string> genRecs, ref List<string> rtfRecs, string crMark)
        {
            throw new NotImplementedException();
        }

        public static bool ReadWakBEST(List<string> wbSection, ref List<string> wakRecs)
        {
            throw new NotImplementedException();
        }

        public static bool ReadGenFile(string fileName, ref List<string> genRecs, ref List<string> rtfRecs, string crMark)
        {
            throw new NotImplementedException();
        }

        public static bool DocumentClose(string mode)
        {
            throw new NotImplementedException();
        }

        public static bool DocumentRename()
        {
            throw new NotImplementedException();
        }
    }
}
