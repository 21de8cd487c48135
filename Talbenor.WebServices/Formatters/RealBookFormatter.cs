/*
 * Turns a list of book results into an HTML fragment, one table per book with the thumbnail on the
 * left and titles, authors, quote and preview link on the right. Text is HTML-encoded, and links
 * go through LinkAttribute. A null list, as RealBookGateway returns when offline or on failure,
 * yields an error message instead.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

using Talbenor.WebServices.Domain;

namespace Talbenor.WebServices.Formatters
{
    public class RealBookFormatter
    {
        public static string HTML(List<RealBookItem> RealBookItems)
        {
            StringBuilder HTML = new StringBuilder();

            // Null and empty are told apart: null means the search could not run, empty means it
            // ran and found nothing.
            if (RealBookItems != null)
            {
                if (RealBookItems.Count > 0)
                {

                    foreach (RealBookItem r in RealBookItems)
                    {
                        HTML.Append("<table width='100%' border=0>\n");
                        HTML.Append("<tr>\n");
                        // A thumbnail that is missing or refused still writes the img tag, with an
                        // empty src.
                        HTML.AppendFormat("<td width=75 valign=top><img src='{0}' align=left></td>\n", LinkAttribute(r.Thumbnail));
                        HTML.Append("<td valign=top>\n");
                        if (r.Titles != null && r.Titles.Count > 0)
                        {
                            foreach (string Title in r.Titles)
                            {
                                HTML.AppendFormat("<b>{0}</b><br>\n", WebUtility.HtmlEncode(Title));

                            }
                        }
                        if (r.Authors != null && r.Authors.Count > 0)
                        {
                            // Authors go on one line separated by spaces, so ["A", "B"] becomes "A
                            // B <BR>".
                            foreach (string Author in r.Authors)
                            {
                                HTML.AppendFormat("{0} ", WebUtility.HtmlEncode(Author));
                            }
                            HTML.Append("<BR>\n");

                        }
                        if (!String.IsNullOrEmpty(r.Quote))
                        {
                            HTML.AppendFormat("{0}<br>\n", WebUtility.HtmlEncode(r.Quote));
                        }
                        if (r.PreviewLink != null)
                        {
                            HTML.AppendFormat("<span class=BookPreviewLink><a href='{0}'>View Full Text</a></span>\n", LinkAttribute(r.PreviewLink));
                        }
                        HTML.Append("</td>\n");
                        HTML.AppendFormat("</tr>");
                        HTML.AppendFormat("</table>");
                    }
                }
                else
                {
                    HTML.AppendFormat("<h1>No Books Found</h1>\n");
                }
            }
            else
            {
                HTML.AppendFormat("<h1>Error</h1>Please check your internet connection.\n");
            }
            return HTML.ToString();
        }

        /// <summary>
        /// Returns "" for null, relative or non-web links such as javascript: or file: addresses,
        /// so only absolute http and https URLs reach src or href, encoded for the quoted
        /// attribute.
        /// </summary>
        private static string LinkAttribute(Uri link)
        {
            if (link == null || !link.IsAbsoluteUri ||
                (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
                return "";
            return WebUtility.HtmlEncode(link.AbsoluteUri);
        }
    }
}
