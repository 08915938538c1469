/*
 * Adds a list-view button that passes the selected records to the shared routine
 * ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro. The constructor builds and registers the action and limits the
 * controller to one list view. On click, the handler collects the selection, stops with a message
 * if it is empty, and otherwise calls that routine with the EnumDGSX value and the event's view
 * parameters.
 */
namespace pellavel.Module.pub {
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.ExpressApp;
    using DevExpress.ExpressApp.Actions;
    using DevExpress.ExpressApp.Templates;
    using DevExpress.Xpo;
    using SpreadsheetGear;

    public class ZPPUBAUDGZDG_CXH_LVVC : ViewController {
        private SimpleAction ZPPUBAUDGZDG_CXH_LVVC_SimpleAction;

        public ZPPUBAUDGZDG_CXH_LVVC() {
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction = new SimpleAction(this.Container);
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.Caption = "生成底稿";
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.Category = "ZPTool6";
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.Id = " ZPPUBAUDGZDG_CXH_LVVC_SimpleAction";
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.ImageName = "重新6";
            // XAF keeps the action disabled until the list has a selection.
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.SelectionDependencyType = SelectionDependencyType.RequireMultipleObjects;
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.PaintStyle = ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction.Execute += new SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction_Execute);

            this.RegisterActions(new ActionBase[] { this.ZPPUBAUDGZDG_CXH_LVVC_SimpleAction });
            // XAF activates the controller only when all three filters match, so the button
            // appears only on the ListView with id ZPPUBAUDGZDG_ListView_Grid_CXH.
            this.TargetViewType = ViewType.ListView;
            this.TypeOfView = typeof(ListView);
            this.TargetViewId = "ZPPUBAUDGZDG_ListView_Grid_CXH";
        }

        protected override void OnActivated() {
            base.OnActivated();
        }

        private void ZPPUBAUDGZDG_CXH_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
            IList objectsToProcess = ZPUtilsCore.SelectedObj(View);
            // An empty list ends the click after showing the prompt, so the routine is never
            // called with nothing to process.
            if (objectsToProcess.Count == 0) {
                ZPUtilsCore.ShowSuccMsg("先选择工作底稿！"); return;
            }
            // The handler passes e.ShowViewParameters along, so the routine can set which view XAF
            // shows once the action completes.
            ZPUtilsAud.ZPPUBAUDGZDG_QZD_Pro(EnumDGSX.底稿详细循环表, objectsToProcess, e.ShowViewParameters);
        }
    }

}
