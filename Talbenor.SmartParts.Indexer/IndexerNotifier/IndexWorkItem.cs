/*
 * Show posts a starting status message and hands the indexing to a BackgroundWorker, whose DoWork
 * runs IndexManager.UpdateIndex under a lock that is static and so shared by every instance. While
 * that runs, each file indexed is relayed as a status message with its percentage. On completion
 * the worker's completed handler either reports the error or posts a final message and announces
 * that the index changed.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.Common.Events;
using Talbenor.CommonUI.Error;
using Talbenor.Domain.Index;

namespace Talbenor.SmartParts.Indexer.IndexerNotifier
{
    /// <summary>
    /// Indexes the library on a background worker, telling the status bar of each file indexed, and
    /// announces IndexHasBeenUpdated when done so the navigator reloads. Runs asked for while one is
    /// going wait for it to finish, as they share the index folders.
    /// </summary>
    public class IndexWorkItem : WorkItem
    {
        /// <summary>
        /// Static, so a run started while another holds it blocks in DoWork until that one ends,
        /// and its progress handler is not attached until then.
        /// </summary>
        private static readonly object indexing = new object();

        [EventPublication("event://StatusMessageUpdate", PublicationScope.Global)]
        public event EventHandler<StatusMessageArgs> OnMessage;
        [EventPublication("event://SystemEvents.IndexHasBeenUpdated", PublicationScope.Global)]
        public event EventHandler<EventArgs> OnIndexUpdated;

        private IndexManager _IndexManager;
        [ServiceDependency]
        public IndexManager IndexManager
        {
            get { return _IndexManager; }
            set { _IndexManager = value; }
        }

        public void Show()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            // Raised before the worker starts, so the user sees this message even while an earlier
            // run still holds the lock.
            OnMessage(this, new StatusMessageArgs("Scanning for new documents..."));
            bw.RunWorkerAsync();
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (indexing)
            {
                // Attached inside the lock, so only the running instance relays progress from the
                // shared IndexManager. The finally removes it even when UpdateIndex throws;
                // otherwise this handler would stay attached and echo later runs' progress.
                IndexManager.OnFileINDEXed += OnFileINDEXed;
                try
                {
                    IndexManager.UpdateIndex();
                }
                finally
                {
                    IndexManager.OnFileINDEXed -= OnFileINDEXed;
                }
            }
        }

        void OnFileINDEXed(object sender, NewFileIndexedArgs e)
        {
            // Runs on the worker thread, once for each file, for example "Indexing English:
            // Genesis" with its percentage done.
            OnMessage(this, new StatusMessageArgs(string.Format("Indexing {0}: {1}", e.Language, e.Title), e.PercentDone, false));
        }

        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception from UpdateIndex arrives here as e.Error. Returning early means
            // IndexHasBeenUpdated is not raised, so nothing reloads after a failed run.
            if (e.Error != null)
            {
                OnMessage(this, new StatusMessageArgs("Indexing failed: " + e.Error.Message, -1, true));
                ReportError.Show("Index", e.Error);
                return;
            }
            OnMessage(this, new StatusMessageArgs("Index is up to date", 100, false));
            OnIndexUpdated(this, EventArgs.Empty);
        }
    }
}
