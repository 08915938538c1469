using System;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Templates;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Helpers that open views and stamp review data.
    /// </summary>
    public class ZPUtilsXaf
    {
        /// <summary>
        /// Shows a list of the type in the given list view, narrowed by the criteria.
        /// </summary>
        public static void ShowListObject(IObjectSpace os, Type type, string viewId, string criteria = "", bool modal = false, bool isRoot = true)
        {
            XafApplication app = ZpmainRemoteClient.ZPApplication;
            if (os == null)
            {
                os = app.CreateObjectSpace();
            }
            ListView lv = app.CreateListView(viewId, new CollectionSource(os, type), isRoot);
            if (!string.IsNullOrEmpty(criteria))
            {
                ListView_Set_NoCriteria(lv, criteria);
            }
            ShowViewParameters svp = new ShowViewParameters();
            svp.CreatedView = lv;
            svp.TargetWindow = modal ? TargetWindow.NewModalWindow : TargetWindow.NewWindow;
            app.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
        }

        /// <summary>
        /// Shows the object in the given detail view, on its own copy when no space is given.
        /// </summary>
        public static void ShowObject(IObjectSpace os, object obj, string viewId, EnumXAFWin win)
        {
            if (os == null)
            {
                os = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            }
            obj = os.GetObject(obj);
            Show(ZpmainRemoteClient.ZPApplication.CreateDetailView(os, viewId, true, obj), win, ViewEditMode.Edit);
        }

        /// <summary>
        /// Shows a detail view in the window asked: a modal dialog, else a window of its own.
        /// </summary>
        internal static void Show(DetailView dv, EnumXAFWin win, ViewEditMode mode)
        {
            dv.ViewEditMode = mode;
            ShowViewParameters svp = new ShowViewParameters();
            svp.CreatedView = dv;
            svp.TargetWindow = TargetWindow.NewWindow;
            if (win == EnumXAFWin.模态对话框)
            {
                ZPPopupDVView(svp);
            }
            ZpmainRemoteClient.ZPApplication.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
        }

        public static void ZPPopupDVView(ShowViewParameters svp)
        {
            svp.TargetWindow = TargetWindow.NewModalWindow;
            svp.Context = TemplateContext.PopupWindow;
        }

        /// <summary>
        /// The view id for the industry in use; this edition has one set of views.
        /// </summary>
        public static string GetHYViewName(string viewId)
        {
            return viewId;
        }

        /// <summary>
        /// Fixes the list's criteria, which the user's own filters do not replace.
        /// </summary>
        public static void ListView_Set_NoCriteria(ListView lv, string criteria)
        {
            lv.CollectionSource.Criteria["NoCriteria"] = CriteriaOperator.Parse(criteria);
        }

        /// <summary>
        /// Stamps the reviewer and date at the user's review level and sets the state; a
        /// rejection stamps the returning reviewer instead.
        /// </summary>
        public static void ZPPUBBZDJSHBase_Pro(ZPPUBBZDJSHBase obj, ZPPUBMyUser user, EnumXAFSHQX level, EnumAUDDGZT state)
        {
            DateTime now = DateTime.Now;
            if (state == EnumAUDDGZT._复核驳回12)
            {
                obj.AuditTuihuiUser1 = user;
                obj.AuditTuihuiDate1 = now;
            }
            else if (level == EnumXAFSHQX._二级10)
            {
                obj.AuditUser2 = user;
                obj.AuditDate2 = now;
            }
            else if (level == EnumXAFSHQX._三级14)
            {
                obj.AuditUser3 = user;
                obj.AuditDate3 = now;
            }
            else if (level == EnumXAFSHQX._四级18)
            {
                obj.AuditUser4 = user;
                obj.AuditDate4 = now;
            }
            else
            {
                obj.AuditUser1 = user;
                obj.AuditDate1 = now;
            }
            obj.AUDDGZT = state;
        }
    }
}
