using System;
using System.Collections.Generic;
using System.Web;
using Lucene.Net.Search;
using Lucene.Net.Index;
using Lucene.Net.Documents;
using Talbenor.Common.Configuration;
using Talbenor.Domain.Files;

using Talbenor.Domain.TalbenorDocuments;

namespace Talbenor.Domain.Index.Documents
{
    /// <summary>
    /// Static lookups against the per-language Lucene index folder; every method opens its own
    /// IndexReader, closes it when done and turns any exception into an empty or null result.
    /// </summary>
    public class IndexDocument
    {
        /// <summary>
        /// Returns a ngle document (file, folder, paragraph) from the Lucene Index given its ID.
        /// </summary>
        public static Document GetDocument(string ID, string Language)
        {
            Document doc = null;
            try
            {
                IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
                TermDocs td = reader.TermDocs(new Term("id", ID));
                int[] tm = new int[1];
                int[] tf = new int[1];
                // Read fills at most one slot and says how many it filled; with no match the
                // document stays null.
                if (td.Read(tm, tf) > 0) doc = reader.Document(tm[0]);
                reader.Close();
            }
            catch { }

            return doc;
        }

        public static Document GetDocumentByTitle(string Title, string Language)
        {
            try
            {
                IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
                TermDocs td = reader.TermDocs(new Term("title", Title));
                int[] tm = new int[1];
                int[] tf = new int[1];
                Document doc = null;
                if (td.Read(tm, tf) > 0) doc = reader.Document(tm[0]);
                reader.Close();
                return doc;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Return a group of Paragraph Documents from the Lucene Index based on the ParentID
        /// </summary>
        public static List<Document> GetDocuments(string ParentID, string Language)
        {
            List<Document> docs = new List<Document>();
            try
            {
                IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
                TermDocs td = reader.TermDocs(new Term("parentid", ParentID));
                // At most 10000 postings are read in one call; later matches are not returned.
                int[] tm = new int[10000];
                int[] tf = new int[10000];
                // Only the slots the read filled are taken, so document number 0 counts too.
                int read = td.Read(tm, tf);
                for (int i = 0; i < read; i++)
                {
                    docs.Add(reader.Document(tm[i]));
                }
                reader.Close();
            }
            catch { }

            return docs;
        }

        /// <summary>
        /// Return the siblings of a given Document
        /// </summary>
        public static List<IFDocument> GetSiblings(string Author, string Language)
        {
            List<IFDocument> docs = new List<IFDocument>();
            try
            {
                IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
                TermDocs td = reader.TermDocs(new Term("author", Author));
                int[] tm = new int[10000];
                int[] tf = new int[10000];
                int read = td.Read(tm, tf);
                for (int i = 0; i < read; i++)
                {
                    Document doc = reader.Document(tm[i]);
                    // Only File documents count as siblings; folders and paragraphs by the
                    // same author are dropped.
                    if (doc.Get("type") == Constants.DocumentType.File.ToString()) 
                    {
                        docs.Add(new IFDocument(doc));
                    }
                }
                reader.Close();
            }
            catch { }

            return docs;
        }

        /// <summary>
        /// All Documents in a given Index (neccessary for book reader initialization)
        /// </summary>
        public static List<IFDocument> GetAllDocuments(string Language)
        {
            List<IFDocument> docs = new List<IFDocument>();
            try
            {
                IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
                // Every File document is found through the exact term type:File, up to the 10000
                // read into the buffer.
                TermDocs td = reader.TermDocs(new Term("type", Constants.DocumentType.File.ToString()));
                int[] tm = new int[10000];
                int[] tf = new int[10000];
                int read = td.Read(tm, tf);
                for (int i = 0; i < read; i++)
                {
                    docs.Add(new IFDocument(reader.Document(tm[i])));
                }
                reader.Close();
            }
            catch { }

            return docs;
        }
    }
}
