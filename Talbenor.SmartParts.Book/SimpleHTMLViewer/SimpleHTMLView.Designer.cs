namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
    partial class SimpleHTMLView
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
            this.btnBookmark = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSearchPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.lblFind);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Controls.Add(this.btnBookmark);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(600, 52);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(600, 26);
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
            // btnBookmark
            // 
            this.btnBookmark.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBookmark.Image = global::Talbenor.SmartParts.Book.Properties.Resources.bookmark;
            this.btnBookmark.Name = "btnBookmark";
            this.btnBookmark.Size = new System.Drawing.Size(90, 26);
            this.btnBookmark.TabIndex = 3;
            this.btnBookmark.Text = "Bookmark";
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Image = global::Talbenor.SmartParts.Book.Properties.Resources.RedX1;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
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
            this.mnuSearchPage,
            this.mnuBookmark,
            this.mnuClose});
            this.contextMenu.Name = "contextMenu";
            // 
            // mnuSearchPage
            // 
            this.mnuSearchPage.Image = global::Talbenor.SmartParts.Book.Properties.Resources.SearchLight;
            this.mnuSearchPage.Name = "mnuSearchPage";
            this.mnuSearchPage.Text = "Search this Page";
            // 
            // mnuBookmark
            // 
            this.mnuBookmark.Image = global::Talbenor.SmartParts.Book.Properties.Resources.bookmark;
            this.mnuBookmark.Name = "mnuBookmark";
            this.mnuBookmark.Text = "Bookmark";
            // 
            // mnuClose
            // 
            this.mnuClose.Image = global::Talbenor.SmartParts.Book.Properties.Resources.RedX1;
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "Close";
            // 
            // SimpleHTMLView
            // 
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.pnlTop);
            this.Name = "SimpleHTMLView";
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
        private DevExpress.XtraEditors.SimpleButton btnBookmark;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchPage;
        private System.Windows.Forms.ToolStripMenuItem mnuBookmark;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
    }
}
