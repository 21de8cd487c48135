/*
 * Downloads new documents for each language data folder in the background and writes them to disk
 * as UTF-8 text files. For each language it sends the local library list to the WinApp service and
 * takes back items whose paths are rebased under that language's folder. Items whose paths resolve
 * outside that folder are dropped. Progress and the final count go out as global status-message
 * events, and a separate event fires once all languages are checked but before any file is
 * written. Errors are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Talbenor.CommonUI;
using Talbenor.Constants;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.Common.Events;
using System.ComponentModel;
using Talbenor.WebServices.ContentUpdate;
using System.Web;
using Talbenor.Domain.Tree;
using System.IO;
using Talbenor.Domain.Files;

namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate.ContentUpdate
{
    public class ContentProcessor
    {
        [EventPublication("event://StatusMessageUpdate", PublicationScope.Global)]
        public event EventHandler<StatusMessageArgs> OnMessage;
        [EventPublication("event://FinishedDownloadingUpdates", PublicationScope.Global)]
        public event EventHandler<EventArgs> OnFinishedDownloading;

        public void ProcessAsync()
        {
            // When offline nothing runs and no status or finished event is raised.
            if (Talbenor.Common.Tools.OnLineCheck.IsOnline())
            {
                // running on a thread
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(bw_DoWork);
                worker.RunWorkerAsync();
            }
        }
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            WinApp service = new WinApp();

            List<LibraryItem> papersAdded = new List<LibraryItem>();

            try
            {
                service.EnableDecompression = true;
                service.Timeout = 2100000; // 35 Minutes
                List<String> LanguageList = Talbenor.Domain.Tree.LanguageList.ListDATAFolders();
                foreach (string language in LanguageList)
                {
                    OnMessage(this, new StatusMessageArgs("Checking for Updates for " + language, 99,false));
                    List<LibraryItem> freshList = UserLibraryService.FullList(language);
                    LibraryItem[] newItems = service.GetUpdates(language , freshList.ToArray());
                    foreach (LibraryItem newItem in newItems)
                    {
                        RestorePath(language ,newItem);
                        // RestorePath must run first, so the check tests the rebased full path. An
                        // item whose path, for example with "..", leaves the language folder is
                        // skipped and never written.
                        if (!IsInsideFolder(Path.Combine(FolderHelper.DATAFolder, language), newItem.P))
                            continue;
                        papersAdded.Add(newItem);
                    }
                }
                // This fires after all update lists are received but before any file is written.
                // Subscribers therefore cannot assume the new files exist yet.
                OnFinishedDownloading(this, EventArgs.Empty);
                foreach (LibraryItem item in papersAdded)
                {
                    try
                    {
                        FileInfo info = new FileInfo(item.P);
                        OnMessage(this, new StatusMessageArgs("NEW: " + info.Name, 50,false));
                        string content = RestoreText(item);
                        FolderCreation.CreateFolderStructure(item.P);
                        if(File.Exists(item.P))
                            File.Delete(item.P);
                        File.WriteAllText(item.P, content, System.Text.Encoding.UTF8);
                    }
                    catch
                    { }
                }
            }
            catch (Exception)
            {
            }
            // The final count includes every item that passed the path check, including any whose
            // write failed and was swallowed by the inner catch.
            if(OnMessage !=null)
            {
                if (papersAdded.Count == 0)
                    OnMessage(this, new StatusMessageArgs("No new documents found", 100,false));
                else
                    OnMessage(this, new StatusMessageArgs(String.Format("Added {0} documents", papersAdded.Count), 100, false));
            }
        }

        private string RestoreText(LibraryItem item)
        {
            // Entities are decoded first and each "<p>" is then replaced by a newline. For example
            // "a&amp;b<p>c" becomes "a&b", a newline, then "c". An encoded "&lt;p&gt;" also
            // becomes a newline, because it decodes to "<p>" first.
            string newContent = HttpUtility.HtmlDecode(item.C);
            newContent = newContent.Replace("<p>", Environment.NewLine);
            return newContent;
        }
        private void RestorePath(string language, LibraryItem item)
        {
            string languageFolder = Path.Combine(FolderHelper.DATAFolder, language);
            // Leading backslashes are trimmed because Path.Combine returns a rooted second
            // argument unchanged, which would discard the folder. For example "\Books\a.txt" for
            // language "English" becomes DATAFolder\English\Books\a.txt.
            item.P = Path.Combine(languageFolder, item.P.TrimStart("\\".ToCharArray()));
        }
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                // The trailing separator stops a sibling such as DATAFolder\English2 from matching
                // the root DATAFolder\English\. GetFullPath resolves ".." segments before the
                // prefix test. Paths that make GetFullPath throw count as outside.
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
