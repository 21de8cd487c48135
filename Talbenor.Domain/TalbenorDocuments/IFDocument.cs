/*
 * Wraps one Lucene document from a language index and exposes its stored fields as properties. A
 * document is either passed in or looked up by id and language through IndexDocument, which yields
 * null when nothing matches. Paragraph-type documents take their title and path XML from their
 * parent, which GetDocumentByParentID loads by ParentID once and caches. URL and GetBookHeader
 * both build on PathXml's FOLDER elements and Title, and the HTML properties pass the text through
 * BookText and BookDisplayFormatter for the document's language.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Text;

using Talbenor.Domain.Index;

using Lucene.Net.Search;
using Lucene.Net.Index;
using Lucene.Net.Documents;
using Field = Lucene.Net.Documents.Field;

using Talbenor.Domain.Files;
using Talbenor.Domain.Index.Documents;

using Talbenor.Common.Configuration;

namespace Talbenor.Domain.TalbenorDocuments
{
    public class IFDocument
    {
        /// <summary>
        /// Null when a lookup finds nothing; Title, ID, the HTML properties, RawText and PathXml
        /// test for that before reading fields.
        /// </summary>
        private readonly Document luceneDocument;
        public IFDocument(Document LuceneDocument)
        {
            luceneDocument = LuceneDocument;
        }

        /// <summary>
        /// Lookup by id goes through IndexDocument.GetDocument, so an unknown id leaves the wrapped
        /// document null.
        /// </summary>
        public IFDocument(string ID, string Language)
        {
            luceneDocument = IndexDocument.GetDocument(ID, Language);
        }

        public IFDocument(Talbenor.Domain.Containers.SearchResultEntity SearchResultEntity)
        {
            luceneDocument = IndexDocument.GetDocument(SearchResultEntity.ID, SearchResultEntity.Language);
            // The paragraph to focus is carried over from the search result that produced this
            // document.
            ParagraphToFocus = SearchResultEntity.FoundParagraphID;
        }


        /// <summary>
        /// Returns null when no document holds this exact title term or the lookup fails.
        /// </summary>
        public static IFDocument GetByTitle(string Title, string Language)
        {
            try
            {
                Document doc = IndexDocument.GetDocumentByTitle(Title, Language);
                if (doc != null) return new IFDocument(doc);
            }
            catch { }
            return null;
        }

        public List<IFDocument> GetSiblings()
        {
            // Siblings are the File-type documents with the same author term in this document's
            // language index, so a File document is among its own siblings.
            return IndexDocument.GetSiblings(Author, Language);
        }

        /// <summary>
        /// Return the title of the Book/File/Page - Do not confuse with Heading.
        /// </summary>
        public string Title
        {
            get
            {
                string name = null;
                if (luceneDocument != null)
                {
                    // A File reads its own title, a Paragraph reads its parent's, and a Folder
                    // gets null.
                    switch (DocumentType)
                    {
                        case Constants.DocumentType.File:
                            name = luceneDocument.Get("title");
                            break;
                        case Constants.DocumentType.Paragraph:
                            Document doc = GetDocumentByParentID();
                            name = doc.Get("title");
                            break;
                    }
                }
                return name;
            }
        }
        /// <summary>
        /// Return the ID for the Document
        /// </summary>
        public string ID
        {
            get { if (luceneDocument != null) return luceneDocument.Get("id"); else return null; }
        }

        /// <summary>
        /// Return the ParentID for the document, used for Paragraphs
        /// </summary>
        public string ParentID { get { return luceneDocument.Get("parentid"); } }

        private string _paragraphToFocus;
        /// <summary>
        /// Used for Pages - Set via Querystring to the ParagraphID to focus after initial rendering.
        /// </summary>
        public string ParagraphToFocus
        {
            get { return _paragraphToFocus; }
            set { _paragraphToFocus = value; }
        }

        /// <summary>
        /// Returns Simple html suitable for whole book display.
        /// </summary>
        public string SimpleFullBookHTML
        {
            get
            {
                // Empty string when no document is wrapped; otherwise BookText builds the whole
                // book's HTML from this object before language structuring.
                string bookStructure = "";
                if (luceneDocument != null)
                {
                    bookStructure = Talbenor.Domain.Index.BookText.CleanFullSimpleHTML(this);
                    bookStructure = Talbenor.Domain.Formatters.BookDisplayFormatter.StructureForLanguage(bookStructure, Language);
                }
                return bookStructure;
            }
        }

        /// <summary>
        /// Returns Simple html suitable to display for the search result (first page only)
        /// </summary>
        public string SimpleHTML
        {
            get
            {
                string text = "";
                if (luceneDocument != null)
                {
                    // Only this document's own contents field is formatted, unlike
                    // SimpleFullBookHTML.
                    text = Talbenor.Domain.Index.BookText.FormatParagraphs(RawText).ToString();
                    text = Talbenor.Domain.Formatters.BookDisplayFormatter.StructureForLanguage(text, Language);
                }
                return text;
            }
        }


        /// <summary>
        /// Returns the indexfiles raw textual content (exactly as it appears in Lucene).
        /// </summary>
        public string RawText
        {
            get
            {
                string text = "";
                if (luceneDocument != null)
                {
                    // Lucene's Get returns null when the document has no stored contents field.
                    text = luceneDocument.Get("contents");
                }
                return text;
            }
        }

        /// <summary>
        /// Returns Hebrew, Arabic, French, or English.
        /// </summary>
        public string Language
        {
            get {
                Field field = luceneDocument.GetField("language");
                if (field == null) return null; else return field.StringValue();
            }
        }

        public string Direction
        {
            get
            {
                // Comparison ignores case through ToLower: "Hebrew" or "ARABIC" gives RTL, while
                // "French" or any other name gives LTR.
                if (Language.ToLower() == "arabic" || Language.ToLower() == "persian" || Language.ToLower() == "farsi" || Language.ToLower() == "hebrew") return "RTL"; else return "LTR";
            }
        }

        /// <summary>
        /// Returns Religion from Index
        /// </summary>
        public string Religion
        {
            get { Field field = luceneDocument.GetField("religion");
            if (field == null) return null; else return field.StringValue();}
        }

        /// <summary>
        /// Returns Author from Index
        /// </summary>
        public string Author
        {
            get {
                Field field = luceneDocument.GetField("author");
                if (field == null) return null; else return field.StringValue();
             }
        }

        /// <summary>
        /// Returns DocumentType (File, Folder, Paragraph) from Index 
        /// </summary>
        public Constants.DocumentType DocumentType
        {
            get
            {
                // A type other than the three known strings, or none at all, is treated as Folder.
                if(luceneDocument.Get("type") == "File")  return Constants.DocumentType.File;
                if(luceneDocument.Get("type") == "Folder")  return Constants.DocumentType.Folder;
                if(luceneDocument.Get("type") == "Paragraph")  return Constants.DocumentType.Paragraph;
                return Constants.DocumentType.Folder;
            }
        }

        /// <summary>
        /// Returns PathXml from the Index (possible recursed if a page document).
        /// </summary>
        public XmlDocument PathXml
        {
            get {
                // A Folder, or a File without pathxml, yields an empty XmlDocument, so callers can
                // select nodes on it without a null check.
                XmlDocument path = new XmlDocument();
                if (luceneDocument != null)
                {
                    switch (DocumentType)
                    {
                        case Constants.DocumentType.File:
                            Field field = luceneDocument.GetField("pathxml");
                            if (field != null) path.LoadXml(field.StringValue());
                            break;
                        case Constants.DocumentType.Paragraph:
                            // Paragraphs borrow the path of the parent document they belong to.
                            Document doc = GetDocumentByParentID();
                            if (doc.Get("pathxml") != null) path.LoadXml(doc.Get("pathxml"));
                            break;
                    }
                }
                return path;
            }
        }

        /// <summary>
        /// Returns URL path to document using URL Rewriter format (example: Torah/Chumash/Bereshit/Bereshit-8.aspx)
        /// </summary>
        public string URL
        {
            get
            {
                StringBuilder pathToReturn = new StringBuilder();
                pathToReturn.AppendFormat("/{0}", Language);
                // //FOLDER selects every FOLDER element in document order. With language English,
                // folders Torah and Chumash and title "Bereshit 8", the result is
                // /English/Torah/Chumash/Bereshit_8.aspx once spaces become underscores.
                foreach (XmlElement el in PathXml.SelectNodes("//FOLDER"))
                {
                    pathToReturn.AppendFormat("/{0}", el.InnerText);
                }
                // Title is null for Folder documents, which leaves the last segment as /.aspx.
                pathToReturn.AppendFormat("/{0}.aspx", Title);

                return pathToReturn.ToString().Replace(" ","_");
            }
        }

        /// <summary>
        /// Concatenates the book path together, based on desired format. (Sample: Book Title 3: Book Title 3 : Chapter 4 : Book Title 4)
        /// </summary>
        public string GetBookHeader(Constants.BookHeaderType BookHeaderType)
        {
            StringBuilder heading = new StringBuilder();
            XmlNodeList items = PathXml.GetElementsByTagName("FOLDER");
            if(items.Count > 0)
            {
                // FullAllEverything lists every FOLDER text, and AuthorAndBook only the last one,
                // each followed by " : ". With folders A and B and title T these give "A : B : T"
                // and "B : T"; any other type, or no folders, gives just T.
                switch (BookHeaderType)
                {
                    case Constants.BookHeaderType.FullAllEverything:
                        foreach (XmlElement el in items)
                            heading.AppendFormat("{0} : ", el.InnerText);
                        break;
                    case Constants.BookHeaderType.AuthorAndBook:
                        heading.AppendFormat("{0} : ", items[items.Count - 1].InnerText);
                        break;
                }
            }
            return heading + Title;
        }

        /// <summary>
        /// Parent of a Paragraph document, loaded on first use and kept for this object's lifetime,
        /// so repeated Title and PathXml calls open the index once.
        /// </summary>
        private Document _parentDocument = null;
        /// <summary>
        /// Returns Parent Paragraph Document / used for Paragraphs records;
        /// </summary>
        private Document GetDocumentByParentID()
        {
            if (_parentDocument == null)
            {
                // The parent is taken from the index of this document's language, as the first
                // document whose id equals ParentID.
                IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
                TermDocs td = reader.TermDocs(new Term("id", ParentID));
                int[] doc = new int[1];
                int[] tf = new int[1];
                td.Read(doc, tf);
                // The stored document is read before Close, since it comes from the open reader.
                _parentDocument = reader.Document(doc[0]);
                reader.Close();
            }
            return _parentDocument;
        }
    }
}
