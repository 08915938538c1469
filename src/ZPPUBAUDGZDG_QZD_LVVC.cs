/*
 * Adds one action to the list view ZPPUBAUDGZDG_ListView_QZD that hands the selected working
 * papers to ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro with EnumDGSX.JLxg, after refusing an empty selection
 * with a prompt.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using System.ComponentModel;

namespace pellavel.Module.pub
{
    public class ZPPUBAUDGZDG_QZD_LVVC : DevExpress.ExpressApp.ViewController
    {
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_QZD_LVVC_SimpleAction;

        public ZPPUBAUDGZDG_QZD_LVVC()
        {
            //生成结论性底稿
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.Caption = "生成结论性底稿";
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.Category = "ZPTool6";
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.Id = " ZPPUBAUDGZDG_QZD_LVVC_SimpleAction";
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.ImageName = "重新6";
            // XAF enables the action once at least one row is selected.
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction_Execute);
            this.RegisterActions(this.ZPPUBAUDGZDG_QZD_LVVC_SimpleAction);

            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            // Only the view with this id gets the action, so it never sits beside the JLDG grid's
            // summary action.
            this.TargetViewId = "ZPPUBAUDGZDG_ListView_QZD";
        }

        protected override void OnActivated()
        {
            base.OnActivated();
        }

        private void ZPPUBAUDGZDG_QZD_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            System.Collections.IList lst = ZPUtilsCore.SelectedObj(this.View);
            // This is a second guard: with no selection the routine is not called, and the user is
            // told to pick papers first.
            if (lst.Count == 0)
            {
                ZPUtilsCore.ShowSuccMsg("先选择工作底稿！");
                return;
            }
            // This is the same routine the JLDG controller's summary action calls; only the
            // EnumDGSX value differs (JLxg here, JL there).
            ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro(DevExpress.ExpressApp.Utils.EnumDGSX.JLxg, lst, e.ShowViewParameters);
        }
    }
}
