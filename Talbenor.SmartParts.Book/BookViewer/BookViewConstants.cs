namespace Talbenor.SmartParts.Book.BookViewer
{
	/// <summary>
	/// Contains constants for the BookViewer.
	/// </summary>
	public static class BookViewConstants
	{
		/// <summary>
		/// This constant will be used to start a quick search when the user double 
		/// clicks on a word on the BookView. The command handler should fire a SearchStartEvent.
		/// </summary>
		public const string QuickSearch = "command://BookViewConstants.QuickSearch";

        /// <summary>
        /// Command names must match the CommandHandler attributes on the presenter exactly.
        /// </summary>
        public const string SearchOnFullLibraryMenu = "command://BookViewConstants.SearchOnFullLibraryMenu";

        public const string SearchOnBookMenu = "command://BookViewConstants.SearchOnBookMenu";

        /// <summary>
        /// Search on Wikipedia
        /// </summary>
        public const string SearchOnWikipedia = "command://BookViewConstants.SearchOnWikipedia";

        public const string LookupDictionary = "command://BookViewConstants.LookupDictionary";
        /// <summary>
        /// No handler for this command is declared in BookViewPresenter.
        /// </summary>
        public const string LookupThesaurus = "command://BookViewConstants.LookupThesaurus";
        public const string RealBooks = "command://BookViewConstants.RealBooks";


    }
}
