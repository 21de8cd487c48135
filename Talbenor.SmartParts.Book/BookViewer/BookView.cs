using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.CommonUI.Error;

namespace Talbenor.SmartParts.Book.BookViewer
{
    /// <summary>
    /// The book reader: the book's header, a term to find in it, and the book (or a web page) in a browser
    /// whose context menu runs the reader's lookups on the selected text.
    /// </summary>
    [SmartPart]
    public partial class BookView : XtraUserControl, IBookView
    {
        private BookViewPresenter presenter;
        // The HTML as given, kept to be styled again; null while a web page is shown.
        private string html;
        private string searchTerm;

        public BookView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                Presenter.View = this;
                Presenter.OnViewReady();
                WireUpCommands();
            }
            catch (Exception ex)
            {
                ReportError.Show("BookView OnLoad", ex);
            }
        }

        private void WireUpCommands()
        {
            Presenter.WorkItem.Commands[BookViewConstants.SearchOnFullLibraryMenu].AddInvoker(mnuSearchLibrary, "Click");
            Presenter.WorkItem.Commands[BookViewConstants.SearchOnBookMenu].AddInvoker(mnuSearchBook, "Click");
            Presenter.WorkItem.Commands[BookViewConstants.SearchOnWikipedia].AddInvoker(mnuWikipedia, "Click");
            Presenter.WorkItem.Commands[BookViewConstants.LookupDictionary].AddInvoker(mnuDictionary, "Click");
            Presenter.WorkItem.Commands[BookViewConstants.RealBooks].AddInvoker(mnuRealBooks, "Click");
        }

        [CreateNew]
        public BookViewPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// The styled HTML last given to the browser.
        /// </summary>
        public string DocumentText { get; private set; }

        #region IBookView Members

        public void ShowHTML(string s)
        {
            html = s ?? "";
            ShowDocument();
        }

        public void ShowWebPage(string URL)
        {
            html = null;
            DocumentText = null;
            webBrowser.Navigate(URL);
        }

        /// <summary>
        /// The text selected in the page, or else the term in the find box.
        /// </summary>
        public string SelectedText
        {
            get
            {
                return HTMLStyle.SelectedText(webBrowser, txtSearch.Text);
            }
        }

        public void SetSearchTerm(string word)
        {
            searchTerm = word;
            txtSearch.Text = word;
            if (html != null)
                ShowDocument();
        }

        public void ShowURL(Uri http)
        {
            ShowWebPage(http.OriginalString);
        }

        public void ShowTitle(string title)
        {
            lblTitle.Text = title;
        }

        #endregion

        [EventSubscription("event://ForceCSSRefresh", ThreadOption.UserInterface)]
        public void OnForceCSSRefresh(object sender, EventArgs e)
        {
            if (html != null)
                ShowDocument();
        }

        private void ShowDocument()
        {
            DocumentText = HTMLStyle.Apply(html, searchTerm);
            webBrowser.DocumentText = DocumentText;
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SetSearchTerm(txtSearch.Text);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HTMLStyle.DocumentCompleted(webBrowser, contextMenu);
        }
    }
}
