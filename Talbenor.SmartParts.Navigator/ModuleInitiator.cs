/*
 * Creates a NavTreeWorkItem as a child of the injected parent work item and shows it in the root
 * work item's left workspace. Any exception raised while creating or showing it is caught and
 * reported through ReportError rather than thrown out of Load.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using DevExpress.XtraEditors;
using Talbenor.SmartParts.Navigator.NavTree;
using Talbenor.CommonUI.Error;
using Talbenor.Constants;

namespace Talbenor.SmartParts.Navigator
{
    public class ModuleInitiator : ModuleInit
    {
        WorkItem parentWorkItem;

        /// <summary>
        /// Set by CompositeUI injection; Load uses it without a null check, so it must be filled
        /// first.
        /// </summary>
        [ServiceDependency]
        public WorkItem ParentWorkItem
        {
            get { return parentWorkItem; }
            set { parentWorkItem = value; }
        }
        #region ModuleInit Members
        
        public override void Load()
        {
            try
            {
                NavTreeWorkItem wi = ParentWorkItem.WorkItems.AddNew<NavTreeWorkItem>();
                wi.Show(ParentWorkItem.RootWorkItem.Workspaces[WorkSpaces.LeftWorkSpace]);
            }
            catch (Exception ex)
            {
                ReportError.Show("ModuleInitiator Unhandled Exception", ex);
            }
        }
 
        #endregion
    }
}
