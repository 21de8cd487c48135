/*
 * CAB smart part that shows the presenter's bookmarks in a DevExpress TreeList bound through the
 * bsBookmarks BindingSource. The presenter is injected through the Dependency setter, which also
 * links it back to this view; OnLoad then readies it and wires toolbar buttons and tree events to
 * its command handlers, so injection must come before the control loads. The presenter drives the
 * view through SetData, SelectedBookmark, Rename and ShowMessage, while Excel export is handled
 * here directly.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using Talbenor.Resources;
using Talbenor.Domain.Bookmark;

using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;




namespace Talbenor.SmartParts.Bookmarks.BookmarkManager
{
    public partial class BookmarkManagerView : XtraUserControl,IBookmarkManager
    {
        public BookmarkManagerView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Binding happens before commands are wired, so an early focus change finds data in
            // place.
            presenter.OnViewReady();
            WireUpCommands();
            base.OnLoad(e);
        }

        private BookmarkManagerPresenter presenter;

        /// <summary>
        /// Set by ObjectBuilder when the view is created through the work item; the back-link lets
        /// the presenter call SetData and friends.
        /// </summary>
        [Dependency]
        public BookmarkManagerPresenter Presenter
        {
            set
            {
                presenter = value;
                presenter.View = this;
            }
            get
            {
                return this.presenter;
            }
        }

        /// <summary>
        /// Command names must match the presenter's CommandHandler strings exactly. OnSelectedNode
        /// has two invokers, so both a double-click and a focus change reopen a search.
        /// </summary>
        private void WireUpCommands()
        {
            presenter.WorkItem.Commands["command://BookmarkManagerConstants.Delete"].AddInvoker(btnDelete, "ItemClick");
            presenter.WorkItem.Commands["command://BookmarkManagerConstants.Edit"].AddInvoker(btnAddFolder, "ItemClick");
            presenter.WorkItem.Commands["command://BookmarkManagerConstants.Rename"].AddInvoker(btnRename, "ItemClick");
            presenter.WorkItem.Commands["command://BookmarkManagerConstants.OpenOnWeb"].AddInvoker(btnOpenOnWeb, "ItemClick");
            presenter.WorkItem.Commands["command://BookmarkManagerConstants.SearchSelected"].AddInvoker(tree, "FocusedNodeChanged");
            presenter.WorkItem.Commands["command://BookmarkManagerConstants.CopyLink"].AddInvoker(btnCopyLink, "ItemClick");

            presenter.WorkItem.Commands["command://BookmarkManagerConstants.OnSelectedNode"].AddInvoker(tree, "DoubleClick");
            Presenter.WorkItem.Commands["command://BookmarkManagerConstants.OnSelectedNode"].AddInvoker(tree, "FocusedNodeChanged");

            btnExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnExcel_ItemClick);
        }

        public void SetData(BookmarkEntity DefaultToBookmark)
        {
            // Clearing to null first makes the source and tree re-read the list, including after
            // OnLanguage swapped the collection instance.
            bsBookmarks.DataSource = null;
            bsBookmarks.DataSource = presenter.Bookmarks;

            tree.DataSource = null;
            tree.Nodes.Clear();
            tree.DataSource = bsBookmarks;

            // Builds the nodes immediately so FindNodeByKeyID can locate the target within this
            // same call.
            tree.ForceInitialize();

                // A null bookmark or one with no matching node leaves focus where the rebuild put
                // it.
                if (DefaultToBookmark != null)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode n =
                        tree.FindNodeByKeyID(DefaultToBookmark.ID);

                    if (n != null)
                    {
                        n.Selected = true;
                        tree.FocusedNode = n;
                        n.Expanded = true;
                    }
                }
        }

        /// <summary>
        /// The context menu appears only when the right-click lands on a cell, not on empty space
        /// or headers.
        /// </summary>
        private void tree_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraTreeList.TreeListHitInfo TLHI = tree.CalcHitInfo(e.Location);

                if (TLHI.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                    popupMenu.ShowPopup(Cursor.Position);
            }
        }

        /// <summary>
        /// Null when no node is focused or its record is not a BookmarkEntity.
        /// </summary>
        public BookmarkEntity SelectedBookmark
        {
            get
            {
                return tree.GetDataRecordByNode(tree.FocusedNode) as BookmarkEntity;
            }
        }

        /// <summary>
        /// The tree stays read-only normally; editing is enabled just for this edit, and
        /// tree_HiddenEditor switches it off again when the editor closes.
        /// </summary>
        public void Rename()
        {
            TreeListColumn tlc = tree.Columns.ColumnByFieldName("Title");
            tree.FocusedColumn = tlc;
            tree.OptionsBehavior.Editable = true;
            tree.ShowEditor();
        }

        private void tree_HiddenEditor(object sender, EventArgs e)
        {
            tree.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// Cancelling the dialog exports nothing; after a successful export the file is opened with
        /// its associated application, and any exception is caught and ignored.
        /// </summary>
        private void btnExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter ="Excel Files|*.xls";
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.RestoreDirectory = true;
                if (DialogResult.Cancel == sfd.ShowDialog(this))
                    return;


                // The URL column is hidden in the panel but shown during export so the spreadsheet
                // includes the links, and hidden again even when the export fails.
                colURL.Visible = true;
                try { tree.ExportToXls(sfd.FileName); }
                finally { colURL.Visible = false; }

                System.Diagnostics.Process.Start(sfd.FileName);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Shown modally with a single OK button.
        /// </summary>
        public void ShowMessage(string Message)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
