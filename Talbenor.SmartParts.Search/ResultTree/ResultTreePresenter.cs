/*
 * Presenter for the search-result tree. When the view is ready it runs the search on a background
 * worker and passes the resulting table to the view, or null if the search failed. Selecting a
 * fragment node reuses or creates a child SearchHTMLWorkItem, matched by raw query phrase, and
 * shows it in the root work item's right workspace. Selecting a book node publishes the global
 * BookChosen event with the node's ID. The worker reads its query from the injected work item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Talbenor.CommonUI.CAB;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Commands;

using Talbenor.Constants;
using Talbenor.SmartParts.Book;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using Talbenor.Common.Events;

using DevExpress.XtraTreeList;
 
using Talbenor.Resources;
using Talbenor.CommonUI.Error;
using Talbenor.Domain.Search;
using Talbenor.Domain.Tree;
using Talbenor.Domain.Containers;

namespace Talbenor.SmartParts.Search.ResultTree
{
    public class ResultTreePresenter : Presenter<IResultTree>
    {
        #region Fields
        private ResultTreeWorkItem _workItem;
        #endregion


        #region Events

        /// <summary>
        /// This is a public event that will be raised whenever a book node is selected
        /// </summary>
        [EventPublication("event://SystemEvents.BookChosen", PublicationScope.Global)]
        public event EventHandler<BookChosenArgs> OnBookSelected;
        #endregion

        #region Initializers

        /// <summary>
        /// A single worker serves the presenter. Its handlers are attached once in the constructor,
        /// so every search run reports back through the same completion handler.
        /// </summary>
        private BackgroundWorker bwSearch = new BackgroundWorker();
        public ResultTreePresenter()
        {
            bwSearch.DoWork += new DoWorkEventHandler(bwSearch_DoWork);
            bwSearch.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwSearch_RunWorkerCompleted);
        }

        /// <summary>
        /// The view is always updated. It gets the table on success and null when DoWork stored an
        /// exception or produced no result.
        /// </summary>
        private void bwSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SearchResultDataTable dt = null;
            if (e != null && e.Result != null)
            {
                if (e.Result is SearchResultDataTable)
                {
                    dt = e.Result as SearchResultDataTable;
                }
                else
                {
                    // Any non-table result is the exception stored by DoWork. The message is
                    // shown, and the view still receives a null data source below.
                    ReportError.Show(e.Result as Exception);
                }
            }

            View.SetDataSource(dt);
        }

        /// <summary>
        /// Exceptions are caught and returned as e.Result rather than rethrown, so failures reach
        /// the completion handler through Result and not through e.Error.
        /// </summary>
        private void bwSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SearchHelper searchHelper = new SearchHelper();
                // The query comes from the injected work item's SearchQueryContainer, and results
                // are fetched for the current language preference.
                e.Result = searchHelper.GetSearchResults(WorkItem.SearchQueryContainer,
                                                         Preferences.Default.Language);
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }
        public override void OnViewReady()
        {
            // This pumps UI messages until any earlier search finishes, because RunWorkerAsync
            // throws when the worker is still busy.
            while (bwSearch.IsBusy)
            {
                Application.DoEvents();
            }
            if (!bwSearch.IsBusy)
            {
                bwSearch.RunWorkerAsync();
                // The progress bar is enabled only after the search has been started.
                View.EnableProgressBar();
            }
        }
        #endregion
        
        #region Commands

        /// <summary>
        /// Handles the selection of a node: shows a fragment in the right workspace
        /// or raises the <see cref="OnBookSelected"/> event passing the book's ID.
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">Additional information about this event</param>
        [CommandHandler("command://ResultTreeConstants.OnSelectedNode")]
        public void OnSelectedNode(object sender, EventArgs e)
        {
            // The right workspace is looked up before the try block, so a failure here is not
            // routed through ReportError.
            IWorkspace rightScreenWorkSpace = WorkItem.RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace];
            try
            {
                switch (View.SearchTreeNodeType)
                {
                    #region Search Result Node religious, secular, fragments
                    case SearchTreeNodeType.Fragment:
                        SearchResultEntity searchResultEntity = View.SearchResultEntity;

                        SearchHTMLWorkItem searchHTMLWorkItem = GetSearchHTMLWorkItem(searchResultEntity);

                        searchHTMLWorkItem.Show(rightScreenWorkSpace, searchResultEntity);
                        break;
                    #endregion
                    
                    #region Node book
                    case SearchTreeNodeType.Book:
                        string ID = View.ID;
                        // An empty or null ID raises no event.
                        if (!String.IsNullOrEmpty(ID))
                            OnBookSelected(this, new BookChosenArgs(ID));
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ReportError.Show("OnSelectedNode",ex);
            }
        }
        private SearchHTMLWorkItem GetSearchHTMLWorkItem(SearchResultEntity searchResultEntity)
        {
            SearchHTMLWorkItem searchHTMLWorkItem = null;

            // This finds the search viewers already created as children of this work item.
            List<SearchHTMLWorkItem> searchHTMLWorkItemList = WorkItem.WorkItems.FindByType<SearchHTMLWorkItem>() as List<SearchHTMLWorkItem>;
            if (searchHTMLWorkItemList.Count == 0)
            {
                searchHTMLWorkItem = WorkItem.WorkItems.AddNew<SearchHTMLWorkItem>();
            }
            else
            {
                foreach (SearchHTMLWorkItem item in searchHTMLWorkItemList)
                {
                    // Matching is by RawQueryPhrase. If several viewers match, the last one in the
                    // list wins.
                    if (item.SearchResultEntity.RawQueryPhrase == searchResultEntity.RawQueryPhrase)
                    {
                        searchHTMLWorkItem = item;
                    }
                }
            }

            // A new viewer is created when no existing one matched the phrase, as well as when the
            // list was empty.
            if (searchHTMLWorkItem == null)
                searchHTMLWorkItem = WorkItem.WorkItems.AddNew<SearchHTMLWorkItem>();
            return searchHTMLWorkItem;
        }

        #endregion
        #region Properties

        /// <summary>
        /// ObjectBuilder injects the owning work item here. It must be set before OnViewReady
        /// starts the search.
        /// </summary>
        [Dependency]
        public ResultTreeWorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        #endregion
    }
}
