using System;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.CommonUI.CAB;
using Talbenor.Constants;
using Talbenor.Domain.Tree;
using Talbenor.Domain.Index;
using DevExpress.XtraEditors;
using Talbenor.CommonUI.Error;
using Talbenor.Common.Events;
using Talbenor.Resources;
using Talbenor.SmartParts.ProgramSupport.GetLanguage;
using System.Windows.Forms;
using Talbenor.Common.Configuration;
using System.Data;

namespace Talbenor.SmartParts.Navigator.NavTree
{
    /// <summary>
    /// Presenter for the navigator side panel. It loads the document tree for the current language
    /// on a background worker and turns view commands into global events.
    /// </summary>
    public class NavTreePresenter : Presenter<INavTreeVerse>
    {
        /// <summary>
        /// One worker per presenter. The DoWork and RunWorkerCompleted handlers are attached once,
        /// in OnViewReady, and reused for every reload.
        /// </summary>
        private readonly BackgroundWorker bw = new BackgroundWorker();
        private bool reloadWanted;

        [EventPublication("event://SystemEvents.BookChosen", PublicationScope.Global)]
        public event EventHandler<BookChosenArgs> OnBookSelected;

        [EventPublication("event://SystemEvents.OnNewFilesReadyForIndexing", PublicationScope.Global)]
        public event EventHandler<System.EventArgs> OnNewFiles;

        [EventPublication("event://UserEvents.LanguageChosen", PublicationScope.Global)]
        public event EventHandler<System.EventArgs> OnLanguageChosen;

        [ServiceDependency]
        public IndexManager IndexManager { get; set; }

        #region IModuleInitializer Members

        public override void OnViewReady()
        {
            // Handlers must be wired before PopulateViewWithMostRecent, because that call can
            // start the worker straight away.
            try
            {
                // build the tree on a worker bee thread
                // as we dont want to bog down the form opening with the 
                // retrieval of the tree information
                bw.DoWork += (s,e) => e.Result = NavigatorTree.GetHierarchicalDataTableTree(Preferences.Default.Language);
                // when completed, set the datasource of the view; a failed load offers the
                // rescan, and a reload asked for meanwhile runs now.
                bw.RunWorkerCompleted += (s, e) =>
                {
                    if (e.Error != null) UpdateTreeNodes(e.Error);
                    else base.View.SetDataSource( e.Result as System.Data.DataTable);
                    if (reloadWanted) { reloadWanted = false; UpdateTreeNodes(); }
                };

                PopulateViewWithMostRecent();
            }
            catch (Exception ex)
            {
                ReportError.Show("OnViewReady Unhandled Exception", ex);
            }
        }

        #endregion

        #region Public Region

        /// <summary>
        /// populates the combolang and calls a updatenodes
        /// </summary>
        private void PopulateViewWithMostRecent()
        {
            // With an empty language list the view is left as it is and no tree load is started.
            List<string> list = LanguageList.List();
            if (list.Count != 0)
            {
                base.View.SetLanguageList(list, Preferences.Default.Language);
                UpdateTreeNodes();
            }
        }

        private void UpdateTreeNodes(Exception loadError = null)
        {
            try
            {
                // A load that failed on the worker comes back here and offers the rescan below.
                if (loadError != null) throw loadError;
                // A reload asked for while one is still running waits for it to end, so the tree
                // shows the language chosen last.
                if (!bw.IsBusy)
                    bw.RunWorkerAsync();
                else
                    reloadWanted = true;
            }
            catch (Exception ex)
            {
                // This catch covers starting the worker and, through loadError, the exceptions
                // thrown inside DoWork, which come back in RunWorkerCompleted's e.Error.
                XtraMessageBox.Show(string.Format("Hi {0}\n\nThe Index needs to be rescanned. If you have questions email me at {1}.\n\n{2}", Environment.UserName, Config.FeedBackURL, ex.Message));
                DialogResult dr = XtraMessageBox.Show("Try a re-scan? (If this fails, reboot and try again)", "OK?", MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    // The index for the current language is deleted first, then OnNewFiles asks
                    // for new files to be indexed.
                    IndexManager.DeleteIndex(Preferences.Default.Language);
                    OnNewFiles(this, EventArgs.Empty);
                }
            }
        }
        #region CommandHandlers

        [CommandHandler("command://NavTreeConstants.BookSelected")]
        public void OnBookClicked(object sender, EventArgs e)
        {
            // SelectedID is null unless the focused node is a file, so folder clicks publish
            // nothing.
            string id = base.View.SelectedID;
            if (!string.IsNullOrEmpty(id))
                OnBookSelected(this, new BookChosenArgs(id));
        }

        [CommandHandler("command://NavTreeConstants.Download")]
        public void OnDownload(object sender, EventArgs e)
        {
            GetLanguageWorkItem wi = base.WorkItem.WorkItems.AddNew<GetLanguageWorkItem>();
            wi.Show();
        }

        [CommandHandler("command://NavTreeConstants.LanguageSelected")]
        public void OnLanguageClicked(object sender, EventArgs e)
        {
            // The preference is stored before the event is raised and before the tree reloads,
            // since the worker reads Preferences.Default.Language.
            Preferences.Default.Language = base.View.SelectedLanguage;
            OnLanguageChosen(this, EventArgs.Empty);
            UpdateTreeNodes();
        }

        #endregion

        #region Event Subscriptions

        /// <summary>
        /// Indexmanager signals this event when the index has been updated
        /// </summary>
        [EventSubscription("event://SystemEvents.IndexHasBeenUpdated", ThreadOption.UserInterface)]
        public void OnIndexUpdated(object sender, System.EventArgs e)
        {
            // Runs on the UI thread because it touches the view's combo box and may start the
            // worker.
            PopulateViewWithMostRecent();
        }

        #endregion
     
        #endregion
    }
}
