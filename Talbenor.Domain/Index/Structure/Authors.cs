/*
 * Lists the distinct, non-empty author names stored on book records in a language's index, sorted,
 * either for one religion or for all religions. Each overload collects every book record through
 * BookHitCollector, filters the records in memory and closes its reader before returning.
 */
using System;
using System.Collections.Generic;
using Talbenor.Domain.Files;
using Talbenor.Common.Tools;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Talbenor.Domain.Index.Structure
{
    public class Authors
    {

        public static string[] ListOfAuthors(string Language, string Religion)
        {
            List<string> auths = new List<string>();
           

           

            IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
            IndexSearcher searcher = new IndexSearcher(reader);



            // Religion and type are stored untokenized: all books are read, and religion is
            // compared below, ignoring case.
            Query q = new TermQuery(new Term("type", Constants.DocumentType.File.ToString()));
           

            BookHitCollector collector = new BookHitCollector(searcher);
            searcher.Search(q, collector);

            foreach (Lucene.Net.Documents.Document dc in collector.Documents)
            {
                string Auth = dc.Get("author");
                string DCReligion = dc.Get("religion");
                // Stored religion was lower-cased and had apostrophes and hyphens removed, so a
                // Religion argument that still contains those characters never matches.
                if (!string.IsNullOrEmpty(Auth) && Religion.ToUpper() == DCReligion.ToUpper() )
                {
                    // Contains is case-sensitive, so names that differ only in case are both kept.
                    if (!auths.Contains(Auth)) auths.Add(Auth);
                }

            }
            reader.Close();



            // Sorted with the default string comparer.
            auths.Sort();

            return auths.ToArray();
        
        }




        public static string[] ListOfAuthors(string Language)
        {
            List<string> auths = new List<string>();




            IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
            IndexSearcher searcher = new IndexSearcher(reader);
            Query q = new TermQuery(new Term("type", Constants.DocumentType.File.ToString()));


            BookHitCollector collector = new BookHitCollector(searcher);
            searcher.Search(q, collector);

            foreach (Lucene.Net.Documents.Document dc in collector.Documents)
            {
                string Auth = dc.Get("author");
                if (!string.IsNullOrEmpty(Auth) )
                {
                    if (!auths.Contains(Auth)) auths.Add(Auth);
                }

            }
            reader.Close();



            auths.Sort();

            return auths.ToArray();

        }
















    }
}
