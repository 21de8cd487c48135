namespace Talbenor.SmartParts.Book.BookViewer
{
    partial class BookView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSearchLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchBook = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWikipedia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRealBooks = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.lblFind);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(600, 26);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = false;
            this.lblFind.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(40, 26);
            this.lblFind.TabIndex = 1;
            this.lblFind.Text = "Find:";
            this.lblFind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(150, 20);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.TabIndex = 1;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearchLibrary,
            this.mnuSearchBook,
            this.mnuWikipedia,
            this.mnuDictionary,
            this.mnuRealBooks});
            this.contextMenu.Name = "contextMenu";
            // 
            // mnuSearchLibrary
            // 
            this.mnuSearchLibrary.Image = global::Talbenor.SmartParts.Book.Properties.Resources.SearchLight;
            this.mnuSearchLibrary.Name = "mnuSearchLibrary";
            this.mnuSearchLibrary.Text = "Search the Library";
            // 
            // mnuSearchBook
            // 
            this.mnuSearchBook.Image = global::Talbenor.SmartParts.Book.Properties.Resources.SearchLight;
            this.mnuSearchBook.Name = "mnuSearchBook";
            this.mnuSearchBook.Text = "Search this Book";
            // 
            // mnuWikipedia
            // 
            this.mnuWikipedia.Name = "mnuWikipedia";
            this.mnuWikipedia.Text = "Wikipedia";
            // 
            // mnuDictionary
            // 
            this.mnuDictionary.Image = global::Talbenor.SmartParts.Book.Properties.Resources.Word;
            this.mnuDictionary.Name = "mnuDictionary";
            this.mnuDictionary.Text = "Dictionary";
            // 
            // mnuRealBooks
            // 
            this.mnuRealBooks.Name = "mnuRealBooks";
            this.mnuRealBooks.Text = "Big Library Book Search";
            // 
            // BookView
            // 
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.pnlTop);
            this.Name = "BookView";
            this.Size = new System.Drawing.Size(600, 500);
            this.pnlTop.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblFind;
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchBook;
        private System.Windows.Forms.ToolStripMenuItem mnuWikipedia;
        private System.Windows.Forms.ToolStripMenuItem mnuDictionary;
        private System.Windows.Forms.ToolStripMenuItem mnuRealBooks;
    }
}
