using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using pellavel.Module.pub;
using pellavel.Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pellavel.Module.Tests
{
    /// <summary>
    /// The shared fixture: each test starts the application as the start does (one user, one
    /// project, one account book with a Word template A1 and an Excel template C1 with sheet C1-1)
    /// and reaches the module as the ERP does.
    /// </summary>
    public abstract class Fixture
    {
        protected readonly ZPAudApplication App = Program.Setup();

        protected zperpaudDGModule Module
        {
            get { return App.Modules.OfType<zperpaudDGModule>().First(); }
        }

        protected List<string> Messages
        {
            get { return App.ShowViewStrategy.Messages; }
        }

        protected Window LastWindow
        {
            get { return (Window)App.ShowViewStrategy.Windows.Last(); }
        }

        protected T Find<T>(string criteria, params object[] parameters)
        {
            return App.CreateObjectSpace().FindObject<T>(CriteriaOperator.Parse(criteria, parameters));
        }

        protected List<T> All<T>(string criteria = null)
        {
            return App.CreateObjectSpace().GetObjects<T>(CriteriaOperator.Parse(criteria)).ToList();
        }

        protected ZPPUBGZDGTPLItem Template(string code)
        {
            return Find<ZPPUBGZDGTPLItem>("Code=?", code);
        }

        /// <summary>
        /// The module's eight-parameter call, as other modules make it; returns result1 and
        /// result2.
        /// </summary>
        protected object[] CallM(string funID, object p1, object p2, object p3, object p4, object p5, object p6, object p7, object p8 = null)
        {
            object r1 = null, r2 = null, r3 = null, r4 = null, r5 = null, r6 = null, r7 = null, r8 = null;
            Assert.True(Module.ZP_GetObjectM(funID, p1, p2, p3, p4, p5, p6, p7, p8, ref r1, ref r2, ref r3, ref r4, ref r5, ref r6, ref r7, ref r8));
            return new[] { r1, r2 };
        }

        /// <summary>
        /// Makes the paper of a template for the current period without opening it (MakeGZDGOid).
        /// </summary>
        protected ZPPUBAUDGZDG MakePaper(string templateCode)
        {
            return (ZPPUBAUDGZDG)CallM("MakeGZDGOid", Template(templateCode).Oid.ToString(), EnumAudDGJZRQ.SaveRQ, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, false, false)[0];
        }

        protected ZPPUBAUDGZDG Reload(ZPPUBAUDGZDG paper)
        {
            return App.CreateObjectSpace().GetObjectByKey<ZPPUBAUDGZDG>(paper.Oid);
        }

        /// <summary>
        /// Shows a list view as the navigation does, with the given rows selected.
        /// </summary>
        protected Window ShowList(string viewId, Type type, params object[] selected)
        {
            ListView lv = App.CreateListView(viewId, new CollectionSource(App.CreateObjectSpace(), type), true);
            App.ShowViewStrategy.ShowView(new ShowViewParameters { CreatedView = lv }, new ShowViewSource(null, null));
            lv.SetSelection(selected);
            return LastWindow;
        }

        /// <summary>
        /// Shows a detail view of the object in a window of its own.
        /// </summary>
        protected Window ShowDetail(string viewId, object obj)
        {
            IObjectSpace os = App.CreateObjectSpace();
            App.ShowViewStrategy.ShowView(new ShowViewParameters { CreatedView = App.CreateDetailView(os, viewId, true, os.GetObject(obj)) }, new ShowViewSource(null, null));
            return LastWindow;
        }

        protected static T Action<T>(Frame frame, string id) where T : ActionBase
        {
            return frame.Controllers.SelectMany(c => c.Actions).OfType<T>().First(a => a.Id == id);
        }

        /// <summary>
        /// Chooses a menu item by its Data.
        /// </summary>
        protected static bool Choose(Frame frame, string actionId, string data)
        {
            SingleChoiceAction a = Action<SingleChoiceAction>(frame, actionId);
            return a.DoExecute(a.Items.First(i => (string)i.Data == data));
        }
    }
}
