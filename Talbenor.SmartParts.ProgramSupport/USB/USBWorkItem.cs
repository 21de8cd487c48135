using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using CABDevExpress.SmartPartInfos;
using CABDevExpress.Workspaces;

namespace Talbenor.SmartParts.ProgramSupport.USB
{
    /// <summary>
    /// Shows the copy-to-USB view in a window of its own.
    /// </summary>
    public class USBWorkItem : WorkItem
    {
        XtraWindowWorkspace _PopWindow;
        [CreateNew]
        public XtraWindowWorkspace PopWindow
        {
            get { return _PopWindow; }
            set { _PopWindow = value; }
        }

        public void Show()
        {
            USBView view = SmartParts.AddNew<USBView>();
            // Room for a message of six lines above the controls.
            view.Height = 230;
            XtraWindowSmartPartInfo smartPartInfo = new XtraWindowSmartPartInfo();
            smartPartInfo.Title = "Copy to USB";
            smartPartInfo.StartPosition = FormStartPosition.CenterScreen;
            smartPartInfo.MaximizeBox = false;
            smartPartInfo.MinimizeBox = false;
            smartPartInfo.Icon = Properties.Resources.System;
            PopWindow.Show(view, smartPartInfo);
        }
    }
}
