/*
 * Fills navigation rows for every file and folder record in a language's index, using each
 * record's id, parentid and title so the rows can be linked into a tree. Paragraph records and any
 * other type are passed over.
 */
using System;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Talbenor.Domain.Files;
using Talbenor.Domain.Search;
using Talbenor.Domain.Tree;
using System.IO;

namespace Talbenor.Domain.Index
{
    public class IndexTree
    {

        public static void FillNavigationTreeData(NavigationDataTable dt,string Language)
        {
            try
            {

                string IndexFolder = FolderHelper.INDEXFolderSub(Language);
                // If the language has no index, the first index folder that does have one is used
                // instead, so the tree can show another language.
                if (!IndexReader.IndexExists(IndexFolder))
                {
                    string[] Indexes = Directory.GetDirectories(FolderHelper.INDEXFolder);
                    foreach (string index in Indexes)
                    {
                        IndexFolder = index;
                        if (IndexReader.IndexExists(IndexFolder)) break;
                    }
                }
                // If no index exists anywhere, the method returns and leaves the table unchanged.
                if (!IndexReader.IndexExists(IndexFolder))
                {
                    dt = null;
                    return;
                }

                IndexSearcher searcher = IndexSearcherFactory.GetIndexSearcher(IndexFolder);
                MatchAllDocsQuery matchAll = new MatchAllDocsQuery();
                BookHitCollector Collector = new BookHitCollector(searcher);
                searcher.Search(matchAll, Collector);
                foreach (Lucene.Net.Documents.Document dc in Collector.Documents)
                {
                    string Type = dc.Get("type");
                    // Stored types are enum names such as "File", so they are upper-cased before
                    // matching.
                    switch (Type.ToUpper())
                    {
                        case "FILE":
                            dt.AddFileRow(dc.Get("id"), dc.Get("parentid"), dc.Get("title"));
                            break;
                        case "FOLDER":
                            dt.AddFolderRow(dc.Get("id"), dc.Get("parentid"), dc.Get("title"));
                            break;
                    }
                }

            }
            catch (Exception Ex)
            {
                throw new Exception("Unable to FillNavigationTreeData ", Ex);
            }
        }
    }

}
