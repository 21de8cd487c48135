using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Talbenor.Resources;

namespace Talbenor.SmartParts.Book
{
    /// <summary>
    /// Puts a style block made from the user's font, size and colour preferences in front of the HTML the
    /// views show, and marks a search term wherever it appears in the text (not in the tags).
    /// </summary>
    internal static class HTMLStyle
    {
        public static string Apply(string html, string searchTerm)
        {
            Preferences preferences = Preferences.Default;
            string style = String.Format(
                "<style type='text/css'>\n" +
                "body {{ font-family: '{0}'; font-size: {1}pt; background-color: {2}; color: {3}; }}\n" +
                ".highlight {{ background-color: yellow; color: black; }}\n" +
                ".foundterm {{ font-weight: bold; color: red; }}\n" +
                ".searchterm {{ background-color: aqua; color: black; }}\n" +
                ".RTL {{ direction: rtl; text-align: right; }}\n" +
                ".infobox {{ border: 1px solid gray; padding: 8px; }}\n" +
                "</style>\n",
                preferences.UIFontName, preferences.UIFontSizePt, preferences.UIColorBackground, preferences.UIColorFont);

            return "<html><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8'>\n" + style +
                   "</head><body>\n" + Mark(html ?? "", searchTerm) + "\n</body></html>";
        }

        // The text selected in the page, or else the given term.
        public static string SelectedText(WebBrowser webBrowser, string otherwise)
        {
            string selected = null;
            if (webBrowser.Document != null)
                selected = webBrowser.Document.InvokeScript("eval", new object[] { "document.selection ? document.selection.createRange().text : String(window.getSelection())" }) as string;
            return String.IsNullOrEmpty(selected) ? otherwise : selected;
        }

        // The page's own menu is replaced by the view's; the page scrolls to the term, else to the hit.
        public static void DocumentCompleted(WebBrowser webBrowser, ContextMenuStrip contextMenu)
        {
            webBrowser.Document.ContextMenuShowing += delegate(object s, HtmlElementEventArgs args)
            {
                contextMenu.Show(Cursor.Position);
                args.ReturnValue = false;
            };
            HtmlElement target = webBrowser.Document.GetElementById("SEARCHTERM") ?? webBrowser.Document.GetElementById("SEARCHRESULT");
            if (target != null)
                target.ScrollIntoView(true);
        }

        // The first mark gets the id SEARCHTERM so the view can scroll to it.
        private static string Mark(string html, string searchTerm)
        {
            if (String.IsNullOrEmpty(searchTerm) || searchTerm.Trim().Length == 0)
                return html;

            Regex term = new Regex(Regex.Escape(searchTerm.Trim()), RegexOptions.IgnoreCase);
            bool first = true;
            // With the tags captured, the text lies at the even places and the tags at the odd ones.
            string[] parts = Regex.Split(html, "(<[^>]*>)");
            for (int i = 0; i < parts.Length; i += 2)
            {
                parts[i] = term.Replace(parts[i], delegate(Match m)
                {
                    string id = first ? " id='SEARCHTERM'" : "";
                    first = false;
                    return "<span class='searchterm'" + id + ">" + m.Value + "</span>";
                });
            }
            return String.Concat(parts);
        }
    }
}
