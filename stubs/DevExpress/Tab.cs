// Stand-in for the DevExpress tab control (DevExpress.XtraTab): written from its callers in this program. A
// TabControl whose pages carry an image and a tool tip and can be hidden; TabPages and SelectedTabPage speak of
// XtraTabPage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set { image = value; XtraTabControl tabs = Parent as XtraTabControl; if (tabs != null) tabs.ShowImage(this); }
        }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public Font PageHeaderFont { get; set; }

        /// <summary>
        /// Setting this to false does not hide the page in this stub; in DevExpress, a page whose
        /// PageVisible is false gets no tab header.
        /// </summary>
        public bool PageVisible { get; set; } = true;
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        private TabControl.TabPageCollection Pages { get { return ((TabControl)owner).TabPages; } }
        public int Count { get { return Pages.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)Pages[index]; } }
        public void Add(XtraTabPage page) { Pages.Add(page); owner.ShowImage(page); }
        // Mono selects the next page after a removal without showing it.
        public void Remove(XtraTabPage page)
        {
            Pages.Remove(page);
            if (owner.SelectedTab != null) owner.SelectedTab.Show();
        }
        public bool Contains(XtraTabPage page) { return Pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return Pages.IndexOf(page); }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            foreach (TabPage p in Pages) yield return (XtraTabPage)p;
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private readonly ImageList pageImages = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };

        public XtraTabControl()
        {
            ImageList = pageImages;
            ShowToolTips = true;
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; private set; }
        /// <summary>
        /// Images is only stored here and never drawn; pages show a picture only through their own
        /// Image, whereas DevExpress takes page images from this list by ImageIndex.
        /// </summary>
        public object Images { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        internal void ShowImage(XtraTabPage page)
        {
            if (page.Image == null) { page.ImageIndex = -1; return; }
            pageImages.Images.Add(page.Image);
            page.ImageIndex = pageImages.Images.Count - 1;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
