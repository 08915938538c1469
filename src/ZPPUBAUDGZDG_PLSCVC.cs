/*
 * An XAF view controller for list views of ZPPUBAUDGZDG records. It builds four choice menus and
 * two simple actions, and on activation shows or hides their entries according to the view Id and
 * the system version. Each menu pick is dispatched on the string stored in the chosen item's Data.
 * OnActivated also fills the quick-create menu from template item groups, and MXActionMakeBZ keeps
 * it from being rebuilt. Some branches open a dialog whose accept handler runs later: batch
 * sign/edit stores the selection in objectsToProcess, and '66' stores the current record in
 * curZPPUBAUDGZDG for the Excel import.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Templates;
using DevExpress.Data.Filtering;
using SpreadsheetGear;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Editors;
using System.IO;



namespace pellavel.Module.pub
{
    /// <summary>
    /// TargetObjectType set in the constructor and TargetViewType set in InitializeComponent limit
    /// this controller to ZPPUBAUDGZDG list views, which is what lets OnActivated cast View to
    /// ListView.
    /// </summary>
    public class ZPPUBAUDGZDG_PLSCVC : ViewController
    {
        /// <summary>
        /// Oid strings of template items to leave out of the quick-create menu; OnActivated tests
        /// each candidate's Oid against it with IndexOf and adds only those not found.
        /// </summary>
        List<string> ListZPPUBGZDGTPLItem = new List<string>();            
        /// <summary>
        /// RegisterActions must come after InitializeComponent, because the actions are created
        /// there and placed in components.
        /// </summary>
        public ZPPUBAUDGZDG_PLSCVC()
        {

            InitializeComponent();
            RegisterActions(components);
            this.TargetObjectType = typeof(ZPPUBAUDGZDG);
            
            // Target required Views (via the TargetXXX properties) and create their Actions.


        }
      
        /// <summary>
        /// Dialog object from the batch sign/edit dialog, assigned when that dialog is accepted and
        /// read for every record in the accept loop.
        /// </summary>
        ZPPUBParaOther curZPPUBParaOther;
        /// <summary>
        /// Selection captured by the batch and submit menu handlers; the batch sign/edit accept
        /// handler iterates it later, so it must be set before that dialog is accepted.
        /// </summary>
        IList objectsToProcess;
        /// <summary>
        /// The active list view, cached in OnActivated; the accept handler loads users into its
        /// object space and commits through it.
        /// </summary>
        ListView curView;
        /// <summary>
        /// Becomes true once any quick-create entry has been added; from then on OnActivated stops
        /// rebuilding the menu, so reactivation does not add the same groups again.
        /// </summary>
        bool MXActionMakeBZ;
        /// <summary>
        /// Record targeted by the external-file import: the '66' branch stores it here and
        /// DRYSSJ_AcceptAction_Execute reloads it by Oid.
        /// </summary>
        ZPPUBAUDGZDG curZPPUBAUDGZDG;
        private System.ComponentModel.IContainer components;
        private SingleChoiceAction ZPPUBAUDGZDG_PLSCVC_singleChoiceAction;
        private SingleChoiceAction ZPPUBAUDGZDG_KJDGVC_singleChoiceAction;
        private SingleChoiceAction ZPPUBAUDGZDG_TJ_singleChoiceAction;
        private SingleChoiceAction ZPPUBAUDGZDG_FJ_singleChoiceAction;
        private SimpleAction ZPPUBAUDGZDG_FJ_PLSC_simple;
        private SimpleAction ZPPUBAUDGZDG_PLSCVC_SimpleAction;

        /// <summary>
        /// Visibility is set through the 'ZPEnaled' key of each action's Active list; XAF shows an
        /// action only when every key is true, so a true here shows nothing that another key hides.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();
            // The cast relies on TargetViewType being ListView, as set in InitializeComponent.
            curView = ((ListView)View);
            // Views whose Id ends with AUDDGZT or contains GZJL_Searc or ZHPJ hide the batch,
            // quick-create and submit menus and change nothing else.
            if (View.Id.EndsWith("AUDDGZT") || View.Id.Contains("GZJL_Searc")|| View.Id.Contains("ZHPJ"))
            {
                ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Active.SetItemValue("ZPEnaled", false);
                ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Active.SetItemValue("ZPEnaled", false);
                ZPPUBAUDGZDG_TJ_singleChoiceAction.Active.SetItemValue("ZPEnaled", false);

            }
            else
            {
                // Entries are found by their exact caption path, including the leading full-width
                // space; if a caption in InitializeComponent changes, the lookup returns null and
                // the entry is left as it is.
                ChoiceActionItem nItem = ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.FindItemByCaptionPath("　 生成底稿对应审计程序(工具)");
                if (nItem != null)
                {
                    // The '4' entry is visible only in the 内审 and 管理咨询 versions.
                    nItem.Active.SetItemValue("ZPEnaled", (ZpmainRemoteClient.XTVersion == EnumVersion.内审 || ZpmainRemoteClient.XTVersion == EnumVersion.管理咨询));
                }
                nItem = ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.FindItemByCaptionPath("4.4、审计取证单");
                if (nItem != null)
                {
                    // DisQZD from the sign settings controls the 4.4 entry: any value not above
                    // 不显示 hides it, and 显示_虚拟函证 keeps it visible but with a different caption.
                    EnumDisQZD disQZD = ZPUtilsCore.Get_ZPPUBSignClass(null).DisQZD;
                    nItem.Active.SetItemValue("ZPEnaled", (disQZD > EnumDisQZD.不显示));
                    if (disQZD == EnumDisQZD.显示_虚拟函证)
                    {
                        // Once renamed, the lookup by the old caption path finds nothing on later
                        // activations of this controller instance, so this block does not run
                        // again.
                        nItem.Caption = "4.4、审计查询函";
                    }
                }

                // Entries 5, 6 and 7 are hidden only in the 管理咨询 version.
                nItem = ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.FindItemByCaptionPath("5、显示结论性_证据性底稿关联关系");
                if (nItem != null)
                {
                    nItem.Active.SetItemValue("ZPEnaled", (ZpmainRemoteClient.XTVersion != EnumVersion.管理咨询));
                }
                nItem = ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.FindItemByCaptionPath("6、读取外部预算文件");
                if (nItem != null)
                {
                    nItem.Active.SetItemValue("ZPEnaled", (ZpmainRemoteClient.XTVersion != EnumVersion.管理咨询));
                }
                nItem = ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.FindItemByCaptionPath("7、NC 扣罚明细");
                if (nItem != null)
                {
                    nItem.Active.SetItemValue("ZPEnaled", (ZpmainRemoteClient.XTVersion != EnumVersion.管理咨询));
                }
                // The attachment menu is shown only for 政府采购, 管理咨询1 and 项目云监督.
                ZPPUBAUDGZDG_FJ_singleChoiceAction.Active.SetItemValue("ZPEnaled", (ZpmainRemoteClient.XTVersion==EnumVersion.政府采购)||(ZpmainRemoteClient.XTVersion==EnumVersion.管理咨询1)|| (ZpmainRemoteClient.XTVersion == EnumVersion.项目云监督));
                
                // A view Id ending with _XMZY hides the submit menu and, through bz below, the
                // quick-create and batch menus as well.
                bool bzd = View.Id.EndsWith("_XMZY");
                ZPPUBAUDGZDG_TJ_singleChoiceAction.Active.SetItemValue("ZPEnaled", !bzd);
                // bz is true only when Test_BSDel returns false and the view is not _XMZY; it
                // gates both the quick-create build and the batch menu.
                bool bz = !(ZPUtilsCore.Test_BSDel() || bzd);
                // The build runs only while no entry has been added yet; after a successful build,
                // later activations take the else branch and just show the existing items.
                if (bz && !MXActionMakeBZ)
                {
                    try
                    {
                        // BeginUpdate and EndUpdate group the item additions; EndUpdate sits in
                        // finally so it runs even when a lookup throws.
                        ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.BeginUpdate();
                        ZPAUDAccountBook zaab = ZPUtilsaudZT.Get_ZPAUDAccountBook();
                        ZPPUBMBGroup zMXMBG = ZPUtilsaudZT.Get_ZPPUBMBGroup(zaab);
                        // The account book, its template group and the group's master must all
                        // exist; otherwise nothing is added, MXActionMakeBZ stays false, and the
                        // menu is hidden below.
                        if (zaab != null && zMXMBG!=null&&zMXMBG.ZPPUBGZDGTPLMaster!=null)
                        {
                            ChoiceActionItem parentItem = null;
                            ChoiceActionItem pp = null;
                            String strData;
                            // First pass uses the fixed 内控测评 template master, loaded by a fixed
                            // Guid key in the view's session; when it is not found, only the
                            // account book's own master is read.
                            ZPPUBGZDGTPLMaster zpb = ((XPObjectSpace)this.View.ObjectSpace).Session.GetObjectByKey<ZPPUBGZDGTPLMaster>(new Guid(ZPUtils.Get_XAFFixGuid(EnumXAFFixGuid.内控测评)));
                            if (zpb != null)
                            {
                                
                                foreach (ZPPUBGZDGTPLItemGroup tmpZPPUBGZDGTPLItemGroup in zpb.ZPPUBGZDGTPLItemGroups)
                                {
                                    // Groups with KJDGCount of zero get no parent entry, but a
                                    // group with a positive count and no eligible items still gets
                                    // an empty parent.
                                    if (tmpZPPUBGZDGTPLItemGroup.KJDGCount > 0)
                                    {
                                        parentItem = new ChoiceActionItem(tmpZPPUBGZDGTPLItemGroup.Name, null);
                                        ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Items.Add(parentItem);
                                        // Sorting by sequence id fixes the order of the child
                                        // entries under each group.
                                        tmpZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems.Sorting = ZPUtilsCore.SeqIdSorting();
                                        foreach (ZPPUBGZDGTPLItemGroupItem tpb in tmpZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems)
                                        {
                                            if (tpb.KJDG)
                                            {
                                                if (tpb.IncludeZPPUBGZDGTPLItem != null)
                                                {
                                                    if (ListZPPUBGZDGTPLItem.IndexOf(tpb.IncludeZPPUBGZDGTPLItem.Oid.ToString()) < 0)
                                                    {
                                                        // Data is '<group Oid>~<item Oid>'; the quick-create
                                                        // handler passes it through ZPGetMSToEndStr with '~'
                                                        // and looks the result up as a template item Oid.
                                                        strData = tmpZPPUBGZDGTPLItemGroup.Oid.ToString() + "~" + tpb.IncludeZPPUBGZDGTPLItem.Oid.ToString();
                                                        pp = new ChoiceActionItem(tpb.IncludeZPPUBGZDGTPLItem.Code + " " + tpb.IncludeZPPUBGZDGTPLItem.Name, strData);
                                                        parentItem.Items.Add(pp);
                                                        // Set on each added entry; this both shows the menu
                                                        // and stops later rebuilds.
                                                        MXActionMakeBZ = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            if (zaab != null)
                            {
                                // Second pass over the account book's own master, skipped when
                                // that master is the fixed template already read above, so its
                                // groups are not listed twice.
                                if (zMXMBG.ZPPUBGZDGTPLMaster.Oid.ToString() != ZPUtils.Get_XAFFixGuid(EnumXAFFixGuid.内控测评))
                                {
                                    foreach (ZPPUBGZDGTPLItemGroup tmpZPPUBGZDGTPLItemGroup in zMXMBG.ZPPUBGZDGTPLMaster.ZPPUBGZDGTPLItemGroups)
                                    {
                                        if (tmpZPPUBGZDGTPLItemGroup.KJDGCount > 0)
                                        {
                                            parentItem = new ChoiceActionItem(tmpZPPUBGZDGTPLItemGroup.Name, null);
                                            ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Items.Add(parentItem);
                                            tmpZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems.Sorting = ZPUtilsCore.SeqIdSorting();
                                            foreach (ZPPUBGZDGTPLItemGroupItem tpb in tmpZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems)
                                            {
                                                if (tpb.KJDG)
                                                {
                                                    if (tpb.IncludeZPPUBGZDGTPLItem != null)
                                                    {
                                                        if (ListZPPUBGZDGTPLItem.IndexOf(tpb.IncludeZPPUBGZDGTPLItem.Oid.ToString()) < 0)
                                                        {
                                                            strData = tmpZPPUBGZDGTPLItemGroup.Oid.ToString() + "~" + tpb.IncludeZPPUBGZDGTPLItem.Oid.ToString();
                                                            pp = new ChoiceActionItem(tpb.IncludeZPPUBGZDGTPLItem.Code + " " + tpb.IncludeZPPUBGZDGTPLItem.Name, strData);
                                                            parentItem.Items.Add(pp);
                                                            MXActionMakeBZ = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        // Shown only when at least one entry was added in this pass or in an
                        // earlier one.
                        ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Active.SetItemValue("ZPEnaled", MXActionMakeBZ);
                    }
                    catch
                    {
                        
                    }
                    finally
                    {
                        ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.EndUpdate();
                    }
                }
                else
                {
                    // Reached when bz is false, which hides the menu, or when it was already
                    // built, which keeps it shown.
                    ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Active.SetItemValue("ZPEnaled", bz);
                }

                // The batch menu follows the same bz condition as the quick-create menu.
                ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Active.SetItemValue("ZPEnaled", bz);
                bz = !(ZPUtilsCore.Test_QueryView(View) || ZpmainRemoteClient.XTVersion == EnumVersion.管理咨询);
            }
        }

        /// <summary>
        /// Accept handler of the 1.3/1.4 dialog: applies the dialog settings to each record in
        /// objectsToProcess that has a file, then commits the list view's object space once.
        /// </summary>
        private void ZPPUBParaOther_PLBG_AcceptAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // The dialog object lives in its own object space, so only its values are used; users
            // are reloaded by Oid into curView's space before they are assigned to the records.
            curZPPUBParaOther = (ZPPUBParaOther)e.CurrentObject;
            bool xlsFile = false;
            foreach (ZPPUBAUDGZDG tmpZPPUBAUDGZDG in objectsToProcess)
            {
                if (tmpZPPUBAUDGZDG.File != null)
                {
                    // ExcelBarMode is set globally from the file's source type, and GVar keeps the
                    // Oid of the record being processed, before the Excel routine runs for that
                    // record.
                    ZPUtils.ExcelBarMode = ZPUtilsDGFile.Get_ExcelBarMode(tmpZPPUBAUDGZDG.File.SrcTypeName, out xlsFile);
                    GVar.SVar.CurrentZPPUBAUDGZDGOid = tmpZPPUBAUDGZDG.Oid;

                    // The reviewer is applied only when its flag is set and a user was picked
                    // (non-empty Guid); this also moves the status to 已签字2.
                    if (curZPPUBParaOther.PLBGFHRBZ && curZPPUBParaOther.PLBGFHR != System.Guid.Empty)
                    {
                        tmpZPPUBAUDGZDG.AuditUser1=curView.ObjectSpace.GetObjectByKey<ZPPUBMyUser>(curZPPUBParaOther.PLBGFHR);
                        tmpZPPUBAUDGZDG.AUDDGZT = EnumAUDDGZT.已签字2;
                    }
                    // The review date has its own flag and is applied even when the reviewer is
                    // not.
                    if (curZPPUBParaOther.PLBGFHRQBZ)
                    {
                        tmpZPPUBAUDGZDG.AuditDate1 = curZPPUBParaOther.PLBGFHRQ;
                    }


                    // The ZPExcel routine receives the file, the record name and the dialog object
                    // after the reviewer fields are set and before the preparer fields below.
                    ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Excel_DGBGQM_Pro", tmpZPPUBAUDGZDG.File, tmpZPPUBAUDGZDG.Name, curZPPUBParaOther);

                    // Preparer fields change only when PLBGDGXX is set and PLBGBZXXBZ is false;
                    // each field then has its own flag, and the preparer user also needs a
                    // non-empty Guid.
                    if (curZPPUBParaOther.PLBGDGXX && curZPPUBParaOther.PLBGBZXXBZ == false)
                    {
                        if (curZPPUBParaOther.PLBGBZRBZ && curZPPUBParaOther.PLBGBZR != System.Guid.Empty)
                        {
                            tmpZPPUBAUDGZDG.CreateUser=curView.ObjectSpace.GetObjectByKey<ZPPUBMyUser>(curZPPUBParaOther.PLBGBZR);
                        }
                        if (curZPPUBParaOther.PLBGBZRQBZ)
                        {
                            tmpZPPUBAUDGZDG.CreateDate = curZPPUBParaOther.PLBGBZRQ;
                        }
                    }
                }
            }
            // A single commit covers every record; Refresh reloads the list so the new statuses
            // appear.
            curView.ObjectSpace.CommitChanges();
            curView.ObjectSpace.Refresh();
            ((ILogOut)Application).StopDisplayMsg();
        }

        /// <summary>
        /// Copies an uploaded Excel file into the stored workbook of curZPPUBAUDGZDG. Each source
        /// sheet is matched to a target sheet and to its template sheet definition, and columns are
        /// remapped from the template settings. Rows are copied from the start row to an end row or
        /// stop marker, and the workbook is saved back into the record's file.
        /// </summary>
        private void DRYSSJ_AcceptAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            IObjectSpace objectSpace = Application.CreateObjectSpace();
            // The record kept by the '66' branch is reloaded into a new object space, so the file
            // change and its commit stay apart from the list view's space.
            curZPPUBAUDGZDG = (ZPPUBAUDGZDG)objectSpace.GetObjectByKey(typeof(ZPPUBAUDGZDG), this.curZPPUBAUDGZDG.Oid);
            ZPPUBGZDGTPLItemSheet curZPPUBGZDGTPLItemSheet;

            // A copy of the template's sheet definitions, searched by name for each matched target
            // sheet.
            List<ZPPUBGZDGTPLItemSheet> lst = new List<ZPPUBGZDGTPLItemSheet>(curZPPUBAUDGZDG.ZPPUBGZDGTPLItem.ZPPUBGZDGTPLItemSheets);

            ZPPUBInputFileExcel curZPPUBInputFileExcel = (ZPPUBInputFileExcel)e.CurrentObject;
            // The import stops quietly when ZPTestObjNull flags the dialog object or when no file
            // name comes back.
            if (ZPUtilsCore.ZPTestObjNull(curZPPUBInputFileExcel))
            {
                return;
            }
            string strDataFileName = ZPUtilsDGFile.Get_ZPPUBInputFileExcel(curZPPUBInputFileExcel);
            if (string.IsNullOrEmpty(strDataFileName))
            {
                return;
            }
            // Source and target workbooks are opened in separate workbook sets.
            IWorkbookSet wbst = Factory.GetWorkbookSet();
            IWorkbook wbook;
            try
            {
                // A failure to open is reported with the exception message, and the import ends
                // before anything changes.
                wbook = wbst.Workbooks.Open(strDataFileName);
            }
            catch (Exception ex)
            {
                ZPUtilsCore.ZPShowErrMessage("打开Excel文件时出现错误，可能的原因：不是Excel文件,错误信息为：" + ex.Message);
                return;
            }

            IWorkbookSet wbst2 = Factory.GetWorkbookSet();

            ZPPUBDocFileData zpb = curZPPUBAUDGZDG.File;
            // The target workbook is opened from the stored bytes and written back into the same
            // file record at the end.
            IWorkbook Wbook2 = wbst2.Workbooks.OpenFromMemory(zpb.Content);

            // wzn collects unmatched sheets and failed cell writes; when it is non-empty at the
            // end it is shown instead of the success message.
            string wzn = string.Empty;
            foreach (IWorksheet ws in wbook.Worksheets)
            {
                string sfz = ws.Name;
                string wz = string.Empty;
                IWorksheet ws2 = null;
                // Matching is by substring: the first target sheet whose name occurs in the source
                // name wins. Example: source 'Sheet1 copy' matches target 'Sheet1'; with targets
                // 'A' then 'AB', source 'AB' matches 'A'.
                foreach (IWorksheet ws2i in Wbook2.Worksheets)
                {
                    wz = ws2i.Name;
                    if (sfz.Contains(wz))
                    {
                        ws2 = ws2i;
                        break;
                    }
                }
                if (ws2 == null)
                {
                    wzn += "没有找到对应:" + sfz + "\r\n";
                    continue;
                }
                curZPPUBGZDGTPLItemSheet = null;
                foreach (ZPPUBGZDGTPLItemSheet zp in lst)
                {
                    // The template sheet is found by exact equality with the matched target
                    // sheet's name.
                    if (zp.SheetName == wz)
                    {
                        curZPPUBGZDGTPLItemSheet = zp;
                        break;
                    }
                }
                // Sheets without a saved template definition are skipped without any message.
                if (curZPPUBGZDGTPLItemSheet == null || curZPPUBGZDGTPLItemSheet.Oid == System.Guid.Empty)
                {
                    continue;
                }
                // Maps a zero-based source column (ExcelCol-1) to a zero-based target column
                // (ExcelColDY-1). Example: ExcelCol 3 and ExcelColDY 5 map index 2 to index 4.
                // Settings with ExcelColDY of 0 or less are ignored, and only the first setting
                // per source column is kept.
                Dictionary<int, int> dictList = new Dictionary<int, int>();
                foreach (ZPPUBGZDGTPLItemSheetCol zpcol in curZPPUBGZDGTPLItemSheet.ZPPUBGZDGTPLItemSheetCols)
                {
                    int ndg = (int)zpcol.ExcelCol-1;
                    int ndg2 = (int)zpcol.ExcelColDY-1;
                    if (ndg2>=0 && !dictList.ContainsKey(ndg))
                    {
                        dictList.Add(ndg, ndg2);
                    }
                }
                IRange rgs = ZPUtilsExcel.Get_UsedRange(ws);
                IRange rgd = ZPUtilsExcel.Get_UsedRange(ws2);

                int cnt = rgs.RowCount;
                int cnTColumns = rgs.ColumnCount;

                // QSRow is the one-based start row made zero-based; 0 or a negative value starts
                // at the first row.
                int QSRow = curZPPUBGZDGTPLItemSheet.QSRow - 1;
                if (QSRow < 0)
                {
                    QSRow = 0;
                }
                string Key;
                // JZZF is a stop marker: a cell equal to it after trimming, on any row after the
                // start row, ends the copy for this sheet.
                Key = curZPPUBGZDGTPLItemSheet.JZZF;

                // cnt is narrowed to the real data extent, then a positive ZZRow replaces it as
                // the exclusive zero-based end, so ZZRow 10 copies up to one-based row 10; an end
                // before the start copies nothing.
                ZPUtilsExcel.Get_ValidRowCol(rgs, ref cnt, ref cnTColumns);// 取真实的行数
                if (curZPPUBGZDGTPLItemSheet.ZZRow>0)
                {                    
                    cnt = curZPPUBGZDGTPLItemSheet.ZZRow;
                }
                if (cnt<QSRow)
                {
                    cnt = QSRow;
                }
                // awzn holds the first-column text of a dynamic-insert row while the following
                // source rows keep repeating that text.
                string awzn = string.Empty;

                for ( int i = QSRow; i < cnt; i++)
                {
                    bool bexit = false;
                    bool bdef = false;
                    // 先判断当前行是否是插入行 
                    if (!string.IsNullOrEmpty(awzn))
                    {
                        // While a run is active, a source row with the same first cell is another
                        // instance: when the target row at that index holds different text,
                        // ExcelInsertRowCol is called there with Down so the target grows; a
                        // different first cell ends the run.
                        string strV = ZPUtilsExcel.Get_Range_String(rgs, i, 0);
                        if (awzn.Equals(strV))
                        {
                            bdef = true;
                            string strVz = ZPUtilsExcel.Get_Range_String(rgd, i, 0);
                            if (awzn == "委托贷款收益")
                            {
                                bdef = true;
                            }// 如果名称相等说明已经插入，不用在插入
                            if (!strVz.Equals(strV))
                            {
                                IRange curRange = rgd[i, 0];
                                ZPExcelPand.ExcelInsertRowCol(null, curRange, rgd, 1, EnumRowColCZ.Down, i);
                            }
                        }
                        else
                        {
                            awzn = string.Empty;
                        }
                        
                    }
                    // Row heights are copied for every row, including the row that holds the stop
                    // marker.
                    rgd.Rows[i, 0].RowHeight = rgs.Rows[i, 0].RowHeight;
                    // A target row whose comment is '导入动态插行' starts a run keyed on its
                    // first-column text, unless this row was itself a repeat of the current run.
                    if (!bdef)
                    {
                        IRange curR = rgd.Rows[i, 0];
                        if (curR.Comment !=null && curR.Comment.ToString().Equals("导入动态插行"))
                        {
                            awzn = ZPUtilsExcel.Get_Range_String(rgd, i, 0);
                        }
                    }
                    // Columns without a mapping are written to the same index.
                    for (int j = 0; j < cnTColumns; j++)
                    {
                        int nj = j;
                        if (dictList.ContainsKey(j))
                        {
                            nj = dictList[j];
                        }
                        else
                        {
                            nj = j;
                        }
                        // Values are read untrimmed and written as strings; only the stop-marker
                        // test trims.
                        string strV = ZPUtilsExcel.Get_Range_NoTrimString(rgs, i, j);
                        // The start row is never tested, so a header equal to JZZF is still
                        // copied; cells to the left of the marker are already written when the
                        // loop breaks.
                        if (i != QSRow && !string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(strV) && Key.Equals(strV.Trim()))
                        {
                            bexit = true;
                            break;
                        }
                        // A failed write is logged with its zero-based row and column, and the
                        // copy continues.
                        try
                        {
                            rgd.Rows[i, nj].Value = strV;
                        }
                        catch
                        {
                            wzn += "==》行:" + i + " 列:" + j + " 值:" + strV + "\r\n";
                        }

                    }
                    if (bexit)
                    {
                        break;
                    }
                }
            }
            ZPUtilsCore.StopDisplayMsg();
            MemoryStream ms = new MemoryStream();
            // The workbook is always saved in the Excel8 format, whatever the source was, and
            // LoadFromStream receives only the file name part of the stored name.
            Wbook2.SaveToStream(ms, FileFormat.Excel8);
            // The stream must be rewound before LoadFromStream reads it.
            ms.Position = 0;
            string strFileName = zpb.FileName;
            strFileName = Path.GetFileName(strFileName);
            zpb.LoadFromStream(strFileName, ms);
            // The commit goes through the import's own object space; the list view is not
            // refreshed here.
            objectSpace.CommitChanges();
            if (!string.IsNullOrEmpty(wzn))
            {
                ZPUtilsCore.ZPShowMessage(EnumPromptMessage.OneOK, "导入提示", wzn);
            }
            else
            {
                ZPUtilsCore.ShowSuccMsg();
            }
        }

        /// <summary>
        /// Batch menu dispatcher. Entries with null Data do nothing. Every other pick first commits
        /// pending edits in the view, then must pass GetSvrCore1_FunRand(3); a failure shows an
        /// error and stops.
        /// </summary>
        private void ZPPUBAUDGZDG_PLSCVC_singleChoiceAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            object nodeValue = e.SelectedChoiceActionItem.Data;
            if (nodeValue == null)
            {
                return;
            }
            string strData = nodeValue.ToString();
            View.ObjectSpace.CommitChanges();
            if (!ZPUtilsOther.GetSvrCore1_FunRand(3))
            {
                ZPUtilsCore.ZPShowErrMessage(ZPUtilsCore.ZPGetEnumXXX(EnumXXX.基础数据溢出试用授权数量));
                return;
            }
            // The branches up to '7'-style function ids either show text, open a list or run a
            // function by id, and do not use the selection.
            if (strData == "DisDGCG")
            {
                // An empty result stops with an error message rather than showing an empty
                // summary.
                string strMsg = ZPUtilsAud.Cal_GZDGGL_SJCG();
                if (String.IsNullOrEmpty(strMsg))
                {
                    ZPUtilsCore.ShowErrMsg("还没有审核过并将是否入报告打勾！");
                    return;
                }
                ZPUtilsCore.ZPShowMessage(EnumPromptMessage.OneOK, "底稿问题汇总文本(审计报告初稿填写用)", strMsg);
            }
            else if (strData == "DGCG")
            {
                ZPUtilsAud.ZPPUBAUDGZDG_CG_Pro(EnumDGSX.初稿, e.ShowViewParameters);
            }
            else if (strData == "WTHZ")
            {
                // Filter for Get_GZDG_QD: ISRUBG=1 within the current project and account book,
                // with the Oids quoted into the criteria text.
                string strF = string.Format(" ISRUBG=1 &&  ZPPUBDBCWCX='{0}'",GVar.SVar.CurrentZPPUBDBCWCXOid);
                strF += string.Format(" && ZPAUDAccountBookOid='{0}'", GVar.SVar.CurrentZPAUDAccountBookOid);
                object objV = null;
                ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Get_GZDG_QD", strF, false, out objV);
                string strV = ZPUtilsCore.ZPObjToString(objV);
                ZPUtilsCore.ZPShowMessage(EnumPromptMessage.OneOK, "底稿问题汇总(审计报告用)", strV);
            }
            else if (strData == "WTQD")
            {
                ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_WTQD");
            }
            else if (strData == "WTZJ")
            {
                ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_ZGZZ");
            }
            else if (strData == "FDG")
            {
                ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_FDG");
            }
            else if (strData == "86")
            {
                // Lists voucher subjects of the current account book and end year whose CheckCount
                // is above 1.
                string strFilterCriteria = string.Format("ZPAUDAccountBook='{0}' && Year={1} && CheckCount>1 ", GVar.SVar.CurrentZPAUDAccountBookOid, GVar.SVar.ZPAUDAccountEndYear);
                ZPUtilsXaf.ShowListObject(null, typeof(ZPAUDVoucherSubject), "ZPAUDVoucherSubject_ListView_KMSZ_DHS", strFilterCriteria);
            }
            else if (strData == "66")
            {
                // Only the current record, and only an Excel one, can receive an external file; it
                // is kept in curZPPUBAUDGZDG for the accept callback.
                curZPPUBAUDGZDG = (ZPPUBAUDGZDG)ZPUtilsCore.CurrentObj(View);
                if (ZPUtilsCore.ZPTestObjNull(curZPPUBAUDGZDG))
                {
                    
                    return;
                }
                if (curZPPUBAUDGZDG.SelDocType != EnumDocType.Excel)
                {
                    ZPUtilsCore.ShowSuccMsg("当前选择的底稿必须是Excel类型！");
                    return;
                }
               // The key given to the file dialog joins the project Oid, the account book Oid and
               // the XAFVer number with no separators.
               ZPUtilsDGFile.Open_ZPPUBInputFileExcel(EnumInputExcelLX.审计工作底稿_读取数据文件, GVar.SVar.CurrentZPPUBDBCWCXOid.ToString() + GVar.SVar.CurrentZPAUDAccountBookOid.ToString() + (int)ZpmainRemoteClient.XAFVer, DRYSSJ_AcceptAction_Execute);
            }
            else if (strData == "77")
            {
                ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_NCKF");
            }
            else if (strData == "6")
            {
                // Runs a stored function by fixed id and then refreshes the view; the other
                // function-id branches do not refresh.
                ZPUtilsFun.RunFunAll("dff14308-5990-4c8a-9c09-ddbdd82dccda");
                View.ObjectSpace.Refresh();
            }
            else if (strData == "7")
            {
                ZPUtilsFun.RunFunAll("7e43c3e9-fde8-47a7-9a62-639958a28962");
            }
            else if (strData == "4.7")
            {
                ZPUtilsFun.RunFunAll("52740992-1202-4acd-9eaa-dc6b4cb7bf05");
            }
            else if (strData == "JLDG")
            {
                ZPUtilsFun.RunFunAll("626aaaf4-bb41-4633-49bc-903d70b3d508");
            }
            else
            {
                // The remaining entries act on the selection, and Test_SYB_Aud with the current
                // end year and month can stop all of them.
                objectsToProcess = ZPUtilsCore.eSelectedObj(e.SelectedObjects);
                if (ZPUtilsOther.Test_SYB_Aud(GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth))
                {
                    return;
                }

                // 1.1 and 1.2 call the same routine and differ only in the last argument (true for
                // 1.1). Records are skipped when ZPLiteBase_Test_Obj_EnableDel rejects them or
                // they have no file; with cnt 0 nothing is committed or announced.
                if (strData == "1.1" || strData == "1.2")
                {
                    int cnt = 0;
                    foreach (ZPPUBAUDGZDG zp in objectsToProcess)
                    {
                        if (ZPUtilsQX.ZPLiteBase_Test_Obj_EnableDel(zp))
                        {
                            if (zp.File != null)
                            {
                                ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Excel_GZDG_HTSC", null, zp, zp.Name, strData == "1.1");
                                ZPUtilsAud.ZPPUBGZDG_SFYS_Pro(zp);
                                cnt++;
                            }
                        }
                    }
                    ((ILogOut)this.Application).StopDisplayMsg();
                    if (cnt > 0)
                    {
                        this.View.ObjectSpace.CommitChanges();
                        View.ObjectSpace.Refresh();
                        ZPUtilsCore.ShowSuccMsg("底稿批量生成操作完成,本次底稿生成数：" + cnt.ToString());
                    }
                }
                else if (strData == "5.1")
                {
                    int cnt = 0;
                    foreach (ZPPUBAUDGZDG zp in objectsToProcess)
                    {
                        if (ZPUtilsQX.ZPLiteBase_Test_Obj_EnableDel(zp))
                        {
                            // 5.1 also requires an Excel document type.
                            if (zp.File != null && zp.SelDocType == EnumDocType.Excel)
                            {
                                ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "OffSave", zp.Oid.ToString(), false);
                                cnt++;
                            }
                        }
                    }
                    ((ILogOut)this.Application).StopDisplayMsg();
                    if (cnt > 0)
                    {
                        this.View.ObjectSpace.CommitChanges();
                        View.ObjectSpace.Refresh();
                        ZPUtilsCore.ShowSuccMsg("批量读取底稿包含数据操作完成,本次底稿生成数：" + cnt.ToString());
                    }
                }
                else if (strData == "4")
                {
                    // Adds up the count that SJCX_MB_Read returns in objV for each record with a
                    // template item; objV is unboxed with (int), so it has to hold an int.
                    int cnt = 0;
                    foreach (ZPPUBAUDGZDG tmpZPPUBAUDGZDG in objectsToProcess)
                    {
                        if (tmpZPPUBAUDGZDG.ZPPUBGZDGTPLItem != null)
                        {
                            object objV = null;
                            ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "SJCX_MB_Read", tmpZPPUBAUDGZDG, ((XPObjectSpace)this.View.ObjectSpace).Session, false, out objV);
                            cnt += (int)objV;
                        }
                    }
                    // A total of 0 shows the message that the programs already exist.
                    if (cnt != 0)
                    {
                        ZPUtilsCore.ShowSuccMsg(string.Format("共计生成对应的审计程序(个数)：{0}", cnt));
                    }
                    else
                    {
                        ZPUtilsCore.ShowSuccMsg("对应的审计程序已经生成！");
                    }
                }
                else if (strData == "5")
                {
                    // The entry's own caption serves as the confirmation text.
                    string strMessage = e.SelectedChoiceActionItem.Caption;
                    if (!ZPUtilsDialogC.ConfirmOK(strMessage))
                    {
                        return;
                    }
                    ArrayList listItemOid = new ArrayList();

                    // 先生成不分工底稿
                    ZPAUDAccountBook zpAud = ZPUtilsaudZT.Get_ZPAUDAccountBook();
                    ZPPUBMBGroup zMXMBG = ZPUtilsaudZT.Get_ZPPUBMBGroup(zpAud);
                    // Without a template group, master and group list, the user is told to set one
                    // up and nothing is generated.
                    if (zMXMBG == null || zMXMBG.ZPPUBGZDGTPLMaster == null || zMXMBG.ZPPUBGZDGTPLMaster.ZPPUBGZDGTPLItemGroups == null)
                    {
                        ZPUtilsCore.ShowSuccMsg("先设置工作底稿模板组合！");
                        return;
                    }
                    // Collects the Oid strings of the KJDG items in groups with a positive
                    // KJDGCount, the same selection the quick menu uses but with no ordering and
                    // no exclusion list; duplicates across groups are kept.
                    foreach (ZPPUBGZDGTPLItemGroup tmpZPPUBGZDGTPLItemGroup in (ZPUtilsaudZT.Get_ZPPUBMBGroup(zpAud)).ZPPUBGZDGTPLMaster.ZPPUBGZDGTPLItemGroups)
                    {
                        if (tmpZPPUBGZDGTPLItemGroup.KJDGCount > 0)
                        {
                            foreach (ZPPUBGZDGTPLItemGroupItem tpb in tmpZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLItemGroupItems)
                            {
                                if (tpb.KJDG)
                                {
                                    if (tpb.IncludeZPPUBGZDGTPLItem != null)
                                    {
                                        listItemOid.Add(tpb.IncludeZPPUBGZDGTPLItem.Oid.ToString());
                                    }
                                }
                            }
                        }

                    }
                    // cnt counts newly created records; 0 shows no message and leaves the view
                    // unrefreshed.
                    int cnt = ZPUtilsAudALL.SJCXDG_SJCX_MBRead(listItemOid, SecuritySystem.CurrentUserId);
                    if (cnt != 0)
                    {
                        ZPUtilsCore.ShowSuccMsg(string.Format("共计新生成底稿清单(个数)：{0}", cnt));
                        View.ObjectSpace.Refresh();
                    }
                }
                else if (strData == "1.3" || strData == "1.4")
                {
                    // 1.3 and 1.4 prepare a ZPPUBParaOther in a new object space. Names are
                    // prefilled from the current account book and project, the current user is
                    // both preparer and reviewer, and both dates are now. The object is committed
                    // and opened in a modal edit dialog over objectsToProcess.
                    IObjectSpace os = this.Application.CreateObjectSpace();
                    ZPPUBParaOther curZPPUBParaOther = ZPUtilsObj.Get_ZPPUBParaOther(((XPObjectSpace)os).Session);
                    ZPAUDAccountBook zaab = ZPUtilsaudZT.Get_ZPAUDAccountBook();
                    if (zaab != null)
                    {
                        curZPPUBParaOther.PLBGZTMC = zaab.Name;
                    }
                    ZPPUBDBCWCX zdbcwcx = ZPUtilsaudZT.Get_ZPPUBDBCWCX();
                    if (zdbcwcx != null)
                    {
                        curZPPUBParaOther.PLBGXMMC = zdbcwcx.Name;
                    }
                    // Each line reloads the current user by id; when no user is found,
                    // GetObjectByKey returns null and reading Oid or FullName throws.
                    curZPPUBParaOther.PLBGBZR = ((XPObjectSpace)os).Session.GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId).Oid;
                    curZPPUBParaOther.PLBGBZRName = ((XPObjectSpace)os).Session.GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId).FullName;
                    curZPPUBParaOther.PLBGBZRQ = DateTime.Now;
                    curZPPUBParaOther.PLBGFHR = ((XPObjectSpace)os).Session.GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId).Oid;
                    curZPPUBParaOther.PLBGFHRName = ((XPObjectSpace)os).Session.GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId).FullName;
                    curZPPUBParaOther.PLBGFHRQ = DateTime.Now;
                    // 1.4 sets mode 二维码签字, calls DCZP_Set before the commit and uses the _PLQM
                    // view; 1.3 sets mode 无 and uses _PLDGBG.
                    if (strData == "1.4")
                    {
                        // 二维码签字
                        curZPPUBParaOther.XAFDGBGMode = EnumXAFDGBGMode.二维码签字;
                        ZPUtilsView.DCZP_Set(View, curZPPUBParaOther);
                        os.CommitChanges();
                        e.ShowViewParameters.CreatedView = Application.CreateDetailView(os, "ZPPUBParaOther_DetailView_PLQM", true, curZPPUBParaOther);
                    }
                    else
                    {
                        curZPPUBParaOther.XAFDGBGMode = EnumXAFDGBGMode.无;
                        os.CommitChanges();
                        e.ShowViewParameters.CreatedView = Application.CreateDetailView(os, "ZPPUBParaOther_DetailView_PLDGBG", true, curZPPUBParaOther);
                    }
                    e.ShowViewParameters.TargetWindow = TargetWindow.NewModalWindow;
                    DialogController dc = new DialogController();
                    ZPUtilsCore.SetDialogController(dc);
                    // Each dialog gets a new DialogController, so the accept handler is subscribed
                    // once per dialog.
                    dc.AcceptAction.Execute += new SimpleActionExecuteEventHandler(ZPPUBParaOther_PLBG_AcceptAction_Execute);
                    e.ShowViewParameters.Controllers.Add(dc);
                    ((DetailView)e.ShowViewParameters.CreatedView).ViewEditMode = DevExpress.ExpressApp.Editors.ViewEditMode.Edit;
                }
                else if (strData == "2.1")
                {
                    bool b = false;

                    // Only records created by the current user and still 未送签 move to 检查退回.
                    foreach (ZPPUBAUDGZDG zp in objectsToProcess)
                    {
                        if (zp.CreateUser.Oid.ToString() == SecuritySystem.CurrentUserId.ToString() && zp.AUDDGZT == EnumAUDDGZT.未送签)
                        {
                            zp.AUDDGZT = EnumAUDDGZT.检查退回;
                            b = true;
                        }
                    }
                    // The commit and the status list run even when nothing changed; the table
                    // refresh notice and the view refresh happen only when a record moved.
                    this.View.ObjectSpace.CommitChanges();
                    ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_AUDDGZT", "",false,true);
                    if (b)
                    {
                        ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));//批量更改后，还需要通知编制人
                        View.ObjectSpace.Refresh();
                    }



                }
                else if (strData == "3.3")
                {
                    ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_QZD", "", false, true);
                }
                else if (strData == "2.2")
                {
                    ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDG), "ZPPUBAUDGZDG_ListView_AUDDGZT", "", false, true);//回收站里面看
                    View.ObjectSpace.Refresh();
                }
                else if (strData == "3.1")
                {
                    // 3.1 marks every selected record AudDGSFYS 是, then runs the check routine
                    // only for Excel records whose template item has a SelKmdm.
                    foreach (ZPPUBAUDGZDG zp in objectsToProcess)
                    {
                        zp.AudDGSFYS = EnumAudDGSFYS.是;
                        if (zp.SelDocType == EnumDocType.Excel && zp.ZPPUBGZDGTPLItem != null && !string.IsNullOrEmpty(zp.ZPPUBGZDGTPLItem.SelKmdm))
                        {
                            ZPUtilsAud.ZPPUBGZDG_SFYS_Pro(zp);
                        }
                    }
                    View.ObjectSpace.CommitChanges();
                    ZPUtilsCore.ShowSuccMsg();
                }

            }
        }

        /// <summary>
        /// Quick-create: resolves the template item from the entry's Data and reuses an existing
        /// record for it in the current scope, unless repeats are allowed. Otherwise it creates,
        /// fills and commits a new record. Either way the record is opened for editing.
        /// </summary>
        private void ZPPUBAUDGZDG_KJDGVC_singleChoiceAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            object nodeValue = e.SelectedChoiceActionItem.Data;
            if (nodeValue == null)
            {
                return;
            }
            string strData = nodeValue.ToString();
            if (string.IsNullOrEmpty(strData))
            {
                return;
            }
            strData = ZPUtils.ZPGetMSToEndStr(strData, "~");
            IObjectSpace objectSpace = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            // The template item is loaded in a new object space of the main application; when it
            // is missing, the pick ends.
            ZPPUBGZDGTPLItem curZPPUBGZDGTPLItem = objectSpace.FindObject<ZPPUBGZDGTPLItem>(CriteriaOperator.Parse("Oid=?", strData));
            if (curZPPUBGZDGTPLItem == null)
            {
                return;
            }
            bool makeNew = false;
            ZPPUBAUDGZDG curZPPUBAUDGZDG = null;
            // YXCF allows a new record on every pick, except in version 管理咨询1, where the
            // existing-record search applies.
            if (curZPPUBGZDGTPLItem.YXCF && ZpmainRemoteClient.XTVersion != EnumVersion.管理咨询1)
            {
                // 默认允许插入的底稿，才能多次生成
                makeNew = true;
            }
            else
            {
                // Search scope is always the current project, plus the current account book unless
                // the project's XMDGGL is 同项目年度共账套, plus the end year when
                // Test_ZPPUBGZDGSaveYearBZ holds.
                string strF = string.Format("ZPPUBDBCWCX='{0}'  && ZPPUBGZDGTPLItem.Oid='{1}' ", GVar.SVar.CurrentZPPUBDBCWCXOid, curZPPUBGZDGTPLItem.Oid.ToString());
                if (ZPUtilsaudZT.Get_ZPPUBDBCWCX().XMDGGL != EnumXMDGGL.同项目年度共账套)
                {
                    strF += string.Format(" &&  ZPAUDAccountBookOid='{0}'  ", GVar.SVar.CurrentZPAUDAccountBookOid);
                }
                if (ZPUtilsAudALL.Test_ZPPUBGZDGSaveYearBZ())
                {
                    strF += string.Format(" && Year={0}  ", GVar.SVar.ZPAUDAccountEndYear);
                }
                curZPPUBAUDGZDG = objectSpace.FindObject<ZPPUBAUDGZDG>(CriteriaOperator.Parse(strF));
                if (curZPPUBAUDGZDG == null)
                {
                    makeNew = true;
                }
            }
            if (makeNew)
            {


                // The steps run in order: commit with the template set, generate the file with the
                // Excel routine, commit again, and only then read the audit programs with
                // SJCX_MB_Read.
                curZPPUBAUDGZDG = objectSpace.CreateObject<ZPPUBAUDGZDG>();
                ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));
                curZPPUBAUDGZDG.ZPPUBGZDGTPLItem = curZPPUBGZDGTPLItem;
                // 需要这样做一下2015/05/18测试出现的问题
                curZPPUBAUDGZDG.UpdateMasterMember();
                objectSpace.CommitChanges();
                ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Excel_GZDG_HTSC", objectSpace, curZPPUBAUDGZDG, curZPPUBAUDGZDG.File.FileName,true);
                objectSpace.CommitChanges();
                ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "SJCX_MB_Read", curZPPUBAUDGZDG, ((XPObjectSpace)objectSpace).Session, false);
                // The record was created in another object space, so the list view is refreshed to
                // show it.
                View.ObjectSpace.Refresh();
            }
            // Reached for both new and found records.
            ZPUtilsDGFile.Doc_Edit(curZPPUBAUDGZDG, EnumDocProMode.审核, EnumXAFWin.BSDel);
        }

        private void ZPPUBAUDGZDG_TJ_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {

        }

        /// <summary>
        /// Submit menu; InitializeComponent gives it a confirmation prompt and makes it require a
        /// selection.
        /// </summary>
        private void ZPPUBAUDGZDG_TJ_singleChoiceAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            object nodeValue = e.SelectedChoiceActionItem.Data;
            if (nodeValue == null)
            {
                return;
            }
            string strData = nodeValue.ToString();
            if (string.IsNullOrEmpty(strData))
            {
                return;
            }
            if (strData == "3")
            {
                ZPUtilsFun.ZP_GetObject(EnumDll.ZPOffice, "DG_zjxtwd", View);
                return;
            }
            if (strData == "4")
            {
                ZPUtilsFun.RunFunAll("3a3ab108-cbfb-436f-8e11-11c34b71de74");
                return;
            }
            // Submit: for records created by the current user, or any record for an admin, sets
            // 编制完成 and stamps DGTJDate unless the record is 已签字2; resubmitting an already
            // submitted record restamps the date and counts again.
            if (strData == "0")
            {
                int cnt = 0;
                objectsToProcess = ZPUtilsCore.eSelectedObj(e.SelectedObjects);
                // The loop types each selected record as ZPPUBBZDJSHBase to reach CreateUser,
                // AUDDGZT and DGTJDate.
                foreach (ZPPUBBZDJSHBase tmpZPPUBAUDGZDG in objectsToProcess)
                {
                    Guid createUserOid = tmpZPPUBAUDGZDG.CreateUser.Oid;
                    if (createUserOid.ToString() == SecuritySystem.CurrentUserId.ToString() || ZPUtilsCore.IsAdmin())
                    {
                        if (tmpZPPUBAUDGZDG.AUDDGZT != EnumAUDDGZT.已签字2)//未送签时可反复操作
                        {
                            tmpZPPUBAUDGZDG.AUDDGZT = EnumAUDDGZT.编制完成;
                            tmpZPPUBAUDGZDG.DGTJDate = DateTime.Now;
                            cnt++;
                        }
                    }
                }
                // Commits only when at least one record changed.
                if (cnt != 0)
                {
                    View.ObjectSpace.CommitChanges();
                    ZPUtilsCore.ShowSuccMsg("共计提交底稿(仅能提交本人编制)：个数" + cnt.ToString());
                }
            }
            else
            {
                // Any other Data, which in this menu is '1', cancels submission. Only 编制完成 records
                // go back to 未送签, with DGTJDate reset to DateTime.MinValue, and the commit always
                // runs.
                objectsToProcess = ZPUtilsCore.eSelectedObj(e.SelectedObjects);
                foreach (ZPPUBBZDJSHBase tmpZPPUBAUDGZDG in objectsToProcess)
                {
                    Guid createUserOid = tmpZPPUBAUDGZDG.CreateUser.Oid;
                    if (createUserOid.ToString() == SecuritySystem.CurrentUserId.ToString() || ZPUtilsCore.IsAdmin())
                    {
                        if (tmpZPPUBAUDGZDG.AUDDGZT == EnumAUDDGZT.编制完成)//未送签时可反复操作
                        {
                            tmpZPPUBAUDGZDG.AUDDGZT = EnumAUDDGZT.未送签;
                            tmpZPPUBAUDGZDG.DGTJDate = Convert.ToDateTime(null);
                        }
                    }
                }
                View.ObjectSpace.CommitChanges();
            }
        }

        /// <summary>
        /// Attachment menu: '0' opens the current record's attachment detail view; '1' lists the
        /// attachment links of the current account book.
        /// </summary>
        private void ZPPUBAUDGZDG_FJ_singleChoiceAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            object nodeValue = e.SelectedChoiceActionItem.Data;
            if (nodeValue == null)
            {
                return;
            }
            string strData = nodeValue.ToString();
            if (string.IsNullOrEmpty(strData))
            {
                return;
            }
            if (strData == "0")
            {
                ZPPUBAUDGZDG curZPPUBAUDGZDG = (ZPPUBAUDGZDG)ZPUtilsCore.CurrentObj(View);
                if (ZPUtilsCore.ZPTestObjNull(curZPPUBAUDGZDG))
                {
                    return;
                }
                ZPUtilsXaf.ShowObject(null, curZPPUBAUDGZDG, "ZPPUBAUDGZDG_DetailView_FJ", EnumXAFWin.BS);
            }
            else if (strData == "1")
            {
                string strFilterCriteria = "ZPPUBAUDGZDG.ZPAUDAccountBookOid='" + GVar.SVar.CurrentZPAUDAccountBookOid+"'";
                ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDGFile), "ZPPUBAUDGZDGFile_ListView", strFilterCriteria);
            }

        }
        /// <summary>
        /// Rebuilds the single current record's file through Excel_GZDG_HTSC with true as the last
        /// argument, as quick-create does, then opens it for editing; the action asks for
        /// confirmation first.
        /// </summary>
        private void ZPPUBAUDGZDG_FJ_PLSC_simple_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ZPPUBAUDGZDG curZPPUBAUDGZDG = (ZPPUBAUDGZDG)ZPUtilsCore.CurrentObj(View);
            if (ZPUtilsCore.ZPTestObjNull(curZPPUBAUDGZDG))
            {
                return;
            }
            ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Excel_GZDG_HTSC", null, curZPPUBAUDGZDG, curZPPUBAUDGZDG.Name, true);
            ZPUtilsDGFile.Doc_Edit(curZPPUBAUDGZDG, EnumDocProMode.审核, EnumXAFWin.BS);
        }

        /// <summary>
        /// Needs at least one selected record and passes the selection, 终稿 and e.ShowViewParameters
        /// to ZPPUBAUDGZDG_QZD_Pro.
        /// </summary>
        private void ZPPUBAUDGZDG_PLSCVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            IList objectsToProcess = ZPUtilsCore.SelectedObj(View);
            if (objectsToProcess.Count == 0)
            {
                ZPUtilsCore.ShowSuccMsg("先选择工作底稿！");
                return;
            }
            ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro(EnumDGSX.终稿, objectsToProcess, e.ShowViewParameters);
        }

        /// <summary>
        /// Disposing components also disposes the six actions created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the six actions and their items. Each Data string is the key the Execute
        /// handlers branch on, and each caption is the key OnActivated searches for, so changes
        /// here must be matched in those methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ZPPUBAUDGZDG_FJ_PLSC_simple = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL5 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL6 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL7 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL4 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL11 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL14 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL13 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL12 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL31 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL21 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL22 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL33 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL47 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemTJ0 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemTJ1 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemTJ3 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemTJ4 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemFJ0 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemFJ1 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLWTHZ = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLWTZJ = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLWTQD = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL86 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL51 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLFDG = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLJLDG = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLDGCG = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPLDisDGCG = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL66 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem itemPL77 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction = new DevExpress.ExpressApp.Actions.SingleChoiceAction(this.components);
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction = new DevExpress.ExpressApp.Actions.SingleChoiceAction(this.components);
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction = new DevExpress.ExpressApp.Actions.SingleChoiceAction(this.components);
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction = new DevExpress.ExpressApp.Actions.SingleChoiceAction(this.components);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.ShowItemsOnClick = true;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.ShowItemsOnClick = true;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.ShowItemsOnClick = true;
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.ShowItemsOnClick = true;
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // ZPPUBAUDGZDG_PLSCVC_singleChoiceAction
            // 
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Caption = "批量";
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Category = "ZPTool3";
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.ConfirmationMessage = null;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Id = "ZPPUBAUDGZDG_PLSCVC_singleChoiceAction";
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.ImageName = "连接4";
            itemPL86.Caption = "首先：选择多重核算填入底稿方式";
            itemPL86.Data = "86";
            itemPL5.Caption = "1、生成(不分工)底稿清单";
            itemPL5.Data = "5";
            itemPL5.ImageName = null;
            itemPL5.Shortcut = null;
            itemPL5.ToolTip = null;
            itemPL6.Caption = "　 或读取项目分工底稿清单";
            itemPL6.Data = "6";
            itemPL6.ImageName = null;
            itemPL6.Shortcut = null;
            itemPL6.ToolTip = null;
            itemPL7.Caption = "　 我分工的程序及底稿";
            itemPL7.Data = "7";
            itemPL4.Caption = "　 生成底稿对应审计程序(工具)";
            itemPL4.Data = "4";
            itemPL4.ImageName = null;
            itemPL4.Shortcut = null;
            itemPL4.ToolTip = null;
            itemPL11.Caption = "2、批量生成底稿(后台重新取数)";
            itemPL11.Data = "1.1";
            itemPL11.ImageName = null;
            itemPL11.Shortcut = null;
            itemPL11.ToolTip = null;
            itemPL51.Caption = "2.1、批量读取底稿包含数据(指标、稽核等数据)";
            itemPL51.Data = "5.1";
            itemPL31.Caption = "3.1、测试底稿是否有数(工具)";
            itemPL31.Data = "3.1";
            itemPL31.ImageName = null;
            itemPL31.Shortcut = null;
            itemPL31.ToolTip = null;
            itemPL21.BeginGroup = true;
            itemPL21.Caption = "3.2、放入回收站";
            itemPL21.Data = "2.1";
            itemPL21.ImageName = null;
            itemPL21.Shortcut = null;
            itemPL21.ToolTip = null;
            itemPL22.Caption = "3.3、回收站管理";
            itemPL22.Data = "2.2";
            itemPL22.ImageName = null;
            itemPL22.Shortcut = null;
            itemPL22.ToolTip = null;
            itemPL14.Caption = "4.1、批量签名";
            itemPL14.Data = "1.4";
            itemPL14.ImageName = null;
            itemPL14.Shortcut = null;
            itemPL14.ToolTip = null;
            itemPL13.BeginGroup = true;
            itemPL13.Caption = "4.2、批量更改编制人/账套名称信息";
            itemPL13.Data = "1.3";
            itemPL13.ImageName = null;
            itemPL13.Shortcut = null;
            itemPL13.ToolTip = null;
            itemPL12.BeginGroup = true;
            itemPL12.Caption = "4.3、批量获取别名数据及生成Excel工作表清单(工具)";
            itemPL12.Data = "1.2";
            itemPL12.ImageName = null;
            itemPL12.Shortcut = null;
            itemPL12.ToolTip = null;
            itemPL33.Caption = "4.4、审计取证单";
            itemPL33.Data = "3.3";
            itemPL33.ImageName = null;
            itemPL33.Shortcut = null;
            itemPL33.ToolTip = null;
            itemPL47.Caption = "5、显示结论性_证据性底稿关联关系";
            itemPL47.Data = "4.7";
            itemPL66.Caption = "6、读取外部预算文件";
            itemPL66.Data = "66";
            itemPL77.Caption = "7、NC 扣罚明细";
            itemPL77.Data = "77";
            itemPLWTQD.Caption = "6、审计发现问题汇总";
            itemPLWTQD.Data = "WTQD";
            itemPLWTZJ.Caption = "7、问题整改跟踪管理";
            itemPLWTZJ.Data = "WTZJ";
            itemPLWTHZ.Caption = "8、底稿问题汇总文本(审计报告填写用)";
            itemPLWTHZ.Data = "WTHZ";
            itemPLFDG.Caption = "9、查看取证单、审计小结、报告清单";
            itemPLFDG.Data = "FDG";
            itemPLJLDG.Caption = "10、查看结论性工作底稿";
            itemPLJLDG.Data = "JLDG";
            itemPLDisDGCG.Caption = "11、底稿问题汇总文本(审计报告初稿填写用)";
            itemPLDisDGCG.Data = "DisDGCG";
            itemPLDGCG.Caption = "12、生成审计报告初稿(交换意见稿)";
            itemPLDGCG.Data = "DGCG";
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL86);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL5);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL6);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL7);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL4);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL11);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL51);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL31);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL21);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL22);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL14);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL13);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL12);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL33);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL47);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL66);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPL77);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLWTQD);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLWTZJ);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLWTHZ);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLFDG);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLJLDG);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLDisDGCG);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Items.Add(itemPLDGCG);
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.ItemType = DevExpress.ExpressApp.Actions.SingleChoiceActionItemType.ItemIsOperation;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Shortcut = null;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Tag = null;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.TargetViewId = null;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.ToolTip = "所有批量操作，请先选择需要处理的底稿";
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction.Execute += new DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventHandler(this.ZPPUBAUDGZDG_PLSCVC_singleChoiceAction_Execute);
            // 
            // ZPPUBAUDGZDG_KJDGVC_singleChoiceAction
            // 
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Caption = "快捷";
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Category = "ZPTool3";
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.ConfirmationMessage = null;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Id = "ZPPUBAUDGZDG_KJDGVC_singleChoiceAction";
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.ImageName = "导E";
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.ItemType = DevExpress.ExpressApp.Actions.SingleChoiceActionItemType.ItemIsOperation;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Shortcut = null;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Tag = null;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.TargetViewId = null;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.ToolTip = "快捷生成底稿";
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction.Execute += new DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventHandler(this.ZPPUBAUDGZDG_KJDGVC_singleChoiceAction_Execute);
            // 
            // ZPPUBAUDGZDG_TJ_singleChoiceAction
            // 
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Caption = "提交";
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Category = "ZPTool4";
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.ConfirmationMessage = "确定执行此操作吗？";
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Id = "ZPPUBAUDGZDG_TJ_singleChoiceAction";
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.ImageName = "复核1";
            itemTJ0.Caption = "1.1、底稿提交";
            itemTJ0.Data = "0";
            itemTJ0.ImageName = null;
            itemTJ0.Shortcut = null;
            itemTJ0.ToolTip = null;
            itemTJ1.Caption = "1.2、取消底稿提交";
            itemTJ1.Data = "1";
            itemTJ1.ImageName = null;
            itemTJ1.Shortcut = null;
            itemTJ1.ToolTip = null;
            itemTJ3.Caption = "底稿入:资料库模块企业风险案例库";
            itemTJ3.Data = "3";
            itemTJ3.ImageName = null;
            itemTJ3.Shortcut = null;
            itemTJ3.ToolTip = null;
            itemTJ4.Caption = "查看：企业风险案例库";
            itemTJ4.Data = "4";
            itemTJ4.ImageName = null;
            itemTJ4.Shortcut = null;
            itemTJ4.ToolTip = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Items.Add(itemTJ0);
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Items.Add(itemTJ1);
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Items.Add(itemTJ3);
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Items.Add(itemTJ4);
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.ItemType = DevExpress.ExpressApp.Actions.SingleChoiceActionItemType.ItemIsOperation;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Shortcut = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Tag = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.TargetViewId = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.ToolTip = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_TJ_singleChoiceAction.Execute += new DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventHandler(this.ZPPUBAUDGZDG_TJ_singleChoiceAction_Execute);
            // 
            // ZPPUBAUDGZDG_FJ_singleChoiceAction
            // 
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.Caption = "附件";
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.Category = "ZPTool5";
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.Id = "ZPPUBAUDGZDG_FJ_singleChoiceAction";
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.ImageName = "文件2";
            itemFJ0.Caption = "1.1、底稿附件";
            itemFJ0.Data = "0";
            itemFJ0.ImageName = null;
            itemFJ0.Shortcut = null;
            itemFJ0.ToolTip = null;
            itemFJ1.Caption = "1.2、附件与底稿关系表";
            itemFJ1.Data = "1";
            itemFJ1.ImageName = null;
            itemFJ1.Shortcut = null;
            itemFJ1.ToolTip = null;
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.Items.Add(itemFJ0);
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.Items.Add(itemFJ1);
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.ItemType = DevExpress.ExpressApp.Actions.SingleChoiceActionItemType.ItemIsOperation;
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDG_FJ_singleChoiceAction.Execute += new DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventHandler(this.ZPPUBAUDGZDG_FJ_singleChoiceAction_Execute);
            // 
            // ZPPUBAUDGZDG_FJ_PLSC_simple
            // 
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.Caption = "重取数";
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.Category = "ZPTool2";
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.Id = "ZPPUBAUDGZDG_FJ_PLSC_simple";
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.ImageName = "报告8";
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireSingleObject;
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.ToolTip = "重新读取底稿问题描述/结论性数据,生成到结论性底稿中";
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.ConfirmationMessage = "请注意:此操作将覆盖已经在Word/Excel中已经手工录入的数据,你确定执行此操作吗？";
            this.ZPPUBAUDGZDG_FJ_PLSC_simple.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_FJ_PLSC_simple_Execute);
            // 
            // ZPPUBAUDGZDG_PLSCVC_SimpleAction
            // 
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.Caption = "生成结论性底稿";
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.Category = "ZPTool6";
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.Id = " ZPPUBAUDGZDG_PLSCVC_SimpleAction";
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.ImageName = "重新6";
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDG_PLSCVC_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_PLSCVC_SimpleAction_Execute);
            // 
            // ZPPUBAUDGZDG_PLSCVC
            // 
            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
        }
    }
}
