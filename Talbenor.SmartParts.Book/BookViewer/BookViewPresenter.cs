using System;
using System.Collections.Generic;
using Talbenor.Common.Events;
using Talbenor.CommonUI.CAB;
using Talbenor.Constants;
using Talbenor.Domain.Formatters;
using Talbenor.Domain.TalbenorDocuments;
using Talbenor.Resources;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.Windows.Forms;
using Talbenor.CommonUI.Error;
using System.ComponentModel;
using DevExpress.XtraBars;
using Talbenor.Domain.Translator;
using CABDevExpress.Workspaces;
using CABDevExpress.SmartPartInfos;
using Talbenor.Common.Configuration;
using Talbenor.Common.Tools;
using Talbenor.WebServices.Domain;
using Talbenor.WebServices.Gateways;
using Talbenor.WebServices.Formatters;

namespace Talbenor.SmartParts.Book.BookViewer
{
	/// <summary>
	/// Presenter for the book reader view, which shows one book at a time and turns the selected
	/// text into library, book, Wikipedia, dictionary or catalogue lookups.
	/// </summary>
	public class BookViewPresenter : Presenter<IBookView>
	{
		#region Event Definition

		[EventPublication("event://UserEvents.SearchRequestFromRightClickContaxtMenu", PublicationScope.Global)]
		public event EventHandler<MainSearchArgs> OnSearchOnRequestLibrary;

        [EventPublication("event://StatusMessageUpdate", PublicationScope.Global)]
        public event EventHandler<StatusMessageArgs> OnMessage;

		#endregion

        /// <summary>
        /// One worker per kind of background job, so each job's IsBusy is tracked on its own; a
        /// second RunWorkerAsync on a busy worker throws.
        /// </summary>
        BackgroundWorker bwShowBook = new BackgroundWorker();
        BackgroundWorker bwDIC = new BackgroundWorker();
        BackgroundWorker bwRealBooks = new BackgroundWorker();

		#region Events

		/// <summary>
		/// This event can be fired when the View is Ready, to execute logic
		/// that cannot be executed in the constructor of the Presenter.
		/// </summary>
		public override void OnViewReady()
		{
            // Handlers are added here rather than in the constructor; the view runs OnViewReady
            // once, when it loads, so each handler is added once.
            bwShowBook.DoWork += new DoWorkEventHandler(bwShowBook_DoWork);
            bwShowBook.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwShowBook_RunWorkerCompleted);

            bwDIC.DoWork += new DoWorkEventHandler(bwDIC_DoWork);
            bwDIC.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwDIC_RunWorkerCompleted);

            bwRealBooks.DoWork += new DoWorkEventHandler(bwRealBooks_DoWork);
            bwRealBooks.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwRealBooks_RunWorkerCompleted);

            // With no connection the view stays empty until a book is chosen.
            if (OnLineCheck.IsOnline())
            {
                View.ShowURL(new Uri(Config.HomePageURL));
            }
		}

		#endregion

		#region Services

		/// <summary>
		/// Gets or sets the BookDisplayFormatter.
		/// </summary>
		/// <value>The BookDisplayFormatter.</value>
		[ServiceDependency]
		public BookDisplayFormatter BookDisplayFormatter { get; set; }

        public IWorkspace Workspace { get; set; }

		#endregion


        private void bwShowBook_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            View.ShowHTML((string)e.Result);
        }

        /// <summary>
        /// Runs off the UI thread, so the HTML is built here and only shown in the completed
        /// handler.
        /// </summary>
        private void bwShowBook_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IFDocument book = e.Argument as IFDocument;

                // If the argument is not an IFDocument, book is null and the error is reported
                // from this worker thread, leaving e.Result null.
                e.Result = book.SimpleFullBookHTML;
            }
            catch (Exception ex)
            {
                ReportError.Show("Unhandled Exception", ex);
            }
        }

        /// <summary>
        /// Called when [book chosen].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Talbenor.Common.Events.BookChosenArgs"/> instance containing the event data.</param>
        [EventSubscription("event://SystemEvents.BookChosen", ThreadOption.UserInterface)]
        public void OnBookChosen(object sender, BookChosenArgs e)
        {
            //
            //  Don't process if already processing
            //
            if (bwShowBook.IsBusy)
            {
                return;
            }

            try
            {
                // Brings the reader tab to the front before loading, so the chosen book is seen.
                if (Workspace.ActiveSmartPart != View)
                {
                    foreach (object o in Workspace.SmartParts)
                    {
                        if (o == View)
                        {
                            Workspace.Activate(o);
                        }
                    }
                }

                // Because of the early return above, this loop does not run as the code stands.
                while (bwShowBook.IsBusy)
                {
                    Application.DoEvents();
                }


                // Get the book from its ID.
                IFDocument book = new IFDocument(e.ID, Preferences.Default.Language);
                // The title is shown at once, on the UI thread, while the full text loads in the
                // background.
                View.ShowTitle(book.GetBookHeader(BookHeaderType.AuthorAndBook));
                bwShowBook.RunWorkerAsync(book);

            }
            catch (Exception exception)
            {
                ReportError.Show("Unhandled Exception", exception);
            }
        }

        /// <summary>
        /// Called when [search on full library request].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [CommandHandler(BookViewConstants.SearchOnFullLibraryMenu)]
        public void OnSearchOnFullLibraryMenu(object sender, EventArgs e)
        {
            // Null when no IDs have been stored in the root state; that null is passed on to the
            // search as is.
            List<string> selectedIDs = WorkItem.RootWorkItem.State[StateNames.selectedIDs] as List<string>;

            // Throws if the saved preference is not a SearchResultStructure name.
            SearchResultStructure searchResultStructure = (SearchResultStructure)Enum.Parse(typeof(SearchResultStructure), Preferences.Default.SearchResultStructure);

            // Raising the event throws if nothing has subscribed to it.
            OnSearchOnRequestLibrary(this, new MainSearchArgs(View.SelectedText, selectedIDs, searchResultStructure));
        }

        /// <summary>
        /// Called when [search on book].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [CommandHandler(BookViewConstants.SearchOnBookMenu)]
        public void OnSearchOnBookMenu(object sender, EventArgs e)
        {
            View.SetSearchTerm(View.SelectedText);
        }

        /// <summary>
        /// Called when [search on wikipedia].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [CommandHandler(BookViewConstants.SearchOnWikipedia)]
        public void OnSearchOnWikipedia(object sender, EventArgs e)
        {
            string SelectedWord = View.SelectedText;

            string languageCode = Preferences.Default.Language;

            // The selected text is escaped, so a '#', '?' or '/' in it stays part of the term.
            string strURL = String.Format("http://{0}.wikipedia.org/wiki/{1}", CountryCodes.GetCode(languageCode), Uri.EscapeDataString(SelectedWord));
            // Each lookup adds a new child work item, so every lookup opens its own panel in the
            // right workspace.
            SimpleHTMLWorkItem simpleHTMLWorkItem = WorkItem.WorkItems.AddNew<SimpleHTMLWorkItem>();
            simpleHTMLWorkItem.Show(WorkItem.RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace], new Uri(strURL), "Wikipedia: " + SelectedWord);

        }

        /// <summary>
        /// Called when [lookup dictionary].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [CommandHandler(BookViewConstants.LookupDictionary)]
        public void OnLookupDictionary(object sender, EventArgs e)
        {
            // A lookup asked for while one is still running is dropped, as RunWorkerAsync would
            // throw.
            if (bwDIC.IsBusy) return;
            OnMessage(this, new StatusMessageArgs("Running Dictionary Lookup", 10, false));

            // The term is saved because the selection may change before the lookup ends, and the
            // panel title reads it from state.
            WorkItem.State["SEARCHEDTERM"] = View.SelectedText;
            bwDIC.RunWorkerAsync(View.SelectedText);
        }

        private void bwDIC_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed lookup is reported and opens no panel.
            if (e.Error != null)
            {
                ReportError.Show("Dictionary Lookup", e.Error);
                OnMessage(this, new StatusMessageArgs("Ready", 100, false));
                return;
            }
            SimpleHTMLWorkItem simpleHTMLWorkItem = WorkItem.WorkItems.AddNew<SimpleHTMLWorkItem>();
            IWorkspace workspace = WorkItem.RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace];

           
            string html = e.Result.ToString();

            simpleHTMLWorkItem.Show(workspace, html, "Dictionary: " + WorkItem.State["SEARCHEDTERM"]);
            OnMessage(this, new StatusMessageArgs("Ready", 100, false));


        }

        private void bwDIC_DoWork(object sender, DoWorkEventArgs e)
        {


            List<DictionaryItem> dicItems = DictionaryGateway.GetDictionaryResults(e.Argument.ToString());

            e.Result = DictionaryItemFormatter.HTML(dicItems);
        }

        /// <summary>
        /// Called when [lookup RealBooks].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [CommandHandler(BookViewConstants.RealBooks)]
        public void OnLookupRealBooks(object sender, EventArgs e)
        {
            // Like the dictionary lookup, one asked for while one is still running is dropped.
            if (bwRealBooks.IsBusy) return;
            OnMessage(this, new StatusMessageArgs("Running Million Book Lookup", 10, false));

            // The term is saved for the panel title, as the selection may change meanwhile.
            WorkItem.State["REALBOOKSTERM"] = View.SelectedText;
            bwRealBooks.RunWorkerAsync(View.SelectedText);
        }

        private void bwRealBooks_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ReportError.Show("Big Library Lookup", e.Error);
                OnMessage(this, new StatusMessageArgs("Ready", 100, false));
                return;
            }
            SimpleHTMLWorkItem simpleHTMLWorkItem = WorkItem.WorkItems.AddNew<SimpleHTMLWorkItem>();
            IWorkspace workspace = WorkItem.RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace];

            string html = e.Result.ToString();

            simpleHTMLWorkItem.Show(workspace, html,  "Big Library: " +  WorkItem.State["REALBOOKSTERM"]);
            OnMessage(this, new StatusMessageArgs("Ready", 100, false));

        }

        private void bwRealBooks_DoWork(object sender, DoWorkEventArgs e)
        {


            List<RealBookItem> realBookItems = RealBookGateway.GetRealBookSearchResult(e.Argument.ToString());

            e.Result = RealBookFormatter.HTML(realBookItems);
        }

    }
}
