/*
 * Turns a list of dictionary items into an HTML fragment, with one block per item in list order.
 * Each word, definition and dictionary name is HTML-encoded before it is wrapped in tags.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

using Talbenor.WebServices.Domain;

namespace Talbenor.WebServices.Formatters
{
    public class DictionaryItemFormatter
    {
        /// <summary>
        /// Builds one block per definition. Null input means offline, an empty list means
        /// "No Definitions Found".
        /// </summary>
        public static string HTML(List<DictionaryItem> DictionaryItems)
        {
            StringBuilder HTML = new StringBuilder();

            if (DictionaryItems != null)
            {
                if (DictionaryItems.Count > 0)
                {
                    foreach (DictionaryItem d in DictionaryItems)
                    {
                        HTML.AppendFormat("<h2>{0}</h2>\n", WebUtility.HtmlEncode(d.Word));
                        // Encoding runs before the newline replacement, so the inserted br tags
                        // stay markup while any tags inside the definition are escaped; for
                        // example "a<b\nc" becomes "a&lt;b<br>\nc<br>".
                        HTML.AppendFormat("{0}<br>\n", WebUtility.HtmlEncode(d.Definition).Replace("\n", "<br>\n"));
                        HTML.AppendFormat("<i>{0}</i><hr>\n", WebUtility.HtmlEncode(d.DictionaryName));
                    }
                }
                else
                {
                    // A list that is present but empty gives this heading alone, so no hr
                    // separators are written.
                    HTML.AppendFormat("<h1>No Definitions Found</h1>\n");
                }
            }
            else
            {
                HTML.AppendFormat("<h1>Error</h1>Please check your internet connection.\n");
            }
            return HTML.ToString();
        }
    }
}
