using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// The current audit project, account book and template combination of the session.
    /// </summary>
    public class ZPUtilsaudZT
    {
        internal static Session ZPSession(Session session)
        {
            return session ?? ((XPObjectSpace)ZpmainRemoteClient.ZPApplication.CreateObjectSpace()).Session;
        }

        public static ZPPUBDBCWCX Get_ZPPUBDBCWCX(Session session = null)
        {
            return ZPSession(session).GetObjectByKey<ZPPUBDBCWCX>(GVar.SVar.CurrentZPPUBDBCWCXOid);
        }

        public static ZPAUDAccountBook Get_ZPAUDAccountBook(Session session = null)
        {
            return ZPSession(session).GetObjectByKey<ZPAUDAccountBook>(GVar.SVar.CurrentZPAUDAccountBookOid);
        }

        public static ZPPUBMBGroup Get_ZPPUBMBGroup(ZPAUDAccountBook book)
        {
            return book == null ? null : book.ZPPUBMBGroup;
        }

        /// <summary>
        /// True (stop) when the view belongs to the audit module or works on papers and no
        /// account book is chosen.
        /// </summary>
        public static bool ModelView_Test_Acc_New(string detailViewID, AppEnumViewSSMK viewSSMK)
        {
            IModelView mv = ZpmainRemoteClient.ZPApplication.FindModelView(detailViewID);
            if (viewSSMK != AppEnumViewSSMK.审计 && (mv == null || !mv.ModelClass.Name.StartsWith("ZPPUBAUDGZDG")))
            {
                return false;
            }
            return !ZPUtilsSelZT.ZPAUDAccountBookTest(detailViewID);
        }
    }

    public class ZPUtilsSelZT
    {
        /// <summary>
        /// False, with a message, when no account book is chosen.
        /// </summary>
        public static bool ZPAUDAccountBookTest(string viewId)
        {
            if (ZPUtilsaudZT.Get_ZPAUDAccountBook() == null)
            {
                ZPUtilsCore.ZPShowErrMessage("请先选择账套");
                return false;
            }
            return true;
        }
    }
}
