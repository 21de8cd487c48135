using System;

namespace Talbenor.SmartParts.Book.SimpleHTMLViewer
{
	/// <summary>
	/// Declares methods and properties that a SimpleHTMLView must support.
	/// </summary>
	public interface ISimpleHTMLView
	{
		/// <summary>
		/// Receives a full HTML document built by a formatter.
		/// </summary>
		void ShowHTML(string html);
		void ShowWebPage(string URL);
		String SelectedText { get; }

        void SetSearchTerm(string word);
        void ShowTitle(string title);

        /// <summary>
        /// Turns the bookmark control on or off.
        /// </summary>
        void ShowBookmark(bool Show);
    }
}
