/*
 * Links work papers (ZPPUBAUDGZDG) to the parent object that a nested list view belongs to. The
 * user picks them in a modal popup. The action handler stores the parent's current object in
 * curZPPUBAUDGZDG, and the selection handler later reads it so the parent is never linked to
 * itself. New link rows are added to the nested collection source but are not committed here, so
 * saving is left to the parent view. Each nested object type must expose a link member named
 * LJZPPUBAUDGZDG, which holds an object reference, or ZPPUBAUDGZDGOid, which holds a raw Oid.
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
    public class ISupportZPPUBAUDGZDGESELVC : NestedListViewControllerBase
    {
        /// <summary>
        /// Set on each action execute and read in ProcessSelectedObjects. It is null until the
        /// action has run once.
        /// </summary>
        private ZPLiteBase curZPPUBAUDGZDG;
        private System.ComponentModel.IContainer components;
        private DevExpress.ExpressApp.Actions.SimpleAction ISupportZPPUBAUDGZDGESELVC_simple;



        public ISupportZPPUBAUDGZDGESELVC()
        {
            this.InitializeComponent();
            this.RegisterActions(components);
            TargetViewType = ViewType.ListView;
            TargetObjectType = typeof(ISupportZPPUBAUDGZDGESEL);
        }
        protected override void OnActivated()
        {
            base.OnActivated();
            // Besides query views, the action is hidden on the two named nested list views.
            ISupportZPPUBAUDGZDGESELVC_simple.Active.SetItemValue("ZPEnaled", (!ZPUtilsCore.Test_QueryView(this.View)) && (View.Id != "ZPPUBAUDGZDG_ZPPUBAUDGZDGFiles_ListView") && (View.Id != "ZPPUBAUDGZDG_ZPPUBAUDGZDGGLs_ListView"));
        }



        #region 选择后对象的处理
        private void ProcessSelectedObjects(IList selectedObjects)
        {
            List<string> xRefList = new List<string>();
            string oidx = string.Empty;
            string propertyName = string.Empty;
            ListView nestedListView = (ListView)View;

            // When a type has both members, the second check wins. For example, a type with
            // LJZPPUBAUDGZDG and ZPPUBAUDGZDGOid links through ZPPUBAUDGZDGOid.
            if (nestedListView.ObjectTypeInfo.FindMember("LJZPPUBAUDGZDG") != null) { propertyName = "LJZPPUBAUDGZDG"; }
            if (nestedListView.ObjectTypeInfo.FindMember("ZPPUBAUDGZDGOid") != null) { propertyName = "ZPPUBAUDGZDGOid"; }
            if (string.IsNullOrEmpty(propertyName))
            {
                ZPUtilsCore.ZPShowErrMessage("当前对象没有与工作底稿关联字段");
                return;
            }
            // Builds the string Oids already linked so that a second pick of the same work paper
            // adds nothing. In Oid mode, rows whose value converts to an empty string are not
            // recorded. In reference mode, rows with a null reference are skipped.
            foreach (ZPLiteBase obj1 in ZPUtilsSession.GetViewXPCollection(View))
            {
                oidx = "";
                if (propertyName == "ZPPUBAUDGZDGOid")
                {
                    oidx = ZPUtilsCore.ZPObjToString(obj1.GetMemberValue(propertyName));
                }
                else
                {
                    ZPPUBAUDGZDG tmpZPPUBAUDGZDG = (ZPPUBAUDGZDG)obj1.GetMemberValue(propertyName);
                    if (tmpZPPUBAUDGZDG == null) { continue; }
                    oidx = tmpZPPUBAUDGZDG.Oid.ToString();
                }
                if ((!string.IsNullOrEmpty(oidx)) && (xRefList.IndexOf(oidx) < 0)) xRefList.Add(oidx);
            }

            foreach (ZPPUBAUDGZDG obj in selectedObjects)
            {
                // Picking the parent work paper itself is ignored.
                if (curZPPUBAUDGZDG.Oid == obj.Oid) continue;
                oidx = obj.Oid.ToString();
                // A new row's Oid is not added to xRefList, so only rows that existed before this
                // call are treated as duplicates.
                if (xRefList.IndexOf(oidx) < 0)
                {
                    ZPLiteBase zPPUBAUDGZDG_ZPPUBAUDGZDGGL = (ZPLiteBase)nestedListView.ObjectSpace.CreateObject(nestedListView.ObjectTypeInfo.Type);
                    if (propertyName == "ZPPUBAUDGZDGOid")
                    {
                        // In Oid mode, no object reference is stored. The Oid is copied, and Name
                        // fills both ZPPUBAUDGZDGName and ReMark.
                        zPPUBAUDGZDG_ZPPUBAUDGZDGGL.SetMemberValue(propertyName, obj.Oid);
                        zPPUBAUDGZDG_ZPPUBAUDGZDGGL.SetMemberValue("ZPPUBAUDGZDGName", obj.Name);
                        zPPUBAUDGZDG_ZPPUBAUDGZDGGL.SetMemberValue("ReMark", obj.Name);
                    }
                    else
                    {
                        // The picked work paper comes from the popup's own object space. It is
                        // reloaded by key into the collection source's space before being
                        // assigned.
                        zPPUBAUDGZDG_ZPPUBAUDGZDGGL.SetMemberValue(propertyName, nestedListView.CollectionSource.ObjectSpace.GetObjectByKey<ZPPUBAUDGZDG>(obj.Oid));
                    }
                    // Adding to the collection source list makes the row show in the nested grid
                    // right away.
                    nestedListView.CollectionSource.List.Add(zPPUBAUDGZDG_ZPPUBAUDGZDGGL);
                }
            }
        }
        #endregion

        private void listView_ProcessSelectedItem(object sender, EventArgs e)
        {
            ProcessSelectedObjects(ZPUtilsCore.eSelectedObj(((ListView)sender).SelectedObjects));
        }

        private void AcceptAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ProcessSelectedObjects(ZPUtilsCore.eSelectedObj(e.SelectedObjects));
        }

        private void ISupportZPPUBAUDGZDGESELVC_simple_Execute(object sender, DevExpress.ExpressApp.Actions.SimpleActionExecuteEventArgs e)
        {
            // The action stops when the permission check on this view and frame fails.
            if (!ZPUtilsQX.ZPLiteBase_Test_Enable_QX(View, Frame)) return;

            CollectionSourceBase collectionSource = new CollectionSource(Application.CreateObjectSpace(), typeof(ZPPUBAUDGZDG));

            string KJXZID = ZPUtilsAudALL.Get_Current_CWCX_Account_TJ();
            curZPPUBAUDGZDG = (ZPLiteBase)CurParentDetailView.CurrentObject;

            DevExpress.ExpressApp.ListView listView = Application.CreateListView(ZPUtilsCore.Get_View_Name(typeof(ZPPUBAUDGZDG), EnumDefaultView.ListView), collectionSource, true);
            // Restricts the popup list with the value from Get_Current_CWCX_Account_TJ.
            ZPUtilsXaf.ListView_Set_NoCriteria(listView, KJXZID);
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
            this.ISupportZPPUBAUDGZDGESELVC_simple = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // ISupportZPPUBAUDGZDGESELVC_simple
            // 
            this.ISupportZPPUBAUDGZDGESELVC_simple.Caption = "链接工作底稿";
            this.ISupportZPPUBAUDGZDGESELVC_simple.Category = "ZPTool4";
            this.ISupportZPPUBAUDGZDGESELVC_simple.Id = "ISupportZPPUBAUDGZDGESELVC_simple";
            this.ISupportZPPUBAUDGZDGESELVC_simple.ImageName = "excel2";
            this.ISupportZPPUBAUDGZDGESELVC_simple.PaintStyle = ActionItemPaintStyle.CaptionAndImage;
            this.ISupportZPPUBAUDGZDGESELVC_simple.Tag = null;
            this.ISupportZPPUBAUDGZDGESELVC_simple.TargetViewNesting = DevExpress.ExpressApp.Nesting.Nested;
            this.ISupportZPPUBAUDGZDGESELVC_simple.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.ISupportZPPUBAUDGZDGESELVC_simple.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.ISupportZPPUBAUDGZDGESELVC_simple.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ISupportZPPUBAUDGZDGESELVC_simple_Execute);
        }
    }
}
