using System;
using Talbenor.CommonUI.CAB;

namespace Talbenor.SmartParts.Book.BookViewer
{
    /// <summary>
    /// Declares methods and properties that a BookView must support.
    /// </summary>
    public interface IBookView
    {
        /// <summary>
        /// The string may be null when the book worker fails.
        /// </summary>
        void ShowHTML(string s);
        void ShowWebPage(string URL);
        /// <summary>
        /// Read whenever a command runs, so it reflects the selection at that moment.
        /// </summary>
        String SelectedText { get; }
        void SetSearchTerm(string word);
        void ShowURL(Uri http);
        void ShowTitle(string title);
    }
}
