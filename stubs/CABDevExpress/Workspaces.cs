// Stand-in for the CAB/DevExpress bridge's workspaces (CABDevExpress.Workspaces): written from its callers in
// this program. XtraTabWorkspace shows each smart part in a tab page of its own; XtraWindowWorkspace shows each in
// a window of its own, modal when its info says so.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using CABDevExpress.SmartPartInfos;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace CABDevExpress.Workspaces
{
    // Each part fills a tab page captioned from its XtraTabSmartPartInfo (or the Title and Description of any other
    // info). Showing a part again brings its page back and to the front; removing a page from TabPages closes its part.
    public class XtraTabWorkspace : XtraTabControl, IWorkspace
    {
        private readonly List<object> parts = new List<object>();
        private readonly Dictionary<object, XtraTabPage> pages = new Dictionary<object, XtraTabPage>();
        private bool hiding;

        public ReadOnlyCollection<object> SmartParts { get { return parts.AsReadOnly(); } }

        public object ActiveSmartPart
        {
            get
            {
                foreach (KeyValuePair<object, XtraTabPage> pair in pages)
                    if (pair.Value == SelectedTabPage) return pair.Key;
                return null;
            }
        }

        public void Show(object smartPart) { Show(smartPart, null); }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            Control control = (Control)smartPart;
            XtraTabSmartPartInfo info = smartPartInfo as XtraTabSmartPartInfo;
            if (info == null && smartPartInfo != null) info = new XtraTabSmartPartInfo(smartPartInfo.Title, smartPartInfo.Description);
            XtraTabPage page;
            if (!pages.TryGetValue(smartPart, out page))
            {
                page = new XtraTabPage();
                page.Text = string.IsNullOrEmpty(control.Text) ? control.Name : control.Text;
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                pages[smartPart] = page;
                parts.Add(smartPart);
            }
            if (info != null)
            {
                page.Text = info.Text;
                page.Tooltip = info.Tooltip;
                page.Image = info.Image;
                page.PageHeaderFont = info.PageHeaderFont;
                page.PageEnabled = info.PageEnabled;
                page.PageVisible = info.PageVisible;
            }
            if (!TabPages.Contains(page)) TabPages.Add(page);
            if (info == null || info.ActivateTab) Activate(smartPart);
        }

        public void Activate(object smartPart)
        {
            XtraTabPage page;
            if (pages.TryGetValue(smartPart, out page) && TabPages.Contains(page)) SelectedTabPage = page;
        }

        // Takes the part's page out of the tabs; showing the part again brings it back.
        public void Hide(object smartPart)
        {
            XtraTabPage page;
            if (!pages.TryGetValue(smartPart, out page)) return;
            hiding = true;
            TabPages.Remove(page);
            hiding = false;
        }

        public void Close(object smartPart)
        {
            XtraTabPage page;
            if (!pages.TryGetValue(smartPart, out page)) return;
            TabPages.Remove(page);
            Forget(smartPart);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (hiding) return;
            foreach (KeyValuePair<object, XtraTabPage> pair in pages)
                if (pair.Value == e.Control) { Forget(pair.Key); break; }
        }

        private void Forget(object smartPart)
        {
            XtraTabPage page = pages[smartPart];
            pages.Remove(smartPart);
            parts.Remove(smartPart);
            page.Controls.Remove((Control)smartPart);
            page.Dispose();
        }
    }

    // Each part fills a window of its own, set up from its XtraWindowSmartPartInfo; a modal window blocks Show
    // until it closes. Closing the window (by the user or Close) takes the part out of the workspace.
    public class XtraWindowWorkspace : IWorkspace
    {
        private readonly List<object> parts = new List<object>();
        private readonly Dictionary<object, Form> windows = new Dictionary<object, Form>();

        public ReadOnlyCollection<object> SmartParts { get { return parts.AsReadOnly(); } }
        public object ActiveSmartPart { get; private set; }

        public void Show(object smartPart) { Show(smartPart, null); }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            if (windows.ContainsKey(smartPart))
            {
                windows[smartPart].Show();
                Activate(smartPart);
                return;
            }
            Control control = (Control)smartPart;
            XtraWindowSmartPartInfo info = smartPartInfo as XtraWindowSmartPartInfo ?? new XtraWindowSmartPartInfo();
            if (smartPartInfo != null) info.Title = smartPartInfo.Title;
            Form window = new XtraForm();
            window.Text = info.Title ?? control.Text;
            window.ControlBox = info.ControlBox;
            window.MaximizeBox = info.MaximizeBox;
            window.MinimizeBox = info.MinimizeBox;
            window.ShowInTaskbar = info.ShowInTaskbar;
            window.StartPosition = info.StartPosition;
            if (info.Icon != null) window.Icon = info.Icon;
            window.ClientSize = control.Size;
            control.Dock = info.Dock;
            window.Controls.Add(control);
            window.Activated += (s, e) => ActiveSmartPart = smartPart;
            window.FormClosed += (s, e) =>
            {
                windows.Remove(smartPart);
                parts.Remove(smartPart);
                if (ActiveSmartPart == smartPart) ActiveSmartPart = null;
                window.Controls.Remove(control);
            };
            windows[smartPart] = window;
            parts.Add(smartPart);
            ActiveSmartPart = smartPart;
            Form owner = Form.ActiveForm;
            if (info.Modal)
            {
                window.ShowDialog(owner);
                window.Dispose();
            }
            else window.Show(owner);
        }

        public void Activate(object smartPart)
        {
            Form window;
            if (windows.TryGetValue(smartPart, out window)) window.Activate();
        }

        public void Hide(object smartPart)
        {
            Form window;
            if (windows.TryGetValue(smartPart, out window)) window.Hide();
        }

        public void Close(object smartPart)
        {
            Form window;
            if (windows.TryGetValue(smartPart, out window)) window.Close();
        }
    }
}
