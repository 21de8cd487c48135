/*
 * Starts the bookmarks module when the composite UI framework calls Load: it adds a new bookmark
 * manager work item under the injected parent work item and shows it in the root work item's left
 * workspace.
 */
using System;
using System.Windows.Forms;
using Talbenor.CommonUI.Error;
using Talbenor.Constants;
using Talbenor.SmartParts.Bookmarks.BookmarkManager;
using Microsoft.Practices.CompositeUI;
using DevExpress.XtraBars;

public class ModuleInitiator : ModuleInit
{
    private WorkItem _ParentWorkItem;

    #region  ParentWorkItem Service

    /// <summary>
    /// Filled in by the framework's dependency injection; Load uses it without a null check.
    /// </summary>
    [ServiceDependency]
    public WorkItem ParentWorkItem
    {
        get
        {
            return this._ParentWorkItem;
        }
        set
        {
            this._ParentWorkItem = value;
        }
    }

    #endregion

    #region [ Start Module ]

    public override void Load()
    {

        try
        {
            BookmarkManagerWorkItem item = this.ParentWorkItem.WorkItems.AddNew<BookmarkManagerWorkItem>();

            item.Show(this.ParentWorkItem.RootWorkItem.Workspaces[WorkSpaces.LeftWorkSpace]);
        }
        catch (Exception ex)
        {
            // The exception is reported and not rethrown, so a failure here does not propagate out
            // of Load.
            ReportError.Show("Unhandled Exception", ex);
        }
    }

    #endregion
}
