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
            // Bits cover document numbers below 1,000,000 and grow for a larger number.
            BitArray bits = new BitArray(1000000);

            int[] tm = new int[1000000];
            int[] tf = new int[1000000];

            if (IDs != null)
            {
                foreach (string id in IDs)
                {
                    int read = 0;
                    if (reader != null)
                    {
                        TermDocs td = reader.TermDocs(new Term("parentid", id));
                        // The same buffers are reused per id; only the slots this read filled
                        // are marked, document number 0 among them.
                        if (td != null) read = td.Read(tm, tf);
                    }
                    for (int i = 0; i < read; i++)
                    {
                        if (tm[i] >= bits.Length) bits.Length = tm[i] + 1;
                        bits.Set(tm[i], true);
                    }
                }
            }
            return bits;
        }

    }
}
