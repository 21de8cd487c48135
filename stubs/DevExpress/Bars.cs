// Stand-in for the DevExpress bar manager (DevExpress.XtraBars): written from its callers in this program.
// BarManager turns its bars into real strips on its form: the main menu bar into a MenuStrip, the status bar into a
// StatusStrip, other bars into ToolStrips, each put in the bar dock control on its side (the dock controls are
// taken in the order Top, Bottom, Left, Right). PopupMenu shows its links as a ContextMenuStrip. Clicking any
// shown link raises the item's ItemClick with that item; later changes to an item (caption, glyph, check state,
// edit value) show on every strip it is on. Edit items host the editor their repository item makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Unlike DevExpress, which lays out and paints its bars itself, these types are turned into
    /// WinForms tool strips. Several settings below are kept but never read here: dock row and
    /// column, can-dock styles, link visibility, image indices and most bar options. The layouts
    /// they would give in DevExpress therefore do not appear.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

    internal enum StripKind { Menu, MainMenu, Bar, Status }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    // One place where an item is shown: on a bar, in a sub-menu or in a popup menu.
    public class BarItemLink
    {
        public BarItem Item { get; protected set; }
        public bool BeginGroup { get; set; }
        public string UserCaption { get; set; }
        public int Width { get; set; }
        public string Caption { get { return string.IsNullOrEmpty(UserCaption) ? Item.Caption : UserCaption; } }
    }

    public class LinkPersistInfo : BarItemLink
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption) : this(userDefines, item, caption, false, true, false, 0) { }
        /// <summary>
        /// The visible and mostRecentlyUsed arguments are ignored here, so a link made with visible
        /// false still shows. DevExpress hides such a link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
            : this(item, beginGroup)
        {
            if ((userDefines & BarLinkUserDefines.Caption) != 0) UserCaption = caption;
            if ((userDefines & BarLinkUserDefines.Width) != 0) Width = width;
        }
    }

    // The links of a bar, sub-menu or popup menu; changing them rebuilds what shows them.
    public class BarItemLinkCollection : Collection<LinkPersistInfo>
    {
        private readonly Action changed;
        internal BarItemLinkCollection(Action changed) { this.changed = changed; }

        public void AddRange(LinkPersistInfo[] links) { foreach (LinkPersistInfo l in links) Add(l); }
        public LinkPersistInfo Add(BarItem item) { LinkPersistInfo l = new LinkPersistInfo(item); Add(l); return l; }

        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }

        // The strip items for these links, separators before links that begin a group.
        internal List<ToolStripItem> CreateItems(StripKind kind)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (LinkPersistInfo link in this)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.AddRange(link.Item.CreateItems(link, kind));
            }
            return items;
        }
    }

    public abstract class BarItem : Component
    {
        private string caption = "";
        private Image glyph;
        private bool enabled = true;
        private readonly Dictionary<ToolStripItem, StripKind> shown = new Dictionary<ToolStripItem, StripKind>();

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public BarManager Manager { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        /// <summary>
        /// ImageIndex is stored but never read, so only Glyph gives an item an image. DevExpress
        /// draws the indexed image from the manager's image list when no glyph is set.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; Refresh(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }

        public void PerformClick() { OnClick(null); }

        protected virtual void OnClick(BarItemLink link)
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, link));
        }

        internal IEnumerable<ToolStripItem> CreateItems(BarItemLink link, StripKind kind)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            CreateItems(link, kind, items);
            foreach (ToolStripItem item in items)
            {
                shown[item] = kind;
                item.Disposed += (s, e) => shown.Remove(item);
                Update(item, kind);
            }
            return items;
        }

        internal virtual void CreateItems(BarItemLink link, StripKind kind, List<ToolStripItem> items)
        {
            ToolStripItem item = kind == StripKind.Menu || kind == StripKind.MainMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Tag = link;
            item.Click += (s, e) => OnClick(link);
            items.Add(item);
        }

        protected void Refresh()
        {
            foreach (KeyValuePair<ToolStripItem, StripKind> pair in new List<KeyValuePair<ToolStripItem, StripKind>>(shown)) Update(pair.Key, pair.Value);
        }

        internal virtual void Update(ToolStripItem item, StripKind kind)
        {
            BarItemLink link = item.Tag as BarItemLink;
            if (link == null) return;
            bool showText = kind == StripKind.Menu || glyph == null || PaintStyle == BarItemPaintStyle.Caption || PaintStyle == BarItemPaintStyle.CaptionGlyph;
            bool showImage = glyph != null && PaintStyle != BarItemPaintStyle.Caption;
            item.Text = link.Caption;
            item.Image = glyph;
            item.DisplayStyle = showText && showImage ? ToolStripItemDisplayStyle.ImageAndText : showImage ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            item.ToolTipText = SuperTip != null ? SuperTip.ToString() : showText ? null : link.Caption;
            item.Enabled = enabled;
            item.Name = Name;
            if (Alignment == BarItemLinkAlignment.Right) item.Alignment = ToolStripItemAlignment.Right;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            // An item's shortcut takes effect only where the item is shown as a menu item and
            // ToolStripManager accepts the key as a shortcut. A button on a tool bar or status bar
            // gets no shortcut at all. DevExpress's BarManager handles an item's shortcut wherever
            // the item is linked.
            if (menuItem != null && ItemShortcut != null && ToolStripManager.IsValidShortcut(ItemShortcut.Key)) menuItem.ShortcutKeys = ItemShortcut.Key;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        /// <summary>
        /// Setting Checked, including the toggle on click, raises no change event in this stub.
        /// DevExpress raises CheckedChanged.
        /// </summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Refresh();
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void Update(ToolStripItem item, StripKind kind)
        {
            base.Update(item, kind);
            if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = isChecked;
            if (item is ToolStripButton) ((ToolStripButton)item).Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }

        // On a status bar the static item takes the free width, so the items after it sit at the right.
        internal override void CreateItems(BarItemLink link, StripKind kind, List<ToolStripItem> items)
        {
            ToolStripLabel label = kind == StripKind.Status ? new ToolStripStatusLabel { Spring = true } : new ToolStripLabel();
            // The caption is always aligned middle-left here and TextAlignment is never read.
            // DevExpress aligns a static item's caption by TextAlignment.
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.ImageAlign = ContentAlignment.MiddleLeft;
            label.Tag = link;
            label.Click += (s, e) => OnClick(link);
            items.Add(label);
        }
    }

    // A sub-menu: a menu item (or a drop-down button on a tool or status bar) holding its own links.
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new BarItemLinkCollection(RebuildDropDowns); }

        public BarItemLinkCollection LinksPersistInfo { get; private set; }
        public void AddItem(BarItem item) { LinksPersistInfo.Add(item); }

        private readonly List<ToolStripDropDownItem> dropDowns = new List<ToolStripDropDownItem>();

        internal override void CreateItems(BarItemLink link, StripKind kind, List<ToolStripItem> items)
        {
            ToolStripDropDownItem item = kind == StripKind.Menu || kind == StripKind.MainMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.Tag = link;
            item.DropDownItems.AddRange(LinksPersistInfo.CreateItems(StripKind.Menu).ToArray());
            dropDowns.Add(item);
            item.Disposed += (s, e) => dropDowns.Remove(item);
            items.Add(item);
        }

        private void RebuildDropDowns()
        {
            foreach (ToolStripDropDownItem item in dropDowns)
            {
                while (item.DropDownItems.Count > 0) item.DropDownItems[0].Dispose();
                item.DropDownItems.AddRange(LinksPersistInfo.CreateItems(StripKind.Menu).ToArray());
            }
        }
    }

    // An editor on a bar: its caption, then the control that Edit (a repository item) makes.
    public class BarEditItem : BarItem
    {
        private object editValue;
        private bool pushing;
        private readonly List<IEditValue> editors = new List<IEditValue>();

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 100;
        public Font OwnFont { get; set; }
        public bool UseOwnFont { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                pushing = true;
                foreach (IEditValue editor in editors.ToArray()) editor.EditValue = value;
                pushing = false;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        internal override void CreateItems(BarItemLink link, StripKind kind, List<ToolStripItem> items)
        {
            if (!string.IsNullOrEmpty(link.Caption) && PaintStyle != BarItemPaintStyle.Standard)
                items.Add(new ToolStripLabel(link.Caption) { Tag = link, Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left });
            if (Edit == null) return;
            Control control = Edit.CreateEditor();
            IEditValue editor = (IEditValue)control;
            if (UseOwnFont && OwnFont != null) control.Font = OwnFont;
            control.Width = link.Width > 0 ? link.Width : Width;
            editor.EditValue = editValue;
            editor.EditValueChanged += (s, e) => { if (!pushing) EditValue = editor.EditValue; };
            editors.Add(editor);
            ToolStripControlHost host = new ToolStripControlHost(control);
            host.AutoSize = false;
            host.Size = new Size(control.Width, control.Height);
            host.Tag = link;
            host.Disposed += (s, e) => editors.Remove(editor);
            items.Add(host);
        }

        internal override void Update(ToolStripItem item, StripKind kind)
        {
            if (item is ToolStripLabel)
            {
                base.Update(item, kind);
                item.DisplayStyle = Glyph != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            }
            else
            {
                item.Enabled = Enabled;
                if (Alignment == BarItemLinkAlignment.Right) item.Alignment = ToolStripItemAlignment.Right;
            }
        }
    }

    public class BarOptions
    {
        /// <summary>
        /// Of these options only DrawDragBorder and DrawSizeGrip are read, when the strip is first
        /// made. AllowQuickCustomization, MultiLine and UseWholeRow have no effect here, while
        /// DevExpress uses them to offer customization, wrap items and stretch the bar.
        /// </summary>
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public Bar() { LinksPersistInfo = new BarItemLinkCollection(Rebuild); }

        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockCol and DockRow are never read: each strip just docks to its side in its dock
        /// control. DevExpress places bars in rows and columns by these values.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }
        public BarItemLinkCollection LinksPersistInfo { get; private set; }
        public void AddItem(BarItem item) { LinksPersistInfo.Add(item); }

        internal ToolStrip Strip { get; private set; }

        internal StripKind Kind
        {
            get { return Manager != null && Manager.MainMenu == this ? StripKind.MainMenu : Manager != null && Manager.StatusBar == this ? StripKind.Status : StripKind.Bar; }
        }

        // Makes (or refills) the strip that shows this bar.
        internal ToolStrip Build()
        {
            if (Strip == null)
            {
                Strip = Kind == StripKind.MainMenu ? new MenuStrip() : Kind == StripKind.Status ? new StatusStrip { SizingGrip = OptionsBar.DrawSizeGrip } : new ToolStrip();
                Strip.Text = Text;
                Strip.ShowItemToolTips = true;
                Strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                    : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
                if (Kind == StripKind.Bar) Strip.GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
            }
            while (Strip.Items.Count > 0) Strip.Items[0].Dispose();
            Strip.Items.AddRange(LinksPersistInfo.CreateItems(Kind).ToArray());
            return Strip;
        }

        private void Rebuild()
        {
            if (Strip != null) Build();
        }
    }

    // Where the bars of one side of the form sit; it is as high (or wide) as its strips.
    public class BarDockControl : Panel
    {
        internal void Fit()
        {
            int size = 0;
            foreach (Control c in Controls) size += Dock == DockStyle.Left || Dock == DockStyle.Right ? c.Width : c.Height;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = size; else Height = size;
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private bool built;
        private int initCount;

        public BarManager() { Bars = new BarCollection(this); Items = new BarItemCollection(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }

        public BarCollection Bars { get; private set; }
        public BarItemCollection Items { get; private set; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (form != null) form.HandleCreated += (s, e) => Build();
            }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; Build(); } }

        // Puts every bar's strip in the dock control on its side (or straight on the form when there is none).
        private void Build()
        {
            // The built flag lets this run once, at the first EndInit or handle creation that
            // finds a form and no open init. A Bar added to Bars after that never gets a strip,
            // though links changed on an existing bar still refill its strip. DevExpress also
            // shows bars added at run time.
            if (built || form == null || initCount > 0) return;
            built = true;
            DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            for (int i = 0; i < DockControls.Count && i < sides.Length; i++)
            {
                DockControls[i].Dock = sides[i];
                DockControls[i].Fit();
            }
            foreach (Bar bar in Bars)
            {
                ToolStrip strip = bar.Build();
                BarDockControl dock = DockControls.Find(d => d.Dock == strip.Dock);
                Control parent = dock ?? form;
                parent.Controls.Add(strip);
                if (dock != null)
                {
                    strip.SizeChanged += (s, e) => dock.Fit();
                    dock.Fit();
                }
                if (strip is MenuStrip && form is Form) ((Form)form).MainMenuStrip = (MenuStrip)strip;
            }
        }

        public class BarCollection : Collection<Bar>
        {
            private readonly BarManager manager;
            internal BarCollection(BarManager manager) { this.manager = manager; }
            public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }
            protected override void InsertItem(int index, Bar item) { item.Manager = manager; base.InsertItem(index, item); }
        }

        public class BarItemCollection : Collection<BarItem>
        {
            private readonly BarManager manager;
            internal BarItemCollection(BarManager manager) { this.manager = manager; }
            public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
            protected override void InsertItem(int index, BarItem item) { item.Manager = manager; base.InsertItem(index, item); }
        }
    }

    // A context menu of bar item links, built afresh each time it is shown.
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu() { LinksPersistInfo = new BarItemLinkCollection(() => { }); }
        public PopupMenu(IContainer container) : this() { container.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection LinksPersistInfo { get; private set; }
        public void AddItem(BarItem item) { LinksPersistInfo.Add(item); }

        public void ShowPopup(Point screenPoint)
        {
            if (menu == null) menu = new ContextMenuStrip { ShowItemToolTips = true };
            while (menu.Items.Count > 0) menu.Items[0].Dispose();
            menu.Items.AddRange(LinksPersistInfo.CreateItems(StripKind.Menu).ToArray());
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
