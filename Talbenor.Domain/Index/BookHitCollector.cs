/*
 * Collects each hit's stored document into the public Documents list, loading each one through the
 * searcher as Lucene reports it; scores are ignored.
 */
using System;
using System.Collections.Generic;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Talbenor.Domain.Index
{
    public class BookHitCollector : Lucene.Net.Search.HitCollector
    {
        public List<Document> Documents = new List<Document>();
        private readonly Lucene.Net.Search.IndexSearcher searcher;
        
        public BookHitCollector(Lucene.Net.Search.IndexSearcher searcher)
        {
           
            this.searcher = searcher;
        }

        public override void Collect(int docID, float score)
        {
            // A document that fails to load is left out without notice, so the list can be shorter
            // than the number of hits.
            try
            {
                this.Documents.Add(searcher.Doc(docID));
              
            }
            catch  
            { 
            }
        }
    }
}
