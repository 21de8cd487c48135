namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
	/// <summary>
	/// Contains constants for the SimpleHTMLViewer.
	/// </summary>
	public static class SimpleHTMLConstants
	{
		/// <summary>
		/// This constant will be used to start a quick search when the user double 
		/// clicks on a word on the Simple HTML View. The command handler should fire a SearchStartEvent.
		/// </summary>
		public const string QuickSearch = "command://BookViewConstants.QuickSearch";

        public const string Close = "command://BookViewConstants.Close";
        public const string Bookmark = "command://BookViewConstants.Bookmark";


        /// <summary>
        /// Same string as the book view command, so both views reach the same handlers.
        /// </summary>
        public const string SearchOnBookMenu = "command://BookViewConstants.SearchOnBookMenu";

        
	}
}
