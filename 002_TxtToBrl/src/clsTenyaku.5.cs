using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TxtToBrl
{
    public static partial class clsTenyaku
    {
        public static void SearchGenNext(int mode)
        {
            throw new NotImplementedException();
        }

        public static void SearchGenBack(int mode)
        {
            throw new NotImplementedException();
        }

        public static void SearchWakNext(int mode)
        {
            throw new NotImplementedException();
        }

        public static void SearchWakBack(int mode)
        {
            throw new NotImplementedException();
        }
    }
}
