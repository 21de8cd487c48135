/*
 * Work item that hosts a single HTML view. Each Show overload stores either an HTML string or a
 * URI in the shared State, where the presenter reads it in OnViewReady, and then creates or reuses
 * the view and shows it in the given workspace.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.Domain.Events;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using Talbenor.Resources;
using CABDevExpress.Workspaces;
using CABDevExpress.SmartPartInfos;


namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
    public class SimpleHTMLWorkItem : WorkItem, ISimpleHTMLWorkitem
    {

        public SimpleHTMLView view;

        public void Show(IWorkspace Workspace, string HTML, string Title)
        {                
            this.State["HTML"] = HTML;
            CreateNewView(Workspace, Title);
        }
        public void Show(IWorkspace Workspace, System.Uri URI, string Title)
        {
            this.State["URI"] = URI;
            CreateNewView(Workspace, Title);
        }

        public void CreateNewView(IWorkspace Workspace, string Title)
        {

            // The view is created once and reused until RemoveView clears it.
            if (this.view == null)
                view = this.SmartParts.AddNew<SimpleHTMLView>();
            Title = Title.Trim();

            if (Workspace is XtraTabWorkspace)
            {
                XtraTabSmartPartInfo xtabInfo = new XtraTabSmartPartInfo();
                xtabInfo.Tooltip = Title;
                // Long captions are cut to fit the tab: a 30-character title becomes its first 25
                // characters plus "...", while the tooltip keeps the full trimmed title.
                if (Title.Length > 25) Title = Title.Substring(0, 25) + "...";
                xtabInfo.Text = Title;
                xtabInfo.PageHeaderFont = new System.Drawing.Font("Arial Unicode MS", 9);
                xtabInfo.Image = ImagesAndIcons.Books;
                Workspace.Show(view, xtabInfo);
                // OnViewReady is called explicitly only when the workspace is a tab workspace.
                view.Presenter.OnViewReady();
            }
            else
                Workspace.Show(view);
        }

        public void RemoveView()
        {
            this.view = null;
        }


    }
}
