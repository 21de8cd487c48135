/*
 * Puts an HTML fragment on the Windows clipboard in the CF_HTML format. It wraps the fragment in a
 * full HTML page and prefixes a header of byte offsets. It then stores the whole text as UTF-8
 * bytes in a stream under the Html data format. Every offset comes from UTF-8 byte counts, so the
 * header stays exact when the text holds non-ASCII characters.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace Talbenor.Common
{
    public class ClipBoardHelper
    {
        public static void CopyHtmlToClipBoard(string html)
        {
            try
            {
                string HTML_TAG_STYLE = "";

                string HTML_FORMAT = "Version:0.9\r\nStartHTML:{0:000000}\r\nEndHTML:{1:000000}\r\nStartFragment:{2:000000}\r\nEndFragment:{3:000000}\r\n";
                UTF8Encoding encoding = new UTF8Encoding();
                string HTML_START = "<html>\r\n" +
                                    "<head>\r\n" +
                                    "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + encoding.WebName + "\">\r\n" +
                                    "<style>" +
                                    HTML_TAG_STYLE + "</style>\r\n" +
                                    "<title>HTML clipboard</title>\r\n</head>\r\n<body>\r\n" +
                                    "<!--StartFragment-->";

                string HTML_END = "<!--EndFragment-->\r\n" +
                                    "</body>\r\n" +
                                    "</html>\r\n";

                // Counted on the header as written: each placeholder becomes 6 digits.
                int count1 = encoding.GetByteCount(String.Format(HTML_FORMAT, 0, 0, 0, 0));
                int count2 = encoding.GetByteCount(HTML_START);
                int count3 = encoding.GetByteCount(html);
                int count4 = encoding.GetByteCount(HTML_END);

                // The offsets add up piece by piece: StartHTML is the header length, StartFragment
                // adds the page start, EndFragment adds the fragment and EndHTML adds the closing
                // part; the 89-byte header gives StartHTML:000089.
                string alldata = String.Format(
                                    HTML_FORMAT,
                                    count1,
                                    count1 + count2 + count3 + count4,
                                    count1 + count2,
                                    count1 + count2 + count3) + HTML_START + html + HTML_END;

                DataObject o = new DataObject();

                o.SetData(System.Windows.Forms.DataFormats.Html, new MemoryStream(encoding.GetBytes(alldata)));
                // Passing true keeps the data on the clipboard after the process exits; any
                // exception here or above is swallowed, so the caller gets no failure signal.
                System.Windows.Forms.Clipboard.SetDataObject(o, true);
            }
            catch { }
        }
    }
}
