/*
 * Shows a check-box tree bound to a DataTable of folder and file rows, plus a language combo and
 * two links. The dependency setter pairs the view with its presenter. OnLoad asks the presenter to
 * fill the view and only then wires the tree, combo and download link to work item commands.
 * SetDataSource rebinds the table, checks a starting set of nodes and writes the checked paths
 * into root work item state under selectedIDs. Each AfterCheckNode event repeats that write, and
 * SelectedID and SelectedLanguage let the presenter read the user's choices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using DevExpress.XtraEditors;
using Talbenor.Constants;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.Common.Tools;
using Talbenor.Common.Configuration;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

namespace Talbenor.SmartParts.Navigator.NavTree
{
    /// <summary>
    /// Windows Forms view for the navigator. It shows the document tree with check boxes, the
    /// language combo and the links, and it publishes the checked items to shared state.
    /// </summary>
    [SmartPart]
    public class NavTreeView : XtraUserControl, INavTreeVerse
    {
        private DevExpress.XtraTreeList.TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraEditors.ComboBoxEdit cboLanguage;
        private DevExpress.XtraEditors.HyperLinkEdit hlDownloadMore;
        private DevExpress.XtraEditors.PanelControl pnlCommand;
        private DevExpress.XtraEditors.HyperLinkEdit hlWebVersion;
        private DevExpress.Utils.Frames.NotePanel simpleButton1;
        private NavTreePresenter presenter;

        /// <summary>
        /// Owns the image list and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Node type names as strings, compared with the "Type" column of the bound table.
        /// </summary>
        private string 
            fileID = Enum.GetName(typeof(NodeType), NodeType.B_File),
            folderID = Enum.GetName(typeof(NodeType), NodeType.A_Folder);

        public NavTreeView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // The presenter is injected through the Presenter setter before OnLoad, so presenter
            // is not null here.
            presenter.OnViewReady();
            // Commands are wired after OnViewReady, so setting the combo's initial value there
            // does not fire LanguageSelected.
            WireUpCommands();
        }

        /// <summary>
        /// ObjectBuilder fills this property when it builds the view, which is what makes presenter
        /// usable in OnLoad.
        /// </summary>
        [Dependency]
        public NavTreePresenter Presenter
        {
            get { return presenter; }
            // Setting the presenter also sets its View, so the two always point at each other.
            set
            {
                presenter = value;
                presenter.View = this;
            }
        }

        #region Private Region

        private void WireUpCommands()
        {
            // Every change of focused node goes through this command, including focus set by the
            // program during a data reload.
            Presenter.WorkItem.Commands["command://NavTreeConstants.BookSelected"].AddInvoker(tree, "FocusedNodeChanged");
            // EditValueChanged also fires when code sets EditValue, so a SetLanguageList call
            // after OnLoad raises LanguageSelected too.
            Presenter.WorkItem.Commands["command://NavTreeConstants.LanguageSelected"].AddInvoker(cboLanguage, "EditValueChanged");
            Presenter.WorkItem.Commands["command://NavTreeConstants.Download"].AddInvoker(hlDownloadMore, "Click");
            // The web link skips the command system and opens the configured URL directly.
            hlWebVersion.Click += (e,n) => GeneralTools.InternetRun(Config.WebVersionURL);
        }

        private void tree_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            // Only folder rows get a select image here. Image index 0 is the closed folder and 1
            // is the open folder, set by expanded state.
            DataRowView drv = tree.GetDataRecordByNode(e.Node) as DataRowView;
            // File rows, and nodes with no DataRowView behind them, are left to the tree's default
            // select image.
            if (drv != null)
                if (((string)drv.Row["Type"]) == folderID)
                {
                    e.NodeImageIndex = (e.Node.Expanded) ? (int)ImageIndex.FolderOpen : (int)ImageIndex.Folder;
                }
        }

        /// <summary>
        /// The check spreads down only: the parent's check box is not recomputed when a child
        /// changes.
        /// </summary>
        private void tree_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // BeginUpdate holds back repaints while the check state spreads down to every
            // descendant.
            tree.BeginUpdate();

            // Get the checked state of a node and use it to change the checked state
            // of its child nodes.
            tree.NodesIterator.DoLocalOperation(new TreeNodeChecker(e.Node.CheckState), e.Node.Nodes);

            // Shared state is updated after the children change, so it matches what the tree
            // shows.
            UpdateStateWithCheckedFiles();

            tree.EndUpdate();
            // ForceInitialize after EndUpdate makes the tree rebuild from the changed states.
            tree.ForceInitialize();
        }

        private void UpdateStateWithCheckedFiles()
        {
            // A fresh list is built on each call, which is what lets the state entry be replaced
            // rather than edited.
            List<string> paths = new List<string>();
            TreeListSelectedPathGetter op = new TreeListSelectedPathGetter(paths);
            // DoOperation visits every node in the tree, unlike DoLocalOperation, which covers
            // only the node collection it is given.
            tree.NodesIterator.DoOperation(op);

            // The list is replaced as a whole, not edited, so earlier readers keep their own
            // snapshot.
            Presenter.WorkItem.RootWorkItem.State[StateNames.selectedIDs] = paths;
        }

        #endregion
        #region INavTreeVerse Members

        public void SetDataSource(DataTable table)
        {
            tree.BeginUpdate();
            // The designer does not turn check boxes on, so they are enabled here on each load.
            tree.OptionsView.ShowCheckBoxes = true;
            // The data source is cleared before ClearNodes so the design-time "Loading..." node
            // and old rows are gone before the new table is bound.
            tree.DataSource = null;
            tree.ClearNodes();
            tree.DataSource = table;
            // ForceInitialize builds the nodes from the table now, so tree.Nodes is filled before
            // the initial check states are set.
            tree.ForceInitialize();

            //check and expand the first two levels of nodes
            SetInitialCheckedStatesOfNodes();
            
            // Publishes the checked paths at once, so shared state is right even if the user never
            // ticks a box.
            UpdateStateWithCheckedFiles();

            // EndUpdate comes before the modal message box, so the tree is not held in update mode
            // while the box waits.
            tree.EndUpdate();

            //tell user of the nasty situation if in fact it is true....
            if (table == null || table.Rows.Count == 0)
            {
                // A null result, as when the worker failed, shows the same message as an empty
                // table.
                XtraMessageBox.Show("Oops!\n\nPlease choose the 'Scan for new Documents' item in the 'Tools' menu.\n\nI couldn't find any valid documents.", "Re-Scan", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// clear whatever checked state is and set only the first few to some checked state
        /// </summary>
        private void SetInitialCheckedStatesOfNodes()
        {
            // Only the first root and its first child are expanded, and each is checked together
            // with its whole subtree. Any other roots stay unchecked.
            if (tree.Nodes.Count > 0)
            {
                // Example with roots A and B, where A has children A1 and A2: A, A1, A2 and all
                // their descendants are checked, A and A1 are expanded, and B stays unchecked and
                // collapsed.
                tree.Nodes[0].Expanded = true;
                tree.Nodes[0].Checked = true;
                // The node's own flag is set on the line above, and this operation then sets the
                // same state on its descendants.
                tree.NodesIterator.DoLocalOperation(new TreeNodeChecker(CheckState.Checked), tree.Nodes[0].Nodes);
                if (tree.Nodes[0].Nodes.Count > 0)
                {
                    tree.Nodes[0].Nodes[0].Expanded = true;
                    tree.Nodes[0].Nodes[0].Checked = true;
                    tree.NodesIterator.DoLocalOperation(new TreeNodeChecker(CheckState.Checked), tree.Nodes[0].Nodes[0].Nodes);
                }
            }
        }

        public string SelectedID
        {
            get
            {
                // The "type" and "id" lookups match the "Type" column used elsewhere because
                // DataRow column names are found case-insensitively.
                DataRowView drv = tree.GetDataRecordByNode(tree.FocusedNode) as DataRowView;
                // Folders and nodes with no data row give null, so callers must check for null.
                if (drv != null && drv.Row["type"].ToString() == fileID)
                {
                    // The id value is cast to string, so the table's id column must hold strings
                    // or this cast throws.
                    return (string)drv.Row["id"];
                }
                return null;
            }
        }

        public string SelectedLanguage
        {
            get
            {
                // AllowNullInput lets the combo hold null, which is passed on as null rather than
                // as an empty string.
                if (cboLanguage.EditValue != null)
                    return cboLanguage.EditValue.ToString();
                else
                    return null;
            }
        }

        /// <summary>
        /// The combo's text editor is disabled, so the user can only pick values from this list.
        /// Example: list {"en", "de"} with Default "fr" selects "en".
        /// </summary>
        public void SetLanguageList(List<string> list, string Default)
        {
            // Clearing first keeps repeated calls from adding the same languages twice.
            cboLanguage.Properties.Items.Clear();
            cboLanguage.Properties.Items.AddRange(list);
            // If the saved language is missing, the first entry is used. An empty list leaves
            // EditValue unchanged.
            if (list.Contains(Default))
                cboLanguage.EditValue = Default;
            else
                if (list != null && list.Count > 0)
                    cboLanguage.EditValue = list[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container releases the image list. base.Dispose then handles the
                // child controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The unbound "Loading..." node stays until SetDataSource binds a
        /// table, the single column shows the "Title" field, and the image list keys match indexes
        /// 0 to 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavTreeView));
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.cboLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.hlDownloadMore = new DevExpress.XtraEditors.HyperLinkEdit();
            this.pnlCommand = new DevExpress.XtraEditors.PanelControl();
            this.hlWebVersion = new DevExpress.XtraEditors.HyperLinkEdit();
            this.simpleButton1 = new DevExpress.Utils.Frames.NotePanel();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlDownloadMore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommand)).BeginInit();
            this.pnlCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hlWebVersion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.AccessibleDescription = null;
            this.tree.AccessibleName = null;
            resources.ApplyResources(this.tree, "tree");
            this.tree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.tree.BackgroundImage = null;
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2});
            this.tree.Name = "tree";
            this.tree.BeginUnboundLoad();
            this.tree.AppendNode(new object[] {
            "Loading..."}, -1, -1, -1, -1);
            this.tree.EndUnboundLoad();
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tree.OptionsView.ShowColumns = false;
            this.tree.OptionsView.ShowFocusedFrame = false;
            this.tree.OptionsView.ShowHorzLines = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.OptionsView.ShowVertLines = false;
            this.tree.SelectImageList = this.imageList;
            this.tree.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.tree_GetSelectImage);
            this.tree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tree_AfterCheckNode);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Title";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "folder.gif");
            this.imageList.Images.SetKeyName(1, "folder_open.gif");
            this.imageList.Images.SetKeyName(2, "document.png");
            // 
            // cboLanguage
            // 
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.BackgroundImage = null;
            this.cboLanguage.EditValue = null;
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Properties.AccessibleDescription = null;
            this.cboLanguage.Properties.AccessibleName = null;
            this.cboLanguage.Properties.AllowFocused = false;
            this.cboLanguage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cboLanguage.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboLanguage.Properties.Appearance.Options.UseFont = true;
            this.cboLanguage.Properties.AutoHeight = ((bool)(resources.GetObject("cboLanguage.Properties.AutoHeight")));
            this.cboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLanguage.Properties.Buttons"))))});
            this.cboLanguage.Properties.NullValuePrompt = resources.GetString("cboLanguage.Properties.NullValuePrompt");
            this.cboLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // hlDownloadMore
            // 
            resources.ApplyResources(this.hlDownloadMore, "hlDownloadMore");
            this.hlDownloadMore.BackgroundImage = null;
            this.hlDownloadMore.Name = "hlDownloadMore";
            this.hlDownloadMore.Properties.AccessibleDescription = null;
            this.hlDownloadMore.Properties.AccessibleName = null;
            this.hlDownloadMore.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hlDownloadMore.Properties.Appearance.Options.UseBackColor = true;
            this.hlDownloadMore.Properties.AutoHeight = ((bool)(resources.GetObject("hlDownloadMore.Properties.AutoHeight")));
            this.hlDownloadMore.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hlDownloadMore.Properties.Caption = resources.GetString("hlDownloadMore.Properties.Caption");
            this.hlDownloadMore.Properties.Image = global::Talbenor.SmartParts.Navigator.Properties.Resources.PlugIn;
            this.hlDownloadMore.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("hlDownloadMore.Properties.Mask.AutoComplete")));
            this.hlDownloadMore.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("hlDownloadMore.Properties.Mask.BeepOnError")));
            this.hlDownloadMore.Properties.Mask.EditMask = resources.GetString("hlDownloadMore.Properties.Mask.EditMask");
            this.hlDownloadMore.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hlDownloadMore.Properties.Mask.IgnoreMaskBlank")));
            this.hlDownloadMore.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("hlDownloadMore.Properties.Mask.MaskType")));
            this.hlDownloadMore.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("hlDownloadMore.Properties.Mask.PlaceHolder")));
            this.hlDownloadMore.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hlDownloadMore.Properties.Mask.SaveLiteral")));
            this.hlDownloadMore.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hlDownloadMore.Properties.Mask.ShowPlaceHolders")));
            this.hlDownloadMore.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("hlDownloadMore.Properties.Mask.UseMaskAsDisplayFormat")));
            this.hlDownloadMore.Properties.NullValuePrompt = resources.GetString("hlDownloadMore.Properties.NullValuePrompt");
            // 
            // pnlCommand
            // 
            this.pnlCommand.AccessibleDescription = null;
            this.pnlCommand.AccessibleName = null;
            resources.ApplyResources(this.pnlCommand, "pnlCommand");
            this.pnlCommand.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlCommand.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCommand.Appearance.Options.UseBackColor = true;
            this.pnlCommand.Appearance.Options.UseBorderColor = true;
            this.pnlCommand.Controls.Add(this.cboLanguage);
            this.pnlCommand.Controls.Add(this.hlWebVersion);
            this.pnlCommand.Controls.Add(this.hlDownloadMore);
            this.pnlCommand.Name = "pnlCommand";
            // 
            // hlWebVersion
            // 
            resources.ApplyResources(this.hlWebVersion, "hlWebVersion");
            this.hlWebVersion.BackgroundImage = null;
            this.hlWebVersion.Name = "hlWebVersion";
            this.hlWebVersion.Properties.AccessibleDescription = null;
            this.hlWebVersion.Properties.AccessibleName = null;
            this.hlWebVersion.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hlWebVersion.Properties.Appearance.Options.UseBackColor = true;
            this.hlWebVersion.Properties.AutoHeight = ((bool)(resources.GetObject("hlWebVersion.Properties.AutoHeight")));
            this.hlWebVersion.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hlWebVersion.Properties.Caption = resources.GetString("hlWebVersion.Properties.Caption");
            this.hlWebVersion.Properties.Image = global::Talbenor.SmartParts.Navigator.Properties.Resources.Cloud;
            this.hlWebVersion.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("hlWebVersion.Properties.Mask.AutoComplete")));
            this.hlWebVersion.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("hlWebVersion.Properties.Mask.BeepOnError")));
            this.hlWebVersion.Properties.Mask.EditMask = resources.GetString("hlWebVersion.Properties.Mask.EditMask");
            this.hlWebVersion.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hlWebVersion.Properties.Mask.IgnoreMaskBlank")));
            this.hlWebVersion.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("hlWebVersion.Properties.Mask.MaskType")));
            this.hlWebVersion.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("hlWebVersion.Properties.Mask.PlaceHolder")));
            this.hlWebVersion.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hlWebVersion.Properties.Mask.SaveLiteral")));
            this.hlWebVersion.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hlWebVersion.Properties.Mask.ShowPlaceHolders")));
            this.hlWebVersion.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("hlWebVersion.Properties.Mask.UseMaskAsDisplayFormat")));
            this.hlWebVersion.Properties.NullValuePrompt = resources.GetString("hlWebVersion.Properties.NullValuePrompt");
            // 
            // simpleButton1
            // 
            this.simpleButton1.AccessibleDescription = null;
            this.simpleButton1.AccessibleName = null;
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.BackgroundImage = null;
            this.simpleButton1.Font = null;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.TabStop = false;
            // 
            // NavTreeView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.pnlCommand);
            this.Name = "NavTreeView";
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlDownloadMore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommand)).EndInit();
            this.pnlCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hlWebVersion.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
