using System;
using System.Collections;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Project-wide paper helpers: settings, index numbers, the current scope and batch making.
    /// </summary>
    public class ZPUtilsAudALL
    {
        /// <summary>
        /// Whether papers are kept per year (the settings' DGSaveYearBZ).
        /// </summary>
        public static bool Test_ZPPUBGZDGSaveYearBZ()
        {
            return ZPUtilsCore.Get_ZPPUBSignClass(null).DGSaveYearBZ;
        }

        /// <summary>
        /// The next free index number of the project (the current one for Guid.Empty): the
        /// prefix and three digits, one above the highest number in use after the prefix.
        /// </summary>
        public static string Get_XYH(string prefix, Guid projectOid)
        {
            if (projectOid == Guid.Empty)
            {
                projectOid = GVar.SVar.CurrentZPPUBDBCWCXOid;
            }
            Session session = ZPUtilsaudZT.ZPSession(null);
            int max = 0;
            foreach (ZPPUBAUDGZDG ar in new XPCollection<ZPPUBAUDGZDG>(session, CriteriaOperator.Parse("ZPPUBDBCWCX=?", projectOid)))
            {
                int n;
                if (ar.Code != null && ar.Code.StartsWith(prefix) && int.TryParse(ar.Code.Substring(prefix.Length), out n) && n > max)
                {
                    max = n;
                }
            }
            return prefix + (max + 1).ToString("000");
        }

        /// <summary>
        /// Criteria text for the papers of the current project and account book.
        /// </summary>
        public static string Get_Current_CWCX_Account_TJ()
        {
            return string.Format("ZPPUBDBCWCX='{0}' && ZPAUDAccountBookOid='{1}'", GVar.SVar.CurrentZPPUBDBCWCXOid, GVar.SVar.CurrentZPAUDAccountBookOid);
        }

        /// <summary>
        /// Makes the papers of the listed template items that the current scope lacks, for the
        /// given user as preparer, and counts the new ones.
        /// </summary>
        public static int SJCXDG_SJCX_MBRead(ArrayList itemOids, object userId)
        {
            IObjectSpace os = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            int cnt = 0;
            foreach (string oid in itemOids)
            {
                bool newbz = false;
                ZPPUBAUDGZDG ar = ZPUtilsAudGZDG.MakeZPPUBGZDGTPLItemOid(os, oid, EnumAudDGJZRQ.SaveRQ, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, false, true, ref newbz);
                if (newbz && ar != null)
                {
                    ar.CreateUser = os.GetObjectByKey<ZPPUBMyUser>(userId);
                    cnt++;
                }
            }
            os.CommitChanges();
            return cnt;
        }
    }
}
