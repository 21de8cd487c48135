using Talbenor.Domain.Bookmark;

namespace Talbenor.SmartParts.Bookmarks.BookmarkManager
{
    /// <summary>
    /// Interface for Bookmark Manager Smart Part
    /// </summary>
    public interface IBookmarkManager
    {
        /// <summary>
        /// The argument names the bookmark to select by default.
        /// </summary>
        void SetData(BookmarkEntity DefaultToBookmark);
        BookmarkEntity SelectedBookmark { get; }
        void Rename();
        void ShowMessage(string Message);
    }
}
