/*
 * Keeps one result-tree view per work item and shows it as a Search Results tab. The first Show
 * creates the view and displays it. Later calls put the cached view back if its tab was closed,
 * activate it and run the presenter's OnViewReady again. SearchQueryContainer holds the current
 * query, and the module assigns it before calling Show.
 */
namespace Talbenor.SmartParts.Search.ResultTree
{
    using System;
    using System.Drawing;
    using Talbenor.CommonUI.Error;
    using Talbenor.Resources;
    using CABDevExpress.SmartPartInfos;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Domain.Search;

    public class ResultTreeWorkItem : WorkItem
    {
        /// <summary>
        /// Stays set after the first Show, so later searches reuse the same view.
        /// </summary>
        private ResultTreeView view = null;
        private SearchQueryContainer _searchQueryContainer;

        public void Show(IWorkspace Workspace, string Title)
        {
            try
            {
                XtraTabSmartPartInfo spInfo = new XtraTabSmartPartInfo("Search Results", "Search Results"); ;
                spInfo.Image = ImagesAndIcons.SearchLibrary;
                if (view == null)
                {
                    view = this.Items.AddNew<ResultTreeView>();
                    Workspace.Show(view, spInfo);
                }
                else
                {
                    // A view whose tab was closed is shown again, then activated for the new query.
                    if (!Workspace.SmartParts.Contains(view))
                        Workspace.Show(view, spInfo);
                    foreach (object o in Workspace.SmartParts)
                    {
                        if (o == view)
                        {
                            Workspace.Activate(o);
                            // The view's OnLoad made this call on the first show; here it runs the
                            // presenter's preparation again for the reused view after the new
                            // query has been assigned.
                            view.Presenter.OnViewReady();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ReportError.Show("Unhandled Exception", ex);
            }
        }

        public SearchQueryContainer SearchQueryContainer
        {
            get { return _searchQueryContainer; }
            set { _searchQueryContainer = value; }
        }
    }
}
