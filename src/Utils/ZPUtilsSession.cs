using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Queries on sessions and on the objects of views.
    /// </summary>
    public class ZPUtilsSession
    {
        /// <summary>
        /// Whether a stored object of the type fits the criteria.
        /// </summary>
        public static bool Count_Exist(Session session, Type type, string criteria)
        {
            return ZPUtilsaudZT.ZPSession(session).FindObject(type, CriteriaOperator.Parse(criteria)) != null;
        }

        public static IList GetViewXPCollection(View view)
        {
            return ((ListView)view).CollectionSource.List;
        }

        /// <summary>
        /// Builds "member In (?, ...)" with the keys of the selected objects, or of all of the
        /// list, as parameters; false when there are none.
        /// </summary>
        public static bool GetViewOidCriteria(View view, string oidMember, ref CriteriaOperator cr, bool onlySelected)
        {
            IList objs = onlySelected ? view.SelectedObjects : GetViewXPCollection(view);
            if (objs.Count == 0)
            {
                ZPUtilsCore.ShowSuccMsg("请先选择对象");
                return false;
            }
            List<object> keys = new List<object>();
            List<string> marks = new List<string>();
            foreach (ZPLiteBase obj in objs)
            {
                keys.Add(obj.Oid);
                marks.Add("?");
            }
            cr = CriteriaOperator.Parse(oidMember + " In (" + string.Join(",", marks.ToArray()) + ")", keys.ToArray());
            return true;
        }
    }
}
