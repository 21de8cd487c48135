using System;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
    /// <summary>
    /// A work item that opens an HTML panel, from HTML or from a web address, in a workspace.
    /// </summary>
    public interface ISimpleHTMLWorkitem
    {
        void Show(IWorkspace Workspace, string HTML, string Title);
        void Show(IWorkspace Workspace, Uri URI, string Title);
    }
}
