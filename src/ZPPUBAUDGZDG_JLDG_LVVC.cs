/*
 * Adds two toolbar actions to the list view with id ZPPUBAUDGZDG_ListView_Grid_JLDG, for working
 * papers (ZPPUBAUDGZDG). Both actions read the current selection through ZPUtilsCore.SelectedObj
 * and stop with a prompt when it is empty. The summary action passes the selection, with
 * EnumDGSX.JL, to ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro, which is the same routine the QZD controller
 * calls with JLxg. The confirm action flips the ISRUBG flag of each selected paper and commits
 * through the view's object space.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using System.ComponentModel;

namespace pellavel.Module.pub
{
    public class ZPPUBAUDGZDG_JLDG_LVVC : DevExpress.ExpressApp.ViewController
    {
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction;
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction;

        public ZPPUBAUDGZDG_JLDG_LVVC()
        {
            //生成审计小结
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.Caption = "生成审计小结";
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.Category = "ZPTool6";
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.Id = "ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction";
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.ImageName = "重新6";
            // RequireMultipleObjects lets XAF enable the action once one or more rows are
            // selected, and the Execute handler still checks for an empty list.
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction_Execute);
            base.RegisterActions(this.ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction);

            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.Caption = "问题确认";
            // XAF shows this confirmation before Execute runs, so a cancelled prompt leaves every
            // flag unchanged.
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.ConfirmationMessage = "你确认执行当前操作吗?";
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.Category = "ZPTool5";
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.Id = "ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction";
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.ImageName = "问题9";
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction_Execute);
            base.RegisterActions(this.ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction);

            // TargetViewId narrows the controller to one list view, so neither action appears in
            // any other view.
            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.TargetViewId = "ZPPUBAUDGZDG_ListView_Grid_JLDG";
        }

        protected override void OnActivated()
        {
            base.OnActivated();
        }

        private void ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            System.Collections.IList lst = ZPUtilsCore.SelectedObj(this.View);
            if (lst.Count == 0)
            {
                ZPUtilsCore.ShowSuccMsg("先选择工作底稿！");
                return;
            }
            // e.ShowViewParameters is passed on so the called routine can open a view once the
            // action finishes; what it builds for JL is decided there.
            ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro(DevExpress.ExpressApp.Utils.EnumDGSX.JL, lst, e.ShowViewParameters);
        }

        private void ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            System.Collections.IList lst = ZPUtilsCore.SelectedObj(this.View);
            if (lst.Count == 0)
            {
                ZPUtilsCore.ShowSuccMsg("先选择工作底稿！");
                return;
            }
            // The foreach cast needs every selected item to be a ZPPUBAUDGZDG; any other type
            // throws InvalidCastException before later items are touched.
            foreach (ZPPUBAUDGZDG obj in lst)
            {
                // Each paper is toggled from its own value rather than set to a common one, so a
                // selection of one Yes paper and one No paper ends as No and Yes.
                if (obj.ISRUBG == EnumXAFNoYes.Yes)
                {
                    obj.ISRUBG = EnumXAFNoYes.No;
                }
                else
                {
                    obj.ISRUBG = EnumXAFNoYes.Yes;
                }
            }
            // A single commit after the loop saves all the toggles together.
            this.View.ObjectSpace.CommitChanges();
        }
    }
}
