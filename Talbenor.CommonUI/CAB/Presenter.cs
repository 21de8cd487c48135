using Microsoft.Practices.CompositeUI;

namespace Talbenor.CommonUI.CAB
{
    /// <summary>
    /// Base of the presenters: the view sets itself as View, the work item that builds the
    /// presenter is injected, and the view calls OnViewReady once it is shown.
    /// </summary>
    public abstract class Presenter<TView>
    {
        public TView View { get; set; }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public virtual void OnViewReady()
        {
        }
    }
}
