using System;
using System.Collections;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Papers made from other papers (conclusions, summaries, the draft report) and the account
    /// test of a paper.
    /// </summary>
    public class ZPUtilsAud
    {
        /// <summary>
        /// Criteria of the papers of the current project and book marked for the report.
        /// </summary>
        private static string SJCG_TJ()
        {
            return "ISRUBG=1 && " + ZPUtilsAudALL.Get_Current_CWCX_Account_TJ();
        }

        /// <summary>
        /// Makes one new paper of the category linked to each selected paper, gathers their
        /// findings, saves it and puts its detail view into svp.
        /// </summary>
        public static void ZPPUBAUDGZDG_QZD_Pro(EnumDGSX dgsx, IList selected, ShowViewParameters svp)
        {
            XafApplication app = ZpmainRemoteClient.ZPApplication;
            IObjectSpace os = app.CreateObjectSpace();
            ZPPUBAUDGZDG ar = os.CreateObject<ZPPUBAUDGZDG>();
            ar.DGSX = dgsx;
            ar.Code = ZPUtilsAudALL.Get_XYH(string.Empty, Guid.Empty);
            if (dgsx == EnumDGSX.JL)
            {
                ar.Name = "审计小结";
            }
            else if (dgsx == EnumDGSX.JLxg)
            {
                ar.Name = "结论性底稿";
            }
            else
            {
                ar.Name = dgsx.ToString();
            }
            foreach (ZPPUBAUDGZDG sel in selected)
            {
                ZPPUBAUDGZDG_ZPPUBAUDGZDGGL gl = os.CreateObject<ZPPUBAUDGZDG_ZPPUBAUDGZDGGL>();
                gl.LJZPPUBAUDGZDG = os.GetObjectByKey<ZPPUBAUDGZDG>(sel.Oid);
                ar.ZPPUBAUDGZDGGLs.Add(gl);
            }
            ar.Cal_GZDGGL_SJWT();
            os.CommitChanges();
            ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));
            string dvid = (string)ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Get_GZDG_DVID", ar, "");
            svp.CreatedView = app.CreateDetailView(os, dvid, true, ar);
        }

        /// <summary>
        /// The draft report paper from the papers marked for the report.
        /// </summary>
        public static void ZPPUBAUDGZDG_CG_Pro(EnumDGSX dgsx, ShowViewParameters svp)
        {
            Session session = ZPUtilsaudZT.ZPSession(null);
            ZPPUBAUDGZDG_QZD_Pro(dgsx, new XPCollection<ZPPUBAUDGZDG>(session, CriteriaOperator.Parse(SJCG_TJ())), svp);
        }

        /// <summary>
        /// The findings text of the papers marked for the report.
        /// </summary>
        public static string Cal_GZDGGL_SJCG()
        {
            object r = null;
            ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Get_GZDG_QD", SJCG_TJ(), false, ref r);
            return ZPUtilsCore.ZPObjToString(r);
        }

        /// <summary>
        /// Sets whether the paper has figures: whether a subject of its account book has one of
        /// the template's account codes (SelKmdm, comma separated) or a code under one.
        /// </summary>
        public static void ZPPUBGZDG_SFYS_Pro(ZPPUBAUDGZDG ar)
        {
            if (ar.ZPPUBGZDGTPLItem == null || string.IsNullOrEmpty(ar.ZPPUBGZDGTPLItem.SelKmdm))
            {
                return;
            }
            string[] codes = ar.ZPPUBGZDGTPLItem.SelKmdm.Split(',');
            ar.AudDGSFYS = EnumAudDGSFYS.否;
            foreach (ZPAUDVoucherSubject km in new XPCollection<ZPAUDVoucherSubject>(ar.Session, CriteriaOperator.Parse("ZPAUDAccountBook=?", ar.ZPAUDAccountBookOid)))
            {
                foreach (string code in codes)
                {
                    if (code.Trim().Length > 0 && km.Code != null && km.Code.StartsWith(code.Trim()))
                    {
                        ar.AudDGSFYS = EnumAudDGSFYS.是;
                        return;
                    }
                }
            }
        }
    }
}
