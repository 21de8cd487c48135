/*
 * Handles shell menu commands that arrive through the CAB event broker and acts on each one by
 * matching its command string. Some commands open URLs from Config or the data folder. Others add
 * a new child work item (indexer, USB, version checker, HTML viewer) and show it; a new child is
 * added on every call, not reused. A command string matching no case does nothing. Any exception
 * thrown while handling a command is rethrown with the command string as its message.
 */
using System;
using System.Windows.Forms;
using Talbenor.Constants;
using Talbenor.CommonUI;
using Talbenor.Common.Events;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using DevExpress.XtraEditors;
using Talbenor.Domain;
using Talbenor.Common.Configuration;
using Talbenor.SmartParts.ProgramSupport.About;
using Talbenor.SmartParts.Indexer.IndexerNotifier;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using System.Diagnostics;
using Talbenor.Domain.Files;
using Talbenor.SmartParts.ProgramSupport.VersionUpdate;
using Talbenor.CommonUI.Error;
using Talbenor.SmartParts.ProgramSupport.USB;
namespace Talbenor.SmartParts.ProgramSupport
{
    /// <summary>
    /// Summary description for MainFormCommandListenerWorkItem.
    /// </summary>
    public class MainFormCommandListenerWorkItem : WorkItem
    {
        #region SystemEvents EventSubscribers

        /// <summary>
        /// ThreadOption.UserInterface delivers the event on the UI thread, so the dialogs and work
        /// items below can be created and shown here directly.
        /// </summary>
        [EventSubscription("event://SystemEvents.ShellCommand", ThreadOption.UserInterface)]
        public void ShellCommand(object sender, CommandArgs e)
        {
            try
            {
                // Matching is exact and case-sensitive, so a command string that differs even in
                // case falls through and is ignored.
                switch (e.Command)
                {
                    case "Command://ShellCommands.FILE_Exit":
                        Application.Exit();
                        break;
                    case "Command://ShellCommands.TOOLS_AddYourDocuments":
                        if (DialogResult.Yes == XtraMessageBox.Show("Simply copy new TXT files into the data folder of choice.\n\nOpen Data Folder?", "Add", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            Process.Start(FolderHelper.DATAFolder);
                        }
                        break;
                    case "Command://ShellCommands.TOOLS_ScanForNewDocuments":
                        IndexWorkItem index = WorkItems.AddNew<IndexWorkItem>();
                        index.Show();
                        break;
                    case "Command://ShellCommands.TOOLS_USB":
                        USBWorkItem USB = WorkItems.AddNew<USBWorkItem>();
                        USB.Show();
                        break;
                    case "Command://ShellCommands.TOOLS_WebVersion":
                        Talbenor.Common.Tools.GeneralTools.InternetRun(Config.WebVersionURL);
                        break;
                    case "Command://ShellCommands.HELP.About":
                        // The url declared here is in scope for the whole switch block, which is
                        // why the HelpTopics case can assign to it without declaring it.
                        string url = Config.AboutURL;
                        {
                            // The extra braces give each workItem its own scope, so the About and
                            // Help cases can both use that name.
                            SimpleHTMLWorkItem workItem = WorkItems.AddNew<SimpleHTMLWorkItem>();
                            workItem.Show(RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace], new Uri(url), "About");
                        }
                        // The About page is first opened in the right workspace, then the modal
                        // About form appears on top and blocks this handler until it is closed.
                        frmAbout AboutForm = new frmAbout();
                        AboutForm.ShowDialog();
                        break;
                    case "Command://ShellCommands.HELP.HelpTopics":
                        url = Config.HelpURL;
                        {
                            SimpleHTMLWorkItem workItem = WorkItems.AddNew<SimpleHTMLWorkItem>();
                            workItem.Show(RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace], new Uri(url), "Help");
                        }
                        break;
                    case "Command://ShellCommands.HELP.CheckForUpdates":
                        VersionCheckerWorkItem StatusDisplay = WorkItems.AddNew<VersionCheckerWorkItem>();
                        StatusDisplay.ShowForceVersionStatus("Update Check");
                        break;
                    case "Command://ShellCommands.HELP.Feedback":
                        Talbenor.Common.Tools.GeneralTools.InternetRun(Config.FeedBackURL);
                        break;

                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so its stack trace stays
                // available to whatever handles the rethrow.
                throw new Exception(e.Command, ex);
            }
        }
        #endregion
    }
}
