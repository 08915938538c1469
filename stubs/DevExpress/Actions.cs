// Stands in for DevExpress XAF controllers and actions: activation by view targets, action
// lists of Active keys, executing an action with the view's selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp
{
    public abstract class Controller : Component
    {
        protected Controller()
        {
            Actions = new List<ActionBase>();
        }

        public XafApplication Application { get; internal set; }
        public Frame Frame { get; internal set; }
        public List<ActionBase> Actions { get; private set; }

        protected void RegisterActions(params ActionBase[] actions)
        {
            foreach (ActionBase a in actions)
            {
                a.Controller = this;
                Actions.Add(a);
            }
        }

        protected void RegisterActions(IContainer container)
        {
            RegisterActions(container.Components.OfType<ActionBase>().ToArray());
        }

        internal virtual void Activate()
        {
            OnActivated();
        }

        protected virtual void OnActivated()
        {
        }
    }

    public class ViewController : Controller
    {
        public View View
        {
            get { return Frame == null ? null : Frame.View; }
        }
        public ViewType TargetViewType { get; set; }
        public string TargetViewId { get; set; }
        public Type TargetObjectType { get; set; }
        public Type TypeOfView { get; set; }
        public Nesting TargetViewNesting { get; set; }

        internal static bool Fits(View view, bool nested, ViewType viewType, string viewId, Type objectType, Type typeOfView, Nesting nesting)
        {
            return (viewType == ViewType.Any || (viewType == ViewType.ListView) == (view is ListView))
                && (typeOfView == null || typeOfView.IsInstanceOfType(view))
                && (string.IsNullOrEmpty(viewId) || viewId == view.Id)
                && (objectType == null || objectType.IsAssignableFrom(view.ObjectTypeInfo.Type))
                && (nesting == Nesting.Any || (nesting == Nesting.Nested) == nested);
        }

        internal bool Fits(View view, bool nested)
        {
            return Fits(view, nested, TargetViewType, TargetViewId, TargetObjectType, TypeOfView, TargetViewNesting);
        }

        /// <summary>
        /// Actions whose own targets miss the view are deactivated before OnActivated runs.
        /// </summary>
        internal override void Activate()
        {
            foreach (ActionBase a in Actions)
            {
                // Only the view target is checked here; SelectionDependencyType and
                // TargetObjectsCriteria are never read. An action that needs one selected object
                // therefore still runs with none, whereas XAF disables such an action (Enabled,
                // not Active) in that case.
                a.Active.SetItemValue("ViewTarget", Fits(View, Frame is NestedFrame, a.TargetViewType, a.TargetViewId, null, a.TypeOfView, a.TargetViewNesting));
            }
            base.Activate();
        }
    }
}

namespace DevExpress.ExpressApp.SystemModule
{
    /// <summary>
    /// Accept and cancel buttons of a popup window.
    /// </summary>
    public class DialogController : ViewController
    {
        public DialogController()
        {
            AcceptAction = new SimpleAction(null) { Id = "DialogOK", Caption = "OK" };
            CancelAction = new SimpleAction(null) { Id = "DialogCancel", Caption = "Cancel" };
            RegisterActions(AcceptAction, CancelAction);
        }

        public SimpleAction AcceptAction { get; private set; }
        public SimpleAction CancelAction { get; private set; }
    }
}

namespace DevExpress.ExpressApp.Actions
{
    public enum SelectionDependencyType
    {
        Independent,
        RequireSingleObject,
        RequireMultipleObjects
    }

    public enum SingleChoiceActionItemType
    {
        ItemIsMode,
        ItemIsOperation
    }

    /// <summary>
    /// A list of keyed reasons; the result is true when every reason is true.
    /// </summary>
    public class BoolList
    {
        private readonly Dictionary<string, bool> items = new Dictionary<string, bool>();

        public void SetItemValue(string key, bool value)
        {
            items[key] = value;
        }

        public bool ResultValue
        {
            get { return items.Values.All(v => v); }
        }

        public static implicit operator bool(BoolList list)
        {
            return list.ResultValue;
        }
    }

    public abstract class ActionBase : Component
    {
        protected ActionBase(IContainer container)
        {
            Active = new BoolList();
            if (container != null)
            {
                container.Add(this);
            }
        }

        public string Caption { get; set; }
        public string Category { get; set; }
        public string Id { get; set; }
        public string ImageName { get; set; }
        public string ToolTip { get; set; }
        public string ConfirmationMessage { get; set; }
        public string Shortcut { get; set; }
        public object Tag { get; set; }
        public string TargetObjectsCriteria { get; set; }
        public string TargetViewId { get; set; }
        public Type TypeOfView { get; set; }
        public ViewType TargetViewType { get; set; }
        public Nesting TargetViewNesting { get; set; }
        public SelectionDependencyType SelectionDependencyType { get; set; }
        public ActionItemPaintStyle PaintStyle { get; set; }
        public BoolList Active { get; private set; }
        public Controller Controller { get; internal set; }
        public event CancelEventHandler Executing;

        /// <summary>
        /// Runs the handler with the view's selection when the action is active, the user having
        /// confirmed its message and no Executing handler having cancelled, then shows the view
        /// the handler created.
        /// </summary>
        protected bool Run(Action<SimpleActionExecuteEventArgs> raise, SimpleActionExecuteEventArgs args)
        {
            if (!Active)
            {
                return false;
            }
            // The stub only writes the confirmation text to the console and goes on. XAF instead
            // asks the user to confirm and does not execute when the user declines.
            if (!string.IsNullOrEmpty(ConfirmationMessage))
            {
                Console.WriteLine("确认: " + ConfirmationMessage);
            }
            CancelEventArgs cancel = new CancelEventArgs();
            if (Executing != null)
            {
                Executing(this, cancel);
            }
            if (cancel.Cancel)
            {
                return false;
            }
            View view = Controller.Frame.View;
            args.SelectedObjects = view.SelectedObjects;
            args.CurrentObject = view.CurrentObject;
            raise(args);
            Controller.Application.ShowViewStrategy.ShowView(args.ShowViewParameters, new ShowViewSource(Controller.Frame, this));
            return true;
        }
    }

    public class SimpleActionExecuteEventArgs : EventArgs
    {
        public SimpleActionExecuteEventArgs(ActionBase action)
        {
            Action = action;
            ShowViewParameters = new ShowViewParameters();
        }
        public ActionBase Action { get; private set; }
        public IList SelectedObjects { get; set; }
        public object CurrentObject { get; set; }
        public ShowViewParameters ShowViewParameters { get; private set; }
    }

    public class SingleChoiceActionExecuteEventArgs : SimpleActionExecuteEventArgs
    {
        public SingleChoiceActionExecuteEventArgs(ActionBase action, ChoiceActionItem item) : base(action)
        {
            SelectedChoiceActionItem = item;
        }
        public ChoiceActionItem SelectedChoiceActionItem { get; private set; }
    }

    public delegate void SimpleActionExecuteEventHandler(object sender, SimpleActionExecuteEventArgs e);

    public delegate void SingleChoiceActionExecuteEventHandler(object sender, SingleChoiceActionExecuteEventArgs e);

    public class SimpleAction : ActionBase
    {
        public SimpleAction(IContainer container) : base(container)
        {
        }

        public event SimpleActionExecuteEventHandler Execute;

        public bool DoExecute()
        {
            return Run(e => { if (Execute != null) { Execute(this, e); } }, new SimpleActionExecuteEventArgs(this));
        }
    }

    public class ChoiceActionItemCollection : List<ChoiceActionItem>
    {
    }

    public class ChoiceActionItem
    {
        public ChoiceActionItem()
        {
            Items = new ChoiceActionItemCollection();
            Active = new BoolList();
        }

        public ChoiceActionItem(string caption, object data) : this()
        {
            Caption = caption;
            Data = data;
        }

        public string Id { get; set; }
        public string Caption { get; set; }
        public object Data { get; set; }
        public string ImageName { get; set; }
        public string ToolTip { get; set; }
        public string Shortcut { get; set; }
        public bool BeginGroup { get; set; }
        public ChoiceActionItemCollection Items { get; private set; }
        public BoolList Active { get; private set; }
    }

    public class SingleChoiceAction : ActionBase
    {
        public SingleChoiceAction(IContainer container) : base(container)
        {
            Items = new ChoiceActionItemCollection();
        }

        public ChoiceActionItemCollection Items { get; private set; }
        public SingleChoiceActionItemType ItemType { get; set; }
        public bool ShowItemsOnClick { get; set; }
        public event SingleChoiceActionExecuteEventHandler Execute;

        /// <summary>
        /// Finds an item by its captions from the top level down, separated by '/'.
        /// </summary>
        public ChoiceActionItem FindItemByCaptionPath(string captionPath)
        {
            ChoiceActionItem found = null;
            IList<ChoiceActionItem> level = Items;
            foreach (string caption in captionPath.Split('/'))
            {
                found = level.FirstOrDefault(i => i.Caption == caption);
                if (found == null)
                {
                    return null;
                }
                level = found.Items;
            }
            return found;
        }

        /// <summary>
        /// Does nothing in this stub. In XAF, BeginUpdate and EndUpdate bracket changes to Items,
        /// so the action refreshes its item list once, at EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Runs the chosen item, when both the action and the item are active.
        /// </summary>
        public bool DoExecute(ChoiceActionItem item)
        {
            if (!item.Active)
            {
                return false;
            }
            return Run(e => { if (Execute != null) { Execute(this, (SingleChoiceActionExecuteEventArgs)e); } }, new SingleChoiceActionExecuteEventArgs(this, item));
        }
    }
}
