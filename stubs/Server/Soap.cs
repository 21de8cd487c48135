// Stand-in for the library's content update web service (GetUpdates) and the dictionary web service
// (Define): SOAP 1.1 document/literal answers built from the server's data folder, written from the
// program's clients (Talbenor.WebServices.ContentUpdate.WinApp, Talbenor.WebServices.Dictionary.DictService).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Talbenor.StandInServer
{
    public partial class LibraryServer
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string UpdateNs = "http://admin.contentlibrary.example/";
        private const string DictionaryNs = "http://library.example/webservices/";

        private void Soap(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNs);
            XmlElement call = request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
            string method = call == null ? "" : call.LocalName;
            try
            {
                if (method == "GetUpdates" && call.NamespaceURI == UpdateNs)
                    SendSoap(context, UpdateNs, method, w => GetUpdates(w, call));
                else if (method == "Define" && call.NamespaceURI == DictionaryNs)
                    SendSoap(context, DictionaryNs, method, w => Define(w, Child(call, "word")));
                else
                    throw new InvalidOperationException("Unknown SOAP call: " + method);
            }
            catch (Exception ex)
            {
                Send(context, 500, "text/xml", Xml(w =>
                {
                    w.WriteStartElement("soap", "Envelope", SoapNs);
                    w.WriteStartElement("Body", SoapNs);
                    w.WriteStartElement("Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", ex.Message);
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }));
            }
        }

        private static string Child(XmlElement parent, string name)
        {
            foreach (XmlNode n in parent.ChildNodes)
                if (n.LocalName == name)
                    return n.InnerText;
            return null;
        }

        private static void SendSoap(HttpListenerContext context, string ns, string method, Action<XmlWriter> result)
        {
            string body = Xml(w =>
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("Body", SoapNs);
                w.WriteStartElement(method + "Response", ns);
                w.WriteStartElement(method + "Result", ns);
                result(w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            });
            Send(context, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + body);
        }

        /// <summary>
        /// Answers the documents of the language that the client's list lacks or holds at another size.
        /// Each P is the path below the language folder as "\Religion\Author\Book.txt"; C is the text
        /// HTML-encoded with "&lt;p&gt;" between lines; F is the size the client's restored copy has
        /// (UTF-8 with its byte order mark, lines ended by this machine's new line), the size the
        /// client sends back next time.
        /// </summary>
        private void GetUpdates(XmlWriter w, XmlElement call)
        {
            string folder = LanguageFolder(Child(call, "language"));
            if (folder == null)
                return;
            Dictionary<string, long> held = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlNode n in call.GetElementsByTagName("LibraryItem", UpdateNs))
                held[Child((XmlElement)n, "P").Replace('\\', '/').TrimStart('/')] = long.Parse(Child((XmlElement)n, "F"));
            foreach (string file in Documents(folder))
            {
                string relative = file.Substring(folder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                string[] lines = File.ReadAllText(file).Replace("\r\n", "\n").Split('\n');
                long size = Encoding.UTF8.GetPreamble().Length + Encoding.UTF8.GetByteCount(string.Join(Environment.NewLine, lines));
                long heldSize;
                if (held.TryGetValue(relative, out heldSize) && heldSize == size)
                    continue;
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = WebUtility.HtmlEncode(lines[i]);
                w.WriteStartElement("LibraryItem", UpdateNs);
                w.WriteElementString("P", UpdateNs, "\\" + relative.Replace('/', '\\'));
                w.WriteElementString("F", UpdateNs, size.ToString());
                w.WriteElementString("C", UpdateNs, string.Join("<p>", lines));
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Looks the word up in DICTIONARY.TXT (lines "word|dictionary name|definition", a word may
        /// have several), ignoring case and surrounding spaces and punctuation. An unknown word gets a
        /// WordDefinition with no definitions.
        /// </summary>
        private void Define(XmlWriter w, string word)
        {
            word = (word ?? "").Trim().Trim(".,;:!?\"'()".ToCharArray()).Trim();
            w.WriteElementString("Word", DictionaryNs, word);
            w.WriteStartElement("Definitions", DictionaryNs);
            foreach (string line in File.ReadAllLines(Path.Combine(dataFolder, "DICTIONARY.TXT")))
            {
                string[] f = line.Split(new char[] { '|' }, 3);
                if (f.Length < 3 || !f[0].Trim().Equals(word, StringComparison.OrdinalIgnoreCase))
                    continue;
                w.WriteStartElement("Definition", DictionaryNs);
                w.WriteElementString("Word", DictionaryNs, f[0].Trim());
                w.WriteStartElement("Dictionary", DictionaryNs);
                w.WriteElementString("Name", DictionaryNs, f[1].Trim());
                w.WriteEndElement();
                w.WriteElementString("WordDefinition", DictionaryNs, f[2].Trim().Replace("\\n", "\n"));
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }
}
