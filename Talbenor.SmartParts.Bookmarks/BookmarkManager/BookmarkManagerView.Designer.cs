using System;

namespace Talbenor.SmartParts.Bookmarks.BookmarkManager
{
    partial class BookmarkManagerView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookmarkManagerView));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.btnAddFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnRename = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenOnWeb = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyLink = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnExcel = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colTitle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBookName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQueryText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colURL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bsBookmarks = new System.Windows.Forms.BindingSource(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.simpleButton1 = new DevExpress.Utils.Frames.NotePanel();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBookmarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "folder.gif");
            this.imageList.Images.SetKeyName(1, "folder_open.gif");
            this.imageList.Images.SetKeyName(2, "document.png");
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRename,
            this.btnAddFolder,
            this.btnOpenOnWeb,
            this.btnExcel,
            this.btnCopyLink,
            this.btnDelete});
            this.barManager.MainMenu = this.bar;
            this.barManager.MaxItemId = 7;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenOnWeb, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyLink)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.Text = "Main menu";
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Caption = "Add";
            this.btnAddFolder.Glyph = global::Talbenor.SmartParts.Bookmarks.Properties.Resources.Folder;
            this.btnAddFolder.Id = 2;
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // btnRename
            // 
            this.btnRename.Caption = "Rename";
            this.btnRename.Glyph = global::Talbenor.SmartParts.Bookmarks.Properties.Resources.Pen;
            this.btnRename.Id = 1;
            this.btnRename.Name = "btnRename";
            this.btnRename.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // btnOpenOnWeb
            // 
            this.btnOpenOnWeb.Caption = "On Web";
            this.btnOpenOnWeb.Glyph = global::Talbenor.SmartParts.Bookmarks.Properties.Resources.WebDocument;
            this.btnOpenOnWeb.Id = 3;
            this.btnOpenOnWeb.Name = "btnOpenOnWeb";
            this.btnOpenOnWeb.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // btnCopyLink
            // 
            this.btnCopyLink.Caption = "Copy Web Link";
            this.btnCopyLink.Glyph = global::Talbenor.SmartParts.Bookmarks.Properties.Resources.Copy;
            this.btnCopyLink.Id = 5;
            this.btnCopyLink.Name = "btnCopyLink";
            this.btnCopyLink.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // btnExcel
            // 
            this.btnExcel.Caption = "Copy to Excel";
            this.btnExcel.Glyph = global::Talbenor.SmartParts.Bookmarks.Properties.Resources.Excel;
            this.btnExcel.Id = 4;
            this.btnExcel.Name = "btnExcel";
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Glyph = global::Talbenor.SmartParts.Bookmarks.Properties.Resources.RedX;
            this.btnDelete.Id = 6;
            this.btnDelete.Name = "btnDelete";
            // 
            // tree
            // 
            this.tree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colTitle,
            this.colBookName,
            this.colQueryText,
            this.colURL});
            this.tree.DataSource = this.bsBookmarks;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.tree.Location = new System.Drawing.Point(0, 48);
            this.tree.MenuManager = this.barManager;
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.AutoFocusNewNode = true;
            this.tree.OptionsBehavior.AutoSelectAllInEditor = false;
            this.tree.OptionsBehavior.DragNodes = true;
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tree.OptionsView.ShowFocusedFrame = false;
            this.tree.OptionsView.ShowHorzLines = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.OptionsView.ShowVertLines = false;
            this.tree.SelectImageList = this.imageList;
            this.tree.Size = new System.Drawing.Size(568, 304);
            this.tree.TabIndex = 4;
            this.tree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tree_MouseClick);
            this.tree.HiddenEditor += new System.EventHandler(this.tree_HiddenEditor);
            // 
            // colTitle
            // 
            this.colTitle.Caption = "Title";
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 0;
            this.colTitle.Width = 113;
            // 
            // colBookName
            // 
            this.colBookName.Caption = "Book";
            this.colBookName.FieldName = "BookName";
            this.colBookName.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colBookName.Name = "colBookName";
            this.colBookName.OptionsColumn.AllowEdit = false;
            this.colBookName.Visible = true;
            this.colBookName.VisibleIndex = 1;
            this.colBookName.Width = 113;
            // 
            // colQueryText
            // 
            this.colQueryText.Caption = "Search Text";
            this.colQueryText.FieldName = "QueryText";
            this.colQueryText.Name = "colQueryText";
            this.colQueryText.OptionsColumn.AllowEdit = false;
            this.colQueryText.Visible = true;
            this.colQueryText.VisibleIndex = 2;
            this.colQueryText.Width = 112;
            // 
            // colURL
            // 
            this.colURL.Caption = "URL";
            this.colURL.FieldName = "URL";
            this.colURL.Name = "colURL";
            // 
            // bsBookmarks
            // 
            this.bsBookmarks.DataSource = typeof(Talbenor.Domain.Bookmark.BookmarkEntity);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenOnWeb, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExcel)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.simpleButton1.Location = new System.Drawing.Point(0, 26);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(568, 22);
            this.simpleButton1.TabIndex = 5;
            this.simpleButton1.TabStop = false;
            this.simpleButton1.Text = "Drag and Drop to organize";
            // 
            // BookmarkManagerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BookmarkManagerView";
            this.Size = new System.Drawing.Size(568, 352);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBookmarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraTreeList.TreeList tree;
        private System.Windows.Forms.BindingSource bsBookmarks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTitle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBookName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQueryText;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem btnAddFolder;
        private DevExpress.XtraBars.BarButtonItem btnRename;
        private DevExpress.XtraBars.BarButtonItem btnOpenOnWeb;
        private DevExpress.XtraBars.BarButtonItem btnExcel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colURL;
        private DevExpress.XtraBars.BarButtonItem btnCopyLink;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.Utils.Frames.NotePanel simpleButton1;

    }
}
