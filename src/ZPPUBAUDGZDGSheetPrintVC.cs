/*
 * Prints or previews selected ZPPUBAUDGZDGSheet rows in batches, one call per parent work paper.
 * Both actions need a multiple selection. Both route to ZPPUBAUDGZDGSheetPrintVC_Pro, which
 * differs only in the flag it passes on. Only the print action carries a confirmation message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Templates;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    public class ZPPUBAUDGZDGSheetPrintVC : ViewController
    {
        private IContainer components;
        private SimpleAction ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction;
        private SimpleAction ZPPUBAUDGZDGSheetVC_Print_SimpleAction;

        public ZPPUBAUDGZDGSheetPrintVC()
        {
            this.InitializeComponent();
            this.RegisterActions(components);
            TargetObjectType = typeof(ZPPUBAUDGZDGSheet);
        }
        protected override void OnActivated()
        {
            base.OnActivated();
            bool tmb = (!ZPUtilsCore.Test_QueryView(View));
            ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Active.SetItemValue("ZPEnaled", tmb);
            ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Active.SetItemValue("ZPEnaled", tmb);
        }

        #region 批量打印
        /// <summary>
        /// printbz is true for printing and false for preview. It is negated before being passed
        /// on, so preview sends true.
        /// </summary>
        private void ZPPUBAUDGZDGSheetPrintVC_Pro(bool printbz)
        {
            ArrayList selectedSheets = new ArrayList(ZPUtilsCore.SelectedObj(View));

            List<ZPPUBAUDGZDG> xRefList = new List<ZPPUBAUDGZDG>();
            // Collects the distinct parent papers in first-seen order. Parents are matched with
            // IndexOf.
            foreach (ZPPUBAUDGZDGSheet tmpZPPUBAUDGZDGSheet in selectedSheets)
            {
                if (xRefList.IndexOf(tmpZPPUBAUDGZDGSheet.ZPPUBAUDGZDG) < 0)
                {
                    xRefList.Add(tmpZPPUBAUDGZDGSheet.ZPPUBAUDGZDG);
                }

            }
            // Example: a selection of sheets A1 and A2 of paper X and B1 of paper Y gives two
            // calls, X with [A1, A2] and then Y with [B1]. Sheets whose name appears twice under
            // one parent are passed twice.
            foreach (ZPPUBAUDGZDG curZPPUBAUDGZDG in xRefList)
            {
                List<string> sheetList = new List<string>();
                foreach (ZPPUBAUDGZDGSheet tmsheet in selectedSheets)
                {
                    if (tmsheet.ZPPUBAUDGZDG == curZPPUBAUDGZDG) { sheetList.Add(tmsheet.SheetName); }
                }
                ZPUtilsBook.DGSheet_Excel_PL_Print(curZPPUBAUDGZDG, sheetList, !printbz);
            }
            // StopDisplayMsg runs once, after every parent paper is handled.
            ZPUtilsCore.StopDisplayMsg();
        }
        #endregion

        private void ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction_Execute(object sender, DevExpress.ExpressApp.Actions.SimpleActionExecuteEventArgs e)
        {
            ZPPUBAUDGZDGSheetPrintVC_Pro(false);
        }

        private void ZPPUBAUDGZDGSheetVC_Print_SimpleAction_Execute(object sender, DevExpress.ExpressApp.Actions.SimpleActionExecuteEventArgs e)
        {
            ZPPUBAUDGZDGSheetPrintVC_Pro(true);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);

            // 
            // ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction
            // 
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Caption = "批量打印预览";
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Category = "ZPTool4";
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Id = "ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction";
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.ImageName = "Action_Printing_Preview";
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.PaintStyle = ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Shortcut = null;
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Tag = null;
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.TargetViewId = null;
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.ToolTip = "与打印选择无关，只要选择就强制打印预览";
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.TypeOfView = typeof(DevExpress.ExpressApp.View);
            this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction_Execute);
            // 
            // ZPPUBAUDGZDGSheetVC_Print_SimpleAction
            // 
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Caption = "批量打印";
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Category = "ZPTool3";
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.ConfirmationMessage = "请确认连接好打印机，开始批量打印吗？";
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Id = "ZPPUBAUDGZDGSheetVC_Print_SimpleAction";
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.ImageName = "Action_Printing_Print";
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.PaintStyle = ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Shortcut = null;
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Tag = null;
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.TargetViewId = null;
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.ToolTip = "与打印选择无关，只要选择就强制打印";
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.TypeOfView = typeof(DevExpress.ExpressApp.View);
            this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDGSheetVC_Print_SimpleAction_Execute);
            this.TargetViewType = ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);

        }
    }
}
