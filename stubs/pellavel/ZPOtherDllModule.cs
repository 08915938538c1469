// Stands in for the ERP's other DLL modules that ZPUtilsFun reaches (Excel background
// calculation and signing, Office, regulations, HR printing) and for the function registry
// behind ZPUtilsFun.RunFunAll. Each call reports what it was asked and answers plainly.
using System.Collections.Generic;
using DevExpress.ExpressApp;

namespace pellavel.Module.pub
{
    public sealed class ZPOtherDllModule : ModuleBase
    {
        /// <summary>
        /// The registry's navigation items the papers' menus run.
        /// </summary>
        private static readonly Dictionary<string, string> FunAll = new Dictionary<string, string>
        {
            { "dff14308-5990-4c8a-9c09-ddbdd82dccda", "读取项目分工底稿清单" },
            { "7e43c3e9-fde8-47a7-9a62-639958a28962", "我分工的程序及底稿" },
            { "52740992-1202-4acd-9eaa-dc6b4cb7bf05", "结论性_证据性底稿关联关系" },
            { "626aaaf4-bb41-4633-49bc-903d70b3d508", "结论性工作底稿" },
            { "3a3ab108-cbfb-436f-8e11-11c34b71de74", "企业风险案例库" }
        };

        public override bool ZP_GetObject(string funID, object para1, object para2, object para3, object para4, object para5, ref object result1, ref object result2, ref object result3, ref object result4, ref object result5)
        {
            string msg;
            if (funID == "Excel_GZDG_HTSC")
            {
                // The background calculation of a paper's workbook.
                ZPPUBAUDGZDG ar = (ZPPUBAUDGZDG)para2;
                if (ar.File != null)
                {
                    ar.File.CalOK = true;
                    // Called without the caller's object space (re-fetch, batch 1.1), the
                    // calculation stores its result itself, on its own copy of the paper.
                    if (para1 == null)
                    {
                        IObjectSpace os = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
                        ZPPUBAUDGZDG own = os.GetObjectByKey<ZPPUBAUDGZDG>(ar.Oid);
                        if (own != null && own.File != null)
                        {
                            own.File.CalOK = true;
                            os.CommitChanges();
                        }
                    }
                }
                msg = "底稿后台计算：" + para3 + ((bool)para4 ? "" : "(别名数据)");
            }
            else if (funID == "Excel_DGHTSC")
            {
                ((ZPPUBDocFileData)para2).CalOK = true;
                msg = "文件后台计算：" + para3;
            }
            else if (funID == "Excel_DGBGQM_Pro")
            {
                msg = "底稿签名：" + para2 + " " + ((ZPPUBParaOther)para3).XAFDGBGMode;
            }
            else if (funID == "OffSave")
            {
                msg = "读取底稿包含数据：" + para1;
            }
            else if (funID == "SJCX_MB_Read")
            {
                // Reads the audit programs: adds the template sheets the paper lacks, in the
                // session given, and answers how many it added.
                ZPPUBAUDGZDG ar = (ZPPUBAUDGZDG)para1;
                List<string> have = new List<string>();
                foreach (ZPPUBAUDGZDGSheet s in ar.ZPPUBAUDGZDGSheets)
                {
                    have.Add(s.SheetName);
                }
                int cnt = 0;
                foreach (ZPPUBGZDGTPLItemSheet s in ar.ZPPUBGZDGTPLItem.ZPPUBGZDGTPLItemSheets)
                {
                    if (!have.Contains(s.SheetName))
                    {
                        ZPPUBAUDGZDGSheet sheet = new ZPPUBAUDGZDGSheet((DevExpress.Xpo.Session)para2);
                        sheet.Code = s.Code;
                        sheet.SheetName = s.SheetName;
                        ar.ZPPUBAUDGZDGSheets.Add(sheet);
                        cnt++;
                    }
                }
                result1 = cnt;
                ZPUtilsCore.ShowSuccMsg("读取审计程序模版：" + ar.ToString() + " " + cnt);
                return true;
            }
            else if (funID == "DG_zjxtwd")
            {
                msg = "底稿入资料库：" + ((View)para1).SelectedObjects.Count;
            }
            else if (funID == "Get_userlrfg")
            {
                msg = "引用用户法规：" + para1;
            }
            else if (funID == "ZPPUBGZDGSJZG_CX")
            {
                msg = "整改清单套打：" + ((ZPPUBDBCWCX)para1).Name;
            }
            else
            {
                return false;
            }
            ZPUtilsCore.ShowSuccMsg(msg);
            result1 = true;
            return true;
        }

        public override bool ZPRun_NAV(object curZPPUBFunAll, string funID, string detailViewID, object para1, object para2, object para3, object para4, object para5)
        {
            string caption;
            if (!FunAll.TryGetValue(funID, out caption))
            {
                return false;
            }
            ZPUtilsCore.ShowSuccMsg("运行功能：" + caption);
            return true;
        }
    }
}
