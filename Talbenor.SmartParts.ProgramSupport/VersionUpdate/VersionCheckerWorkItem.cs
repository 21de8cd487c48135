using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using CABDevExpress.SmartPartInfos;
using CABDevExpress.Workspaces;
using Talbenor.Common.Configuration;
using Talbenor.Common.Tools;
using Talbenor.CommonUI.Error;

namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate
{
    /// <summary>
    /// Compares the installed version with the version description the content server publishes
    /// (VERSION.XML in the download folder) and shows the outcome in a VersionView window.
    /// </summary>
    public class VersionCheckerWorkItem : WorkItem
    {
        private VersionInfo _CurrentVersion;
        private VersionInfo _NewVersion;
        XtraWindowWorkspace _PopWindow;

        [CreateNew]
        public XtraWindowWorkspace PopWindow
        {
            get { return _PopWindow; }
            set { _PopWindow = value; }
        }

        public VersionInfo CurrentVersion
        {
            get { return _CurrentVersion; }
            set { _CurrentVersion = value; }
        }

        public VersionInfo NewVersion
        {
            get { return _NewVersion; }
            set { _NewVersion = value; }
        }

        /// <summary>
        /// The check at start: quiet when offline or when the description can't be read, and the
        /// window opens only when a newer version exists.
        /// </summary>
        public void Run()
        {
            if (!OnLineCheck.IsOnline()) return;
            try
            {
                GetVersions();
            }
            catch (Exception)
            {
                return;
            }
            if (CurrentVersion.AppVersion < NewVersion.AppVersion)
                ShowVersionView("New Version");
        }

        /// <summary>
        /// Help > Check for Updates: always shows the outcome, or says the server could not be read.
        /// </summary>
        public void ShowForceVersionStatus(string title)
        {
            try
            {
                GetVersions();
            }
            catch (Exception ex)
            {
                ReportError.Show("Unable to get the version information from the server", ex);
                return;
            }
            ShowVersionView(title);
        }

        /// <summary>
        /// The installed version is read unless it was given; the new one always comes from the server.
        /// </summary>
        private void GetVersions()
        {
            if (CurrentVersion == null)
                CurrentVersion = new VersionInfo();
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                NewVersion = new VersionInfo(wc.DownloadString(Config.DownloadFolderURL + "VERSION.XML"));
            }
        }

        private void ShowVersionView(string title)
        {
            VersionView view = SmartParts.AddNew<VersionView>();
            XtraWindowSmartPartInfo smartPartInfo = new XtraWindowSmartPartInfo();
            smartPartInfo.Title = title;
            smartPartInfo.StartPosition = FormStartPosition.CenterScreen;
            smartPartInfo.MaximizeBox = false;
            smartPartInfo.MinimizeBox = false;
            smartPartInfo.Icon = Properties.Resources.System;
            PopWindow.Show(view, smartPartInfo);
        }
    }
}
