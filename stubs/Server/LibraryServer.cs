// Stand-in for the library's content server (language list, content update service, version
// description, install registration), its dictionary web service and the book search feed: one small
// HTTP server on this machine answering from its own data folder, written from the callers in this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Talbenor.StandInServer
{
    public partial class LibraryServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly List<string[]> registrations = new List<string[]>();

        /// <summary>
        /// dataFolder holds APPVERSION.TXT, DICTIONARY.TXT and DATA/&lt;Language&gt;/&lt;Religion&gt;/&lt;Author&gt;/&lt;Book&gt;.txt.
        /// </summary>
        public LibraryServer(string dataFolder, int port)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(delegate { Answer(context); });
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest req = context.Request;
            string path = req.Url.AbsolutePath.ToLowerInvariant();
            Console.WriteLine("{0} {1}", req.HttpMethod, req.Url.PathAndQuery);
            try
            {
                if (req.HttpMethod == "POST" && (req.ContentType ?? "").StartsWith("text/xml"))
                    Soap(context);
                else if (path.EndsWith("/languages"))
                    Send(context, 200, "text/xml", LanguageList());
                else if (path.EndsWith("/version.xml"))
                    Send(context, 200, "text/xml", VersionDescription());
                else if (path.EndsWith("/register"))
                    Send(context, 200, "text/xml", Register(req));
                else if (path.EndsWith("/feeds/volumes"))
                    Send(context, 200, "application/atom+xml", BookSearch(req.QueryString["q"], req.Url.GetLeftPart(UriPartial.Authority)));
                else if (path.StartsWith("/books/text/") && BookFile(req.Url.AbsolutePath.Substring(12)) != null)
                    Send(context, 200, "text/plain", File.ReadAllText(BookFile(req.Url.AbsolutePath.Substring(12))));
                else
                    Send(context, 404, "text/plain", "Not found: " + req.Url.AbsolutePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try { Send(context, 500, "text/plain", ex.Message); } catch (Exception) { }
            }
        }

        private static void Send(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        private static string Xml(Action<XmlWriter> write)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                write(w);
            return sb.ToString();
        }

        private string LanguageFolder(string language)
        {
            foreach (string l in Languages())
                if (l == language)
                    return Path.Combine(Path.Combine(dataFolder, "DATA"), l);
            return null;
        }

        private List<string> Languages()
        {
            List<string> list = new List<string>();
            foreach (string d in Directory.GetDirectories(Path.Combine(dataFolder, "DATA")))
                list.Add(Path.GetFileName(d));
            list.Sort(StringComparer.Ordinal);
            return list;
        }

        /// <summary>
        /// The documents of a language: every file under its folder but VERSION.TXT.
        /// </summary>
        private List<string> Documents(string languageFolder)
        {
            List<string> list = new List<string>();
            foreach (string f in Directory.GetFiles(languageFolder, "*.*", SearchOption.AllDirectories))
                if (!Path.GetFileName(f).Equals("VERSION.TXT", StringComparison.OrdinalIgnoreCase))
                    list.Add(f);
            list.Sort(StringComparer.Ordinal);
            return list;
        }

        /// <summary>
        /// "Language/Religion/Author/Book.txt" to the file, when it is a document of a listed language.
        /// </summary>
        private string BookFile(string relative)
        {
            string[] parts = Uri.UnescapeDataString(relative).Split(new char[] { '/' }, 2);
            string folder = parts.Length == 2 ? LanguageFolder(parts[0]) : null;
            if (folder == null)
                return null;
            foreach (string f in Documents(folder))
                if (f == Path.Combine(folder, parts[1].Replace('/', Path.DirectorySeparatorChar)))
                    return f;
            return null;
        }

        private string LanguageList()
        {
            return Xml(w =>
            {
                w.WriteStartElement("languages");
                foreach (string l in Languages())
                    w.WriteElementString("l", l);
                w.WriteEndElement();
            });
        }

        /// <summary>
        /// The program version from APPVERSION.TXT; each language's version from its VERSION.TXT (1 when
        /// absent), named in upper case as the program names its own.
        /// </summary>
        private string VersionDescription()
        {
            return Xml(w =>
            {
                w.WriteStartElement("INFORMATION");
                w.WriteElementString("APPVERSION", File.ReadAllText(Path.Combine(dataFolder, "APPVERSION.TXT")).Trim());
                w.WriteStartElement("LANGUAGES");
                foreach (string l in Languages())
                {
                    string versionFile = Path.Combine(LanguageFolder(l), "VERSION.TXT");
                    w.WriteStartElement("LANGUAGE");
                    w.WriteAttributeString("NAME", l.ToUpperInvariant());
                    w.WriteAttributeString("VERSION", File.Exists(versionFile) ? File.ReadAllText(versionFile).Trim() : "1");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        /// <summary>
        /// A POST records one install (time, caller, version, os); any request lists those recorded.
        /// </summary>
        private string Register(HttpListenerRequest req)
        {
            lock (registrations)
            {
                if (req.HttpMethod == "POST")
                {
                    string form;
                    using (StreamReader sr = new StreamReader(req.InputStream))
                        form = sr.ReadToEnd();
                    var values = System.Web.HttpUtility.ParseQueryString(form);
                    registrations.Add(new string[] { DateTime.UtcNow.ToString("u"), req.RemoteEndPoint.Address.ToString(), values["version"], values["os"] });
                    Console.WriteLine("Registered install: " + string.Join(" ", registrations[registrations.Count - 1]));
                }
                return Xml(w =>
                {
                    w.WriteStartElement("registrations");
                    foreach (string[] f in registrations)
                    {
                        w.WriteStartElement("install");
                        w.WriteAttributeString("time", f[0]);
                        w.WriteAttributeString("from", f[1]);
                        w.WriteAttributeString("version", f[2]);
                        w.WriteAttributeString("os", f[3]);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                });
            }
        }

        /// <summary>
        /// An Atom feed of the books, of any language, whose title, author and text hold every word of
        /// the query; dc:creator is the author, dc:description a quote around the first word.
        /// </summary>
        private string BookSearch(string query, string site)
        {
            string[] words = (query ?? "").ToLowerInvariant().Split(new char[] { ' ', '\t', '+' }, StringSplitOptions.RemoveEmptyEntries);
            return Xml(w =>
            {
                w.WriteStartElement("feed", "http://www.w3.org/2005/Atom");
                w.WriteAttributeString("xmlns", "dc", null, "http://purl.org/dc/terms");
                w.WriteElementString("title", "Book search: " + query);
                foreach (string language in Languages())
                {
                    string folder = LanguageFolder(language);
                    foreach (string file in Documents(folder))
                    {
                        string title = Path.GetFileNameWithoutExtension(file);
                        string author = Path.GetFileName(Path.GetDirectoryName(file));
                        string text = File.ReadAllText(file);
                        string all = (title + " " + author + " " + text).ToLowerInvariant();
                        bool found = words.Length > 0;
                        foreach (string word in words)
                            found &= all.Contains(word);
                        if (!found)
                            continue;
                        int at = Math.Max(0, text.ToLowerInvariant().IndexOf(words[0]) - 60);
                        if (at > 0)
                            at = text.IndexOf(' ', at) + 1;
                        string quote = text.Substring(at, Math.Min(200, text.Length - at)).Replace('\r', ' ').Replace('\n', ' ').Trim();
                        string relative = language + "/" + file.Substring(folder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                        w.WriteStartElement("entry");
                        w.WriteElementString("id", site + "/books/text/" + Uri.EscapeUriString(relative));
                        w.WriteElementString("title", title);
                        w.WriteElementString("creator", "http://purl.org/dc/terms", author);
                        w.WriteElementString("description", "http://purl.org/dc/terms", quote);
                        w.WriteStartElement("link");
                        w.WriteAttributeString("rel", "http://library.example/books/preview");
                        w.WriteAttributeString("href", site + "/books/text/" + Uri.EscapeUriString(relative));
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                }
                w.WriteEndElement();
            });
        }
    }
}
