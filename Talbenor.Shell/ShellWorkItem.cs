/*
 * Raises the application-ready event on every activation; on the first activation only, it
 * attempts install registration and requests a new index when any language's index is missing or
 * stale.
 */
namespace Talbenor.Shell 
{ 
    using System; 
    using Talbenor.CommonUI.Error;
    using Talbenor.Domain.Index.Exists;
    using Talbenor.WebServices.Register;
    using Microsoft.Practices.CompositeUI; 
    using Microsoft.Practices.CompositeUI.EventBroker; 
    
    public class ShellWorkItem : WorkItem
    { 
        //-----Events
        [EventPublication("event://SystemEvents.OnNewFilesReadyForIndexing")]
        public event EventHandler<EventArgs> OnForceNewIndex;
        [EventPublication("event://SystemEvents.ApplicationReady")]
        public event EventHandler<EventArgs> OnAppReady;

        /// <summary>
        /// Guards the one-time work and is set after the registration attempt, so later activations
        /// skip both steps even if registration or the index check failed.
        /// </summary>
        bool activatedAnnounceOnce = false;
        protected override void OnActivated()
        {
            OnAppReady(this, EventArgs.Empty);
            if (!activatedAnnounceOnce)
            {
                try
                {
                    RegisterInstall.DoRegister();
                }
                catch
                { 
                    // do nothing
                }
                activatedAnnounceOnce = true;
                try
                {
                    // If either check fails, one index-rebuild request is raised; exceptions from
                    // these checks are shown to the user rather than propagated.
                    if (!IndexExists.IsIndexCreatedForAllLanguages() || !IndexExists.IsIndexUpToDateForAllLanguages())
                        OnForceNewIndex(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    ReportError.Show("ShellWorkItem", ex);
                }
            }
        }
    } 
} 
