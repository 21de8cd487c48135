/*
 * Module entry point that creates a book-viewing child work item under the injected parent work
 * item and shows it in the root work item's right workspace when the composite UI loads the
 * module.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.SmartParts.Book.BookViewer;
using Talbenor.Constants;
using Talbenor.CommonUI.Error;
using CABDevExpress.Workspaces;


namespace Talbenor.SmartParts.Book
{
    public class ModuleInitiator : ModuleInit
    {
        private WorkItem _workItem;
        
        [ServiceDependency]
        public WorkItem ParentWorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public override void Load()
        {
            try
            {
                BookViewWorkItem bookViewWorkItem =
                    this.ParentWorkItem.WorkItems.AddNew<BookViewWorkItem>();
                bookViewWorkItem.Show(_workItem.RootWorkItem.Workspaces[
                    WorkSpaces.RightWorkSpace]);
            }
            catch (Exception ex)
            {
                // Any failure while creating or showing the viewer is shown in an error dialog
                // instead of propagating out of Load.
                ReportError.Show("Unhandled Exception", ex);
            }
        }
    }
}
