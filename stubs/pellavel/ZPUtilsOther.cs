// Stands in for the licence server and the trial edition's period check. Both refuse: nothing
// passes them.
using System;

namespace pellavel.Module.pub
{
    public class ZPUtilsOther
    {
        /// <summary>
        /// Asks the licence server whether the function may run; the stand-in always refuses.
        /// </summary>
        public static bool GetSvrCore1_FunRand(int funNo)
        {
            return false;
        }

        /// <summary>
        /// True (blocked) when the trial edition may not work on the period; the stand-in always
        /// blocks.
        /// </summary>
        public static bool Test_SYB_Aud(UInt16 year, UInt16 month)
        {
            ZPUtilsCore.ZPShowErrMessage("试用版不能处理期间：" + year + "年" + month + "月");
            return true;
        }
    }
}
