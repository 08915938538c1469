/*
 * Registers an XAF module with the modules it requires, its list controller types and three
 * string-keyed dispatchers. ZP_GetObjectM and ZP_GetObject take untyped para values and cast them
 * to the types each funID expects. They do the work, hand results back through ref result slots,
 * and return true when the funID is handled and false for an unknown one. ZPRun_NAV handles two
 * bulk commands that generate records from template groups, and passes every other command to a
 * model-view test. The casts are exact unboxings, so a para boxed as a different numeric type
 * throws InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Xpo;
using System.IO;

namespace pellavel.Module.pub
{
	/// <summary>
	/// The only declared types this module adds are the controllers in GetDeclaredControllerTypes;
	/// its exported type list is empty.
	/// </summary>
	public sealed class zperpaudDGModule : DevExpress.ExpressApp.ModuleBase {
        private System.ComponentModel.IContainer components;
		
        public zperpaudDGModule() : base()
	    {
            InitializeComponent();
            this.isXml = false;
            CurVersionNum = 201411282;
	    }
		protected override IEnumerable<Type> GetRegularTypes() {
            return null;
		}
        protected override IEnumerable<Type> GetDeclaredExportedTypes()
        {
            return new Type[] {  };
        }
		/// <summary>
		/// The framework registers only the controller classes listed here for this module. A new
		/// controller class must be added to this array to be picked up through this module.
		/// </summary>
		protected override IEnumerable<Type> GetDeclaredControllerTypes()
		{
            return new Type[] {
                typeof(ZPPUBAUD_AUDDGZT_LVVC),
                typeof(ZPPUBAUDGZDG_PLSCVC),
                typeof(ISupportSelectZPPUBSJCGZBMBVC),//选择底稿模版
                typeof(ISupportZPPUBAUDGZDGESELVC),
                typeof(ZPPUBAUDGZDG_FHDVVC),
                typeof(ZPPUBAUDGZDGPLPrintVC),
                typeof(ZPPUBAUDGZDGSheetPrintVC),//用于 ReportViwe的打印
                typeof(ZPPUBAUDGZDG_ZGZZ_LVVC),
                typeof(ZPPUBAUDGZDG_QZD_LVVC),
                typeof(ZPPUBAUDGZDG_JLDG_LVVC),
                typeof(ZPPUBGZDG_SJZG_LVVC),//审计指南
                typeof(ZPPUBAUDGZDG_CXH_LVVC)
		    };
		}
        /// <summary>
        /// Handles MakeGZDGOid, MakeGZDGOidDGMC, MakeGZDGCode and FileToAudGZDG. Any other funID
        /// returns false and leaves the result slots untouched.
        /// </summary>
        public override bool ZP_GetObjectM(string funID, object para1, object para2, object para3, object para4, object para5,object para6,object para7,object para8, ref object result1, ref object result2, ref object result3, ref object result4, ref object result5, ref object result6, ref object result7, ref object result8)
        {
            // para3 and para4 must be boxed ushort values, and para6 and para7 boxed bool values.
            // result1 gets what MakeZPPUBGZDGTPLItemOid returns and result2 whether it made a new
            // record. A null object space is passed here, whereas the bulk commands in ZPRun_NAV
            // pass a shared one.
            if (funID == "MakeGZDGOid")
            {
                string curOneItemGropOid = (string)para1;
                EnumAudDGJZRQ rqQJ = (EnumAudDGJZRQ)para2;
                ushort curYear = (ushort)para3;
                ushort curMonth = (ushort)para4;
                EnumXAFWin XAFWin = (EnumXAFWin)para5;
                bool shOld = (bool)para6;
                bool alwaysProFHSJZG = (bool)para7;
                bool newMade = false;
                result1 = ZPUtilsAudGZDG.MakeZPPUBGZDGTPLItemOid(null, curOneItemGropOid, rqQJ, curYear, curMonth, XAFWin,shOld, alwaysProFHSJZG,ref newMade);
                result2 = newMade;
                return true;
            }
            else if (funID == "MakeGZDGOidDGMC")
            {
                // Works the same as MakeGZDGOid, except that para8 supplies DGMC, which is passed
                // on as an extra argument.
                string curZPPUBGZDGTPLItemGroupItem = (string)para1;
                EnumAudDGJZRQ rqQJ = (EnumAudDGJZRQ)para2;
                ushort curYear = (ushort)para3;
                ushort curMonth = (ushort)para4;
                EnumXAFWin XAFWin = (EnumXAFWin)para5;
                bool shOld = (bool)para6;
                bool alwaysProFHSJZG = (bool)para7;
                string DGMC = (string)para8;
                bool newMade = false;
                result1 = ZPUtilsAudGZDG.MakeZPPUBGZDGTPLItemOid(null, curZPPUBGZDGTPLItemGroupItem, rqQJ, curYear, curMonth, XAFWin, shOld, alwaysProFHSJZG, ref newMade, DGMC);
                result2 = newMade;
                return true;
            }
            if (funID == "MakeGZDGCode")
            {
                // Nothing is written to the result slots. para7 and para8 are the disSuccMsg and
                // outOpen flags, passed straight through.
                string curOneItemOid = (string)para1;
                EnumAudDGJZRQ rqQJ = (EnumAudDGJZRQ)para2;
                ushort curYear = (ushort)para3;
                ushort curMonth = (ushort)para4;
                EnumXAFWin XAFWin = (EnumXAFWin)para5;
                bool shOld = (bool)para6;
                bool disSuccMsg = (bool)para7;
                bool outOpen = (bool)para8;
                ZPUtilsAudGZDG.MakeZPPUBGZDGTPLItemCode(curOneItemOid, rqQJ, curYear, curMonth, XAFWin,shOld, disSuccMsg, outOpen);
                return true;
            }

            if (funID == "FileToAudGZDG")
            {
                string CXZPAUDAccountBookOid = (string)para1;
                string CXZPAUDAccountBookName = (string)para2;
                // A null or empty oid means the current account book. Both the oid and the name
                // are then taken from GVar, replacing any name given in para2.
                if (string.IsNullOrEmpty(CXZPAUDAccountBookOid))
                {
                    CXZPAUDAccountBookOid = ZPUtilsCore.ZPGetObjectKeyStr(GVar.SVar.CurrentZPAUDAccountBookOid);
                    CXZPAUDAccountBookName = GVar.SVar.CWbookName;
                }
                
                bool disSuccMsg = (bool)para3;
                string DGXYH = (string)para4;
                string DGMC = (string)para5;
                string impFileName = (string)para6;
                string DGCategory = (string)para7;
                bool disOffDoc = (bool)para8;
                ZPUtilsaudDG.FileToAudGZDG(CXZPAUDAccountBookOid, CXZPAUDAccountBookName, disSuccMsg, DGXYH, DGMC, impFileName, DGCategory, disOffDoc);
                return true;
            }


            return false;
        }

		/// <summary>
		/// Handles nine funIDs, each returning true once its work is done; an unknown funID returns
		/// false. FilterStr is used only by XYH_Check.
		/// </summary>
		public override bool ZP_GetObject(string funID, object para1, object para2, object para3, object para4, object para5,ref object result1,ref object result2, ref object result3, ref object result4, ref object result5)
		{
            string FilterStr = string.Empty;
            if (funID == "MemoryToDG")
            {
                EnumXAFDGPro XAFDGPro = (EnumXAFDGPro)para1;
               string impFileName = (string)para2;
               string DGCategory = (string)para3;
                MemoryStream memoryStream=(MemoryStream)para4;
                // result1 receives the new ZPPUBAUDGZDG, which is still unsaved when para1 is
                // dgfl.
                result1 = ZPUtilsaudDG.MemoryToDG(XAFDGPro, impFileName, DGCategory, memoryStream);
                return true;
            }
            if (funID == "Show_GZDG_SJFH")
            {
                ZPUtilsCore.Get_XM_SHQ_QX(typeof(ZPPUBAUDGZDG));
                IObjectSpace objectSpace = Application.CreateObjectSpace();
                ZPPUBAUDGZDG ar = (ZPPUBAUDGZDG)para1;
                // Reloads the record by Oid into a new object space, so the popup view edits that
                // space's own instance rather than the caller's.
                ar = objectSpace.GetObjectByKey<ZPPUBAUDGZDG>(ar.Oid);
                ShowViewParameters svp = new ShowViewParameters();
                EnumDGSX DGSX = ar.DGSX;
                string DGVID = "ZPPUBBZDJSHBase_DetailView";
                // The view id depends on DGSX. A value X other than AllDG gives
                // ZPPUBAUDGZDG_DetailView_X_FH, and AllDG gives ZPPUBAUDGZDG_DetailView_DG_FH.
                if (DGSX != EnumDGSX.AllDG)
                {
                    DGVID = "ZPPUBAUDGZDG_DetailView_" + DGSX.ToString() + "_FH";
                }
                else
                {
                    DGVID = "ZPPUBAUDGZDG_DetailView_DG_FH";
                }
                
                svp.CreatedView = Application.CreateDetailView(objectSpace, DGVID, true, ar);
                svp.CreatedView.Tag = typeof(ZPPUBAUDGZDG);
                ZPUtilsXaf.ZPPopupDVView(svp);
                Application.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
                return true;
            }
            if (funID == "XYH_Check")
            {
                string XYH = (string)para1;
                ushort CXYear = (ushort)para2;
                
                // Single quotes in XYH are doubled so the code stays inside its quoted literal,
                // e.g. O'B becomes O''B. A null XYH formats as an empty literal.
                FilterStr = string.Format("ZPPUBDBCWCX='{0}'   && Code='{1}' ",
                GVar.SVar.CurrentZPPUBDBCWCXOid,
                XYH == null ? null : XYH.Replace("'", "''"));
                // The account book condition is added unless the current ZPPUBDBCWCX has XMDGGL
                // set to New. The Year condition is added only when Test_ZPPUBGZDGSaveYearBZ is
                // true. Whether a code counts as a duplicate therefore depends on both settings.
                if (ZPUtilsaudZT.Get_ZPPUBDBCWCX(null).XMDGGL != EnumXMDGGL.New)
                {
                    FilterStr += string.Format(" &&  ZPAUDAccountBookOid='{0}'  ", GVar.SVar.CurrentZPAUDAccountBookOid);
                }
                if (ZPUtilsAudALL.Test_ZPPUBGZDGSaveYearBZ())
                {
                    FilterStr += string.Format(" && Year={0}  ", CXYear);
                }
                // result1 is whatever Count_Exist returns; FileToAudGZDG reads it as a bool.
                result1 = ZPUtilsSession.Count_Exist(null, typeof(ZPPUBAUDGZDG), FilterStr);
                return true;
            }
            if (funID == "Get_GZDG_DVID")
            {
                // para1 must be a ZPPUBAUDGZDG, since its DGSX is read without a null check; para2
                // is the list view name.
                ZPPUBAUDGZDG ar = (ZPPUBAUDGZDG)para1;
                string viewName = (string)para2;
                EnumDGSX DGSX = ar.DGSX;
                // Examples: DGSX QZD gives ZPPUBAUDGZDG_DetailView_QZD, and an unlisted value X
                // gives ZPPUBAUDGZDG_DetailView_X. AllDG keeps the default unless the list view is
                // the ZGZZ or NCKF one.
                string DGVID = "ZPPUBAUDGZDG_DetailView";
                if (DGSX == EnumDGSX.QZD)
                {
                    DGVID = "ZPPUBAUDGZDG_DetailView_QZD";
                }
                else if(DGSX == EnumDGSX.量化复核表)
                {
                    
                    DGVID = "ZPPUBAUDGZDG_DetailView_DGXJ";
                }
                else if (DGSX == EnumDGSX.JLDG)
                {
                    DGVID = "ZPPUBAUDGZDG_DetailView_JLDG";
                }
                else if (DGSX == EnumDGSX.AllDG)
                {
                    if (viewName == "ZPPUBAUDGZDG_ListView_ZGZZ")
                    {
                        DGVID = "ZPPUBAUDGZDG_DetailView_BG_ZGZZ";
                    }
                    else if (viewName == "ZPPUBAUDGZDG_ListView_NCKF")
                    {
                        DGVID = "ZPPUBAUDGZDG_DetailView_NCKF";
                    }
                    else if (viewName == "PPUBAUDGZDG_ListView_Grid")
                    {
                        DGVID = "ZPPUBAUDGZDG_DetailView";
                    }
                }
                else
                {
                    DGVID = DGVID + "_" + DGSX.ToString();
                }
                // The FKYJ list view overrides the DGSX choice in every case.
                if (viewName == "ZPPUBAUDGZDG_ListView_FKYJ")
                {
                    DGVID = "ZPPUBAUDGZDG_DetailView_FKYJ";
                }
                // Any id that has no view in the application model falls back to the plain
                // ZPPUBAUDGZDG_DetailView.
                if (Application.FindModelView(DGVID) == null)
                {
                    DGVID = "ZPPUBAUDGZDG_DetailView";
                }
                result1 = DGVID;
                return true;
            }
            if (funID == "FXDGGroup")
            {
                ZPPUBCWJKFXDGGroup curZPPUBCWJKFXDGGroup = (ZPPUBCWJKFXDGGroup)para1;
                List<ZPPUBMyUser> lzpUser = (List<ZPPUBMyUser>)(para2);
                ZPUtilsAudGZDG.ZPPUBCWJKFXDGGroup_Pro(curZPPUBCWJKFXDGGroup, lzpUser);
                return true;
            }
            if (funID == "Dbl_GZDG")
            {
                IObjectSpace os = (IObjectSpace)para1;
                ZPPUBAUDGZDG ar = (ZPPUBAUDGZDG)para2;
                // Only records whose file is not yet marked CalOK get Excel_GZDG_HTSC. A record
                // with no file is left as it is, and the handler returns true either way.
                if (ar.File != null && !ar.File.CalOK)
                {
                    ZPUtilsFun.ZP_GetObject(EnumDll.DGContrl, "Excel_GZDG_HTSC", os, ar, ar.Name, true);
                }
                return true;
            }

            if (funID == "Get_GZDG_QD")
            {
                // para1 is parsed as criteria text, so it must be valid CriteriaOperator syntax.
                // The matching records are read in ascending WTFL.Code order.
                string filter = (string)para1;
                bool onlyQD=(bool)para2;
                XPCollection<ZPPUBAUDGZDG> xpc = new XPCollection<ZPPUBAUDGZDG>(((XPObjectSpace)Application.CreateObjectSpace()).Session, CriteriaOperator.Parse(filter));
                SortingCollection sc = new SortingCollection();
                sc.Add(new SortProperty("WTFL.Code", DevExpress.Xpo.DB.SortingDirection.Ascending));
                xpc.Sorting = sc;
                string retS = "";
                int WTXHChn = 0;
                int NoWTC = 1;
                string oldWTDL = "";
                string tab = "     ";
                // Records with an empty SJWT are skipped. A change of WTDL from the previous kept
                // record starts a new heading numbered with NumToXHChn and resets the item number
                // to 1. Headings follow record order, so a WTDL that reappears after another one
                // gets a second heading. E.g. WTDL values A, A, B give heading 1 with items 1) and
                // 2), then heading 2 with item 1).
                foreach (ZPPUBAUDGZDG ar in xpc)
                {
                    if (string.IsNullOrEmpty(ar.SJWT))
                    {
                        continue;
                    }
                    if (ar.WTDL != oldWTDL)
                    {
                        NumFormat fuNumFormat = new NumFormat();
                        WTXHChn++;
                        string s = "(" + fuNumFormat.NumToXHChn(WTXHChn.ToString()) + ")、" + ar.WTDL;
                        retS = retS + s + "\r\n";
                        NoWTC = 1;
                    }
                    oldWTDL = ar.WTDL;
                    retS = retS + tab + NoWTC + ")、" + ar.WTXL + "\r\n";
                    retS = retS + tab + "底稿名称：" + ar.Name + "\r\n";
                    if (!string.IsNullOrEmpty(ar.SJWT))
                    {
                        retS = retS + tab + "问题描述：" + ar.SJWT + "\r\n";
                    }
                    // The FXWT and FGZY lines appear only when those values are non-empty, and a
                    // blank line closes each item.
                    if (!string.IsNullOrEmpty(ar.FXWT))
                    {
                        retS = retS + tab + "审计结论：" + ar.FXWT + "\r\n";
                    }
                    if (!string.IsNullOrEmpty(ar.FGZY))
                    {
                        retS = retS + tab + "引用法规：" + ar.FGZY + "\r\n";
                    }
                    retS = retS + "\r\n";
                    NoWTC++;
                }
                result1 = retS;
                return true;
            }
           
            // Recomputes the four KF totals on para1 from its ZPPUBAUDGZDG records that have a
            // WTFL. It also syncs the ZPPUBDBCWCXZGQKNCs of para1 with the 严重 and 极严重 records,
            // then commits os.
            if (funID == "AUDReadGZDG")
            {
                ZPPUBDBCWCX curZPPUBDBCWCX = (ZPPUBDBCWCX)para1;
                IObjectSpace os =(IObjectSpace)para2;
                string FindStr = string.Format(" [ZPPUBDBCWCX]='{0}' && [WTFL] Is Not Null ",curZPPUBDBCWCX.Oid);
                XPCollection<ZPPUBAUDGZDG> xpc = new XPCollection<ZPPUBAUDGZDG>(((XPObjectSpace)os).Session, CriteriaOperator.Parse(FindStr));
                UInt32 KFQWeiNum = 0;
                UInt32 KFYYBNum = 0;
                UInt32 KFYZYBNum = 0;
                UInt32 KFJYZNum = 0;
                Dictionary<Guid, ZPPUBDBCWCXZGQKNC> curZPPUBDBCWCXZGQKNCs = new Dictionary<Guid, ZPPUBDBCWCXZGQKNC>();
                // Each existing entry is first set to NBBZ true and indexed by ZPPUBNKCPTreeMX; if
                // keys repeat, the first entry wins. Entries matched below are reset to false.
                // After the run, NBBZ true therefore marks entries with no matching 严重 or 极严重
                // record.
                foreach (ZPPUBDBCWCXZGQKNC curZPPUBDBCWCXZGQKNC in curZPPUBDBCWCX.ZPPUBDBCWCXZGQKNCs)
                {
                    curZPPUBDBCWCXZGQKNC.NBBZ = true;
                    if (!curZPPUBDBCWCXZGQKNCs.ContainsKey(curZPPUBDBCWCXZGQKNC.ZPPUBNKCPTreeMX))
                    {
                        curZPPUBDBCWCXZGQKNCs.Add(curZPPUBDBCWCXZGQKNC.ZPPUBNKCPTreeMX, curZPPUBDBCWCXZGQKNC);
                    }
                }
                ZPPUBDBCWCXZGQKNC curZPPUBDBCWCXGZQKNC;
                foreach (ZPPUBAUDGZDG ar in xpc)
                {
                    if (ar.WTFL != null)
                    {
                        // Each QWWT adds KFNC to at most one counter; other QWWT values are
                        // counted nowhere. E.g. two 严重 records with KFNC 2 and 3 give KFYZYB 5.
                        EnumXAFNKCP QWWT = ar.WTFL.QWWT;
                        if (QWWT == EnumXAFNKCP.轻微)
                        {
                            KFQWeiNum = KFQWeiNum + ar.KFNC;
                        }
                        if (QWWT == EnumXAFNKCP.一般)
                        {
                            KFYYBNum = KFYYBNum + ar.KFNC;
                        }
                        if (QWWT == EnumXAFNKCP.严重)
                        {
                            KFYZYBNum = KFYZYBNum + ar.KFNC;
                        }
                        if (QWWT == EnumXAFNKCP.极严重)
                        {
                            KFJYZNum = KFJYZNum + ar.KFNC;
                        }
                        if (QWWT == EnumXAFNKCP.严重 || QWWT == EnumXAFNKCP.极严重)
                        {
                            // Entries are keyed by the record's Oid, the same value stored in
                            // ZPPUBNKCPTreeMX. A missing entry is created once and reused on later
                            // runs, and its WTNY, Code and REMARK are refreshed from the record
                            // each time.
                            if (!curZPPUBDBCWCXZGQKNCs.ContainsKey(ar.Oid))
                            {
                                curZPPUBDBCWCXGZQKNC = os.CreateObject<ZPPUBDBCWCXZGQKNC>();
                                curZPPUBDBCWCXGZQKNC.ZPPUBDBCWCX = curZPPUBDBCWCX;
                                curZPPUBDBCWCXGZQKNC.ZPPUBNKCPTreeMX = ar.Oid;
                                curZPPUBDBCWCXZGQKNCs.Add(ar.Oid, curZPPUBDBCWCXGZQKNC);
                            }
                            else
                            {
                                curZPPUBDBCWCXGZQKNC = curZPPUBDBCWCXZGQKNCs[ar.Oid];
                            }
                            curZPPUBDBCWCXGZQKNC.NBBZ = false;
                                curZPPUBDBCWCXGZQKNC.WTNY = ar.Name;
                                curZPPUBDBCWCXGZQKNC.Code = ar.Code;
                                if (QWWT == EnumXAFNKCP.严重)
                                {
                                    curZPPUBDBCWCXGZQKNC.REMARK = "严重" ;
                                }
                                else
                                {
                                    curZPPUBDBCWCXGZQKNC.REMARK = "极严重" ;
                                }

                        }
                    }
                }
                // The totals are overwritten rather than added to, so repeated runs on the same
                // data give the same figures.
                curZPPUBDBCWCX.KFQWei = KFQWeiNum;
                curZPPUBDBCWCX.KFYYB = KFYYBNum;
                curZPPUBDBCWCX.KFYZYB = KFYZYBNum;
                curZPPUBDBCWCX.KFJYZ = KFJYZNum;
                os.CommitChanges();
                return true;
            }
            // Returns a new code from the same source MemoryToDG uses for its records.
            if (funID == "Get_XYH")
            {
                result1 = ZPUtilsAudALL.Get_XYH(string.Empty, Guid.Empty);
                return true;
            }

			return false;
		}

        /// <summary>
        /// Returns true for both bulk commands whatever happens inside, including a failed account
        /// book test or a declined confirmation. Any other funID goes to ModelView_Test_Acc_New or
        /// returns false.
        /// </summary>
        public override bool ZPRun_NAV(object curZPPUBFunAll, string funID, string detailViewID, object para1, object para2, object para3, object para4, object para5)
		{
            // StartsWith matches any funID with this prefix. aud_MakeALL_XMFLDG does not share
            // this prefix, so the two branches never overlap.
            if (funID.StartsWith("aud_MakeALLDG"))
            {
                if (!ZPUtilsSelZT.ZPAUDAccountBookTest(detailViewID)) { return true; }
                if (!ZPUtilsDialogC.ConfirmOK("生成模版组合所有实质性底稿")) { return true; }
                IObjectSpace os = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();

                int ACount = 0;
                // Templates come from the ZPPUBMBGroup of the current account book. Nothing is
                // generated when that group has no ZPPUBGZDGTPLMaster.
                ZPPUBMBGroup curZPPUBMBGroup = ZPUtilsaudZT.Get_ZPPUBMBGroup(ZPUtilsaudZT.Get_ZPAUDAccountBook(null));

                if (curZPPUBMBGroup.ZPPUBGZDGTPLMaster != null)
                {
                    // Groups are ordered with SeqIdSorting and walked twice. Pass 1 skips excel
                    // templates and pass 2 skips word ones, so word records are made before excel
                    // ones. A template of any other type passes both filters and is offered in
                    // both passes.
                    curZPPUBMBGroup.ZPPUBGZDGTPLMaster.ZPPUBGZDGTPLItemGroups.Sorting = ZPUtilsCore.SeqIdSorting();
                    for (int SortType = 1; SortType <= 2; SortType++)
                    {
                        foreach (ZPPUBGZDGTPLItemGroup curZPPUBGZDGTPLItemGroup in curZPPUBMBGroup.ZPPUBGZDGTPLMaster.ZPPUBGZDGTPLItemGroups)
                        {
                            // Only groups with KJDGCount above zero are walked. Within them, only
                            // items with KJDG set and a non-null IncludeZPPUBGZDGTPLItem are used.
                            if (curZPPUBGZDGTPLItemGroup.KJDGCount > 0)
                            {
                                foreach (ZPPUBGZDGTPLItemGroupItem curZPPUBGZDGTPLItemGroupItem in curZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems)
                                {
                                    if (curZPPUBGZDGTPLItemGroupItem.KJDG && curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem != null)
                                    {
                                        if (SortType == 1)
                                        {
                                            if (curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem.SelDocType == EnumDocType.excel)
                                            {
                                                continue;
                                            }
                                        }
                                        if (SortType == 2)
                                        {
                                            if (curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem.SelDocType == EnumDocType.word)
                                            {
                                                continue;
                                            }
                                        }
                                        bool newMade = false;
                                        // All calls share os and use the account end year and
                                        // month. A call counts toward ACount only when newMade
                                        // comes back true, so calls that make nothing new are not
                                        // counted.
                                        ZPUtilsAudGZDG.MakeZPPUBGZDGTPLItemOid(os, curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem.Oid.ToString(), EnumAudDGJZRQ.SaveRQ, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.GZDGList_ListView, true, false, ref newMade);
                                        if (newMade == true)
                                        {
                                            ACount++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The message is shown only when at least one record was made.
                if (ACount != 0)
                {
                    ZPUtilsCore.ShowSuccMsg("共计新生成底稿清单(个数)：" + ACount.ToString());
                }
                return true;
            }
            // Uses the same two-pass generation, but over the single template group that
            // ZPPUBXMZYxmflMaster names on the current ZPPUBDBCWCX.
            if (funID.StartsWith("aud_MakeALL_XMFLDG"))
            {
                if (!ZPUtilsSelZT.ZPAUDAccountBookTest(detailViewID)) { return true; }
                if (!ZPUtilsDialogC.ConfirmOK("生成所有项目分类实质性底稿")) { return true; }
                IObjectSpace os = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();

                int ACount = 0;

                ZPPUBDBCWCX curZPPUBDBCWCX = ZPUtilsaudZT.Get_ZPPUBDBCWCX(null);
                // A missing master, or one with an empty Oid, ends silently. A master whose group
                // Oid is empty or not found shows an error instead.
                if (curZPPUBDBCWCX.ZPPUBXMZYxmflMaster == null || curZPPUBDBCWCX.ZPPUBXMZYxmflMaster.Oid == Guid.Empty)
                {
                    return true;
                }
                Guid ZPPUBGZDGTPLItemGroupOid = curZPPUBDBCWCX.ZPPUBXMZYxmflMaster.ZPPUBGZDGTPLItemGroup;
                ZPPUBGZDGTPLItemGroup curZPPUBGZDGTPLItemGroup = null;
                if (ZPPUBGZDGTPLItemGroupOid != Guid.Empty)
                {
                    curZPPUBGZDGTPLItemGroup = os.GetObjectByKey<ZPPUBGZDGTPLItemGroup>(ZPPUBGZDGTPLItemGroupOid);
                }
                if (curZPPUBGZDGTPLItemGroup == null || curZPPUBGZDGTPLItemGroup.Oid == Guid.Empty)
                {
                    ZPUtilsCore.ZPShowErrMessage("当前项目分类没有设置对应的“底稿模版分组”");
                    return true;
                }
                

                // The items of this one group are ordered with SeqIdSorting, where the first
                // command orders the groups of a master.
                curZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems.Sorting = ZPUtilsCore.SeqIdSorting();
                for (int SortType = 1; SortType <= 2; SortType++)
                {
                    foreach (ZPPUBGZDGTPLItemGroupItem curZPPUBGZDGTPLItemGroupItem in curZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems)
                    {
                        if (curZPPUBGZDGTPLItemGroupItem.KJDG && curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem != null)
                        {
                            if (SortType == 1)
                            {
                                if (curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem.SelDocType == EnumDocType.excel)
                                {
                                    continue;
                                }
                            }
                            if (SortType == 2)
                            {
                                if (curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem.SelDocType == EnumDocType.word)
                                {
                                    continue;
                                }
                            }
                            bool newMade = false;
                            ZPUtilsAudGZDG.MakeZPPUBGZDGTPLItemOid(os, curZPPUBGZDGTPLItemGroupItem.IncludeZPPUBGZDGTPLItem.Oid.ToString(), EnumAudDGJZRQ.SaveRQ, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.GZDGList_ListView,true, false, ref newMade);
                            if (newMade == true)
                            {
                                ACount++;
                            }
                        }
                    }
                }

                if (ACount != 0)
                {
                    ZPUtilsCore.ShowSuccMsg("共计新生成底稿清单(个数)：" + ACount.ToString());
                }
                return true;
            }
           
                
            // Every other funID reaches this point, and para1 must hold an AppEnumViewSSMK.
            // Returns true when ModelView_Test_Acc_New passes for detailViewID, otherwise false.
            AppEnumViewSSMK openNavViewSSMK = (AppEnumViewSSMK)para1;
            if (ZPUtilsaudZT.ModelView_Test_Acc_New(detailViewID, openNavViewSSMK))
            {
                return true;
            }

			return false;
		}
        
		/// <summary>
		/// The designer container is disposed only on an explicit Dispose call, not from a
		/// finalizer, before the base module cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.RequiredModuleTypes.Add(typeof(pellavelCoreModule));
            this.RequiredModuleTypes.Add(typeof(pellavel.Module.zperpshareModule));
            this.RequiredModuleTypes.Add(typeof(zperpaudDBModule));
		}

		#endregion
	}
}
