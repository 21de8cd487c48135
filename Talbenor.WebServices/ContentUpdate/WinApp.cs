/*
 * The constructor takes the service address from configuration. GetUpdates blocks until the reply
 * arrives and returns its first result as an item array. GetUpdatesAsync starts the same call with
 * a callback kept on the instance. When the call finishes, OnGetUpdatesOperationCompleted turns
 * the callback's arguments into GetUpdatesCompleted, and the event's Result rethrows a failure
 * when read.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using Talbenor.Common.Configuration;

namespace Talbenor.WebServices.ContentUpdate
{
    /// <summary>
    /// SOAP client of the content update service; its address comes from the ContentUpdateURL setting.
    /// </summary>
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "WinAppSoap", Namespace = "http://admin.contentlibrary.example/")]
    public class WinApp : SoapHttpClientProtocol
    {
        /// <summary>
        /// Created on the first asynchronous call and reused by later ones.
        /// </summary>
        private SendOrPostCallback GetUpdatesOperationCompleted;

        public event GetUpdatesCompletedEventHandler GetUpdatesCompleted;

        public WinApp()
        {
            // Read once at construction; a setting changed later does not affect an existing
            // instance.
            this.Url = Config.ContentUpdateURL;
        }

        /// <summary>
        /// Sends the items the client holds (path and size) and gets back the items it lacks or
        /// holds at another size, with their content.
        /// </summary>
        [SoapDocumentMethodAttribute("http://admin.contentlibrary.example/GetUpdates", RequestNamespace = "http://admin.contentlibrary.example/", ResponseNamespace = "http://admin.contentlibrary.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LibraryItem[] GetUpdates(string language, LibraryItem[] items)
        {
            // Invoke blocks and throws on a SOAP fault or a network error; index 0 holds the
            // method's return value.
            object[] results = this.Invoke("GetUpdates", new object[] { language, items });
            return ((LibraryItem[])(results[0]));
        }

        public void GetUpdatesAsync(string language, LibraryItem[] items)
        {
            if ((this.GetUpdatesOperationCompleted == null))
                this.GetUpdatesOperationCompleted = new SendOrPostCallback(this.OnGetUpdatesOperationCompleted);
            // InvokeAsync reports back through the synchronization context captured here, so a
            // call started on the UI thread completes on it.
            this.InvokeAsync("GetUpdates", new object[] { language, items }, this.GetUpdatesOperationCompleted, null);
        }

        private void OnGetUpdatesOperationCompleted(object arg)
        {
            // Without a subscriber the outcome, including any error, is dropped.
            if ((this.GetUpdatesCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetUpdatesCompleted(this, new GetUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    public delegate void GetUpdatesCompletedEventHandler(object sender, GetUpdatesCompletedEventArgs e);

    [DesignerCategoryAttribute("code")]
    public class GetUpdatesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetUpdatesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Throws the call's error when the call failed.
        /// </summary>
        public LibraryItem[] Result
        {
            get
            {
                // When the call failed this throws a TargetInvocationException wrapping the error,
                // and when it was cancelled an InvalidOperationException, instead of returning
                // null.
                this.RaiseExceptionIfNecessary();
                return ((LibraryItem[])(this.results[0]));
            }
        }
    }
}
