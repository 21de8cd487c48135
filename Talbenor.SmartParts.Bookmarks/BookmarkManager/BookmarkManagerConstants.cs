namespace Talbenor.SmartParts.Bookmarks.BookmarkManager
{
    /// <summary>
    /// Command identifiers are matched as exact strings, so changing a value here must be matched
    /// wherever that command is registered or handled.
    /// </summary>
    public static class BookmarkManagerConstants
    {
        public const string Delete = "command://BookmarkManagerConstants.Delete";
        public const string AddFolder = "command://BookmarkManagerConstants.Edit";
        public const string Rename = "command://BookmarkManagerConstants.Rename";
        public const string OpenOnWeb = "command://BookmarkManagerConstants.OpenOnWeb";
        public const string SearchSelected = "command://BookmarkManagerConstants.SearchSelected";
        public const string OnSelectedNode = "command://BookmarkManagerConstants.OnSelectedNode";
        public const string CopyLink = "command://BookmarkManagerConstants.CopyLink";
    }
}
