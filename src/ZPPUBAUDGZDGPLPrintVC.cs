/*
 * Adds a print menu to ZPPUBAUDGZDG list views. The menu is hidden in query views and when
 * ZpmainRemoteClient.XAFVer is Web. The chosen item's Data string selects the branch. "PrintSel"
 * opens a list of the selected papers' sheets. "Print" and "Preview" ask for confirmation, then
 * pass each selected paper to DG_Excel_PL_Print.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;
namespace pellavel.Module.pub
{
    public class ZPPUBAUDGZDGPLPrintVC : ViewController
    {
        private IContainer components;
        private SingleChoiceAction ZPPUBAUDGZDGPLPrintVC_singleChoiceAction;

        public ZPPUBAUDGZDGPLPrintVC()
        {
            this.InitializeComponent();
            this.RegisterActions(components);
            TargetObjectType = typeof(ZPPUBAUDGZDG);
        }
        protected override void OnActivated()
        {
            base.OnActivated();
            ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Active.SetItemValue("ZPEnaled", (!ZPUtilsCore.Test_QueryView(View)) && (ZpmainRemoteClient.XAFVer != EnumXAF.Web));
        }

        private void ZPPUBAUDGZDGPLPrintVC_singleChoiceAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            // An item without Data does nothing.
            object objid = e.SelectedChoiceActionItem.Data;
            if (objid == null) return;
            string objidstr = objid.ToString();

            if (objidstr == "PrintSel")
            {
                DevExpress.Data.Filtering.CriteriaOperator cr = null;
                // Builds a criterion on ZPPUBAUDGZDG.Oid from the view's objects and aborts when
                // that fails. The sheet list opened next is filtered by this criterion, so it
                // shows only those papers' sheets.
                if (!ZPUtilsSession.GetViewOidCriteria(View, "ZPPUBAUDGZDG.Oid", ref cr, true)) return;
                ZPUtilsXaf.ShowListObject(null, typeof(ZPPUBAUDGZDGSheet), "ZPPUBAUDGZDGSheet_ListView_PLDYSel", cr.LegacyToString(), false, true);
            }
            else if (objidstr == "Print")
            {
                if (!ZPUtilsDialogC.ConfirmOK("请确认连接好打印机，开始批量打印吗？")) { return; }
                // Print passes false and Preview passes true as the second argument.
                // StopDisplayMsg runs once, after all papers are handled.
                foreach (ZPPUBAUDGZDG obj in ZPUtilsCore.SelectedObj(View))
                {
                    ZPUtilsBook.DG_Excel_PL_Print(obj, false);
                }
                ZPUtilsCore.StopDisplayMsg();
            }
            else if (objidstr == "Preview")
            {
                if (!ZPUtilsDialogC.ConfirmOK("批量打印预览")) { return; }
                foreach (ZPPUBAUDGZDG obj in ZPUtilsCore.SelectedObj(View))
                {
                    ZPUtilsBook.DG_Excel_PL_Print(obj, true);
                }
                ZPUtilsCore.StopDisplayMsg();
            }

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
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction = new DevExpress.ExpressApp.Actions.SingleChoiceAction(this.components);
            DevExpress.ExpressApp.Actions.ChoiceActionItem choiceActionItem1 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem choiceActionItem2 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();
            DevExpress.ExpressApp.Actions.ChoiceActionItem choiceActionItem3 = new DevExpress.ExpressApp.Actions.ChoiceActionItem();

            // 
            // PrintSingleChoiceAction
            // 
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.ShowItemsOnClick = true;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Caption = "打印";
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Category = "ZPTool5";
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.ConfirmationMessage = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Id = "ZPPUBAUDGZDGPLPrintVC_singleChoiceAction";
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.ImageName = "Action_Printing_Print";

            choiceActionItem1.Caption = "1、工作表批量打印选择(先多选底稿)";
            choiceActionItem1.Data = "PrintSel";
            choiceActionItem1.ImageName = null;
            choiceActionItem1.Shortcut = null;
            choiceActionItem2.BeginGroup = true;
            choiceActionItem2.Caption = "2、批量打印";
            choiceActionItem2.Data = "Print";
            choiceActionItem2.ImageName = "Action_Printing_Print";
            choiceActionItem2.Shortcut = null;
            choiceActionItem3.Caption = "3、批量打印预览";
            choiceActionItem3.Data = "Preview";
            choiceActionItem3.ImageName = "Action_Printing_Preview";
            choiceActionItem3.Shortcut = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Items.Add(choiceActionItem1);
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Items.Add(choiceActionItem2);
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Items.Add(choiceActionItem3);
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.ItemType = DevExpress.ExpressApp.Actions.SingleChoiceActionItemType.ItemIsOperation;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.PaintStyle = ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Shortcut = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Tag = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.TargetViewId = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.ToolTip = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.TypeOfView = null;
            this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction.Execute += new DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventHandler(this.ZPPUBAUDGZDGPLPrintVC_singleChoiceAction_Execute);
            this.TargetViewType = ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
        }
    }
}
