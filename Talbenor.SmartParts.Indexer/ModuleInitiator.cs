using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.SmartParts.Indexer.IndexerNotifier;

namespace Talbenor.SmartParts.Indexer
{
    /// <summary>
    /// Module entry point. Whoever finds new or changed files (the shell at start, the navigator)
    /// publishes OnNewFilesReadyForIndexing; this starts the same indexing as Tools > Scan for New
    /// Documents.
    /// </summary>
    public class ModuleInitiator : ModuleInit
    {
        private WorkItem _ParentWorkItem;
        [ServiceDependency]
        public WorkItem ParentWorkItem
        {
            get { return _ParentWorkItem; }
            set { _ParentWorkItem = value; }
        }

        [EventSubscription("event://SystemEvents.OnNewFilesReadyForIndexing", ThreadOption.UserInterface)]
        public void OnNewFilesReadyForIndexing(object sender, EventArgs e)
        {
            IndexWorkItem index = ParentWorkItem.WorkItems.AddNew<IndexWorkItem>();
            index.Show();
        }
    }
}
