/*
 * Creates a NavTreeView in the work item's Items collection and shows it in the given workspace.
 * In an XtraTabWorkspace the view gets a translated "Books" caption, a book image and a tooltip,
 * and the first tab is then selected. Any exception is passed to ReportError.Show rather than
 * rethrown.
 */
using System;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using CABDevExpress.SmartPartInfos;
using CABDevExpress.Workspaces;
using Talbenor.Constants;
using Talbenor.CommonUI.Error;
using Talbenor.Domain.Translator;
using System.Threading;
using Talbenor.Resources;
using System.Drawing;


namespace Talbenor.SmartParts.Navigator.NavTree
{
    public class NavTreeWorkItem : WorkItem 
    {
        public void Show(IWorkspace Workspace)
        {
            try
            {
                NavTreeView navTreeView =  Items.AddNew<NavTreeView>();
                
                if (Workspace is XtraTabWorkspace)
                {
                    XtraTabSmartPartInfo info = new XtraTabSmartPartInfo();
                    info.Text = Translator.Get("Books",Thread.CurrentThread.CurrentUICulture );
                    info.Image = ImagesAndIcons.Book;
                    info.Tooltip = "Book Navigator";
                    Workspace.Show(navTreeView, info);
                    XtraTabWorkspace tabWorkspace = Workspace as XtraTabWorkspace;
                    // Selects tab 0, which need not be the tab just shown; indexing TabPages[0]
                    // needs at least one page, which the Show call above has added.
                    tabWorkspace.SelectedTabPageIndex = 0;
                    tabWorkspace.SelectedTabPage = tabWorkspace.TabPages[0];
                }
                else
                    Workspace.Show(navTreeView);

            }
            catch(Exception ex)
            {
                Talbenor.CommonUI.Error.ReportError.Show("NavTreeWorkItem Unhandled Exception", ex);
            }
        }
    }
}
