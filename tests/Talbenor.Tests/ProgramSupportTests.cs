/*
 * Drives the language-pack window, the version check, the USB copy and indexing, each through its
 * own work item added to a root WorkItem. Each test runs on the UI thread and makes folders under
 * a per-test temp path. It points BaseInstallFolder, and for network features the service URLs of
 * a LibraryServer on a free loopback port, at those folders. It then acts on controls found by
 * name and polls with WaitFor. Recorder, an item of the root, collects status messages, counts
 * IndexHasBeenUpdated events and publishes OnNewFilesReadyForIndexing on request. Dispose removes
 * the root's items, stops any server and deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CABDevExpress.SmartPartInfos;
using DevExpress.XtraEditors;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.Common.Events;
using Talbenor.Domain.Index;
using Talbenor.Domain.Index.Exists;
using Talbenor.SmartParts.ProgramSupport;
using Talbenor.SmartParts.ProgramSupport.GetLanguage;
using Talbenor.SmartParts.ProgramSupport.USB;
using Talbenor.SmartParts.ProgramSupport.VersionUpdate;
using Talbenor.StandInServer;
using Xunit;

namespace Talbenor.Tests
{
    /// <summary>
    /// The language window, the version check, the USB copy and the indexer, each driven through its work item in a
    /// root work item of this test, on the tests' UI thread; the content server is the stand-in, started in this process
    /// on a free port.
    /// </summary>
    [Collection("AppSettings")]
    public class ProgramSupportTests : IClassFixture<LibraryFixture>, IDisposable
    {
        private readonly LibraryFixture library;
        private readonly WorkItem root = new WorkItem();
        private readonly Recorder recorder;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "tbps-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set only by StartServer, so it stays null in tests that start no server.
        /// </summary>
        private LibraryServer server;

        public ProgramSupportTests(LibraryFixture library)
        {
            this.library = library;
            Directory.CreateDirectory(temp);
            // Registered as a root service so the work items can get it. The indexing test takes
            // it back from there.
            root.Services.Add(new IndexManager());
            // AddNew lets the event broker wire the Recorder's publication and subscriptions.
            recorder = root.Items.AddNew<Recorder>();
        }

        public void Dispose()
        {
            foreach (object o in root.Items.FindByType<object>())
                root.Items.Remove(o);
            if (server != null)
                server.Stop();
            // Delete failures are ignored.
            try { Directory.Delete(temp, true); } catch { }
        }

        /// <summary>Hears the status bar and index topics, and raises OnNewFilesReadyForIndexing as the shell does.</summary>
        public class Recorder
        {
            /// <summary>
            /// Messages is locked and IndexUpdates uses Interlocked, so the polling test reads
            /// consistent values even if events arrive off the UI thread.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            public int IndexUpdates;

            [EventPublication("event://SystemEvents.OnNewFilesReadyForIndexing")]
            public event EventHandler<EventArgs> OnNewFiles;

            public void NewFiles() { OnNewFiles(this, EventArgs.Empty); }

            [EventSubscription("event://StatusMessageUpdate")]
            public void OnStatus(object sender, StatusMessageArgs e) { lock (Messages) Messages.Add(e.Message); }

            [EventSubscription("event://SystemEvents.IndexHasBeenUpdated")]
            public void OnIndexUpdated(object sender, EventArgs e) { Interlocked.Increment(ref IndexUpdates); }

            /// <summary>
            /// Matches by prefix. For example, Heard("Added ") is true once "Added 2 documents" has
            /// arrived.
            /// </summary>
            public bool Heard(string start) { lock (Messages) return Messages.Exists(m => m.StartsWith(start)); }
        }

        /// <summary>
        /// Unlike a check made only after the loop, this fails inside the loop once 60 seconds
        /// pass. DoEvents lets UI-thread callbacks run meanwhile.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Find<T>(Control view, string name) where T : Control
        {
            return (T)view.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Creates every level. For example, Folder("lib", "DATA") makes and returns
        /// &lt;temp&gt;/lib/DATA.
        /// </summary>
        private string Folder(params string[] parts)
        {
            string path = Path.Combine(temp, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Binding to port 0 makes the system pick a free port. Its number is read and the listener
        /// released, then the port is handed to the server. The three URLs point the language list,
        /// content update and download features at it.
        /// </summary>
        private void StartServer(string dataFolder)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = new LibraryServer(dataFolder, port);
            server.Start();
            string site = "http://localhost:" + port;
            WebServicesTests.SetAppSetting("OnLineCheckHost", "localhost");
            WebServicesTests.SetAppSetting("LanguageListURL", site + "/Services/Rest.svc/Languages");
            WebServicesTests.SetAppSetting("ContentUpdateURL", site + "/WinApp/Services/WinApp.asmx");
            WebServicesTests.SetAppSetting("DownloadFolderURL", site + "/WinApp/DownloadResources/");
        }

        // Language packs
        [Fact]
        public void LanguageWindowListsTheServersLanguagesAsksForOneAndDownloadsTheTickedOnes()
        {
            UIThread.Run(() =>
            {
                string lib = Folder("lib");
                Folder("lib", "DATA");
                WebServicesTests.SetAppSetting("BaseInstallFolder", lib);
                // Serves the "data" folder copied beside the test assembly. The test expects it to
                // offer English and Spanish.
                StartServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));

                GetLanguageDomain.Languages(); // as an earlier opening of the window
                // As GetLanguageWorkItem.Show, but not modal.
                GetLanguageWorkItem wi = root.WorkItems.AddNew<GetLanguageWorkItem>();
                // The view is added to the work item's smart parts before it is shown in
                // PopWindow.
                GetLanguageView view = wi.SmartParts.AddNew<GetLanguageView>();
                wi.PopWindow.Show(view, new XtraWindowSmartPartInfo { Title = "Download Language Packs" });
                CheckedListBox list = Find<CheckedListBox>(view, "lstLanguages");
                // The list fills asynchronously after the window opens.
                WaitFor(() => list.Items.Count > 0);
                List<string> names = new List<string>();
                foreach (object language in list.Items)
                    names.Add(language.ToString());
                Assert.Equal(new[] { "English", "Spanish" }, names);

                Find<SimpleButton>(view, "btnDownload").PerformClick();
                // With nothing ticked, Download only shows a message.
                Assert.Contains("select at least 1", Find<LabelControl>(view, "lblMessage").Text);

                // Index 1 is Spanish in the list above.
                list.SetItemChecked(1, true);
                Find<SimpleButton>(view, "btnDownload").PerformClick();
                Assert.Contains("Spanish", Find<LabelControl>(view, "lblMessage").Text);
                WaitFor(() => recorder.Heard("Added "));
                Assert.Null(view.Parent);
                // The two documents are Génesis and Salmos. The window has closed by then.
                Assert.Contains("Added 2 documents", recorder.Messages);
                string books = Path.Combine(lib, "DATA", "Spanish", "Christian", "Reina Valera");
                Assert.Contains("principio", File.ReadAllText(Path.Combine(books, "Génesis.txt")));
                Assert.True(File.Exists(Path.Combine(books, "Salmos.txt")));
                // English was not ticked, so nothing for it is written.
                Assert.False(Directory.Exists(Path.Combine(lib, "DATA", "English")));
            });
        }

        /// <summary>The install as VersionInfo reads it, at version 1.0 (a test host has no entry assembly to give one).</summary>
        private static VersionInfo Installed()
        {
            VersionInfo installed = new VersionInfo();
            installed.AppVersion = new Version(1, 0);
            return installed;
        }

        // Help > Check for Updates, and the check at start
        [Fact]
        public void VersionCheckSaysNewVersionOrUpToDateFromTheServersDescription()
        {
            UIThread.Run(() =>
            {
                Folder("lib", "DATA");
                WebServicesTests.SetAppSetting("BaseInstallFolder", Path.Combine(temp, "lib"));
                Folder("server", "DATA", "English");
                // The server reports the version written in APPVERSION.TXT. The test rewrites it
                // between checks without restarting the server.
                string appVersion = Path.Combine(temp, "server", "APPVERSION.TXT");
                StartServer(Path.Combine(temp, "server"));

                File.WriteAllText(appVersion, "999.0.0.0");
                VersionCheckerWorkItem atStart = root.WorkItems.AddNew<VersionCheckerWorkItem>();
                atStart.CurrentVersion = Installed();
                atStart.Run();
                Assert.Equal(new Version(999, 0, 0, 0), atStart.NewVersion.AppVersion);
                VersionView view = (VersionView)Assert.Single(atStart.PopWindow.SmartParts);
                WaitFor(() => Find<LabelControl>(view, "lblInfo").Text.Length > 0);
                Assert.StartsWith("New Version is available", Find<LabelControl>(view, "lblInfo").Text);
                Assert.True(Find<SimpleButton>(view, "btnDownload").Visible);
                view.Close();

                File.WriteAllText(appVersion, "0.0.0.1");
                VersionCheckerWorkItem quiet = root.WorkItems.AddNew<VersionCheckerWorkItem>();
                quiet.CurrentVersion = Installed();
                quiet.Run();
                Assert.Empty(quiet.PopWindow.SmartParts);

                VersionCheckerWorkItem check = root.WorkItems.AddNew<VersionCheckerWorkItem>();
                check.CurrentVersion = Installed();
                // The forced check shows its window even when up to date, with the given text as
                // its title.
                check.ShowForceVersionStatus("Update Check");
                view = (VersionView)Assert.Single(check.PopWindow.SmartParts);
                WaitFor(() => Find<LabelControl>(view, "lblInfo").Text.Length > 0);
                Assert.StartsWith("You are up to date", Find<LabelControl>(view, "lblInfo").Text);
                Assert.Equal("Update Check", view.FindForm().Text);
                view.Close();

                // Other .txt files beside a language's VERSION.TXT leave its version as it is.
                string hebrew = Folder("lib", "DATA", "Hebrew");
                File.WriteAllText(Path.Combine(hebrew, "VERSION.TXT"), "5");
                // Twenty other .txt files sit beside VERSION.TXT while VersionInfo reads the
                // folder.
                for (int i = 0; i < 20; i++)
                    File.WriteAllText(Path.Combine(hebrew, "notes" + i + ".txt"), "notes");
                Installed();
                Assert.Equal("5", File.ReadAllText(Path.Combine(hebrew, "VERSION.TXT")));
            });
        }

        /// <summary>
        /// Each call makes a new USBWorkItem. It waits until the drive list has chosen a value,
        /// then sets the target to the given folder.
        /// </summary>
        private USBView ShowUSB(string drive)
        {
            USBWorkItem wi = root.WorkItems.AddNew<USBWorkItem>();
            wi.Show();
            USBView view = (USBView)Assert.Single(wi.PopWindow.SmartParts);
            LookUpEdit drives = Find<LookUpEdit>(view, "cboDrives");
            WaitFor(() => drives.EditValue != null);
            drives.EditValue = drive;
            return view;
        }

        // Tools > Copy to USB
        [Fact]
        public void CopyToUSBWritesTheCopyItsStartFilesAndItsConfigAndStopCancelsTheCopy()
        {
            UIThread.Run(() =>
            {
                string install = Folder("Talbenor");
                // Writes 200 author folders, each with a Book.txt holding "Text i". Cancel then
                // stops the copy before all of them are written, as the later count checks.
                for (int i = 0; i < 200; i++)
                    File.WriteAllText(Path.Combine(Folder("Talbenor", "DATA", "English", "Religion", "Author " + i), "Book.txt"), "Text " + i);
                // The empty exe and a config with a set BaseInstallFolder let the test check how
                // the copy rewrites the config.
                File.WriteAllText(Path.Combine(install, "Talbenor.Shell.exe"), "");
                File.WriteAllText(Path.Combine(install, "Talbenor.Shell.exe.config"),
                    "<configuration><appSettings><add key=\"BaseInstallFolder\" value=\"/somewhere\" /></appSettings></configuration>");
                WebServicesTests.SetAppSetting("BaseInstallFolder", install);

                string usb = Folder("usb");
                USBView view = ShowUSB(usb);
                Find<SimpleButton>(view, "btnNext").PerformClick();
                // The window closes, leaving the view without a parent, once the copy completes.
                WaitFor(() => view.Parent == null);
                Assert.Equal("Text 7", File.ReadAllText(Path.Combine(usb, "Talbenor", "DATA", "English", "Religion", "Author 7", "Book.txt")));
                Assert.Contains("open=runUSB.bat", File.ReadAllText(Path.Combine(usb, "autorun.inf")));
                Assert.Contains("Talbenor\\talbenor.shell.exe", File.ReadAllText(Path.Combine(usb, "runUSB.bat")));
                XmlDocument config = new XmlDocument();
                config.Load(Path.Combine(usb, "Talbenor", "Talbenor.Shell.exe.config"));
                // The copied config has BaseInstallFolder blanked and AllowInternetUse added as
                // False.
                Assert.Equal("", ((XmlElement)config.SelectSingleNode("//add[@key='BaseInstallFolder']")).GetAttribute("value"));
                Assert.Equal("False", ((XmlElement)config.SelectSingleNode("//add[@key='AllowInternetUse']")).GetAttribute("value"));

                // Saving the copy's config makes the configuration be read again, without the settings of this test.
                WebServicesTests.SetAppSetting("BaseInstallFolder", install);
                string stopped = Folder("usb2");
                view = ShowUSB(stopped);
                Find<SimpleButton>(view, "btnNext").PerformClick();
                Find<SimpleButton>(view, "btnCancel").PerformClick();
                // Reads the presenter's private BackgroundWorker so the test waits until the
                // cancelled copy has really stopped.
                BackgroundWorker copy = (BackgroundWorker)typeof(USBPresenter).GetField("bw", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view.USBPresenter);
                WaitFor(() => !copy.IsBusy);
                // The stopped copy writes no start files and is not reported complete.
                Assert.NotNull(view.Parent);
                Assert.False(File.Exists(Path.Combine(stopped, "autorun.inf")));
                Assert.True(Directory.GetFiles(Path.Combine(stopped, "Talbenor"), "Book.txt", SearchOption.AllDirectories).Length < 200);

                // Start again copies it all.
                Find<SimpleButton>(view, "btnNext").PerformClick();
                WaitFor(() => view.Parent == null);
                // Starting again in the same folder brings the count to all 200 books.
                Assert.Equal(200, Directory.GetFiles(Path.Combine(stopped, "Talbenor"), "Book.txt", SearchOption.AllDirectories).Length);
            });
        }

        // Tools > Scan for New Documents, and a start with a missing index
        [Fact]
        public void ScanForNewDocumentsAndTheNewFilesEventBuildTheIndexWithProgressAndAnnounceIt()
        {
            UIThread.Run(() =>
            {
                // Points BaseInstallFolder back at the fixture's library, since other tests change
                // it.
                WebServicesTests.SetAppSetting("BaseInstallFolder", library.Root);
                string index = Path.Combine(library.Root, "INDEX", "English");
                // Deleting the English index means not every language has one.
                Directory.Delete(index, true);
                Assert.False(IndexExists.IsIndexCreatedForAllLanguages());

                MainFormCommandListenerWorkItem listener = root.WorkItems.AddNew<MainFormCommandListenerWorkItem>();
                // The Scan for New Documents command rebuilds the index, reporting each file as it
                // goes. It announces the end once, which increments IndexUpdates.
                listener.ShellCommand(this, new CommandArgs("Command://ShellCommands.TOOLS_ScanForNewDocuments"));
                WaitFor(() => recorder.IndexUpdates == 1);
                Assert.True(IndexExists.IsIndexCreatedForAllLanguages());
                Assert.True(recorder.Heard("Indexing English: Seven_Valleys.txt"));
                Assert.True(recorder.Heard("Index is up to date"));
                Assert.True(IndexExists.IsIndexUpToDateForAllLanguages());

                Directory.Delete(index, true);
                // Adding the Indexer module's initiator lets it react to the new-files event
                // published next.
                root.Items.AddNew<Talbenor.SmartParts.Indexer.ModuleInitiator>();
                recorder.NewFiles();
                WaitFor(() => recorder.IndexUpdates == 2);
                Assert.True(IndexExists.IsIndexCreatedForAllLanguages());

                // A book that can't be read fails the scan; once it is gone, the next scan works.
                string gone = Path.Combine(library.Root, "DATA", "English", "Bahai", "Second Author", "Gone.txt");
                // Makes a symbolic link to a path that doesn't exist, using the Unix ln tool. This
                // leaves a .txt entry under the library that can't be read.
                System.Diagnostics.Process.Start("ln", "-s /nonexistent \"" + gone + "\"").WaitForExit();
                IndexManager manager = root.Services.Get<IndexManager>();
                // UpdateIndex throws while the unreadable book is there.
                Assert.ThrowsAny<Exception>(() => manager.UpdateIndex());
                File.Delete(gone);
                // With the link deleted, the same manager indexes without error.
                manager.UpdateIndex();
            });
        }
    }
}
