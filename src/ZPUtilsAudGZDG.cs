/*
 * Finds or creates the working-paper record (ZPPUBAUDGZDG) for the current ZPPUBDBCWCX, recomputes
 * its file when needed and opens it, or opens a template for viewing. MakeZPPUBGZDGTPLItemOid_Pro
 * builds a criteria string from the GVar.SVar current oids, adding an account-book, year and name
 * filter as settings require. It looks the record up by template item oid, creates it from the
 * ZPPUBGZDGTPLItem if none matches, stamps date, year and month, and commits.
 * MakeZPPUBGZDGTPLItemOid wraps it with recomputation through ZP_GetObject and display through
 * Doc_Edit; MakeZPPUBGZDGTPLItemCode follows the same path but searches by code with fallbacks.
 * Every text value placed inside a quoted criteria literal passes through CriteriaText first.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using pellavel.Module;
using pellavel.Module.pub;
using SpreadsheetGear;
using DevExpress.ExpressApp.Xpo;
namespace pellavel.Module.pub
{
    /// <summary>
    /// Static helpers with no fields of their own; the methods read GVar.SVar for the current
    /// ZPPUBDBCWCX and account book, so those must be set before any call.
    /// </summary>
    public class ZPUtilsAudGZDG
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in a criteria
        /// string, e.g. a'b becomes a''b; null stays null, and string.Format then writes it as
        /// empty text.
        /// </summary>
        private static String CriteriaText(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns null when the oid is empty or the template item no longer exists; otherwise
        /// returns a committed record, with newdgbz set to true only when the record was created by
        /// this call.
        /// </summary>
        public static ZPPUBAUDGZDG MakeZPPUBGZDGTPLItemOid_Pro(IObjectSpace tmpObjectSpace, String impZPPUBGZDGTPLItemOidstr, EnumAudDGJZRQ AudDGJZRQ, UInt16 End_Year, UInt16 End_Month, EnumXAFWin DisMode, bool recal, ref bool newdgbz, String dgmc)
        {
            if (String.IsNullOrEmpty(impZPPUBGZDGTPLItemOidstr))
            {
                
                return null;
            }

        
            // A null object space is replaced by a new one, and the record and commit below belong
            // to it.
            if (tmpObjectSpace == null)
            {
                tmpObjectSpace = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            }

            // With current ZPPUBDBCWCX oid X and template oid T this starts as ZPPUBDBCWCX='X' &&
            // ZPPUBGZDGTPLItem.Oid='T'; the filters below are appended with &&.
            String SearchStr = string.Format("ZPPUBDBCWCX='{0}'   && ZPPUBGZDGTPLItem.Oid='{1}' ", GVar.SVar.CurrentZPPUBDBCWCXOid, CriteriaText(impZPPUBGZDGTPLItemOidstr));
            // Outside the 项目统一归档 mode, records are kept per account book, so the search is
            // narrowed to the current one.
            if (ZPUtilsaudZT.Get_ZPPUBDBCWCX(null).XMDGGL != EnumXMDGGL.项目统一归档)
            {
                SearchStr += string.Format(" &&  ZPAUDAccountBookOid='{0}'  ", GVar.SVar.CurrentZPAUDAccountBookOid);
            }
            // The year is part of the key only when Test_ZPPUBGZDGSaveYearBZ is true; otherwise
            // one record serves every year and its Year is overwritten below.
            if (ZPUtilsAudALL.Test_ZPPUBGZDGSaveYearBZ())
            {
                SearchStr = SearchStr + string.Format(" && Year={0}  ", End_Year);
            }

            // A name filter lets several records of the same template exist side by side, told
            // apart by Name.
            if (!String.IsNullOrEmpty(dgmc))
            {
                SearchStr = SearchStr + string.Format(" && Name='{0}'  ", CriteriaText(dgmc));
            }
            ZPPUBAUDGZDG curZPPUBAUDGZDG = tmpObjectSpace.FindObject<ZPPUBAUDGZDG>(CriteriaOperator.Parse(SearchStr));
            newdgbz = curZPPUBAUDGZDG == null;
            if (newdgbz)
            {
                
                // The template is fetched in the same object space so the new record references an
                // object owned by that space.
                ZPPUBGZDGTPLItem impZPPUBGZDGTPLItem = tmpObjectSpace.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse("Oid='" + CriteriaText(impZPPUBGZDGTPLItemOidstr) + "'"));
                if (impZPPUBGZDGTPLItem == null)
                {
                    ZPUtilsCore.ZPShowErrMessage("底稿模版已经不存在:" + impZPPUBGZDGTPLItemOidstr);
                    return null;
                }

                curZPPUBAUDGZDG = tmpObjectSpace.CreateObject<ZPPUBAUDGZDG>();

                ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));
                curZPPUBAUDGZDG.ZPPUBGZDGTPLItem = impZPPUBGZDGTPLItem;
                if (!String.IsNullOrEmpty(dgmc))
                {
                    curZPPUBAUDGZDG.Name = dgmc;
                }
                
                // Runs after the template and name are assigned, so it works from the final
                // values.
                curZPPUBAUDGZDG.UpdateMasterMember();
            }
           
            // These are written for found and new records alike, so an existing record takes the
            // latest date mode, year and month on every call.
            curZPPUBAUDGZDG.AudDGJZRQ = AudDGJZRQ;
            curZPPUBAUDGZDG.Year = End_Year;
            curZPPUBAUDGZDG.End_Month = End_Month;
            // Committing here means a new record is saved before the caller recomputes or opens
            // its file.
            tmpObjectSpace.CommitChanges();



            

            return curZPPUBAUDGZDG;
        }


        /// <summary>
        /// Passes an empty name, so the search has no name filter and a new record keeps its
        /// default Name.
        /// </summary>
        public static ZPPUBAUDGZDG MakeZPPUBGZDGTPLItemOid(IObjectSpace tmpObjectSpace, String impZPPUBGZDGTPLItemOidstr, EnumAudDGJZRQ AudDGJZRQ, UInt16 End_Year, UInt16 End_Month, EnumXAFWin DisMode, bool recal, bool OnlyGetDG, ref bool newdgbz)
        {
            return MakeZPPUBGZDGTPLItemOid(tmpObjectSpace, impZPPUBGZDGTPLItemOidstr, AudDGJZRQ, End_Year, End_Month, DisMode, recal, OnlyGetDG, ref newdgbz, String.Empty);


        }

        public static ZPPUBAUDGZDG MakeZPPUBGZDGTPLItemOid(IObjectSpace tmpObjectSpace, String impZPPUBGZDGTPLItemOidstr, EnumAudDGJZRQ AudDGJZRQ, UInt16 End_Year, UInt16 End_Month, EnumXAFWin DisMode, bool recal, bool OnlyGetDG, ref bool newdgbz,String dgmc)
        {
            // The object space is made here so the same one is shared by the lookup, the
            // recomputation and the commit that follows it.
            if (tmpObjectSpace == null)
            {
                tmpObjectSpace = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            }
            ZPPUBAUDGZDG curZPPUBAUDGZDG= MakeZPPUBGZDGTPLItemOid_Pro(tmpObjectSpace, impZPPUBGZDGTPLItemOidstr, AudDGJZRQ, End_Year, End_Month, DisMode, recal, ref newdgbz,dgmc);
            if (curZPPUBAUDGZDG == null)
            {
                return null;
            }

            // Callers that only need the record get it after the lookup, creation and stamping,
            // with no recomputation and no window.
            if (OnlyGetDG)
            {
                return curZPPUBAUDGZDG;
            }

            // A record without a file skips recomputation but can still be displayed below.
            if (curZPPUBAUDGZDG.File != null)
            {

                // Recomputes when forced by recal or when the file is not marked CalOK.
                if (recal || !curZPPUBAUDGZDG.File.CalOK)
                {
                    // Only the changes the call makes in this object space are committed next.
                    ZPUtilsFun.ZP_GetObject(EnumDll.pellavel_aud_Contract, "Excel_GZDG_HTSC", tmpObjectSpace, curZPPUBAUDGZDG, curZPPUBAUDGZDG.Name, true);
                    tmpObjectSpace.CommitChanges();
                }
            }

            // 无显示 suppresses the window; any other mode opens the record in 自检 mode.
            if (DisMode != EnumXAFWin.无显示)
            {
                ZPUtilsDGFile.Doc_Edit(curZPPUBAUDGZDG, EnumDocProMode.自检, DisMode);
            }

            return curZPPUBAUDGZDG;
        }

 /// <summary>
 /// Works like MakeZPPUBGZDGTPLItemOid but takes a code and returns nothing, reporting failures
 /// through messages. An existing record is sought by record Code, Name or template Code, then
 /// through a sheet's Code or SheetName; if none is found and AutoMake is set, a template is sought
 /// and a record is created from it.
 /// </summary>
 public static void MakeZPPUBGZDGTPLItemCode(String impCode, EnumAudDGJZRQ AudDGJZRQ, UInt16 End_Year, UInt16 End_Month, EnumXAFWin DisMode, Boolean AutoMake, bool recal, bool OnlyGetDG)
        {
            if (String.IsNullOrEmpty(impCode))
            {
                ZPUtilsCore.ZPShowErrMessage("索引号为空");
                return;
            }
            // XYH_ZH is applied before searching, and that converted value is also what the error
            // messages show.
            impCode = ZPUtils.XYH_ZH(impCode);
            String safeCode = CriteriaText(impCode);
            IObjectSpace tmpObjectSpace1 = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            // The one escaped code fills all three {1} slots, so a match on record Code, record
            // Name or template Code qualifies.
            String SearchStr = string.Format("ZPPUBDBCWCX='{0}' &&   (Code='{1}' || Name='{1}' || [ZPPUBGZDGTPLItem.Code]='{1}')"
                , GVar.SVar.CurrentZPPUBDBCWCXOid, safeCode);

            ZPPUBDBCWCX curZPPUBDBCWCX = ZPUtilsaudZT.Get_ZPPUBDBCWCX(null);
            if (curZPPUBDBCWCX.XMDGGL != EnumXMDGGL.项目统一归档)
            {
                SearchStr += string.Format(" &&  ZPAUDAccountBookOid='{0}'  ", GVar.SVar.CurrentZPAUDAccountBookOid);
            }
            if (ZPUtilsAudALL.Test_ZPPUBGZDGSaveYearBZ())
            {
                SearchStr = SearchStr + string.Format(" &&  Year={0}  ", End_Year);
            }

            ZPPUBAUDGZDG curZPPUBAUDGZDG = tmpObjectSpace1.FindObject<ZPPUBAUDGZDG>(CriteriaOperator.Parse(SearchStr));
            if (curZPPUBAUDGZDG == null)
            {
                // The sheet search reaches the same scope through the sheet's ZPPUBAUDGZDG
                // reference and returns the record owning the first matching sheet.
                SearchStr = string.Format("ZPPUBAUDGZDG.ZPPUBDBCWCX='{0}'   && ( [Code]='{1}' || SheetName='{1}' )  "
                    , GVar.SVar.CurrentZPPUBDBCWCXOid, safeCode);
                 if (curZPPUBDBCWCX.XMDGGL != EnumXMDGGL.项目统一归档)
                 {
                SearchStr += string.Format(" &&  ZPPUBAUDGZDG.ZPAUDAccountBookOid='{0}'  ", GVar.SVar.CurrentZPAUDAccountBookOid);
                 }
                if (ZPUtilsAudALL.Test_ZPPUBGZDGSaveYearBZ())
                {
                    SearchStr = SearchStr + string.Format(" && ZPPUBAUDGZDG.Year={0} ", End_Year);
                }

                ZPPUBAUDGZDGSheet tmpZPPUBAUDGZDGSheet = tmpObjectSpace1.FindObject<ZPPUBAUDGZDGSheet>(CriteriaOperator.Parse(SearchStr));
                if (tmpZPPUBAUDGZDGSheet != null)
                {

                    curZPPUBAUDGZDG = tmpZPPUBAUDGZDGSheet.ZPPUBAUDGZDG;
                }
            }
            

            if (curZPPUBAUDGZDG == null)
            {
                if (!AutoMake)
                {
                    ZPUtilsCore.ZPShowErrMessage("索引号为：“" + impCode + "”的底稿还未生成");
                    return;
                }
                //生成底稿

                ZPPUBMBGroup tmpZPPUBMBGroup = ZPUtilsaudZT.Get_ZPPUBMBGroup(ZPUtilsaudZT.Get_ZPAUDAccountBook(null));
                // Template search order: the master of the current account book's group, then the
                // fixed reference master, then any master, then sheets under the group's master;
                // the first match wins.
                SearchStr = "ZPPUBGZDGTPLMaster.Oid='" + tmpZPPUBMBGroup.ZPPUBGZDGTPLMaster.Oid.ToString() + "' && (Code='" + safeCode + "' || Name='" + safeCode + "' ) ";
                ZPPUBGZDGTPLItem tmpZPPUBGZDGTPLItem = tmpObjectSpace1.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse(SearchStr));
                if (tmpZPPUBGZDGTPLItem == null)
                {
                    SearchStr = "  (Code='" + safeCode + "' || Name='" + safeCode + "' ) ";
                    tmpZPPUBGZDGTPLItem = tmpObjectSpace1.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse(SearchStr + " && ZPPUBGZDGTPLMaster.Oid='" + ZPUtils.Get_XAFFixGuid(EnumXAFFixGuid.审计底稿参考模版代码) + "'"));
                    if (tmpZPPUBGZDGTPLItem == null)
                    {
                        // Without a master filter this takes the first item with that code or name
                        // from any template master.
                        tmpZPPUBGZDGTPLItem = tmpObjectSpace1.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse(SearchStr));
                        if (tmpZPPUBGZDGTPLItem == null)
                        {
                            SearchStr = "ZPPUBGZDGTPLItem.ZPPUBGZDGTPLMaster.Oid='" + tmpZPPUBMBGroup.ZPPUBGZDGTPLMaster.Oid.ToString() + "' &&  (Code='" + safeCode + "' || SheetName='" + safeCode + "' ) ";
                            ZPPUBGZDGTPLItemSheet tmpZPPUBGZDGTPLItemSheet = tmpObjectSpace1.FindObject<ZPPUBGZDGTPLItemSheet>(CriteriaOperator.Parse(SearchStr));
                            if (tmpZPPUBGZDGTPLItemSheet == null)
                            {
                                ZPUtilsCore.ZPShowErrMessage("索引号为：“" + impCode + "”的底稿模版不存在");
                                return;
                            }
                            tmpZPPUBGZDGTPLItem = tmpZPPUBGZDGTPLItemSheet.ZPPUBGZDGTPLItem;

                        }
                    }
                }
                // The record gets the template but, unlike the oid path, no Name override.
                curZPPUBAUDGZDG = tmpObjectSpace1.CreateObject<ZPPUBAUDGZDG>();
                ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));
                curZPPUBAUDGZDG.ZPPUBGZDGTPLItem = tmpZPPUBGZDGTPLItem;
                curZPPUBAUDGZDG.UpdateMasterMember();
            }
            curZPPUBAUDGZDG.AudDGJZRQ = AudDGJZRQ;
            curZPPUBAUDGZDG.Year = End_Year;
            curZPPUBAUDGZDG.End_Month = End_Month;
            // Commits the new or restamped record before its file is recomputed.
            tmpObjectSpace1.CommitChanges();

            if (curZPPUBAUDGZDG.File != null)
            {

                if (recal || !curZPPUBAUDGZDG.File.CalOK)
                {
                    ZPUtilsFun.ZP_GetObject(EnumDll.pellavel_aud_Contract, "Excel_GZDG_HTSC", tmpObjectSpace1, curZPPUBAUDGZDG, curZPPUBAUDGZDG.Name, true);
                    tmpObjectSpace1.CommitChanges();
                    
                }
            }

            if (DisMode != EnumXAFWin.无显示)
                ZPUtilsDGFile.Doc_Edit(curZPPUBAUDGZDG, EnumDocProMode.自检, DisMode);
        }

        /// <summary>
        /// Opens the template object named by the file data's type name and oid; if the type name
        /// is not known to XafTypesInfo the method does nothing.
        /// </summary>
        public static void DocTaoDaMB_DisPro(ZPPUBDocFileData curZPPUBDocFileData, EnumXAFWin DisMode)
        {
            if (string.IsNullOrEmpty(curZPPUBDocFileData.TaoDaMBTypeName) || string.IsNullOrEmpty(curZPPUBDocFileData.ZPPUBGZDGTPLBaseClassOid))
            {
                ZPUtilsCore.ZPShowErrMessage("无对应模版");
                return;
            }
            ITypeInfo tdtmptype = XafTypesInfo.Instance.FindTypeInfo(curZPPUBDocFileData.TaoDaMBTypeName);
            if (tdtmptype != null)
            {
                // A fresh object space is used for this lookup; new Guid throws if the stored oid
                // text is not in GUID format.
                ZPLiteBase Doc = (ZPLiteBase)ZpmainRemoteClient.ZPApplication.CreateObjectSpace().FindObject(tdtmptype.Type, CriteriaOperator.Parse("Oid = ?", new Guid(curZPPUBDocFileData.ZPPUBGZDGTPLBaseClassOid)));
                if (Doc == null)
                {
                    ZPUtilsCore.ZPShowErrMessage("对应模版已经不存在");
                    return;
                }
                ZPUtilsDGFile.Doc_Edit(Doc, EnumDocProMode.自检, DisMode);
            }
        }
        /// <summary>
        /// Opens a template, never a record, read-only in a modal dialog. Search order: items of
        /// the current group's master by Code or Name, items of any master, sheets of the group's
        /// master by Code or SheetName, sheets anywhere.
        /// </summary>
        public static void DisZPPUBGZDGTPLItemCode(String impCode)
        {
            if (String.IsNullOrEmpty(impCode))
            {
                ZPUtilsCore.ZPShowErrMessage("索引号为空");
                return;
            }
            impCode = ZPUtils.XYH_ZH(impCode);
            String safeCode = CriteriaText(impCode);
            IObjectSpace tmpObjectSpace = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            ZPPUBMBGroup tmpZPPUBMBGroup = ZPUtilsaudZT.Get_ZPPUBMBGroup(ZPUtilsaudZT.Get_ZPAUDAccountBook(null));
            String SearchStr = "ZPPUBGZDGTPLMaster.Oid='" + tmpZPPUBMBGroup.ZPPUBGZDGTPLMaster.Oid.ToString() + "' &&  (Code='" + safeCode + "' || Name='" + safeCode + "' ) ";
            ZPPUBGZDGTPLItem tmpZPPUBGZDGTPLItem = tmpObjectSpace.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse(SearchStr));
            if (tmpZPPUBGZDGTPLItem == null)
            {
                SearchStr = " (Code='" + safeCode + "' || Name='" + safeCode + "' ) ";
                tmpZPPUBGZDGTPLItem = tmpObjectSpace.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse(SearchStr));
            }
            if (tmpZPPUBGZDGTPLItem != null)
            {
                ZPUtilsDGFile.Doc_Edit(tmpZPPUBGZDGTPLItem, EnumDocProMode.查看, EnumXAFWin.模态对话框);
                return;
            }
            SearchStr = "ZPPUBGZDGTPLItem.ZPPUBGZDGTPLMaster.Oid='" + tmpZPPUBMBGroup.ZPPUBGZDGTPLMaster.Oid.ToString() + "' &&  (Code='" + safeCode + "' || SheetName='" + safeCode + "' ) ";
            ZPPUBGZDGTPLItemSheet tmpZPPUBGZDGTPLItemSheet = tmpObjectSpace.FindObject<ZPPUBGZDGTPLItemSheet>(CriteriaOperator.Parse(SearchStr));
            if (tmpZPPUBGZDGTPLItemSheet == null)
            {
                SearchStr = "  (Code='" + safeCode + "' || SheetName='" + safeCode + "' ) ";
                tmpZPPUBGZDGTPLItemSheet = tmpObjectSpace.FindObject<ZPPUBGZDGTPLItemSheet>(CriteriaOperator.Parse(SearchStr));
                if (tmpZPPUBGZDGTPLItemSheet == null)
                {
                    ZPUtilsCore.ZPShowErrMessage("索引号为：“" + impCode + "”的底稿模版不存在");
                    return;
                }
            }
            // For a sheet match, the whole template item owning the sheet is opened.
            ZPUtilsDGFile.Doc_Edit(tmpZPPUBGZDGTPLItemSheet.ZPPUBGZDGTPLItem, EnumDocProMode.查看, EnumXAFWin.模态对话框);



        }


        /// <summary>
        /// Generates records for the group's items and notifies users; every step shares one object
        /// space, so records and to-dos are created there.
        /// </summary>
        public static void ZPPUBCWJKFXDGGroup_Pro(ZPPUBCWJKFXDGGroup impZPPUBCWJKFXDGGroup,List<ZPPUBMyUser> listFDBUser)
        {
           

            IObjectSpace tmpObjectSpace1 = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();

            
            foreach (ZPPUBCWJKFXDGGroupItem tmpZPPUBCWJKFXDGGroupItem in impZPPUBCWJKFXDGGroup.ZPPUBCWJKFXDGGroupItems)
            {
                // Only items with KJDG set and a template attached are processed.
                if (tmpZPPUBCWJKFXDGGroupItem.KJDG && tmpZPPUBCWJKFXDGGroupItem.IncludeZPPUBGZDGTPLItem != null)
                {
                    bool tmpnewbz =false;
                    // When a template has been deleted this returns null, and the item gets no to-do.
                    ZPPUBAUDGZDG curZPPUBAUDGZDG = MakeZPPUBGZDGTPLItemOid(tmpObjectSpace1, tmpZPPUBCWJKFXDGGroupItem.IncludeZPPUBGZDGTPLItem.Oid.ToString(), EnumAudDGJZRQ.当前日期, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, true, false, ref tmpnewbz);
                    if (curZPPUBAUDGZDG == null)
                    {
                        continue;
                    }
                    foreach (ZPPUBMyUser tmpZPPUBMyUser in listFDBUser)
                    {
                        // Each user is re-fetched by key into tmpObjectSpace1 so the to-do
                        // references an object from the same space; every listed user gets one
                        // to-do per record.
                        ZPPUBPortFlowFun.SimpleZPPUBNewToDoPro(tmpObjectSpace1.GetObjectByKey<ZPPUBMyUser>(tmpZPPUBMyUser.Oid), typeof(ZPPUBAUDGZDG).FullName, curZPPUBAUDGZDG.Oid.ToString(), "ZPPUBAUDGZDG_DetailView", curZPPUBAUDGZDG.ToString() + "_底稿生成完成", "ZPPUBAUDGZDG_DetailView", "", GVar.SVar.CWXMName, tmpObjectSpace1, EnumNewToDoLY.审计底稿自动生成);
                    }
                }
            }
        
        
        
        }

        
     
    }
}
