/*
 * Chooses the version-update message when the view is ready, comparing the work item's current and
 * new AppVersion. Its VersionCheckerWorkItem is injected through the Dependency property.
 */
using Talbenor.CommonUI.CAB;
using Microsoft.Practices.ObjectBuilder;

namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate
{
    public class VersionPresenter : Presenter<IVersion>
    {
        private VersionCheckerWorkItem _workItem;

        public override void OnViewReady()
        {
            InitializeView();
        }

        private void InitializeView()
        {
            // Only a strictly newer version shows the update. Equal versions, or a newer local
            // one, show the no-update message.
            if (WorkItem.CurrentVersion.AppVersion < WorkItem.NewVersion.AppVersion)
            {
                View.ShowNewVersion();
            }
            else
            {
                View.ShowNoVersionUpdateNeeded();
            }
        }

        [Dependency]
        public VersionCheckerWorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }
    }
}
