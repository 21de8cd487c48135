using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.CommonUI.Error;

namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
    /// <summary>
    /// An HTML panel (lookup results, a web page, or a book opened at a search hit): its title, a term to
    /// find in the page, the bookmark and close buttons, and the page in a browser.
    /// </summary>
    [SmartPart]
    public partial class SimpleHTMLView : XtraUserControl, ISimpleHTMLView
    {
        private SimpleHTMLPresenter presenter;
        // The HTML as given, kept to be styled again; null while a web page is shown.
        private string html;
        private string searchTerm;

        public SimpleHTMLView()
        {
            InitializeComponent();
        }

        // The work item runs the presenter's OnViewReady once the view is in its tab.
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                WireUpCommands();
            }
            catch (Exception ex)
            {
                ReportError.Show("SimpleHTMLView OnLoad", ex);
            }
        }

        private void WireUpCommands()
        {
            Presenter.WorkItem.Commands[SimpleHTMLConstants.SearchOnBookMenu].AddInvoker(mnuSearchPage, "Click");
            Presenter.WorkItem.Commands[SimpleHTMLConstants.Bookmark].AddInvoker(btnBookmark, "Click");
            Presenter.WorkItem.Commands[SimpleHTMLConstants.Bookmark].AddInvoker(mnuBookmark, "Click");
            Presenter.WorkItem.Commands[SimpleHTMLConstants.Close].AddInvoker(btnClose, "Click");
            Presenter.WorkItem.Commands[SimpleHTMLConstants.Close].AddInvoker(mnuClose, "Click");
        }

        [CreateNew]
        public SimpleHTMLPresenter Presenter
        {
            get { return presenter; }
            set
            {
                presenter = value;
                presenter.View = this;
            }
        }

        /// <summary>
        /// The styled HTML last given to the browser.
        /// </summary>
        public string DocumentText { get; private set; }

        #region ISimpleHTMLView Members

        public void ShowHTML(string html)
        {
            this.html = html ?? "";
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

        public void ShowTitle(string title)
        {
            lblTitle.Text = title;
        }

        public void ShowBookmark(bool Show)
        {
            btnBookmark.Visible = Show;
            mnuBookmark.Visible = Show;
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
