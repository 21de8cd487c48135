// Stand-in for the DevExpress tree list (DevExpress.XtraTreeList with its columns, nodes and node operations):
// written from its callers in this program. A TreeView subclass that binds the rows of a DataTable, BindingSource
// or list into a tree by KeyFieldName ("ID") and ParentFieldName ("ParentID"); a row whose parent is not in the
// data is a root. A node shows its visible columns' values, the image from the "ImageIndex" field (or the one
// GetSelectImage gives) and a check box when OptionsView.ShowCheckBoxes is set. It can also hold unbound nodes,
// rename a cell in place, move nodes by drag and drop (changing the parent field) and export to a file Excel opens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Button, Check, SelectImage, RowIndent }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node) : base(node) { }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetSelectImageEventArgs : NodeEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int imageIndex) : base(node) { NodeImageIndex = imageIndex; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class TreeListOptionsView
    {
        private readonly TreeList tree;
        internal TreeListOptionsView(TreeList tree) { this.tree = tree; }
        public bool ShowCheckBoxes { get { return tree.CheckBoxes; } set { tree.CheckBoxes = value; } }
        /// <summary>
        /// These view options are only stored; the TreeView underneath shows no column headers,
        /// grid lines, focus frame or row indicator whatever they hold, unlike DevExpress, which
        /// draws or hides each of these by its option.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeListOptionsBehavior
    {
        private readonly TreeList tree;
        internal TreeListOptionsBehavior(TreeList tree) { this.tree = tree; }
        public bool Editable { get; set; } = true;
        /// <summary>
        /// AutoFocusNewNode and AutoSelectAllInEditor are only stored; an appended node is not
        /// focused here, whereas DevExpress focuses a new node when AutoFocusNewNode is set.
        /// </summary>
        public bool AutoFocusNewNode { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool DragNodes { get { return tree.AllowDrop; } set { tree.AllowDrop = value; } }
    }

    public class TreeListOptionsSelection
    {
        /// <summary>
        /// Stored only; the focused cell and selected row look the same whatever this and
        /// Appearance hold, unlike DevExpress, which applies them when painting.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private object dataSource;
        private PropertyDescriptorCollection fields;
        private bool pending;
        private int initCount, updateCount, nextId;
        private TreeListNode focused;
        private TreeListColumn editingColumn;
        private bool checking, clearing;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            OptionsView = new TreeListOptionsView(this);
            OptionsBehavior = new TreeListOptionsBehavior(this);
            NodesIterator = new TreeListNodesIterator(this);
            HideSelection = false;
            ShowNodeToolTips = true;
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterCheckNode;
        public event GetSelectImageEventHandler GetSelectImage;
        public event EventHandler HiddenEditor;

        public TreeListColumnCollection Columns { get; private set; }
        public new TreeListNodes Nodes { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListNodesIterator NodesIterator { get; private set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string ImageIndexFieldName { get; set; } = "ImageIndex";
        /// <summary>
        /// MenuManager and ToolTipController are only stored; node tool tips come from the TreeView
        /// itself and show the node's whole text.
        /// </summary>
        public object MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public TreeListColumn FocusedColumn { get; set; }
        public ImageList SelectImageList { get { return ImageList; } set { ImageList = value; } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                pending = true;
                if (initCount == 0 && updateCount == 0) Build();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set
            {
                SelectedNode = value == null ? null : value.View;
                SetFocused(value);
            }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount == 0 && pending) Build(); }

        public new void BeginUpdate()
        {
            updateCount++;
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            base.EndUpdate();
            if (updateCount > 0 && --updateCount == 0 && pending && initCount == 0) Build();
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }

        // Loads the bound rows now if the data source changed since the last load.
        public void ForceInitialize()
        {
            if (pending) Build();
        }

        // Mono moves the selection through the following nodes while they are removed; the focus changes once, to none.
        public void ClearNodes()
        {
            clearing = true;
            Nodes.List.Clear();
            base.Nodes.Clear();
            clearing = false;
            SetFocused(null);
        }

        // Adds an unbound node holding one value per column; parentNodeId -1 makes it a root.
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            // selectImageIndex and stateImageIndex are ignored in this stub, while DevExpress uses
            // them for the node's focused image and state image; nodeData that is not an array
            // fills only the first column.
            TreeListNode node = new TreeListNode(this, nextId++, null, nodeData as object[] ?? new object[] { nodeData });
            node.ImageIndex = imageIndex;
            TreeListNode parent = FindNode(Nodes, n => n.Id == parentNodeId);
            (parent == null ? Nodes : parent.Nodes).List.Add(node);
            node.ParentNode = parent;
            (parent == null ? base.Nodes : parent.View.Nodes).Add(node.View);
            RefreshNode(node);
            return node;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Record;
        }

        public TreeListNode FindNodeByKeyID(object keyID)
        {
            string key = Convert.ToString(keyID);
            return FindNode(Nodes, n => Convert.ToString(n.GetValue(KeyFieldName)) == key);
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeViewHitTestInfo hit = HitTest(pt);
            TreeListHitInfo info = new TreeListHitInfo();
            info.Node = hit.Node == null ? null : ((NodeView)hit.Node).Owner;
            if (info.Node == null) info.HitInfoType = HitInfoType.Empty;
            else if (hit.Location == TreeViewHitTestLocations.PlusMinus) info.HitInfoType = HitInfoType.Button;
            else if (hit.Location == TreeViewHitTestLocations.StateImage) info.HitInfoType = HitInfoType.Check;
            else if (hit.Location == TreeViewHitTestLocations.Image) info.HitInfoType = HitInfoType.SelectImage;
            else if (hit.Location == TreeViewHitTestLocations.Indent) info.HitInfoType = HitInfoType.RowIndent;
            else info.HitInfoType = HitInfoType.Cell;
            return info;
        }

        // Edits the focused node's cell in the focused column in place; the new text is written to the data.
        public void ShowEditor()
        {
            TreeListColumn column = FocusedColumn ?? Columns.Displayed()[0];
            if (!OptionsBehavior.Editable || focused == null || column == null || !column.OptionsColumn.AllowEdit) return;
            editingColumn = column;
            LabelEdit = true;
            focused.View.Text = focused.GetDisplayText(column);
            focused.View.BeginEdit();
        }

        // Writes the visible columns of every node, in tree order, as a SpreadsheetML workbook.
        public void ExportToXls(string fileName)
        {
            // DevExpress writes a binary Excel file here; this stub writes XML instead, with every
            // cell typed as a string and tree depth shown only as four spaces per level before the
            // first column's text.
            List<TreeListColumn> columns = Columns.Displayed();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("", "Worksheet", ss);
                w.WriteAttributeString("ss", "Name", ss, "Sheet1");
                w.WriteStartElement("", "Table", ss);
                w.WriteStartElement("", "Row", ss);
                foreach (TreeListColumn c in columns) WriteCell(w, string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption);
                w.WriteEndElement();
                NodesIterator.DoOperation(node =>
                {
                    w.WriteStartElement("", "Row", ss);
                    for (int i = 0; i < columns.Count; i++)
                        WriteCell(w, (i == 0 ? new string(' ', node.Level * 4) : "") + node.GetDisplayText(columns[i]));
                    w.WriteEndElement();
                });
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        private static void WriteCell(XmlWriter w, string text)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            w.WriteStartElement("", "Cell", ss);
            w.WriteStartElement("", "Data", ss);
            w.WriteAttributeString("ss", "Type", ss, "String");
            w.WriteString(text);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        internal PropertyDescriptor Field(string name)
        {
            return fields == null || string.IsNullOrEmpty(name) ? null : fields.Find(name, true);
        }

        private void Build()
        {
            pending = false;
            base.BeginUpdate();
            ClearNodes();
            IList list = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
            fields = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            if (list != null)
            {
                PropertyDescriptor key = Field(KeyFieldName), parent = Field(ParentFieldName);
                List<TreeListNode> all = new List<TreeListNode>();
                Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
                foreach (object record in list)
                {
                    TreeListNode node = new TreeListNode(this, nextId++, record, null);
                    all.Add(node);
                    string k = key == null ? null : Convert.ToString(key.GetValue(record));
                    if (k != null && !byKey.ContainsKey(k)) byKey[k] = node;
                }
                foreach (TreeListNode node in all)
                {
                    TreeListNode p = null;
                    object pk = parent == null ? null : parent.GetValue(node.Record);
                    if (pk != null && pk != DBNull.Value) byKey.TryGetValue(Convert.ToString(pk), out p);
                    // A parent chain that leads back to the node itself makes it a root.
                    for (TreeListNode up = p; up != null && p != null; up = up.ParentNode) if (up == node) p = null;
                    node.ParentNode = p;
                    (p == null ? Nodes : p.Nodes).List.Add(node);
                }
                AddViews(base.Nodes, Nodes);
            }
            base.EndUpdate();
        }

        private void AddViews(TreeNodeCollection views, TreeListNodes nodes)
        {
            TreeNode[] array = new TreeNode[nodes.Count];
            for (int i = 0; i < array.Length; i++)
            {
                RefreshNode(nodes[i]);
                AddViews(nodes[i].View.Nodes, nodes[i].Nodes);
                array[i] = nodes[i].View;
            }
            views.AddRange(array);
        }

        internal void RefreshNode(TreeListNode node)
        {
            List<TreeListColumn> columns = Columns.Displayed();
            List<string> parts = new List<string>();
            foreach (TreeListColumn c in columns)
            {
                string text = node.GetDisplayText(c);
                if (text.Length > 0) parts.Add(text);
            }
            // All visible columns are joined into one label, and empty values are dropped, so
            // values do not line up by column; DevExpress draws each column in its own cell under
            // a header. With no columns defined, Displayed gives one null column and every node
            // shows empty text, whereas DevExpress creates columns for the bound fields when none
            // exist.
            node.View.Text = string.Join("  |  ", parts.ToArray());
            node.View.ToolTipText = node.View.Text;
            // The first column's cell font becomes the font of the whole tree here, whereas
            // DevExpress applies a column's AppearanceCell only to that column's cells.
            if (columns.Count > 0 && columns[0] != null && columns[0].AppearanceCell.Font != null && Font != columns[0].AppearanceCell.Font)
                Font = columns[0].AppearanceCell.Font;
            RefreshImage(node);
        }

        internal void RefreshAll()
        {
            NodesIterator.DoOperation(RefreshNode);
        }

        private void RefreshImage(TreeListNode node)
        {
            int index = node.ImageIndex;
            if (node.Record != null)
            {
                PropertyDescriptor f = Field(ImageIndexFieldName);
                object v = f == null ? null : f.GetValue(node.Record);
                if (v is int) index = (int)v;
            }
            GetSelectImageEventArgs e = new GetSelectImageEventArgs(node, index);
            // GetSelectImage is raised only when a node is loaded, refreshed, expanded or
            // collapsed, not on every repaint as in DevExpress.
            if (GetSelectImage != null) GetSelectImage(this, e);
            index = ImageList != null && e.NodeImageIndex < ImageList.Images.Count ? e.NodeImageIndex : -1;
            if (node.View.ImageIndex != index) node.View.ImageIndex = node.View.SelectedImageIndex = index;
        }

        internal void SetCheckView(TreeListNode node, bool value)
        {
            checking = true;
            node.View.Checked = value;
            checking = false;
        }

        private void SetFocused(TreeListNode node)
        {
            if (node == focused) return;
            focused = node;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(node));
        }

        private static TreeListNode FindNode(TreeListNodes nodes, Predicate<TreeListNode> match)
        {
            foreach (TreeListNode n in nodes)
            {
                if (match(n)) return n;
                TreeListNode found = FindNode(n.Nodes, match);
                if (found != null) return found;
            }
            return null;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pending && initCount == 0) Build();
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (!clearing) SetFocused(e.Node == null ? null : ((NodeView)e.Node).Owner);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (checking) return;
            TreeListNode node = ((NodeView)e.Node).Owner;
            node.CheckStateValue = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
            if (AfterCheckNode != null) AfterCheckNode(this, new NodeEventArgs(node));
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            RefreshImage(((NodeView)e.Node).Owner);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            RefreshImage(((NodeView)e.Node).Owner);
        }

        // A right click focuses the node under the mouse, as a left click does.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode n = GetNodeAt(e.Location);
                if (n != null) SelectedNode = n;
            }
            base.OnMouseDown(e);
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            if (editingColumn == null) e.CancelEdit = true;
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            TreeListNode node = ((NodeView)e.Node).Owner;
            if (e.Label != null && editingColumn != null) node.SetValue(editingColumn, e.Label);
            e.CancelEdit = true;
            editingColumn = null;
            LabelEdit = false;
            if (IsHandleCreated) BeginInvoke((MethodInvoker)(() => RefreshNode(node)));
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (AllowDrop) DoDragDrop(e.Item, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = DropTarget(e) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        // The dragged node becomes a child of the node it is dropped on: its parent field takes that node's key.
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            TreeListNode target = DropTarget(e);
            if (target == null) return;
            TreeListNode node = ((NodeView)e.Data.GetData(typeof(NodeView))).Owner;
            if (node.Record != null) node.SetValue(ParentFieldName, target.GetValue(KeyFieldName));
            (node.ParentNode == null ? Nodes : node.ParentNode.Nodes).List.Remove(node);
            node.View.Remove();
            node.ParentNode = target;
            target.Nodes.List.Add(node);
            target.View.Nodes.Add(node.View);
            target.Expanded = true;
            FocusedNode = node;
        }

        private TreeListNode DropTarget(DragEventArgs e)
        {
            NodeView dragged = e.Data.GetData(typeof(NodeView)) as NodeView;
            TreeNode over = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            if (dragged == null || over == null || dragged.TreeView != this) return null;
            for (TreeNode up = over; up != null; up = up.Parent) if (up == dragged) return null;
            return over == dragged.Parent ? null : ((NodeView)over).Owner;
        }
    }

    internal class NodeView : TreeNode
    {
        public NodeView(TreeListNode owner) { Owner = owner; }
        public TreeListNode Owner { get; private set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnOptions
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class TreeListColumn
    {
        private bool visible;
        private int visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        /// <summary>
        /// Width and Format are only stored; a cell's text is the value's ToString, so a format set
        /// here is not applied as DevExpress would apply it.
        /// </summary>
        public int Width { get; set; } = 75;
        public FormatInfo Format { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public TreeListColumnOptions OptionsColumn { get; } = new TreeListColumnOptions();
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }
        // A column made visible goes after the visible ones.
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) visibleIndex = -1;
                else if (visibleIndex < 0) visibleIndex = TreeList == null ? 0 : TreeList.Columns.Displayed().FindAll(c => c != null && c.visible && c != this).Count;
                Changed();
            }
        }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visible = value >= 0; Changed(); } }

        private void Changed()
        {
            if (TreeList != null) TreeList.RefreshAll();
        }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> list = new List<TreeListColumn>();
        private readonly TreeList tree;

        internal TreeListColumnCollection(TreeList tree) { this.tree = tree; }

        public int Count { get { return list.Count; } }
        public TreeListColumn this[int index] { get { return list[index]; } }
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public int IndexOf(TreeListColumn column) { return list.IndexOf(column); }
        public void Add(TreeListColumn column) { AddRange(new TreeListColumn[] { column }); }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns) { c.TreeList = tree; list.Add(c); }
            tree.RefreshAll();
        }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            return list.Find(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        // The visible columns in their order; the first column when none is visible; one null entry when none exists.
        internal List<TreeListColumn> Displayed()
        {
            List<TreeListColumn> shown = list.FindAll(c => c.Visible);
            shown.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            if (shown.Count == 0) shown.Add(list.Count > 0 ? list[0] : null);
            return shown;
        }

        public IEnumerator<TreeListColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();
        private readonly TreeList tree;

        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; ParentNode = parent; }

        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return List.Count; } }
        public TreeListNode this[int index] { get { return List[index]; } }

        public void Clear()
        {
            if (ParentNode == null) { tree.ClearNodes(); return; }
            List.Clear();
            ParentNode.View.Nodes.Clear();
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public class TreeListNode
    {
        private readonly object[] values;
        internal CheckState CheckStateValue;

        internal TreeListNode(TreeList tree, int id, object record, object[] values)
        {
            TreeList = tree;
            Id = id;
            Record = record;
            this.values = values;
            Nodes = new TreeListNodes(tree, this);
            View = new NodeView(this);
            ImageIndex = -1;
        }

        internal NodeView View { get; private set; }
        internal object Record { get; private set; }
        public TreeList TreeList { get; private set; }
        public int Id { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public int ImageIndex { get; set; }
        public object Tag { get; set; }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public CheckState CheckState
        {
            get { return CheckStateValue; }
            // Only Checked shows a tick in the view; Indeterminate is drawn as an empty box in
            // this stub, whereas DevExpress shows an indeterminate check box.
            set { CheckStateValue = value; TreeList.SetCheckView(this, value == CheckState.Checked); }
        }

        public bool Checked
        {
            get { return CheckStateValue == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public bool Expanded
        {
            get { return View.IsExpanded; }
            set { if (value) View.Expand(); else View.Collapse(); }
        }

        public bool Selected
        {
            get { return TreeList.FocusedNode == this; }
            set { if (value) TreeList.FocusedNode = this; }
        }

        // The value of a column (a TreeListColumn, its index) or of any field of the bound row (its name).
        public object GetValue(object column)
        {
            TreeListColumn c = column as TreeListColumn;
            if (column is int) c = TreeList.Columns[(int)column];
            if (Record != null)
            {
                PropertyDescriptor f = TreeList.Field(c != null ? c.FieldName : Convert.ToString(column));
                return f == null ? null : f.GetValue(Record);
            }
            if (c == null) c = TreeList.Columns.ColumnByFieldName(Convert.ToString(column));
            int i = c == null ? -1 : c.AbsoluteIndex;
            return i >= 0 && i < values.Length ? values[i] : null;
        }

        public void SetValue(object column, object value)
        {
            TreeListColumn c = column as TreeListColumn;
            if (Record != null)
            {
                PropertyDescriptor f = TreeList.Field(c != null ? c.FieldName : Convert.ToString(column));
                if (f == null) return;
                Type t = Nullable.GetUnderlyingType(f.PropertyType) ?? f.PropertyType;
                if (value != null && !t.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, t);
                f.SetValue(Record, value);
            }
            else if (c != null && c.AbsoluteIndex < values.Length) values[c.AbsoluteIndex] = value;
            TreeList.RefreshNode(this);
        }

        public string GetDisplayText(object column)
        {
            if (column == null) return "";
            object v = GetValue(column);
            return v == null || v == DBNull.Value ? "" : v.ToString();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    // Work done on each node that a TreeListNodesIterator visits.
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        // When false, the children of collapsed nodes are not visited.
        public virtual bool NeedsFullIteration { get { return true; } }
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }
    }

    public class TreeListNodesIterator
    {
        private readonly TreeList tree;
        internal TreeListNodesIterator(TreeList tree) { this.tree = tree; }

        // Visits every node of the tree, parents before children.
        public void DoOperation(TreeListOperation operation) { DoLocalOperation(operation, tree.Nodes); }

        // Visits the given nodes and their descendants.
        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes) { Visit(operation, nodes); }

        internal void DoOperation(Action<TreeListNode> action) { Visit(new ActionOperation(action), tree.Nodes); }

        private static bool Visit(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes.List.ToArray())
            {
                if (!operation.CanContinueIteration(node)) return false;
                operation.Execute(node);
                if ((operation.NeedsFullIteration || node.Expanded) && !Visit(operation, node.Nodes)) return false;
            }
            return true;
        }

        private class ActionOperation : TreeListOperation
        {
            private readonly Action<TreeListNode> action;
            public ActionOperation(Action<TreeListNode> action) { this.action = action; }
            public override void Execute(TreeListNode node) { action(node); }
        }
    }
}
