/*
 * Adds a restore action to the list view ZPPUBAUDGZDG_ListView_AUDDGZT that puts the selected
 * working papers back into their starting state after the user confirms. Only papers the current
 * user created are changed, and all others are passed over. The view's object space is then
 * committed and refreshed so the list shows the new states.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.SystemModule;
using System;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    public class ZPPUBAUD_AUDDGZT_LVVC : DevExpress.ExpressApp.ViewController
    {
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUD_AUDDGZT_LVVC_SimpleAction;

        public ZPPUBAUD_AUDDGZT_LVVC()
        {
            //还原
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.Caption = "还原";
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.Category = "ZPTool2";
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.Id = "ZPPUBAUD_AUDDGZT_LVVC_SimpleAction";
            // XAF asks with this message before Execute runs; declining leaves every paper as it
            // was.
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.ConfirmationMessage = "你确定从回收站还原吗？";
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.ImageName = "重新6";
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction_Execute);
            this.RegisterActions(this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction);

            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.TargetViewId = "ZPPUBAUDGZDG_ListView_AUDDGZT";
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // The action is hidden whenever ZPUtilsCore.Test_QueryView is true for the view, and
            // this is set again on every activation.
            this.ZPPUBAUD_AUDDGZT_LVVC_SimpleAction.Active.SetItemValue("ZPEnaled", !ZPUtilsCore.Test_QueryView(this.View));
        }

        private void ZPPUBAUD_AUDDGZT_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // Iterates e.SelectedObjects through eSelectedObj. The foreach cast needs every item
            // to be a ZPPUBAUDGZDG, and each item must have a CreateUser, because its Oid is read
            // directly.
            foreach (ZPPUBAUDGZDG obj in ZPUtilsCore.eSelectedObj(e.SelectedObjects))
            {
                // Only papers created by the current user are reset; other selected papers are
                // skipped without any message. The state goes back to 未送签, and the return,
                // submit and four review levels are cleared. Convert.ToDateTime(null) yields
                // DateTime.MinValue, not null.
                if (obj.CreateUser.Oid.ToString() == SecuritySystem.CurrentUserId.ToString())
                {
                    obj.AUDDGZT = EnumAUDDGZT.未送签;
                    obj.AuditTuihuiUser1 = null;
                    obj.AuditTuihuiDate1 = Convert.ToDateTime(null);
                    obj.DGTJDate = Convert.ToDateTime(null);

                    // Each of the four review levels is cleared as a user and date pair, so no
                    // level keeps a date without a user.
                    obj.AuditUser1 = null;
                    obj.AuditDate1 = Convert.ToDateTime(null);
                    obj.AuditUser2 = null;
                    obj.AuditDate2 = Convert.ToDateTime(null);
                    obj.AuditUser3 = null;
                    obj.AuditDate3 = Convert.ToDateTime(null);
                    obj.AuditUser4 = null;
                    obj.AuditDate4 = Convert.ToDateTime(null);
                }
            }
            // The commit runs even when no paper matched, and the Refresh afterwards reloads the
            // list so the rows show their new AUDDGZT.
            this.View.ObjectSpace.CommitChanges();
            this.View.ObjectSpace.Refresh();
        }
    }
}
