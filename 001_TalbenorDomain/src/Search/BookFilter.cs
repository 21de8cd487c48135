using System.Collections;
using System.Collections.Generic;

using Lucene.Net.Search;
using Lucene.Net.Index;

namespace Talbenor.Domain.Search
{
    /// <summary>
    /// Filters query to only search within a given CID (or it's children) within the index
    /// </summary>
    public class BookFilter : Filter
    {
        private readonly List<string> IDs = new List<string>();
        public BookFilter(List<string> IDsToSearch)
        {
            // The caller's list is stored as is, so later changes to it affect this filter.
            IDs = IDsToSearch;
        }

        public BookFilter(string IDToSearch)
        {
            IDs = new List<string>();
            if (IDs != null) IDs.Add(IDToSearch);
        }

        /// <summary>
        /// Marks every document whose parentid is one of the book ids, so hits are limited to those
        /// books' paragraphs.
        /// </summary>
        public override BitArray Bits(IndexReader reader)
        {
            // Bits cover document numbers below 1,000,000; a larger number would throw in Set.
            BitArray bits = new BitArray(1000000);

            int[] tm = new int[1000000];
            int[] tf = new int[1000000];

            if (IDs != null)
            {
                foreach (string id in IDs)
                {
                    if (reader != null)
                    {
                        TermDocs td = reader.TermDocs(new Term("parentid", id));
                        // The same buffers are reused per id, so slots not overwritten still hold
                        // numbers from the previous id and stay marked.
                        if (td != null) td.Read(tm, tf);
                    }
                    foreach (int t in tm)
                    {
                        // Document number 0 is never marked, since 0 also means an empty slot.
                        if ( t > 0) bits.Set(t, true);
                    }
                }
            }
            return bits;
        }

    }
}
