/*
 * Creates a BookmarkManagerView in this work item's Items, which lets ObjectBuilder inject its
 * presenter, and shows it in the given workspace. A tab workspace gets a translated caption, an
 * icon and an active, enabled page, then has its first tab selected; any other workspace shows the
 * view plainly. Exceptions are reported through ReportError rather than propagated.
 */
using System;
using Microsoft.Practices.CompositeUI;
using CABDevExpress.SmartPartInfos;
using CABDevExpress.Workspaces;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.SmartParts; 
using System.Threading;
using Talbenor.Domain.Translator;
using Talbenor.CommonUI.Error;
using DevExpress.XtraTab;

namespace Talbenor.SmartParts.Bookmarks.BookmarkManager
{
    public class BookmarkManagerWorkItem : WorkItem
    {
        public void Show(IWorkspace Workspace)
        {
            try
            {
                BookmarkManagerView bmv = Items.AddNew<BookmarkManagerView>();

                if (Workspace is XtraTabWorkspace)
                {
                    XtraTabSmartPartInfo spi = new XtraTabSmartPartInfo();
                    spi.Text = Translator.Get("BookMarks", Thread.CurrentThread.CurrentUICulture);
                    spi.Image = Talbenor.Resources.ImagesAndIcons.bookmark1;

                    //set the page visible 	
                    spi.PageVisible = true;
                    //set the page enabled 	
                    spi.PageEnabled = true;
                    //set the tab page get the focus 
                    spi.ActivateTab = true;

                    Workspace.Show(bmv, spi);

                    XtraTabWorkspace xws = Workspace as XtraTabWorkspace;
                    // Both the index and the page are set to the first tab, regardless of where
                    // the new page was added.
                    xws.SelectedTabPageIndex=0;
                    xws.SelectedTabPage = xws.TabPages[0];
                }
                else
                    Workspace.Show(bmv);

           
            }
            catch (Exception E)
            {
                ReportError.Show("Unhandled Exception", E);
            }
        }
    }
}
