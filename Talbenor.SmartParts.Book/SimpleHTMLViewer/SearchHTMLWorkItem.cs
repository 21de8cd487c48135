/*
 * Opens an HTML view for a search result, keeping the result on the work item and using its raw
 * query phrase for the new view.
 */
using Talbenor.Domain.Containers;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
    public class SearchHTMLWorkItem : SimpleHTMLWorkItem
    {
        public void Show(IWorkspace Workspace, SearchResultEntity searchResultEntity)
        {
            this.SearchResultEntity = searchResultEntity;

            this.CreateNewView(Workspace, searchResultEntity.RawQueryPhrase);

        }


        public SearchResultEntity SearchResultEntity = null;

    }
}
