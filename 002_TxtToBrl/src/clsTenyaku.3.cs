using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        /// <summary>
        /// 分かち書きを lineChrs マスで折り返した点字にする
        /// </summary>
        public static bool TenjiTrans(string wakati, int lineChrs, bool flag3, bool flag4)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 直前の TenjiTrans の結果を点字欄に出す
        /// </summary>
        public static void TenjiOutput()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// WakFileRec の全段落をページに組んだ点字（TenjiFileRec）にする
        /// </summary>
        public static void WakToTenji(ref int lastPage)
        {
            throw new NotImplementedException();
        }

        public static bool ReadBesFile(string fileName, ref List<string> lines, ref int pages)
        {
            throw new NotImplementedException();
        }
    }
}
