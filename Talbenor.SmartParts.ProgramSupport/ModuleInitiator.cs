/*
 * Handles application start-up once the shell reports that it is ready. It adds a main-form
 * command listener work item under the injected parent work item. It then starts the version
 * checker only when the data folder holds at least one file, and otherwise opens the language-pack
 * download window. Any exception in that sequence is shown through ReportError and does not escape
 * the event handler.
 */
using System;
using Microsoft.Practices.CompositeUI;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using CABDevExpress.SmartPartInfos;
using CABDevExpress.Workspaces;
using Talbenor.Domain.Files;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.SmartParts.ProgramSupport.VersionUpdate;
using System.IO;
using Talbenor.CommonUI.Error;
using Talbenor.SmartParts.ProgramSupport.GetLanguage;

namespace Talbenor.SmartParts.ProgramSupport
{
    public class ModuleInitiator : ModuleInit
    {
        private WorkItem _ParentWorkItem;
        [ServiceDependency]
        public WorkItem ParentWorkItem
        {
            get { return _ParentWorkItem; }
            set { _ParentWorkItem = value; }
        }

        /// <summary>
        /// Delivered on the user-interface thread because the handler creates work items that open
        /// windows.
        /// </summary>
        [EventSubscription("event://SystemEvents.ApplicationReady", ThreadOption.UserInterface)]
        public void OnAppReady(object sender, EventArgs args)
        {
            try
            {
                ParentWorkItem.WorkItems.AddNew<MainFormCommandListenerWorkItem>();
                if (this.IsExistsCheckForAtLeastOneLibrary())
                {
                    VersionCheckerWorkItem vc = ParentWorkItem.WorkItems.AddNew<VersionCheckerWorkItem>();
                    vc.Run();
                }
            }
            catch (Exception ex)
            {
                ReportError.Show("Unhandled Exception", ex);
            }
        }

        /// <summary>
        /// Has a side effect: when no file exists anywhere under DATAFolder, subfolders included,
        /// it opens the language window before returning false. A folder that holds only empty
        /// subfolders counts as empty.
        /// </summary>
        private  bool IsExistsCheckForAtLeastOneLibrary()
        {
            bool Exists = true;           
            DirectoryInfo dir = new DirectoryInfo(FolderHelper.DATAFolder);
            if (dir.GetFiles("*.*", SearchOption.AllDirectories).Length == 0)
            {
                Exists = false;
                GetLanguageWorkItem glwi = ParentWorkItem.WorkItems.AddNew<GetLanguageWorkItem>();
                glwi.Show();
            }            
            return Exists;
           
            
         
        }
    }
}
