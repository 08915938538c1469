using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Common helpers: selection, messages, the current user's rights and the settings object.
    /// </summary>
    public class ZPUtilsCore
    {
        /// <summary>
        /// Tables changed since the open lists last read them; the lists reload these.
        /// </summary>
        public static List<Type> RefreshTables = new List<Type>();

        public static IList SelectedObj(View view)
        {
            return view.SelectedObjects;
        }

        /// <summary>
        /// A copy of the selection, so the caller may change the objects while going over it.
        /// </summary>
        public static IList eSelectedObj(IList selected)
        {
            return new ArrayList(selected);
        }

        public static object CurrentObj(View view)
        {
            return view.CurrentObject;
        }

        public static bool ZPTestObjNull(object obj)
        {
            return obj == null;
        }

        public static SortingCollection SeqIdSorting()
        {
            SortingCollection sc = new SortingCollection();
            sc.Add(new SortProperty("SeqId", DevExpress.Xpo.DB.SortingDirection.Ascending));
            return sc;
        }

        public static void SetRefreshTable(Type type)
        {
            if (!RefreshTables.Contains(type))
            {
                RefreshTables.Add(type);
            }
        }

        public static void ShowSuccMsg()
        {
            ShowSuccMsg("操作成功！");
        }

        public static void ShowSuccMsg(string msg)
        {
            ZpmainRemoteClient.ZPApplication.ShowViewStrategy.ShowMessage(msg);
        }

        public static void ShowErrMsg(string msg)
        {
            ShowSuccMsg(msg);
        }

        public static void ZPShowErrMessage(string msg)
        {
            ShowSuccMsg(msg);
        }

        public static void ZPShowMessage(EnumPromptMessage mode, string title, string msg)
        {
            ShowSuccMsg(title + "\r\n" + msg);
        }

        /// <summary>
        /// Closes the progress message the application shows during long work.
        /// </summary>
        public static void StopDisplayMsg()
        {
            ((ILogOut)ZpmainRemoteClient.ZPApplication).StopDisplayMsg();
        }

        /// <summary>
        /// A query view (id ending in _CX) only shows data, so editing actions stay off there.
        /// </summary>
        public static bool Test_QueryView(View view)
        {
            return view.Id.EndsWith("_CX");
        }

        private static ZPPUBMyUser CurrentUser()
        {
            return ZpmainRemoteClient.ZPApplication.CreateObjectSpace().GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId);
        }

        /// <summary>
        /// The current user's review level.
        /// </summary>
        public static EnumXAFSHQX Get_XM_SHQ_QX(Type type)
        {
            ZPPUBMyUser user = CurrentUser();
            return user == null ? EnumXAFSHQX._无权限 : user.SHQX;
        }

        /// <summary>
        /// The settings object: the stored one, else a new one with the defaults.
        /// </summary>
        public static ZPPUBSignClass Get_ZPPUBSignClass(Session session)
        {
            if (session == null)
            {
                session = ((DevExpress.ExpressApp.Xpo.XPObjectSpace)ZpmainRemoteClient.ZPApplication.CreateObjectSpace()).Session;
            }
            ZPPUBSignClass sc = session.FindObject<ZPPUBSignClass>(null);
            return sc ?? new ZPPUBSignClass(session);
        }

        public static bool IsAdmin()
        {
            ZPPUBMyUser user = CurrentUser();
            return user != null && user.IsAdmin;
        }

        public static string Get_View_Name(Type type, EnumDefaultView view)
        {
            return type.Name + "_" + view.ToString();
        }

        public static string ZPObjToString(object obj)
        {
            return obj == null ? "" : obj.ToString();
        }

        public static string ZPGetObjectKeyStr(Guid key)
        {
            return key.ToString();
        }

        public static string ZPGetEnumXXX(EnumXXX xxx)
        {
            return xxx.ToString();
        }

        public static void SetDialogController(DialogController dc)
        {
            dc.AcceptAction.Caption = "确定";
            dc.CancelAction.Caption = "取消";
        }

        /// <summary>
        /// True in the web (B/S) client, which may not add or delete papers.
        /// </summary>
        public static bool Test_BSDel()
        {
            return ZpmainRemoteClient.XAFVer == EnumXAF.Web;
        }
    }
}
