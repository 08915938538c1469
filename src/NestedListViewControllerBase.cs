using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Base of controllers of a list nested in a detail view.
    /// </summary>
    public class NestedListViewControllerBase : ViewController
    {
        public NestedListViewControllerBase()
        {
            TargetViewNesting = Nesting.Nested;
        }

        /// <summary>
        /// The detail view whose nested list this is.
        /// </summary>
        public DetailView CurParentDetailView
        {
            get
            {
                NestedFrame nf = Frame as NestedFrame;
                return nf == null ? null : nf.ParentView;
            }
        }

        /// <summary>
        /// A list nested in a paper makes that paper the current one when it activates and when
        /// one of its actions runs, so the rows made in the list belong to it.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();
            SetCurrentPaper(this, null);
            foreach (ActionBase action in Actions)
            {
                action.Executing += SetCurrentPaper;
            }
        }

        private void SetCurrentPaper(object sender, CancelEventArgs e)
        {
            ZPPUBAUDGZDG gz = CurParentDetailView == null ? null : CurParentDetailView.CurrentObject as ZPPUBAUDGZDG;
            if (gz != null)
            {
                GVar.SVar.CurrentZPPUBAUDGZDGOid = gz.Oid;
            }
        }
    }
}
