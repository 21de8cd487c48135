namespace Talbenor.Shell
{
    partial class MenuShellForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuShellForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.LeftWorkSpace = new CABDevExpress.Workspaces.XtraTabWorkspace();
            this.QuickSearchWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.RightWorkSpace = new CABDevExpress.Workspaces.XtraTabWorkspace();
            this.btnTalbenor = new DevExpress.XtraBars.BarButtonItem();
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.mnuFile = new DevExpress.XtraBars.BarSubItem();
            this.mnuFileExit = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTools = new DevExpress.XtraBars.BarSubItem();
            this.mnuToolsAddYourDocument = new DevExpress.XtraBars.BarButtonItem();
            this.mnuToolsScanForNewDocuments = new DevExpress.XtraBars.BarButtonItem();
            this.mnuToolsUSB = new DevExpress.XtraBars.BarButtonItem();
            this.mnuToolsWebVersion = new DevExpress.XtraBars.BarButtonItem();
            this.mnuView = new DevExpress.XtraBars.BarSubItem();
            this.chkViewSearchAuthorAndBooks = new DevExpress.XtraBars.BarCheckItem();
            this.chkViewSearchBooksOnly = new DevExpress.XtraBars.BarCheckItem();
            this.chkViewSearchFullTree = new DevExpress.XtraBars.BarCheckItem();
            this.mnuHelp1 = new DevExpress.XtraBars.BarSubItem();
            this.mnuHelpTopic = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHelpCheckForUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHelpSendFeedback = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHelpAbout = new DevExpress.XtraBars.BarButtonItem();
            this.repDevotionalDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repGoToVerse = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txtQuickSearch = new DevExpress.XtraBars.BarEditItem();
            this.repQuickBibleSearch = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.cboFont = new DevExpress.XtraBars.BarEditItem();
            this.repFontEdit = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.txtFontSize = new DevExpress.XtraBars.BarEditItem();
            this.repTextSize = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.siStatus = new DevExpress.XtraBars.BarStaticItem();
            this.cboColorFont = new DevExpress.XtraBars.BarEditItem();
            this.repColorFont = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.cboColorBackground = new DevExpress.XtraBars.BarEditItem();
            this.repColorBackground = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.txtBookmarks = new DevExpress.XtraBars.BarStaticItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.repZoom = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.mnuHELP = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWorkSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightWorkSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDevotionalDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDevotionalDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repGoToVerse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repQuickBibleSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repFontEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTextSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repColorFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repColorBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.AccessibleDescription = null;
            this.splitContainerControl1.AccessibleName = null;
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.LeftWorkSpace);
            this.splitContainerControl1.Panel1.Controls.Add(this.QuickSearchWorkspace);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.RightWorkSpace);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 510;
            // 
            // LeftWorkSpace
            // 
            this.LeftWorkSpace.AccessibleDescription = null;
            this.LeftWorkSpace.AccessibleName = null;
            resources.ApplyResources(this.LeftWorkSpace, "LeftWorkSpace");
            this.LeftWorkSpace.BackgroundImage = null;
            this.LeftWorkSpace.Font = null;
            this.LeftWorkSpace.Images = null;
            this.LeftWorkSpace.Name = "LeftWorkSpace";
            // 
            // QuickSearchWorkspace
            // 
            this.QuickSearchWorkspace.AccessibleDescription = null;
            this.QuickSearchWorkspace.AccessibleName = null;
            resources.ApplyResources(this.QuickSearchWorkspace, "QuickSearchWorkspace");
            this.QuickSearchWorkspace.BackgroundImage = null;
            this.QuickSearchWorkspace.Font = null;
            this.QuickSearchWorkspace.Name = "QuickSearchWorkspace";
            // 
            // RightWorkSpace
            // 
            this.RightWorkSpace.AccessibleDescription = null;
            this.RightWorkSpace.AccessibleName = null;
            resources.ApplyResources(this.RightWorkSpace, "RightWorkSpace");
            this.RightWorkSpace.BackgroundImage = null;
            this.RightWorkSpace.Font = null;
            this.RightWorkSpace.Images = null;
            this.RightWorkSpace.Name = "RightWorkSpace";
            // 
            // btnTalbenor
            // 
            this.btnTalbenor.AccessibleDescription = null;
            this.btnTalbenor.AccessibleName = null;
            resources.ApplyResources(this.btnTalbenor, "btnTalbenor");
            this.btnTalbenor.Id = 46;
            this.btnTalbenor.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.btnTalbenor.Name = "btnTalbenor";
            this.btnTalbenor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "Main Menu";
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelp1)});
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.DrawDragBorder = false;
            this.barMainMenu.OptionsBar.DrawSizeGrip = true;
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barMainMenu, "barMainMenu");
            // 
            // mnuFile
            // 
            this.mnuFile.AccessibleDescription = null;
            this.mnuFile.AccessibleName = null;
            resources.ApplyResources(this.mnuFile, "mnuFile");
            this.mnuFile.Id = 69;
            this.mnuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFileExit)});
            this.mnuFile.Name = "mnuFile";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.AccessibleDescription = null;
            this.mnuFileExit.AccessibleName = null;
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Id = 70;
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuTools
            // 
            this.mnuTools.AccessibleDescription = null;
            this.mnuTools.AccessibleName = null;
            resources.ApplyResources(this.mnuTools, "mnuTools");
            this.mnuTools.Id = 71;
            this.mnuTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuToolsAddYourDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuToolsScanForNewDocuments),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuToolsUSB),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuToolsWebVersion, true)});
            this.mnuTools.Name = "mnuTools";
            // 
            // mnuToolsAddYourDocument
            // 
            this.mnuToolsAddYourDocument.AccessibleDescription = null;
            this.mnuToolsAddYourDocument.AccessibleName = null;
            resources.ApplyResources(this.mnuToolsAddYourDocument, "mnuToolsAddYourDocument");
            this.mnuToolsAddYourDocument.Glyph = global::Talbenor.Shell.Properties.Resources.DocsWithPlus;
            this.mnuToolsAddYourDocument.Id = 72;
            this.mnuToolsAddYourDocument.Name = "mnuToolsAddYourDocument";
            toolTipTitleItem1.Image = null;
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.Image = null;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            toolTipItem1.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.mnuToolsAddYourDocument.SuperTip = superToolTip1;
            this.mnuToolsAddYourDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuToolsScanForNewDocuments
            // 
            this.mnuToolsScanForNewDocuments.AccessibleDescription = null;
            this.mnuToolsScanForNewDocuments.AccessibleName = null;
            resources.ApplyResources(this.mnuToolsScanForNewDocuments, "mnuToolsScanForNewDocuments");
            this.mnuToolsScanForNewDocuments.Glyph = global::Talbenor.Shell.Properties.Resources.RepeatHS;
            this.mnuToolsScanForNewDocuments.Id = 74;
            this.mnuToolsScanForNewDocuments.Name = "mnuToolsScanForNewDocuments";
            toolTipTitleItem2.Image = null;
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            toolTipItem2.Image = null;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            toolTipItem2.LeftIndent = 6;
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.mnuToolsScanForNewDocuments.SuperTip = superToolTip2;
            this.mnuToolsScanForNewDocuments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuToolsUSB
            // 
            this.mnuToolsUSB.AccessibleDescription = null;
            this.mnuToolsUSB.AccessibleName = null;
            resources.ApplyResources(this.mnuToolsUSB, "mnuToolsUSB");
            this.mnuToolsUSB.Glyph = global::Talbenor.Shell.Properties.Resources.USB;
            this.mnuToolsUSB.Id = 86;
            this.mnuToolsUSB.Name = "mnuToolsUSB";
            this.mnuToolsUSB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuToolsWebVersion
            // 
            this.mnuToolsWebVersion.AccessibleDescription = null;
            this.mnuToolsWebVersion.AccessibleName = null;
            resources.ApplyResources(this.mnuToolsWebVersion, "mnuToolsWebVersion");
            this.mnuToolsWebVersion.Glyph = global::Talbenor.Shell.Properties.Resources.Cloud;
            this.mnuToolsWebVersion.Id = 73;
            this.mnuToolsWebVersion.Name = "mnuToolsWebVersion";
            toolTipTitleItem3.Image = null;
            resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
            toolTipItem3.Image = null;
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            toolTipItem3.LeftIndent = 6;
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.mnuToolsWebVersion.SuperTip = superToolTip3;
            this.mnuToolsWebVersion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuView
            // 
            this.mnuView.AccessibleDescription = null;
            this.mnuView.AccessibleName = null;
            resources.ApplyResources(this.mnuView, "mnuView");
            this.mnuView.Id = 77;
            this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.chkViewSearchAuthorAndBooks, "Search Results: Author and Books"),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkViewSearchBooksOnly),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkViewSearchFullTree)});
            this.mnuView.Name = "mnuView";
            // 
            // chkViewSearchAuthorAndBooks
            // 
            this.chkViewSearchAuthorAndBooks.AccessibleDescription = null;
            this.chkViewSearchAuthorAndBooks.AccessibleName = null;
            resources.ApplyResources(this.chkViewSearchAuthorAndBooks, "chkViewSearchAuthorAndBooks");
            this.chkViewSearchAuthorAndBooks.Id = 82;
            this.chkViewSearchAuthorAndBooks.Name = "chkViewSearchAuthorAndBooks";
            this.chkViewSearchAuthorAndBooks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SearchResults_ItemClick);
            // 
            // chkViewSearchBooksOnly
            // 
            this.chkViewSearchBooksOnly.AccessibleDescription = null;
            this.chkViewSearchBooksOnly.AccessibleName = null;
            resources.ApplyResources(this.chkViewSearchBooksOnly, "chkViewSearchBooksOnly");
            this.chkViewSearchBooksOnly.Id = 83;
            this.chkViewSearchBooksOnly.Name = "chkViewSearchBooksOnly";
            this.chkViewSearchBooksOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SearchResults_ItemClick);
            // 
            // chkViewSearchFullTree
            // 
            this.chkViewSearchFullTree.AccessibleDescription = null;
            this.chkViewSearchFullTree.AccessibleName = null;
            resources.ApplyResources(this.chkViewSearchFullTree, "chkViewSearchFullTree");
            this.chkViewSearchFullTree.Id = 84;
            this.chkViewSearchFullTree.Name = "chkViewSearchFullTree";
            this.chkViewSearchFullTree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SearchResults_ItemClick);
            // 
            // mnuHelp1
            // 
            this.mnuHelp1.AccessibleDescription = null;
            this.mnuHelp1.AccessibleName = null;
            resources.ApplyResources(this.mnuHelp1, "mnuHelp1");
            this.mnuHelp1.Id = 65;
            this.mnuHelp1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelpTopic),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelpCheckForUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelpSendFeedback),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelpAbout, true)});
            this.mnuHelp1.Name = "mnuHelp1";
            // 
            // mnuHelpTopic
            // 
            this.mnuHelpTopic.AccessibleDescription = null;
            this.mnuHelpTopic.AccessibleName = null;
            resources.ApplyResources(this.mnuHelpTopic, "mnuHelpTopic");
            this.mnuHelpTopic.Glyph = global::Talbenor.Shell.Properties.Resources.Help;
            this.mnuHelpTopic.Id = 66;
            this.mnuHelpTopic.Name = "mnuHelpTopic";
            this.mnuHelpTopic.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.mnuHelpTopic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuHelpCheckForUpdate
            // 
            this.mnuHelpCheckForUpdate.AccessibleDescription = null;
            this.mnuHelpCheckForUpdate.AccessibleName = null;
            resources.ApplyResources(this.mnuHelpCheckForUpdate, "mnuHelpCheckForUpdate");
            this.mnuHelpCheckForUpdate.Glyph = global::Talbenor.Shell.Properties.Resources.CheckUpdates;
            this.mnuHelpCheckForUpdate.Id = 75;
            this.mnuHelpCheckForUpdate.Name = "mnuHelpCheckForUpdate";
            this.mnuHelpCheckForUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuHelpSendFeedback
            // 
            this.mnuHelpSendFeedback.AccessibleDescription = null;
            this.mnuHelpSendFeedback.AccessibleName = null;
            resources.ApplyResources(this.mnuHelpSendFeedback, "mnuHelpSendFeedback");
            this.mnuHelpSendFeedback.Glyph = global::Talbenor.Shell.Properties.Resources.WriteEmail;
            this.mnuHelpSendFeedback.Id = 67;
            this.mnuHelpSendFeedback.Name = "mnuHelpSendFeedback";
            this.mnuHelpSendFeedback.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.AccessibleDescription = null;
            this.mnuHelpAbout.AccessibleName = null;
            resources.ApplyResources(this.mnuHelpAbout, "mnuHelpAbout");
            this.mnuHelpAbout.Glyph = global::Talbenor.Shell.Properties.Resources.Information;
            this.mnuHelpAbout.Id = 68;
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCommandClick);
            // 
            // repDevotionalDate
            // 
            this.repDevotionalDate.AccessibleDescription = null;
            this.repDevotionalDate.AccessibleName = null;
            resources.ApplyResources(this.repDevotionalDate, "repDevotionalDate");
            this.repDevotionalDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repDevotionalDate.Buttons"))))});
            this.repDevotionalDate.DisplayFormat.FormatString = "dd-MMM";
            this.repDevotionalDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repDevotionalDate.EditFormat.FormatString = "dd-MMM";
            this.repDevotionalDate.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repDevotionalDate.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repDevotionalDate.Mask.AutoComplete")));
            this.repDevotionalDate.Mask.BeepOnError = ((bool)(resources.GetObject("repDevotionalDate.Mask.BeepOnError")));
            this.repDevotionalDate.Mask.EditMask = resources.GetString("repDevotionalDate.Mask.EditMask");
            this.repDevotionalDate.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repDevotionalDate.Mask.IgnoreMaskBlank")));
            this.repDevotionalDate.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repDevotionalDate.Mask.MaskType")));
            this.repDevotionalDate.Mask.PlaceHolder = ((char)(resources.GetObject("repDevotionalDate.Mask.PlaceHolder")));
            this.repDevotionalDate.Mask.SaveLiteral = ((bool)(resources.GetObject("repDevotionalDate.Mask.SaveLiteral")));
            this.repDevotionalDate.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repDevotionalDate.Mask.ShowPlaceHolders")));
            this.repDevotionalDate.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repDevotionalDate.Mask.UseMaskAsDisplayFormat")));
            this.repDevotionalDate.Name = "repDevotionalDate";
            this.repDevotionalDate.VistaTimeProperties.AccessibleDescription = null;
            this.repDevotionalDate.VistaTimeProperties.AccessibleName = null;
            this.repDevotionalDate.VistaTimeProperties.AutoHeight = ((bool)(resources.GetObject("repDevotionalDate.VistaTimeProperties.AutoHeight")));
            this.repDevotionalDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repDevotionalDate.VistaTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.AutoComplete")));
            this.repDevotionalDate.VistaTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.BeepOnError")));
            this.repDevotionalDate.VistaTimeProperties.Mask.EditMask = resources.GetString("repDevotionalDate.VistaTimeProperties.Mask.EditMask");
            this.repDevotionalDate.VistaTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.IgnoreMaskBlank")));
            this.repDevotionalDate.VistaTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.MaskType")));
            this.repDevotionalDate.VistaTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.PlaceHolder")));
            this.repDevotionalDate.VistaTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.SaveLiteral")));
            this.repDevotionalDate.VistaTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.ShowPlaceHolders")));
            this.repDevotionalDate.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repDevotionalDate.VistaTimeProperties.Mask.UseMaskAsDisplayFormat")));
            // 
            // repGoToVerse
            // 
            this.repGoToVerse.AccessibleDescription = null;
            this.repGoToVerse.AccessibleName = null;
            this.repGoToVerse.Appearance.Font = new System.Drawing.Font("Tahoma", 13F);
            this.repGoToVerse.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.repGoToVerse, "repGoToVerse");
            this.repGoToVerse.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repGoToVerse.Mask.AutoComplete")));
            this.repGoToVerse.Mask.BeepOnError = ((bool)(resources.GetObject("repGoToVerse.Mask.BeepOnError")));
            this.repGoToVerse.Mask.EditMask = resources.GetString("repGoToVerse.Mask.EditMask");
            this.repGoToVerse.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repGoToVerse.Mask.IgnoreMaskBlank")));
            this.repGoToVerse.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repGoToVerse.Mask.MaskType")));
            this.repGoToVerse.Mask.PlaceHolder = ((char)(resources.GetObject("repGoToVerse.Mask.PlaceHolder")));
            this.repGoToVerse.Mask.SaveLiteral = ((bool)(resources.GetObject("repGoToVerse.Mask.SaveLiteral")));
            this.repGoToVerse.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repGoToVerse.Mask.ShowPlaceHolders")));
            this.repGoToVerse.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repGoToVerse.Mask.UseMaskAsDisplayFormat")));
            this.repGoToVerse.Name = "repGoToVerse";
            // 
            // txtQuickSearch
            // 
            this.txtQuickSearch.AccessibleDescription = null;
            this.txtQuickSearch.AccessibleName = null;
            resources.ApplyResources(this.txtQuickSearch, "txtQuickSearch");
            this.txtQuickSearch.Edit = this.repQuickBibleSearch;
            this.txtQuickSearch.Id = 23;
            this.txtQuickSearch.Name = "txtQuickSearch";
            this.txtQuickSearch.OwnFont = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.txtQuickSearch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.txtQuickSearch.UseOwnFont = true;
            // 
            // repQuickBibleSearch
            // 
            this.repQuickBibleSearch.AccessibleDescription = null;
            this.repQuickBibleSearch.AccessibleName = null;
            this.repQuickBibleSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 13F);
            this.repQuickBibleSearch.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.repQuickBibleSearch, "repQuickBibleSearch");
            this.repQuickBibleSearch.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repQuickBibleSearch.Mask.AutoComplete")));
            this.repQuickBibleSearch.Mask.BeepOnError = ((bool)(resources.GetObject("repQuickBibleSearch.Mask.BeepOnError")));
            this.repQuickBibleSearch.Mask.EditMask = resources.GetString("repQuickBibleSearch.Mask.EditMask");
            this.repQuickBibleSearch.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repQuickBibleSearch.Mask.IgnoreMaskBlank")));
            this.repQuickBibleSearch.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repQuickBibleSearch.Mask.MaskType")));
            this.repQuickBibleSearch.Mask.PlaceHolder = ((char)(resources.GetObject("repQuickBibleSearch.Mask.PlaceHolder")));
            this.repQuickBibleSearch.Mask.SaveLiteral = ((bool)(resources.GetObject("repQuickBibleSearch.Mask.SaveLiteral")));
            this.repQuickBibleSearch.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repQuickBibleSearch.Mask.ShowPlaceHolders")));
            this.repQuickBibleSearch.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repQuickBibleSearch.Mask.UseMaskAsDisplayFormat")));
            this.repQuickBibleSearch.Name = "repQuickBibleSearch";
            // 
            // cboFont
            // 
            this.cboFont.AccessibleDescription = null;
            this.cboFont.AccessibleName = null;
            this.cboFont.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.cboFont, "cboFont");
            this.cboFont.Edit = this.repFontEdit;
            this.cboFont.Id = 2;
            this.cboFont.Name = "cboFont";
            this.cboFont.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem4.Image = null;
            resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem4");
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.cboFont.SuperTip = superToolTip4;
            this.cboFont.EditValueChanged += new System.EventHandler(this.cboFont_EditValueChanged);
            // 
            // repFontEdit
            // 
            this.repFontEdit.AccessibleDescription = null;
            this.repFontEdit.AccessibleName = null;
            this.repFontEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.repFontEdit.Appearance.Options.UseFont = true;
            this.repFontEdit.AppearanceDropDown.Font = new System.Drawing.Font("Tempus Sans ITC", 15F);
            this.repFontEdit.AppearanceDropDown.Options.UseFont = true;
            resources.ApplyResources(this.repFontEdit, "repFontEdit");
            this.repFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repFontEdit.Buttons"))))});
            this.repFontEdit.Name = "repFontEdit";
            // 
            // txtFontSize
            // 
            this.txtFontSize.AccessibleDescription = null;
            this.txtFontSize.AccessibleName = null;
            resources.ApplyResources(this.txtFontSize, "txtFontSize");
            this.txtFontSize.Edit = this.repTextSize;
            this.txtFontSize.EditValue = 9;
            this.txtFontSize.Id = 55;
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.txtFontSize.EditValueChanged += new System.EventHandler(this.txtFontSize_EditValueChanged);
            // 
            // repTextSize
            // 
            this.repTextSize.AccessibleDescription = null;
            this.repTextSize.AccessibleName = null;
            this.repTextSize.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.repTextSize.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.repTextSize, "repTextSize");
            this.repTextSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repTextSize.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repTextSize.Mask.AutoComplete")));
            this.repTextSize.Mask.BeepOnError = ((bool)(resources.GetObject("repTextSize.Mask.BeepOnError")));
            this.repTextSize.Mask.EditMask = resources.GetString("repTextSize.Mask.EditMask");
            this.repTextSize.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repTextSize.Mask.IgnoreMaskBlank")));
            this.repTextSize.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repTextSize.Mask.MaskType")));
            this.repTextSize.Mask.PlaceHolder = ((char)(resources.GetObject("repTextSize.Mask.PlaceHolder")));
            this.repTextSize.Mask.SaveLiteral = ((bool)(resources.GetObject("repTextSize.Mask.SaveLiteral")));
            this.repTextSize.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repTextSize.Mask.ShowPlaceHolders")));
            this.repTextSize.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repTextSize.Mask.UseMaskAsDisplayFormat")));
            this.repTextSize.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.repTextSize.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.repTextSize.Name = "repTextSize";
            this.repTextSize.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repTextSize_ButtonClick);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStatus,
            this.barMainMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.siStatus,
            this.cboFont,
            this.txtQuickSearch,
            this.btnTalbenor,
            this.txtFontSize,
            this.cboColorBackground,
            this.cboColorFont,
            this.mnuHelp1,
            this.mnuHelpTopic,
            this.mnuHelpSendFeedback,
            this.mnuHelpAbout,
            this.mnuFile,
            this.mnuFileExit,
            this.mnuTools,
            this.mnuToolsAddYourDocument,
            this.mnuToolsWebVersion,
            this.mnuToolsScanForNewDocuments,
            this.mnuHelpCheckForUpdate,
            this.mnuView,
            this.chkViewSearchAuthorAndBooks,
            this.chkViewSearchBooksOnly,
            this.chkViewSearchFullTree,
            this.mnuToolsUSB,
            this.txtBookmarks,
            this.barSubItem1});
            this.barManager.MainMenu = this.barMainMenu;
            this.barManager.MaxItemId = 89;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repFontEdit,
            this.repZoom,
            this.repGoToVerse,
            this.repQuickBibleSearch,
            this.repDevotionalDate,
            this.repTextSize,
            this.repColorBackground,
            this.repColorFont,
            this.repositoryItemTextEdit1,
            this.repositoryItemRadioGroup1});
            this.barManager.StatusBar = this.barStatus;
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.siStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.cboColorFont),
            new DevExpress.XtraBars.LinkPersistInfo(this.cboColorBackground),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.cboFont, "", false, true, true, 153),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtFontSize)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.DrawSizeGrip = true;
            this.barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barStatus, "barStatus");
            // 
            // siStatus
            // 
            this.siStatus.AccessibleDescription = null;
            this.siStatus.AccessibleName = null;
            this.siStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.siStatus, "siStatus");
            this.siStatus.Id = 0;
            this.siStatus.Name = "siStatus";
            this.siStatus.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.siStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cboColorFont
            // 
            this.cboColorFont.AccessibleDescription = null;
            this.cboColorFont.AccessibleName = null;
            this.cboColorFont.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.cboColorFont, "cboColorFont");
            this.cboColorFont.Edit = this.repColorFont;
            this.cboColorFont.Id = 63;
            this.cboColorFont.Name = "cboColorFont";
            this.cboColorFont.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.cboColorFont.EditValueChanged += new System.EventHandler(this.cboColorFont_EditValueChanged);
            // 
            // repColorFont
            // 
            this.repColorFont.AccessibleDescription = null;
            this.repColorFont.AccessibleName = null;
            resources.ApplyResources(this.repColorFont, "repColorFont");
            this.repColorFont.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repColorFont.Buttons"))))});
            this.repColorFont.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repColorFont.Mask.AutoComplete")));
            this.repColorFont.Mask.BeepOnError = ((bool)(resources.GetObject("repColorFont.Mask.BeepOnError")));
            this.repColorFont.Mask.EditMask = resources.GetString("repColorFont.Mask.EditMask");
            this.repColorFont.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repColorFont.Mask.IgnoreMaskBlank")));
            this.repColorFont.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repColorFont.Mask.MaskType")));
            this.repColorFont.Mask.PlaceHolder = ((char)(resources.GetObject("repColorFont.Mask.PlaceHolder")));
            this.repColorFont.Mask.SaveLiteral = ((bool)(resources.GetObject("repColorFont.Mask.SaveLiteral")));
            this.repColorFont.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repColorFont.Mask.ShowPlaceHolders")));
            this.repColorFont.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repColorFont.Mask.UseMaskAsDisplayFormat")));
            this.repColorFont.Name = "repColorFont";
            // 
            // cboColorBackground
            // 
            this.cboColorBackground.AccessibleDescription = null;
            this.cboColorBackground.AccessibleName = null;
            this.cboColorBackground.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.cboColorBackground, "cboColorBackground");
            this.cboColorBackground.Edit = this.repColorBackground;
            this.cboColorBackground.Id = 62;
            this.cboColorBackground.Name = "cboColorBackground";
            this.cboColorBackground.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.cboColorBackground.EditValueChanged += new System.EventHandler(this.cboColorBackground_EditValueChanged);
            // 
            // repColorBackground
            // 
            this.repColorBackground.AccessibleDescription = null;
            this.repColorBackground.AccessibleName = null;
            resources.ApplyResources(this.repColorBackground, "repColorBackground");
            this.repColorBackground.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repColorBackground.Buttons"))))});
            this.repColorBackground.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repColorBackground.Mask.AutoComplete")));
            this.repColorBackground.Mask.BeepOnError = ((bool)(resources.GetObject("repColorBackground.Mask.BeepOnError")));
            this.repColorBackground.Mask.EditMask = resources.GetString("repColorBackground.Mask.EditMask");
            this.repColorBackground.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repColorBackground.Mask.IgnoreMaskBlank")));
            this.repColorBackground.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repColorBackground.Mask.MaskType")));
            this.repColorBackground.Mask.PlaceHolder = ((char)(resources.GetObject("repColorBackground.Mask.PlaceHolder")));
            this.repColorBackground.Mask.SaveLiteral = ((bool)(resources.GetObject("repColorBackground.Mask.SaveLiteral")));
            this.repColorBackground.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repColorBackground.Mask.ShowPlaceHolders")));
            this.repColorBackground.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repColorBackground.Mask.UseMaskAsDisplayFormat")));
            this.repColorBackground.Name = "repColorBackground";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.AccessibleDescription = null;
            this.barDockControlTop.AccessibleName = null;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Font = null;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.AccessibleDescription = null;
            this.barDockControlBottom.AccessibleName = null;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Font = null;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.AccessibleDescription = null;
            this.barDockControlLeft.AccessibleName = null;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Font = null;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.AccessibleDescription = null;
            this.barDockControlRight.AccessibleName = null;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Font = null;
            // 
            // txtBookmarks
            // 
            this.txtBookmarks.AccessibleDescription = null;
            this.txtBookmarks.AccessibleName = null;
            resources.ApplyResources(this.txtBookmarks, "txtBookmarks");
            this.txtBookmarks.Id = 87;
            this.txtBookmarks.Name = "txtBookmarks";
            this.txtBookmarks.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barSubItem1
            // 
            this.barSubItem1.AccessibleDescription = null;
            this.barSubItem1.AccessibleName = null;
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 88;
            this.barSubItem1.ImageIndex = 0;
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // repZoom
            // 
            this.repZoom.AccessibleDescription = null;
            this.repZoom.AccessibleName = null;
            this.repZoom.Name = "repZoom";
            resources.ApplyResources(this.repZoom, "repZoom");
            this.repZoom.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AccessibleDescription = null;
            this.repositoryItemTextEdit1.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.AccessibleDescription = null;
            this.repositoryItemRadioGroup1.AccessibleName = null;
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("repositoryItemRadioGroup1.Items"), resources.GetString("repositoryItemRadioGroup1.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("repositoryItemRadioGroup1.Items2"), resources.GetString("repositoryItemRadioGroup1.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("repositoryItemRadioGroup1.Items4"), resources.GetString("repositoryItemRadioGroup1.Items5"))});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // mnuHELP
            // 
            this.mnuHELP.AccessibleDescription = null;
            this.mnuHELP.AccessibleName = null;
            resources.ApplyResources(this.mnuHELP, "mnuHELP");
            this.mnuHELP.Id = 7;
            this.mnuHELP.Name = "mnuHELP";
            // 
            // MenuShellForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MenuShellForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MenuShellForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MenuShellForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LeftWorkSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightWorkSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDevotionalDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDevotionalDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repGoToVerse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repQuickBibleSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repFontEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTextSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repColorFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repColorBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repGoToVerse;
        private DevExpress.XtraBars.BarEditItem txtQuickSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repQuickBibleSearch;
        private DevExpress.XtraBars.BarButtonItem btnTalbenor;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDevotionalDate;
        public DevExpress.XtraBars.BarManager barManager;
        public DevExpress.XtraBars.Bar barStatus;
        public DevExpress.XtraBars.BarDockControl barDockControlTop;
        public DevExpress.XtraBars.BarDockControl barDockControlBottom;
        public DevExpress.XtraBars.BarDockControl barDockControlLeft;
        public DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraBars.BarStaticItem siStatus;
        public DevExpress.XtraBars.BarEditItem cboFont;
        public DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repFontEdit;
        public DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repZoom;
        private DevExpress.XtraBars.BarEditItem txtFontSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repTextSize;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private CABDevExpress.Workspaces.XtraTabWorkspace RightWorkSpace;
        private CABDevExpress.Workspaces.XtraTabWorkspace LeftWorkSpace;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace QuickSearchWorkspace;
        private DevExpress.XtraBars.BarEditItem cboColorFont;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repColorFont;
        private DevExpress.XtraBars.BarEditItem cboColorBackground;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repColorBackground;
        private DevExpress.XtraBars.BarSubItem mnuHelp1;
        private DevExpress.XtraBars.BarButtonItem mnuHelpTopic;
        private DevExpress.XtraBars.BarButtonItem mnuHelpSendFeedback;
        private DevExpress.XtraBars.BarButtonItem mnuHelpAbout;
        private DevExpress.XtraBars.BarSubItem mnuHELP;
        private DevExpress.XtraBars.BarSubItem mnuFile;
        private DevExpress.XtraBars.BarButtonItem mnuFileExit;
        private DevExpress.XtraBars.BarSubItem mnuTools;
        private DevExpress.XtraBars.BarButtonItem mnuToolsAddYourDocument;
        private DevExpress.XtraBars.BarButtonItem mnuToolsScanForNewDocuments;
        private DevExpress.XtraBars.BarButtonItem mnuToolsWebVersion;
        private DevExpress.XtraBars.BarButtonItem mnuHelpCheckForUpdate;
        private DevExpress.XtraBars.BarSubItem mnuView;
        private DevExpress.XtraBars.BarCheckItem chkViewSearchAuthorAndBooks;
        private DevExpress.XtraBars.BarCheckItem chkViewSearchBooksOnly;
        private DevExpress.XtraBars.BarCheckItem chkViewSearchFullTree;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraBars.BarButtonItem mnuToolsUSB;
        private DevExpress.XtraBars.BarStaticItem txtBookmarks;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
    }
}
