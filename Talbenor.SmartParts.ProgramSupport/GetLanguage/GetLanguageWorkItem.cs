/*
 * Shows the language-pack download view in a modal window centred on the screen, with a close box
 * but no minimise or maximise box. The object builder fills PopWindow through [CreateNew] when the
 * work item is built. Show therefore works only on an instance made through a WorkItems
 * collection, as ModuleInitiator does with AddNew.
 */
using Talbenor.SmartParts.Indexer;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using CABDevExpress;
using CABDevExpress.Workspaces;
using Microsoft.Practices.CompositeUI.Commands;
using CABDevExpress.SmartPartInfos;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.WinForms;
using Talbenor.Common.Tools;
using Talbenor.Domain.Files;
using Talbenor.SmartParts.ProgramSupport.Properties;
using Talbenor.Common.Configuration;

namespace Talbenor.SmartParts.ProgramSupport.GetLanguage
{
    public class GetLanguageWorkItem : WorkItem 
    {
        XtraWindowWorkspace _PopWindow;
        /// <summary>
        /// Gives each work item its own new window workspace. On an instance created with plain
        /// new, the property stays null and Show throws.
        /// </summary>
        [CreateNew]
        public XtraWindowWorkspace PopWindow
        {
            get { return _PopWindow; }
            set { _PopWindow = value; }
        }

        public void Show()
        {
            GetLanguageView _view = SmartParts.AddNew<GetLanguageView>();
            XtraWindowSmartPartInfo smartPartInfo = new XtraWindowSmartPartInfo();
            smartPartInfo.Dock = DockStyle.Fill;
            smartPartInfo.StartPosition = FormStartPosition.CenterScreen;
            smartPartInfo.Title = "Download Language Packs";
            smartPartInfo.ControlBox = true;
            smartPartInfo.MaximizeBox = false;
            smartPartInfo.MinimizeBox = false;
            smartPartInfo.Modal = true;
            smartPartInfo.ShowInTaskbar = true;
            smartPartInfo.Icon = Properties.Resources.System;
            PopWindow.Show(_view, smartPartInfo);
        }
    }



}
