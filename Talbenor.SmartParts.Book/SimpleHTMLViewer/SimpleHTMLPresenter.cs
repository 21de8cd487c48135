/*
 * Presenter shared by two kinds of HTML work item. When the view is ready it fills the view from
 * the work item: stored HTML or a web page for a plain viewer, or a formatted book for a search
 * result. It also handles the view's search, bookmark and close commands. Bookmark requests go out
 * through the CAB event broker, and the search-result book is formatted on a background thread and
 * shown when formatting finishes.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Commands;
using Talbenor.CommonUI.CAB;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using Talbenor.SmartParts.Book;
using Talbenor.Domain.Events;
using Talbenor.Domain.Formatters;
using Talbenor.Constants;
using Talbenor.Common.Events;
using CABDevExpress.Workspaces;
using DevExpress.XtraTab;
using Talbenor.Domain.TalbenorDocuments;


namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
    public class SimpleHTMLPresenter : Presenter<ISimpleHTMLView>
    {

        [EventPublication("event://UserEvents.SearchRequestFromRightClickContaxtMenu")]
        public event EventHandler<MainSearchArgs> OnSearchOnRequestLibrary;

        [EventPublication("event://UserEvents.AddBookmark")]
        public event EventHandler<SearchResultEntityArgs> OnAddBookmark;


        public override void OnViewReady()
        {
                    
            // A plain viewer checks stored HTML before a URI, so if both keys were set in State
            // the HTML is shown.
            if (WorkItem is SimpleHTMLWorkItem)
            {
                // The bookmark button is hidden here because only a search-result work item
                // carries an entity that OnBookmark can publish.
                base.View.ShowBookmark(false);

                if (WorkItem.State["HTML"] != null)
                {
                    base.View.ShowTitle("Lookup Results");
                    base.View.ShowHTML(WorkItem.State["HTML"].ToString());
                }
                else if (WorkItem.State["URI"] is Uri)
                {
                    Uri webURI = WorkItem.State["URI"] as Uri;
                    if (webURI != null)
                    {
                        base.View.ShowTitle(webURI.OriginalString);
                        base.View.ShowWebPage(webURI.OriginalString);
                    }
                }
            }
            if (WorkItem is SearchHTMLWorkItem)
            {
                SearchHTMLWorkItem wi = WorkItem as SearchHTMLWorkItem;
                if (wi != null)
                {
                    IFDocument ifDocument = new IFDocument(wi.SearchResultEntity) ;
                    base.View.ShowBookmark(true);
                    base.View.ShowTitle(ifDocument.GetBookHeader (BookHeaderType.FullAllEverything));

                }
                // Formatting the whole book runs off the UI thread, and RunWorkerCompleted is
                // raised on the thread that started the worker when that thread has a
                // synchronization context, so ShowHTML updates the view from the UI thread.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += delegate(object s, DoWorkEventArgs e)
                {
                    e.Result = SearchResultHTMLFormatter.FormatFullBookWithColorFragment(wi.SearchResultEntity);
                };
                bw.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs e)
                {
                    base.View.ShowHTML(e.Result as string);
                };
                bw.RunWorkerAsync();
            }
        }


        //Search on any word 
        [CommandHandler("command://BookViewConstants.SearchOnBookMenu")]
        public void OnSearchOnBookMenu(object sender, EventArgs e)
        {
            // Uses the text selected in the view as the new search term.
            base.View.SetSearchTerm(base.View.SelectedText);
        }

        /// <summary>
        /// Only a search-result work item has an entity to bookmark, so in any other work item this
        /// command does nothing.
        /// </summary>
        [CommandHandler("command://BookViewConstants.Bookmark")]
        public void OnBookmark(object sender, EventArgs e)
        {
            SearchHTMLWorkItem wi = WorkItem as SearchHTMLWorkItem;
            if (wi != null)
                OnAddBookmark(this, new SearchResultEntityArgs(wi.SearchResultEntity));
        }

        /// <summary>
        /// The view is removed from the work item's smart parts and the work item's cached view is
        /// cleared, so a later Show builds a fresh view instead of reusing the removed one.
        /// </summary>
        [CommandHandler("command://BookViewConstants.Close")]
        public void OnClose(object sender, EventArgs e)
        {
            XtraTabWorkspace ws = WorkItem.RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace] as XtraTabWorkspace;
            SimpleHTMLWorkItem wi = WorkItem as SimpleHTMLWorkItem;
            if (ws != null)
            {
                wi.SmartParts.Remove(this.View);
                wi.RemoveView();
                // The tab page removed is whichever one is currently selected, not a page looked
                // up from this view.
                ws.TabPages.Remove(ws.SelectedTabPage);
            }
        }


    }
}
