/*
 * Loads the search module into the shell and sends main-search events to a single results tree.
 * Load adds a quick-search work item under the injected parent work item and shows it in the
 * quick-search workspace. OnSearchLibrary receives the event that QuickSearchPresenter publishes.
 * It reuses or creates the result-tree work item, hands it the query and shows it in the left
 * workspace. Each step reports exceptions through ReportError so they do not escape.
 */
namespace Talbenor.SmartParts.Search
{
    using System;
    using System.Collections.Generic;
    using CommonUI.Error;
    using Constants;
    using Talbenor.Common.Events;
    using Talbenor.Domain.Containers;
    using Talbenor.Domain.Search;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.EventBroker;

    public class ModuleInitiator : ModuleInit
    {
        private WorkItem _parentWorkItem;

        [ServiceDependency]
        public WorkItem ParentWorkItem
        {
            get { return this._parentWorkItem; }
            set { this._parentWorkItem = value; }
        }

        public override void Load()
        {
            try
            {
                // ParentWorkItem must be injected before Load runs, and each call adds another
                // quick-search work item.
                Search.QuickSearchPane.QuickSearchWorkItem wi = this.ParentWorkItem.WorkItems.AddNew<Search.QuickSearchPane.QuickSearchWorkItem>();
                wi.Show(this.ParentWorkItem.RootWorkItem.Workspaces[WorkSpaces.QuickSearchWorkspace]);
            }
            catch (Exception ex)
            {
                ReportError.Show("Talbenor.SmartParts.Search", ex);
            }
        }

        [EventSubscription("event://UserEvents.OnMainSearch")]
        public void OnSearchLibrary(Object sender, MainSearchArgs e)
        {
            try
            {
                Search.ResultTree.ResultTreeWorkItem _resultsTreeWorkItem = GetResultTreeWorkItem();
                // The container is assigned before Show because Show leads to the view presenter's
                // OnViewReady, so the query has to be in place first.
                _resultsTreeWorkItem.SearchQueryContainer = new SearchQueryContainer(e.SearchText, e.IDsToSearch, e.SearchResultStructure);
                _resultsTreeWorkItem.Show(this.ParentWorkItem.RootWorkItem.Workspaces[WorkSpaces.LeftWorkSpace], e.SearchText);
            }
            catch (Exception ex)
            {
                ReportError.Show("OnSearchLibrary", ex);
            }
        }

        private Search.ResultTree.ResultTreeWorkItem GetResultTreeWorkItem()
        {
            Search.ResultTree.ResultTreeWorkItem _resultsTreeWorkItem = null;
            try
            {
                // Reuses the first existing result tree so that repeated searches share one tab,
                // and creates a new one only when none exist. If the lookup result is not a List,
                // the method returns null.
                List<Search.ResultTree.ResultTreeWorkItem> _resultTreeWorkItems = this.ParentWorkItem.WorkItems.FindByType<Search.ResultTree.ResultTreeWorkItem>() as List<Search.ResultTree.ResultTreeWorkItem>;
                if (_resultTreeWorkItems != null)
                {
                    if (_resultTreeWorkItems.Count == 0)
                    {
                        _resultsTreeWorkItem = this.ParentWorkItem.WorkItems.AddNew<Search.ResultTree.ResultTreeWorkItem>();
                    }
                    else
                    {
                        _resultsTreeWorkItem = _resultTreeWorkItems[0];
                    }
                }
            }
            catch (Exception ex)
            {
                ReportError.Show("GetResultTreeWorkItem", ex);
            }
            return _resultsTreeWorkItem;
        }
    }
}
