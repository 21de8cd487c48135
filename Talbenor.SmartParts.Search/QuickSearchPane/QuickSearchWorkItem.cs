/*
 * Hosts the quick-search view: Show creates a new view inside this work item and displays it in
 * the given workspace, reporting any failure; each call adds another view.
 */
namespace Talbenor.SmartParts.Search.QuickSearchPane
{
    using System;
    using CABDevExpress.SmartPartInfos;
    using Talbenor.CommonUI.Error;
    using Talbenor.Resources;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.SmartParts;

    public class QuickSearchWorkItem : WorkItem
    {
        public void Show(IWorkspace Workspace)
        {
            try
            {
                QuickSearchView view = this.Items.AddNew<QuickSearchView>();

                Workspace.Show(view);
            }
            catch (Exception ex)
            {
                ReportError.Show("QuickSearchWorkItem", ex);
            }
        }
    }
}
