/*
 * Checks index state on disk and in Lucene. It tests whether every data language folder that has
 * subfolders has an index. It tests whether each non-empty index folder has a segments.gen file
 * and a first document carrying author, religion and title fields. It also tests whether a file or
 * folder path already has a document whose id matches its hashed full path.
 */
using System;
using System.IO;
using Talbenor.Domain.Files;

using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Documents;

using Talbenor.Domain.TalbenorDocuments;

namespace Talbenor.Domain.Index.Exists
{
    /// <summary>
    /// Collection of Helper Methods for determining the current status of the Index
    /// </summary>
    public class IndexExists
    {
        /// <summary>
        /// A data folder without subfolders is skipped, and an empty data folder returns true; the
        /// first folder lacking an index returns false.
        /// </summary>
        public static bool IsIndexCreatedForAllLanguages()
        {
            string[] dataDirs = Directory.GetDirectories(FolderHelper.DATAFolder);
            foreach (string dataDir in dataDirs)
            {
                DirectoryInfo d = new DirectoryInfo(dataDir);
                if (d.GetDirectories().Length > 0 && !IndexReader.IndexExists(FolderHelper.INDEXFolderSub(d.Name))) return false;
            }
            return true;
        }

        public static bool IsIndexUpToDateForAllLanguages()
        {
            bool areAllOk = true;
            // Index folders without files are skipped; once a folder fails, the check at the loop
            // top stops the walk and false is returned.
            string[] dirs = Directory.GetDirectories(FolderHelper.INDEXFolder);
            foreach (string dir in dirs)
            {
                if (!areAllOk) break;
                DirectoryInfo dirinfo = new DirectoryInfo(dir);
                if (dirinfo.GetFiles().Length > 0)
                {
                    if (File.Exists(Path.Combine(dir, "segments.gen")))
                    {
                        IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(dir));
                        if (reader.NumDocs() > 0)
                        {
                            Document doc = reader.Document(0);
                            // Opens document 1 as well, when the index holds one.
                            IFDocument testdoc = reader.NumDocs() > 1 ? new IFDocument(reader.Document(1)) : null;

                            // Only document 0 is checked; a missing author, religion or title
                            // field marks the index as out of date.
                            if (doc.GetField("author") == null || doc.GetField("religion") == null || doc.GetField("title") == null) areAllOk = false;
                        }
                        reader.Close();
                    }
                    else
                    {
                        areAllOk = false;
                    }
                }
            }
            return areAllOk;
        }

        public static bool FileHasBeenIndexedAlready(FileInfo fileToCheck, IndexSearcher searcher)
        {
            // The id term is the HashCodePositive value of the full path as text, so only a
            // document whose id field holds that same value counts as indexed.
            Term searchTerm = new Term( "id", Talbenor.Common.Tools.GeneralTools.HashCodePositive( fileToCheck.FullName ).ToString() );
            Query searchQuery = new TermQuery(searchTerm);

            BookHitCollector hitCollector = new BookHitCollector(searcher);
            searcher.Search(searchQuery, hitCollector);
            if (hitCollector.Documents.Count > 0)
            {
                return true;
            }
            return false;
        }
        public static bool FolderHasBeenIndexedAlready(DirectoryInfo directoryToCheck, IndexSearcher searcher)
        {
            // Same lookup as for files, keyed on the directory's full path.
            Term searchTerm = new Term("id", Talbenor.Common.Tools.GeneralTools.HashCodePositive(directoryToCheck.FullName).ToString());
            Query searchQuery = new TermQuery(searchTerm);

            BookHitCollector hitCollector = new BookHitCollector(searcher);
            searcher.Search(searchQuery, hitCollector);
            if (hitCollector.Documents.Count > 0)
            {
                return true;
            }
            return false;
        }
    }
}
