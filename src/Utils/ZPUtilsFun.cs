using System;
using DevExpress.ExpressApp;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Calls a function of the ERP's modules by its id. The DLL named is for the reader: every
    /// loaded module is asked in turn and the first that handles the id answers.
    /// </summary>
    public class ZPUtilsFun
    {
        public static object ZP_GetObject(EnumDll dll, string funID, params object[] paras)
        {
            object result1 = null;
            Run(funID, paras, ref result1);
            return result1;
        }

        public static bool ZP_GetObject(EnumDll dll, string funID, string para1, object para2, ref object result1)
        {
            return Run(funID, new object[] { para1, para2 }, ref result1);
        }

        public static bool ZP_GetObject(EnumDll dll, string funID, object para1, object para2, out object result1)
        {
            result1 = null;
            return Run(funID, new object[] { para1, para2 }, ref result1);
        }

        public static bool ZP_GetObject(EnumDll dll, string funID, object para1, object para2, object para3, out object result1)
        {
            result1 = null;
            return Run(funID, new object[] { para1, para2, para3 }, ref result1);
        }

        /// <summary>
        /// Up to five parameters go to ZP_GetObject, more to ZP_GetObjectM.
        /// </summary>
        private static bool Run(string funID, object[] paras, ref object result1)
        {
            object[] p = new object[8];
            paras.CopyTo(p, 0);
            object r2 = null, r3 = null, r4 = null, r5 = null, r6 = null, r7 = null, r8 = null;
            foreach (ModuleBase m in ZpmainRemoteClient.ZPApplication.Modules)
            {
                bool done;
                if (paras.Length > 5)
                {
                    done = m.ZP_GetObjectM(funID, p[0], p[1], p[2], p[3], p[4], p[5], p[6], p[7], ref result1, ref r2, ref r3, ref r4, ref r5, ref r6, ref r7, ref r8);
                }
                else
                {
                    done = m.ZP_GetObject(funID, p[0], p[1], p[2], p[3], p[4], ref result1, ref r2, ref r3, ref r4, ref r5);
                }
                if (done)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs a navigation item of the function registry by its id.
        /// </summary>
        public static bool RunFunAll(string funOid)
        {
            foreach (ModuleBase m in ZpmainRemoteClient.ZPApplication.Modules)
            {
                if (m.ZPRun_NAV(null, funOid, null, default(AppEnumViewSSMK), null, null, null, null))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
