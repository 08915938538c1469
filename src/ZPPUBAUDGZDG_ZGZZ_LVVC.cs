/*
 * Adds a summary action to the list view ZPPUBAUDGZDG_ListView_ZGZZ. The action asks the external
 * routine Get_GZDG_QD for the issues of all flagged working papers in the current ZPPUBDBCWCX and
 * account book, and shows the returned text in an info box. It ignores which rows are selected;
 * its scope comes only from GVar.SVar.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using System.ComponentModel;

namespace pellavel.Module.pub
{
    public class ZPPUBAUDGZDG_ZGZZ_LVVC : DevExpress.ExpressApp.ViewController
    {
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction;

        public ZPPUBAUDGZDG_ZGZZ_LVVC()
        {
            //底稿问题汇总
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.Caption = "底稿问题汇总";
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.ToolTip = "底稿问题汇总(审计报告用)";
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.Category = "ZPTool2";
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.Id = "ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction";
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.ImageName = "重新6";
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction_Execute);
            base.RegisterActions(this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction);

            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.TargetViewId = "ZPPUBAUDGZDG_ListView_ZGZZ";
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // The "ZPEnaled" active item hides the action whenever ZPUtilsCore.Test_QueryView
            // reports true for this view and shows it otherwise; it is set again on each
            // activation.
            this.ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction.Active.SetItemValue("ZPEnaled", !ZPUtilsCore.Test_QueryView(this.View));
        }

        private void ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            string strF;
            // The filter is built as text: with oids A and B it reads " ISRUBG=1 &&
            // ZPPUBDBCWCX='A' && ZPAUDAccountBookOid='B'", so only ISRUBG=1 papers are included.
            strF = string.Format(" ISRUBG=1 &&  ZPPUBDBCWCX='{0}'", GVar.SVar.CurrentZPPUBDBCWCXOid);
            strF += string.Format(" && ZPAUDAccountBookOid='{0}'",GVar.SVar.CurrentZPAUDAccountBookOid);
            object objV = null;
            // The result comes back through objV by reference and is turned into text by
            // ZPObjToString before it is displayed.
            ZPUtilsFun.ZP_GetObject(DevExpress.ExpressApp.Utils.EnumDll.DLL_ZPPubHR_ZPAud, "Get_GZDG_QD", strF, false, ref objV);
            string msgINFO = ZPUtilsCore.ZPObjToString(objV);
            ZPUtilsCore.ZPShowMessage(DevExpress.ExpressApp.Utils.EnumPromptMessage.Info, "底稿问题汇总(审计报告用)", msgINFO);
        }
    }
}
