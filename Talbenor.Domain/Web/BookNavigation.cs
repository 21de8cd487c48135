/*
 * Builds a document's header: a "Permanent Link" anchor to doc.URL that opens in a new window.
 */
using System.Text;
using Talbenor.Domain.TalbenorDocuments;
using System.Web;
using Talbenor.Domain.Index;

namespace Talbenor.Domain.Web
{
    public class BookNavigation
    {
        public static string Header(IFDocument doc)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("<a href=\"{0}\" class='permLink' target='_blank'>Permanent Link</a>", doc.URL);
            return sb.ToString();
        }
    }
}
