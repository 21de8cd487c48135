// Stand-in for the CAB/DevExpress bridge's smart part infos (CABDevExpress.SmartPartInfos): written from its
// callers in this program. They tell XtraTabWorkspace and XtraWindowWorkspace how to present a smart part.
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace CABDevExpress.SmartPartInfos
{
    // A tab page: its caption (Text, the same as Title), tool tip, image and header font.
    public class XtraTabSmartPartInfo : SmartPartInfo
    {
        public XtraTabSmartPartInfo() { }
        public XtraTabSmartPartInfo(string text, string tooltip) : base(text, tooltip) { Tooltip = tooltip; }

        public string Text { get { return Title; } set { Title = value; } }
        public string Tooltip { get; set; }
        public Image Image { get; set; }
        public Font PageHeaderFont { get; set; }
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get; set; } = true;
        // Brings the page to the front when it is shown.
        public bool ActivateTab { get; set; } = true;
    }

    // A window of its own: its title (Title), icon, buttons, start position, how the part fills it, and whether
    // it is shown modally.
    public class XtraWindowSmartPartInfo : SmartPartInfo
    {
        public bool Modal { get; set; }
        public bool ControlBox { get; set; } = true;
        public bool MaximizeBox { get; set; } = true;
        public bool MinimizeBox { get; set; } = true;
        public bool ShowInTaskbar { get; set; } = true;
        public FormStartPosition StartPosition { get; set; } = FormStartPosition.CenterParent;
        public DockStyle Dock { get; set; } = DockStyle.Fill;
        public Icon Icon { get; set; }
    }
}
