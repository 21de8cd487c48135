/*
 * Drives a language picker view: when the view is ready it warns if the machine is offline and
 * fills the list from the domain's languages. The Download command checks that something is
 * selected, deletes data subfolders that hold no files, and creates a data folder for each chosen
 * language that lacks one. It then shows a message naming the newly created folders and starts the
 * content processor asynchronously. The view closes when the finished-downloads event is received,
 * handled on the UI thread.
 */
using System.IO;
using Talbenor.CommonUI.CAB;
using Talbenor.Common.Tools;
using Talbenor.SmartParts.ProgramSupport.VersionUpdate.ContentUpdate;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.Domain.Files;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using System;

namespace Talbenor.SmartParts.ProgramSupport.GetLanguage {
  public class GetLanguagePresenter : Presenter<IGetLanguage> {
    #region Dependency Injection Properties

    [Dependency]
    public GetLanguageWorkItem WorkItem { get; set; }

    [Dependency]
    public GetLanguageDomain GetLanguageDomain { get; set; }

    [CreateNew]
    public ContentProcessor ContentProcessor { get; set; }

    #endregion

    public override void OnViewReady() {
      InitializeView();
    }

    private void InitializeView() {
      // Being offline only adds a warning; the language list is still filled.
      if (!OnLineCheck.IsOnline()) View.Message("<b>Make sure</b> your Internet is connected.");
      View.SetData(GetLanguageDomain.Languages());
    }

    [EventSubscription("event://FinishedDownloadingUpdates", ThreadOption = ThreadOption.UserInterface)]
    public void OnFinishedDownload(object sender, EventArgs e) {
      View.Close();
    }

    #region Command Handlers

    [CommandHandler(Constants.Download)]
    public void OnDownload(object sender, EventArgs e) {
      var selected = View.Selected;
      // An empty selection shows a prompt and returns before any folder is touched or processing
      // starts.
      if (selected.Count == 0) {
        View.Message("Please <b>select at least 1</b> Langauge.");
        return;
      }

      var message = "One moment...";

      // Cleanup runs first, so a language whose folder exists but holds no files is deleted,
      // recreated below and listed in the message.
      DeleteFoldersThatAreEmpty();

      foreach (var l in selected) {
        var newpath = Path.Combine(FolderHelper.DATAFolder, l.ToString());
        // A folder that survives cleanup holds files, so that language is skipped and left out of
        // the message.
        if (Directory.Exists(newpath)) continue;
        message += "\n" + l;
        Directory.CreateDirectory(newpath);
      }
      View.ShowDownload(message);
      ContentProcessor.ProcessAsync();
    }
    #endregion

    /// <summary>
    /// A missing data folder silently stops the cleanup. A folder with subfolders but no files,
    /// which Directory.Delete refuses, is left and the cleanup goes on.
    /// </summary>
    private void DeleteFoldersThatAreEmpty() {
      try {
        var folders = Directory.GetDirectories(FolderHelper.DATAFolder);
        foreach (var f in folders)
        {
          var directory = new DirectoryInfo(f);
          if (directory.GetFiles().Length == 0)
            try { Directory.Delete(f); } catch (IOException) { }
        }
      } catch (Exception) { }
    }
  }
}
