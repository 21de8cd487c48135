/*
 * Keeps a bookmark collection for the current language and reacts to CAB events and commands
 * coming from the bookmark tree view. Search bookmarks arrive through the AddBookmark event and
 * folders through the Edit command. Each new item gets a parent derived from the current
 * selection, is added to Bookmarks, and the view is rebound with SetData focusing it. Selecting a
 * search bookmark reopens its search in the root work item's right workspace, reusing a
 * SearchHTMLWorkItem with the same query phrase. Bookmarks are saved on shutdown and on a language
 * change, where the collection is replaced by one for the new language.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Talbenor.Domain.Events;
using Talbenor.Constants;
using Talbenor.CommonUI.CAB;
using Talbenor.Domain.Bookmark;
using Talbenor.Domain.TalbenorDocuments;
using Talbenor.Resources;
using Talbenor.Common.Tools;
using Talbenor.Domain.Containers;
using Talbenor.CommonUI.Error;
using Talbenor.Common.Configuration;
using Microsoft.Practices.CompositeUI.Commands;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using System.Windows.Forms;


namespace Talbenor.SmartParts.Bookmarks.BookmarkManager
{
    public class BookmarkManagerPresenter:Presenter<IBookmarkManager>
    {

        /// <summary>
        /// Called from the view's OnLoad; passing null binds the collection without focusing any
        /// node.
        /// </summary>
        public override void  OnViewReady()
        {
            View.SetData(null);
        }

        [EventSubscription("event://UserEvents.AddBookmark", ThreadOption.UserInterface)]
        public void OnAddBookmark(object sender, SearchResultEntityArgs e)
        {
            // Shows this view in the parent work item's left workspace first so the user sees the
            // bookmark being added.
            ForceThisViewToBeVisible();
           
            // The document is built only to read its Title for the BookName column.
            IFDocument doc = new IFDocument(e.Search);

            BookmarkEntity be = new BookmarkEntity();

            be.BookID = e.Search.ID;
            be.BookName = doc.Title;
            be.ParentID = GetParentIDforNewItem();
            be.ImageIndex = (int)ImageIndex.DocumentFragment;
            // Placeholder title that the user is expected to change through the Rename command.
            be.Title = "Rename Me";
            be.ParagraphID = e.Search.FoundParagraphID;
            be.QueryText = e.Search.RawQueryPhrase;
            be.BookmarkType = BookmarkType.Search;
            be.Language = Talbenor.Resources.Preferences.Default.Language;
            
            be.Fragment = e.Search.Fragment;

            Bookmarks.Add(be);
            View.SetData(be);
        }

        private void ForceThisViewToBeVisible()
        {
            IWorkspace ws = WorkItem.Parent.Workspaces[WorkSpaces.LeftWorkSpace];
            ws.Show(View);
        }

        [CommandHandler("command://BookmarkManagerConstants.Delete")]
        public void OnDelete(object sender, EventArgs e)
        {
            // The parent is read before removal so the rebound tree can refocus on it.
            BookmarkEntity bookmark = View.SelectedBookmark;
            BookmarkEntity parent = Bookmarks.GetParent(bookmark);
            Bookmarks.Remove(bookmark);
            View.SetData(parent);
        }
        [CommandHandler("command://BookmarkManagerConstants.Rename")]
        public void  OnRename(object sender, EventArgs e)
        {
            // Editing happens in the view, which makes only the Title cell editable for the
            // duration of the edit.
            View.Rename();
        }

        [CommandHandler("command://BookmarkManagerConstants.Edit")]
        public void OnAddFolder(object sender, EventArgs e)
        {
            // The view wires the Add toolbar button to this Edit command, so this handler creates
            // folders.
            int ParentID = GetParentIDforNewItem();

            BookmarkEntity be = new BookmarkEntity();
            be.BookmarkType = BookmarkType.Folder;
            be.ImageIndex = (int)ImageIndex.Folder;
            be.Title = "Rename me";
            be.ParentID = ParentID;
            be.Language = Talbenor.Resources.Preferences.Default.Language;
          
            Bookmarks.Add(be);
         
            View.SetData(be);

        }
        
        /// <summary>
        /// Returns -1 when nothing is selected or the selection is neither Search nor Folder; a
        /// search bookmark yields a sibling (its ParentID), a folder yields a child (its ID).
        /// Example: with folder 7 selected, or a search bookmark inside folder 7 selected, the new
        /// item's ParentID is 7 either way.
        /// </summary>
        private int GetParentIDforNewItem()
        {
            BookmarkEntity bookmark = View.SelectedBookmark; 
            
            int ParentID= -1;

            if(bookmark != null)
            {
                if (bookmark.BookmarkType == BookmarkType.Search)
                    ParentID = bookmark.ParentID;
                else if(bookmark.BookmarkType==BookmarkType.Folder)
                    ParentID= bookmark.ID;
            }

            return ParentID;
        }

        [CommandHandler("command://BookmarkManagerConstants.OpenOnWeb")]
        public void OnOpenOnWeb(object sender, EventArgs e)
        {
            // No web bookmark is opened while the configuration forbids internet use.
            if (!Config.AllowInternetUse)
            {
                View.ShowMessage("Talbenor Explorer has its 'AllowInternet' option set to false");
                return;
            }
            BookmarkEntity bookmark = View.SelectedBookmark;
            // With nothing selected the command does nothing; a folder gets a message instead.
            if (bookmark != null)
            {
                if (bookmark.BookmarkType == BookmarkType.Search)
                    GeneralTools.InternetRun(bookmark.URL);
                else
                    View.ShowMessage("Select a Bookmark, not a folder.");
            }
               
        }

        [CommandHandler("command://BookmarkManagerConstants.CopyLink")]
        public void OnCopyLink(object sender, EventArgs e)
        {
            // Only search bookmarks are copied; any exception while reading the selection or
            // setting clipboard text is caught and ignored.
            try
            {

                BookmarkEntity bookmark = View.SelectedBookmark;

                if (bookmark != null)
                {
                    if (bookmark.BookmarkType == BookmarkType.Search)
                        Clipboard.SetText(bookmark.URL);
                }
            }
            catch
            { }
        }


        /// <summary>
        /// Wired to both DoubleClick and FocusedNodeChanged on the tree, so moving focus alone
        /// reopens a search; folders fall through the switch and do nothing.
        /// </summary>
        [CommandHandler("command://BookmarkManagerConstants.OnSelectedNode")]
        public void  OnSelectedNode(object sender, EventArgs e)
        {
            // Uses the root work item's right workspace, unlike ForceThisViewToBeVisible, which
            // uses the parent's left one.
            IWorkspace ws = WorkItem.RootWorkItem.Workspaces[WorkSpaces.RightWorkSpace];
            BookmarkEntity bookmark= View.SelectedBookmark;


            if (bookmark != null)
            {
                try
                {
                    switch (bookmark.BookmarkType)
                    {
                        case BookmarkType.Search:

                            SearchResultEntity sr = new SearchResultEntity(bookmark);
                            SearchHTMLWorkItem search = GetSearchHTMLWorkItem(sr);
                            search.Show(ws, sr);
                           
                            break;

                    }
                }
                catch (Exception E)
                {
                    ReportError.Show("Unhandled Exception", E);
                }
            }
        }

        /// <summary>
        /// Reuses a child SearchHTMLWorkItem whose RawQueryPhrase equals the bookmark's; if several
        /// match, the last one in the list wins, and if none match a new child is added. Example:
        /// with existing items for "love" and "peace", a bookmark for "peace" reuses the second.
        /// </summary>
        private SearchHTMLWorkItem GetSearchHTMLWorkItem(SearchResultEntity searchResultEntity)
        {
            SearchHTMLWorkItem searchHTMLWorkItem=null;
            List<SearchHTMLWorkItem> List = 
                WorkItem.WorkItems.FindByType<SearchHTMLWorkItem>() 
                as List<SearchHTMLWorkItem>;

            if (List.Count == 0)
            {
                searchHTMLWorkItem = WorkItem.WorkItems.AddNew<SearchHTMLWorkItem>();
            }
            else 
            {
                foreach (SearchHTMLWorkItem sW in List)
                {
                    if (sW.SearchResultEntity.RawQueryPhrase == searchResultEntity.RawQueryPhrase)
                    {
                        searchHTMLWorkItem = sW;
                    }
                    
                }
            }
            // Covers a non-empty list in which no query phrase matched.
            if(searchHTMLWorkItem==null)
                searchHTMLWorkItem= WorkItem.WorkItems.AddNew<SearchHTMLWorkItem>();


            return searchHTMLWorkItem;
        }


        [EventSubscriptionAttribute("event://SystemEvents.ApplicationShuttingDown", ThreadOption.UserInterface)]
        public void OnAppShutDown(object s, EventArgs e)
        {
            Bookmarks.Save();
        }

        /// <summary>
        /// Public field read by the view on every SetData; OnLanguage replaces the instance, so
        /// callers must not hold on to an old reference.
        /// </summary>
        public BookmarkCollection Bookmarks = new BookmarkCollection(Talbenor.Resources.Preferences.Default.Language);

        [EventSubscription("event://UserEvents.LanguageChosen", ThreadOption.UserInterface)]
        public void OnLanguage(object s, EventArgs e)
        {
            // Saved before being replaced so edits to the previous language's bookmarks are kept.
            Bookmarks.Save();
           
            Bookmarks = new BookmarkCollection(Talbenor.Resources.Preferences.Default.Language);

            // Rebinds the tree to the new collection with no node focused.
            View.SetData(null);
        }

        
    }
}
