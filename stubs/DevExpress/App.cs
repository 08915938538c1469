// Stands in for DevExpress XAF: the application with its modules, model views, object spaces,
// types info and the current user. Shown views and messages go to standard output.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Model
{
    public interface IModelView
    {
        string Id { get; }
        Type ModelClass { get; }
    }

    internal sealed class ModelView : IModelView
    {
        public string Id { get; set; }
        public Type ModelClass { get; set; }
        public bool IsList;
        public string Criteria;
        public Dictionary<string, string> Nested = new Dictionary<string, string>();
    }
}

namespace DevExpress.ExpressApp.DC
{
    public interface IMemberInfo
    {
        string Name { get; }
    }

    public interface ITypeInfo
    {
        Type Type { get; }
        string Name { get; }
        string FullName { get; }
        IMemberInfo FindMember(string name);
    }

    /// <summary>
    /// A business type and, for a member, one of its properties.
    /// </summary>
    internal sealed class XafTypeInfo : ITypeInfo, IMemberInfo
    {
        private PropertyInfo property;

        public XafTypeInfo(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
        public string Name
        {
            get { return property == null ? Type.Name : property.Name; }
        }
        public string FullName
        {
            get { return Type.FullName; }
        }

        public IMemberInfo FindMember(string name)
        {
            PropertyInfo p = Type.GetProperty(name);
            return p == null ? null : new XafTypeInfo(Type) { property = p };
        }
    }
}

namespace DevExpress.ExpressApp
{
    public sealed class XafTypesInfo
    {
        public static readonly XafTypesInfo Instance = new XafTypesInfo();

        public ITypeInfo FindTypeInfo(string fullName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(fullName, false);
                if (t != null)
                {
                    return new XafTypeInfo(t);
                }
            }
            return null;
        }

        public ITypeInfo FindTypeInfo(Type type)
        {
            return type == null ? null : new XafTypeInfo(type);
        }
    }

    public static class SecuritySystem
    {
        public static object CurrentUserId { get; set; }
    }

    public class ModuleBase : Component
    {
        private List<Type> requiredModuleTypes = new List<Type>();
        protected bool isXml;

        public List<Type> RequiredModuleTypes
        {
            get { return requiredModuleTypes; }
        }
        public XafApplication Application { get; internal set; }
        public int CurVersionNum { get; set; }

        protected internal virtual IEnumerable<Type> GetRegularTypes()
        {
            return null;
        }

        protected internal virtual IEnumerable<Type> GetDeclaredExportedTypes()
        {
            return new Type[0];
        }

        protected internal virtual IEnumerable<Type> GetDeclaredControllerTypes()
        {
            return new Type[0];
        }

        public virtual bool ZP_GetObjectM(string funID, object para1, object para2, object para3, object para4, object para5, object para6, object para7, object para8, ref object result1, ref object result2, ref object result3, ref object result4, ref object result5, ref object result6, ref object result7, ref object result8)
        {
            return false;
        }

        public virtual bool ZP_GetObject(string funID, object para1, object para2, object para3, object para4, object para5, ref object result1, ref object result2, ref object result3, ref object result4, ref object result5)
        {
            return false;
        }

        public virtual bool ZPRun_NAV(object curZPPUBFunAll, string funID, string detailViewID, object para1, object para2, object para3, object para4, object para5)
        {
            return false;
        }
    }

    /// <summary>
    /// The application: modules, business types, model views, controllers and the data store.
    /// </summary>
    public abstract class XafApplication : IDisposable
    {
        private readonly XPDataStore store = new XPDataStore();
        private readonly Dictionary<string, ModelView> views = new Dictionary<string, ModelView>();
        private readonly List<Type> controllerTypes = new List<Type>();

        protected XafApplication()
        {
            Modules = new List<ModuleBase>();
            ShowViewStrategy = new ShowViewStrategyBase(this);
        }

        public IList<ModuleBase> Modules { get; private set; }
        public ShowViewStrategyBase ShowViewStrategy { get; set; }

        /// <summary>
        /// Loads the required modules (each once, before the module that needs it), the business
        /// types, the controllers and the model views.
        /// </summary>
        public void Setup()
        {
            List<ModuleBase> all = new List<ModuleBase>();
            foreach (ModuleBase m in Modules.ToList())
            {
                AddModule(all, m);
            }
            Modules = all;
            foreach (ModuleBase m in all)
            {
                m.Application = this;
                controllerTypes.AddRange(m.GetDeclaredControllerTypes() ?? new Type[0]);
                foreach (Type t in (m.GetDeclaredExportedTypes() ?? new Type[0]).Concat(m.GetRegularTypes() ?? new Type[0]))
                {
                    AddView(t.Name + "_ListView", t, true, null);
                    AddView(t.Name + "_LookupListView", t, true, null);
                    AddView(t.Name + "_DetailView", t, false, null);
                    foreach (PropertyInfo p in t.GetProperties().Where(x => x.PropertyType.IsGenericType && x.PropertyType.GetGenericTypeDefinition() == typeof(XPCollection<>)))
                    {
                        AddView(t.Name + "_" + p.Name + "_ListView", p.PropertyType.GetGenericArguments()[0], true, null);
                    }
                }
            }
            foreach (Assembly a in all.Select(m => m.GetType().Assembly).Distinct())
            {
                foreach (string res in a.GetManifestResourceNames().Where(n => n.EndsWith("Model.xafml")))
                {
                    using (Stream s = a.GetManifestResourceStream(res))
                    {
                        foreach (XElement e in XDocument.Load(s).Descendants().Where(x => x.Name == "ListView" || x.Name == "DetailView"))
                        {
                            ModelView v = AddView((string)e.Attribute("Id"), XafTypesInfo.Instance.FindTypeInfo((string)e.Attribute("ClassName")).Type, e.Name == "ListView", (string)e.Attribute("Criteria"));
                            foreach (XElement n in e.Elements("Nested"))
                            {
                                v.Nested[(string)n.Attribute("Member")] = (string)n.Attribute("View");
                            }
                        }
                    }
                }
            }
        }

        private static void AddModule(List<ModuleBase> all, ModuleBase m)
        {
            foreach (Type t in m.RequiredModuleTypes)
            {
                if (!all.Any(x => x.GetType() == t))
                {
                    AddModule(all, (ModuleBase)Activator.CreateInstance(t));
                }
            }
            if (!all.Any(x => x.GetType() == m.GetType()))
            {
                all.Add(m);
            }
        }

        private ModelView AddView(string id, Type type, bool isList, string criteria)
        {
            ModelView v = new ModelView { Id = id, ModelClass = type, IsList = isList, Criteria = criteria };
            views[id] = v;
            return v;
        }

        public IModelView FindModelView(string viewId)
        {
            ModelView v;
            return viewId != null && views.TryGetValue(viewId, out v) ? v : null;
        }

        internal ModelView GetModelView(string viewId, bool isList)
        {
            ModelView v = (ModelView)FindModelView(viewId);
            if (v == null || v.IsList != isList)
            {
                throw new ArgumentException("View not found in the model: " + viewId);
            }
            return v;
        }

        public IObjectSpace CreateObjectSpace()
        {
            // Every object space here opens a new Session over the single store field the
            // application holds, rather than going through an object space provider as XAF does.
            return new XPObjectSpace(new Session(store));
        }

        /// <summary>
        /// isRoot is ignored in this stub.
        /// </summary>
        public ListView CreateListView(string listViewId, CollectionSourceBase collectionSource, bool isRoot)
        {
            return new ListView(this, GetModelView(listViewId, true), collectionSource);
        }

        public ListView CreateListView(IObjectSpace objectSpace, Type objectType, bool isRoot)
        {
            return CreateListView(objectType.Name + "_ListView", new CollectionSource(objectSpace, objectType), isRoot);
        }

        /// <summary>
        /// isRoot is ignored in this stub.
        /// </summary>
        public DetailView CreateDetailView(IObjectSpace objectSpace, string detailViewId, bool isRoot, object obj)
        {
            return new DetailView(this, GetModelView(detailViewId, false), objectSpace, obj);
        }

        public DetailView CreateDetailView(IObjectSpace objectSpace, object obj)
        {
            return CreateDetailView(objectSpace, obj.GetType().Name + "_DetailView", true, obj);
        }

        /// <summary>
        /// Puts the view into the frame with every declared controller (and the given ones) that
        /// targets it, and activates them.
        /// </summary>
        internal void SetupFrame(Frame frame, View view, IEnumerable<Controller> extra)
        {
            frame.View = view;
            foreach (Controller c in controllerTypes.Select(t => (Controller)Activator.CreateInstance(t)).Concat(extra))
            {
                ViewController vc = c as ViewController;
                if (vc != null && !(vc is SystemModule.DialogController) && !vc.Fits(view, frame is NestedFrame))
                {
                    continue;
                }
                c.Application = this;
                c.Frame = frame;
                frame.Controllers.Add(c);
                c.Activate();
            }
        }

        public virtual void Dispose()
        {
        }
    }

    public enum TargetWindow
    {
        Default,
        Current,
        NewWindow,
        NewModalWindow
    }

    public class ShowViewSource
    {
        /// <summary>
        /// Both arguments are ignored in this stub.
        /// </summary>
        public ShowViewSource(Frame sourceFrame, Actions.ActionBase sourceAction)
        {
        }
    }

    public class ShowViewParameters
    {
        public ShowViewParameters()
        {
            Controllers = new List<Controller>();
        }
        public View CreatedView { get; set; }
        public TargetWindow TargetWindow { get; set; }
        public Templates.TemplateContext Context { get; set; }
        public List<Controller> Controllers { get; private set; }
    }

    /// <summary>
    /// Shows views in new windows and messages; both are printed and kept for the host to read.
    /// </summary>
    public class ShowViewStrategyBase
    {
        private readonly XafApplication application;

        public ShowViewStrategyBase(XafApplication application)
        {
            this.application = application;
            Messages = new List<string>();
            Windows = new List<Frame>();
        }

        public List<string> Messages { get; private set; }
        public List<Frame> Windows { get; private set; }

        /// <summary>
        /// Instead of opening a window, the stub only records the frame in Windows and prints the
        /// view id, marking modal targets; a null CreatedView shows nothing.
        /// </summary>
        public void ShowView(ShowViewParameters parameters, ShowViewSource showViewSource)
        {
            if (parameters.CreatedView == null)
            {
                return;
            }
            Window window = new Window(application, parameters.TargetWindow);
            application.SetupFrame(window, parameters.CreatedView, parameters.Controllers);
            Windows.Add(window);
            Console.WriteLine("显示视图: " + parameters.CreatedView.Id + (parameters.TargetWindow == TargetWindow.NewModalWindow ? " (模态)" : ""));
        }

        /// <summary>
        /// The text is only stored in Messages and printed to standard output, not shown to a user
        /// as XAF does.
        /// </summary>
        public void ShowMessage(string message)
        {
            Messages.Add(message);
            Console.WriteLine("消息: " + message);
        }
    }
}
