/*
 * Adds rows to a nested list of ZPPUBAUDGZDG_SJCG, one for each (ZPPUBSJCGZBMB, ZPPUBSJCGZBMBItem)
 * pair that the user picks through a modal lookup popup. The action handler first checks the
 * parent detail view's current object, then opens the popup over its own new object space. A
 * double-click in the popup and its Accept button both end in ProcessSelectedObjects. That method
 * skips pairs the nested list already holds, creates the missing rows, and commits them at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Templates;

namespace pellavel.Module.pub
{
    public class ISupportSelectZPPUBSJCGZBMBVC : NestedListViewControllerBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBSJCGZBMBVC_simple;

        public ISupportSelectZPPUBSJCGZBMBVC()
        {
            this.InitializeComponent();
            this.RegisterActions(components);
            TargetViewType = ViewType.ListView;
            TargetObjectType = typeof(ZPPUBAUDGZDG_SJCG);
        }
        protected override void OnActivated()
        {
            base.OnActivated();
            // The action is switched off in query views. The "ZPEnaled" key lets other code toggle
            // its own Active entries without clearing this one.
            ZPPUBSJCGZBMBVC_simple.Active.SetItemValue("ZPEnaled", !ZPUtilsCore.Test_QueryView(this.View));
        }

        #region 选择后对象的处理
        /// <summary>
        /// Each selected ZPPUBSJCGZBMB expands into all of its items, so one selected object can
        /// add many rows. A pair is identified by the two Oid strings joined together, with no
        /// separator.
        /// </summary>
        private void ProcessSelectedObjects(IList selectedObjects)
        {
            List<string> xRefList = new List<string>();
            string objOids = string.Empty;
            ListView nestedListView = (ListView)View;
            // Existing rows missing either reference are ignored here, so they never block a new
            // pair.
            foreach (ZPPUBAUDGZDG_SJCG obj1 in ZPUtilsSession.GetViewXPCollection(View))
            {
                if ((obj1.ZPPUBSJCGZBMB != null) && (obj1.ZPPUBSJCGZBMBItem != null))
                {
                    objOids = obj1.ZPPUBSJCGZBMB.Oid.ToString() + obj1.ZPPUBSJCGZBMBItem.Oid.ToString();
                    if (xRefList.IndexOf(objOids) < 0) xRefList.Add(objOids);
                }

            }
            foreach (ZPPUBSJCGZBMB obj in selectedObjects)
            {
                // The selected objects belong to the popup's separate object space. Each one is
                // reloaded by key into the nested view's space before new rows reference it.
                ZPPUBSJCGZBMB objNew = nestedListView.CollectionSource.ObjectSpace.GetObjectByKey<ZPPUBSJCGZBMB>(obj.Oid);
                foreach (ZPPUBSJCGZBMBItem objItem in objNew.ZPPUBSJCGZBMBItems)
                {
                    objOids = obj.Oid.ToString() + objItem.Oid.ToString();
                    if (xRefList.IndexOf(objOids) < 0)
                    {
                        var itemnew = nestedListView.ObjectSpace.CreateObject<ZPPUBAUDGZDG_SJCG>();
                        itemnew.ZPPUBSJCGZBMB = objNew;
                        itemnew.ZPPUBSJCGZBMBItem = objItem;
                    }
                }
            }
            // The new rows are committed straight away rather than left for the parent view's
            // save. The refresh then reloads the nested view's data.
            nestedListView.ObjectSpace.CommitChanges();
            nestedListView.ObjectSpace.Refresh();
        }
        #endregion

        /// <summary>
        /// A double-click in the popup list follows the same path as Accept.
        /// </summary>
        private void listView_ProcessSelectedItem(object sender, EventArgs e)
        {
            ProcessSelectedObjects(ZPUtilsCore.eSelectedObj(((ListView)sender).SelectedObjects));
        }

        private void AcceptAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ProcessSelectedObjects(ZPUtilsCore.eSelectedObj(e.SelectedObjects));
        }

        private void ZPPUBSJCGZBMBVC_simple_Execute(object sender, DevExpress.ExpressApp.Actions.SimpleActionExecuteEventArgs e)
        {
            // Nothing opens when the check on the parent object, cast to ZPPUBAUDGZDG, returns
            // false.
            if (!ZPUtilsQX.ZPLiteBase_Test_Obj_EnableDel((ZPPUBAUDGZDG)CurParentDetailView.CurrentObject)) return;
            // A fresh object space keeps the popup's loaded objects apart from the nested view's
            // unsaved state.
            CollectionSourceBase collectionSource = new CollectionSource(Application.CreateObjectSpace(), typeof(ZPPUBSJCGZBMB));
            DevExpress.ExpressApp.ListView listView = Application.CreateListView("ZPPUBSJCGZBMB_LookupListView", collectionSource, true);
            listView.ProcessSelectedItem += new EventHandler(listView_ProcessSelectedItem);
            ShowViewParameters svp = new ShowViewParameters();
            svp.CreatedView = listView;
            svp.Context = TemplateContext.PopupWindow;
            svp.TargetWindow = TargetWindow.NewModalWindow;
            DialogController dc = new DialogController();
            ZPUtilsCore.SetDialogController(dc);
            dc.AcceptAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(AcceptAction_Execute);
            svp.Controllers.Add(dc);
            Application.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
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
            this.ZPPUBSJCGZBMBVC_simple = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // SelectZPPUBSJCGZBMBVC_simple
            // 
            this.ZPPUBSJCGZBMBVC_simple.Caption = "选择审计指标";
            this.ZPPUBSJCGZBMBVC_simple.Category = "ZPTool2";
            this.ZPPUBSJCGZBMBVC_simple.Id = "SelectZPPUBSJCGZBMBVC_simple";
            this.ZPPUBSJCGZBMBVC_simple.ImageName = "客户";
            this.ZPPUBSJCGZBMBVC_simple.PaintStyle = ActionItemPaintStyle.CaptionAndImage;
            this.ZPPUBSJCGZBMBVC_simple.Tag = null;
            this.ZPPUBSJCGZBMBVC_simple.TargetViewNesting = DevExpress.ExpressApp.Nesting.Nested;
            this.ZPPUBSJCGZBMBVC_simple.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.ZPPUBSJCGZBMBVC_simple.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.ZPPUBSJCGZBMBVC_simple.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBSJCGZBMBVC_simple_Execute);
        }
    }
}
