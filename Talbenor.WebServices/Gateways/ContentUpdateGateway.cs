/*
 * Builds a list of content updates in two stages: a background worker gets the local library list
 * for a language, and that list is then sent to the web service's asynchronous GetUpdates call.
 * The language field is shared by both stages, and masterItems holds the last successful result.
 * StartGetUpdateList starts the chain, and OnValuesRetrieved fires only at its end.
 */
using System;
using System.Collections.Generic;
using ContentUpdate = Talbenor.WebServices.ContentUpdate;

namespace Talbenor.WebServices.Gateways
{
    public class ContentUpdateGateway
    {
        /// <summary>
        /// Executed when the webServices method has returned content.
        /// </summary>
        public event EventHandler OnValuesRetrieved;

        /// <summary>
        /// Exucted when the webserver is contacted.
        /// </summary>
        public event EventHandler OnRequestSent;

        private List<ContentUpdate.LibraryItem> masterItems = new List<ContentUpdate.LibraryItem>();
        private string language;

        /// <summary>
        /// Starts the webservice request.
        /// </summary>
        public void StartGetUpdateList(string Language)
        {
            // When offline, it returns before storing the language or raising any event.
            if (!Talbenor.Common.Tools.OnLineCheck.IsOnline()) return;
            language = Language;
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.RunWorkerAsync();
            // Raised just after the worker is queued, so it comes before any result.
            if (OnRequestSent != null) OnRequestSent(this, EventArgs.Empty);
        }

        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The value put in e.Result is read back in bw_RunWorkerCompleted.
            e.Result = ContentUpdate.UserLibraryService.FullList(language);
        }

        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            List<ContentUpdate.LibraryItem> _Local = (e.Result as List<ContentUpdate.LibraryItem>);
            // A null or non-list result ends the chain without calling the service.
            if (_Local != null)
            {
                ContentUpdate.WinApp _Proxy = new ContentUpdate.WinApp();
                _Proxy.GetUpdatesCompleted += new Talbenor.WebServices.ContentUpdate.GetUpdatesCompletedEventHandler(service_GetUpdatesCompleted);
                _Proxy.GetUpdatesAsync(language, _Local.ToArray());
            }
        }

        private void service_GetUpdatesCompleted(object sender, ContentUpdate.GetUpdatesCompletedEventArgs e)
        {
            // A failed call returns quietly, as offline does: Items keeps its previous contents.
            if (e.Error != null) return;
            // Clearing and refilling in place means a list already taken from Items sees the new
            // contents.
            masterItems.Clear();
            masterItems.AddRange(e.Result);
            if (OnValuesRetrieved != null) OnValuesRetrieved(this, EventArgs.Empty);
        }

        public bool HasMasterLibraryItems { get { return this.masterItems.Count > 0; } }
        /// <summary>
        /// Returns the live field, not a copy.
        /// </summary>
        public  List<ContentUpdate.LibraryItem> Items { get { return this.masterItems; } }
    }
}
