/*
 * Displays search results as a DevExpress tree bound to a DataTable and exposes the focused row to
 * its presenter. The presenter is injected through the Presenter property. OnLoad lets the
 * presenter prepare the view, then ties focus changes to the selected-node command. SetDataSource
 * rebinds the tree between BeginUpdate and EndUpdate and switches the progress bar and the
 * none-found label. While it runs, the isLoadingTree flag makes the focused-row getters return
 * empty values.
 */
namespace Talbenor.SmartParts.Search.ResultTree
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.Utils.Frames;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using Talbenor.CommonUI.Error;
    using Talbenor.Domain.Containers;
    using Talbenor.SmartParts.Search.Properties;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.ObjectBuilder;

    [SmartPart]
    public partial class ResultTreeView : DevExpress.XtraEditors.XtraUserControl, IResultTree
    {
        private ResultTreePresenter presenter;

        public ResultTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls our presenter's OnViewReady method, then wires up the commands.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The presenter runs before the command is wired, so focus changes made while it
            // prepares the view do not invoke the selected-node command.
            this.presenter.OnViewReady();

            WireUpCommands();
            base.OnLoad(e);
        }

        /// <summary>
        /// This property is the service dependency.  In other words, this view will
        /// not work properly until the dependency is resolved via the
        /// DependencyAttribute and BuildUp() combination.  The effect of this statement (at runtime) is to 
        /// instantiate a ResultTreePresenter object and make the object bi directional to this view.
        /// </summary>
        [Dependency]
        public ResultTreePresenter Presenter
        {
            get { return presenter; }
            set
            {
                // Setting the presenter also gives it its back-reference to this view. It must be
                // set before OnLoad, which calls it.
                presenter = value;
                presenter.View = this;
            }
        }

        private void WireUpCommands()
        {
            // Each FocusedNodeChanged event of the tree invokes the OnSelectedNode command in the
            // presenter's work item.
            this.Presenter.WorkItem.Commands[ResultTreeConstants.OnSelectedNode].AddInvoker(this.tree, "FocusedNodeChanged");
        }

        /// <summary>
        /// Only rows whose Type is A_Folder get an image here, open or closed depending on
        /// expansion; every other row keeps the default image index.
        /// </summary>
        void tree_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            try
            {
                DataRowView dr = this.tree.GetDataRecordByNode(e.Node) as DataRowView;
                if (dr != null)
                {
                    // The hard string cast throws for a non-string Type value such as DBNull, and
                    // the catch below reports it.
                    if ((string)dr.Row["Type"] == Talbenor.Constants.NodeType.A_Folder.ToString())
                    {
                        e.NodeImageIndex = e.Node.Expanded ? (int)Talbenor.Constants.ImageIndex.FolderOpen : (int)Talbenor.Constants.ImageIndex.Folder;
                    }
                }
            }
            catch (Exception ex)
            { ReportError.Show("Unhandled Exception", ex); }
        }

        /// <summary>
        /// Starts as true so the getters return empty values until the first SetDataSource
        /// finishes; SetDataSource sets it again while rebinding.
        /// </summary>
        bool isLoadingTree = true;
        public void SetDataSource(DataTable table)
        {
            isLoadingTree = true;

            if (this.tree != null)
            {
                this.tree.Dock = DockStyle.Fill;
                this.tree.BeginUpdate();

                // Detaching and clearing before the new table is assigned drops every node of the
                // previous result.
                this.tree.DataSource = null;
                this.tree.ClearNodes();

                this.tree.DataSource = table;
                this.tree.ForceInitialize();

                // Expand the top-level nodes
                foreach (TreeListNode node in this.tree.Nodes)
                {
                    // Only the root nodes are expanded, and deeper levels stay collapsed.
                    node.Expanded = true;
                }

                this.tree.EndUpdate();
            }

            this.proBar.Visible = false;

            // With a null table the tree is emptied and the progress bar hidden, but the
            // none-found label keeps its previous visibility; a table with zero rows shows the
            // label.
            if (table != null)
            {
                if (table.Rows.Count == 0)
                    this.lblNoneFound.Visible = true;
                else
                    this.lblNoneFound.Visible = false;
            }

            isLoadingTree = false;
        }

        public void EnableProgressBar()
        {
            this.lblNoneFound.Visible = false;
            this.proBar.Visible = true;
            // DoEvents lets the form repaint the newly shown progress bar before the caller goes
            // on with its work on the UI thread.
            Application.DoEvents();
        }

        public SearchResultEntity SearchResultEntity
        {
            get
            {
                if (isLoadingTree) return null;

                DataRowView drv = this.tree.GetDataRecordByNode(this.tree.FocusedNode) as DataRowView;
                if (drv != null)
                {
                    return drv.Row["SearchResultEntity"] as SearchResultEntity;
                }
                return null;
            }
        }

        public String ID
        {
            get
            {
                if (isLoadingTree) return null;

                DataRowView drv = this.tree.GetDataRecordByNode(this.tree.FocusedNode) as DataRowView;
                if (drv != null)
                {
                    int intValue;
                    // The ID goes through an int and back, so a non-numeric value gives null and
                    // 007 comes back as 7.
                    if (Int32.TryParse(drv.Row["ID"].ToString(), out intValue))
                        return intValue.ToString();
                }
                return null;
            }
        }

        public void ShowNoBooksFoundMessage()
        {
            XtraMessageBox.Show("There are no documents installed. Please re-install.", "Nothing Installed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public SearchTreeNodeType SearchTreeNodeType
        {
            get
            {
                if (isLoadingTree) return SearchTreeNodeType.Nothing;

                // Returns Fragment when the focused row carries a SearchResultEntity; otherwise it
                // returns Book, which also covers the case of no focused node.
                if (this.SearchResultEntity != null)
                    return SearchTreeNodeType.Fragment;

                return SearchTreeNodeType.Book;
            }
        }
    }

    /// <summary>
    /// Kind of row the tree has focused, with Nothing reported while the tree is loading.
    /// </summary>
    public enum SearchTreeNodeType
    {
        Book, Fragment, Nothing
    }
}
