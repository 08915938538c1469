// Stands in for DevExpress XAF object spaces, views, collection sources and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Editors
{
    public enum ViewEditMode
    {
        View,
        Edit
    }
}

namespace DevExpress.ExpressApp.Templates
{
    public enum ActionItemPaintStyle
    {
        Default,
        Caption,
        Image,
        CaptionAndImage
    }

    public sealed class TemplateContext
    {
        public static readonly TemplateContext PopupWindow = new TemplateContext();
    }
}

namespace DevExpress.ExpressApp.Xpo
{
    public class XPObjectSpace : IObjectSpace
    {
        public XPObjectSpace(Session session)
        {
            Session = session;
        }

        public Session Session { get; private set; }

        public T CreateObject<T>()
        {
            return (T)CreateObject(typeof(T));
        }

        public object CreateObject(Type type)
        {
            return Activator.CreateInstance(type, Session);
        }

        public T GetObjectByKey<T>(object key)
        {
            return Session.GetObjectByKey<T>(key);
        }

        public object GetObjectByKey(Type type, object key)
        {
            return Session.GetObjectByKey(type, key);
        }

        public T GetObject<T>(T obj)
        {
            return obj == null ? obj : (T)Session.GetObjectByKey(obj.GetType(), obj);
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            return Session.FindObject<T>(criteria);
        }

        public object FindObject(Type type, CriteriaOperator criteria)
        {
            return Session.FindObject(type, criteria);
        }

        public IList<T> GetObjects<T>(CriteriaOperator criteria)
        {
            return new XPCollection<T>(Session, criteria).Cast<T>().ToList();
        }

        public void CommitChanges()
        {
            Session.CommitChanges();
        }

        public void Refresh()
        {
            Session.Refresh();
        }
    }
}

namespace DevExpress.ExpressApp
{
    public interface IObjectSpace
    {
        T CreateObject<T>();
        object CreateObject(Type type);
        T GetObjectByKey<T>(object key);
        object GetObjectByKey(Type type, object key);
        T GetObject<T>(T obj);
        T FindObject<T>(CriteriaOperator criteria);
        object FindObject(Type type, CriteriaOperator criteria);
        IList<T> GetObjects<T>(CriteriaOperator criteria);
        void CommitChanges();
        void Refresh();
    }

    public enum ViewType
    {
        Any,
        ListView,
        DetailView
    }

    public enum Nesting
    {
        Any,
        Root,
        Nested
    }

    public class CollectionSourceBase
    {
        private XPCollection list;

        public CollectionSourceBase(IObjectSpace objectSpace, Type objectType)
        {
            ObjectSpace = objectSpace;
            ObjectType = objectType;
            Criteria = new Dictionary<string, CriteriaOperator>();
        }

        internal CollectionSourceBase(IObjectSpace objectSpace, Type objectType, XPCollection list) : this(objectSpace, objectType)
        {
            this.list = list;
        }

        public IObjectSpace ObjectSpace { get; private set; }
        public Type ObjectType { get; private set; }
        public Dictionary<string, CriteriaOperator> Criteria { get; private set; }

        /// <summary>
        /// The objects of the type that fit every criteria of the source.
        /// </summary>
        public IList List
        {
            get
            {
                if (list == null)
                {
                    list = new XPCollection(((XPObjectSpace)ObjectSpace).Session, ObjectType, null);
                }
                CriteriaOperator all = null;
                foreach (CriteriaOperator c in Criteria.Values.Where(c => !ReferenceEquals(c, null)))
                {
                    all = ReferenceEquals(all, null) ? c : new BinaryOperator { Op = "&&", Left = all, Right = c };
                }
                if (!ReferenceEquals(all, null))
                {
                    list.Criteria = all;
                }
                return list;
            }
        }
    }

    public class CollectionSource : CollectionSourceBase
    {
        public CollectionSource(IObjectSpace objectSpace, Type objectType) : base(objectSpace, objectType)
        {
        }
    }

    public abstract class View
    {
        internal View(XafApplication application, IModelView model, IObjectSpace objectSpace)
        {
            Application = application;
            Id = model.Id;
            ObjectSpace = objectSpace;
            ObjectTypeInfo = XafTypesInfo.Instance.FindTypeInfo(model.ModelClass);
        }

        public XafApplication Application { get; private set; }
        public string Id { get; private set; }
        public IObjectSpace ObjectSpace { get; private set; }
        public ITypeInfo ObjectTypeInfo { get; private set; }
        public object Tag { get; set; }
        public abstract object CurrentObject { get; set; }
        public abstract IList SelectedObjects { get; }
    }

    public class ListView : View
    {
        private readonly List<object> selection = new List<object>();

        internal ListView(XafApplication application, ModelView model, CollectionSourceBase collectionSource) : base(application, model, collectionSource.ObjectSpace)
        {
            CollectionSource = collectionSource;
            if (!string.IsNullOrEmpty(model.Criteria))
            {
                collectionSource.Criteria["Model"] = CriteriaOperator.Parse(model.Criteria);
            }
        }

        public CollectionSourceBase CollectionSource { get; private set; }
        public event EventHandler ProcessSelectedItem;

        public override object CurrentObject
        {
            get { return selection.FirstOrDefault(); }
            set { SetSelection(value); }
        }

        public override IList SelectedObjects
        {
            get { return selection.ToList(); }
        }

        /// <summary>
        /// The host selects rows; objects of another object space are taken in this view's.
        /// </summary>
        public void SetSelection(params object[] objects)
        {
            selection.Clear();
            foreach (object o in objects.Where(x => x != null))
            {
                selection.Add(ObjectSpace.GetObject(o));
            }
        }

        /// <summary>
        /// The host processes the selected row (a double-click): raises ProcessSelectedItem.
        /// </summary>
        public void ProcessSelection()
        {
            if (ProcessSelectedItem != null)
            {
                ProcessSelectedItem(this, EventArgs.Empty);
            }
        }
    }

    public class DetailView : View
    {
        private readonly ModelView model;

        internal DetailView(XafApplication application, ModelView model, IObjectSpace objectSpace, object obj) : base(application, model, objectSpace)
        {
            this.model = model;
            CurrentObject = obj;
        }

        public override object CurrentObject { get; set; }
        public ViewEditMode ViewEditMode { get; set; }

        public override IList SelectedObjects
        {
            get { return CurrentObject == null ? new object[0] : new[] { CurrentObject }; }
        }

        /// <summary>
        /// A nested frame with the list of one of the current object's collections, in the list
        /// view the model names for it, with the controllers that target nested views.
        /// </summary>
        public NestedFrame GetNestedFrame(string collectionMember)
        {
            string id;
            if (!model.Nested.TryGetValue(collectionMember, out id))
            {
                id = model.ModelClass.Name + "_" + collectionMember + "_ListView";
            }
            XPCollection list = (XPCollection)((DevExpress.Xpo.XPCustomObject)CurrentObject).GetMemberValue(collectionMember);
            ModelView lv = Application.GetModelView(id, true);
            NestedFrame frame = new NestedFrame(Application, this);
            Application.SetupFrame(frame, new ListView(Application, lv, new CollectionSourceBase(ObjectSpace, lv.ModelClass, list)), new Controller[0]);
            return frame;
        }
    }

    public class Frame
    {
        internal Frame(XafApplication application)
        {
            Application = application;
            Controllers = new List<Controller>();
        }

        public XafApplication Application { get; private set; }
        public View View { get; internal set; }
        public IList<Controller> Controllers { get; private set; }

        public T GetController<T>() where T : Controller
        {
            return Controllers.OfType<T>().FirstOrDefault();
        }
    }

    public class Window : Frame
    {
        internal Window(XafApplication application, TargetWindow targetWindow) : base(application)
        {
            TargetWindow = targetWindow;
        }

        public TargetWindow TargetWindow { get; private set; }
    }

    public class NestedFrame : Frame
    {
        internal NestedFrame(XafApplication application, DetailView parentView) : base(application)
        {
            ParentView = parentView;
        }

        public DetailView ParentView { get; private set; }
    }
}
