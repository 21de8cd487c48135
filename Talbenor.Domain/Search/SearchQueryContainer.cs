/*
 * Holds the query text, the IDs to search within and the requested result structure for one
 * search. The text and the list reference are fixed after construction, but the list's contents
 * and SearchResultStructure can still change.
 */
using System.Collections.Generic;
using Talbenor.Constants;
using System.Web;
using Talbenor.Domain.Files;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.QueryParsers;
using Lucene.Net.Documents;
using Talbenor.Common.Tools;
using Lucene.Net.Analysis;
using Lucene.Net.Highlight;
using Talbenor.Domain.Index.Counter;
using Talbenor.Domain.Index.Structure;

namespace Talbenor.Domain.Search
{
    public class SearchQueryContainer
    {
        public readonly string QueryText;
        public readonly List<string> IDsToSearch;
        public Talbenor.Constants.SearchResultStructure SearchResultStructure { get; set; }

        public SearchQueryContainer(string QueryText, List<string> IDsToSearch, Talbenor.Constants.SearchResultStructure SearchResultStructure)
        {
            this.SearchResultStructure = SearchResultStructure;
            this.QueryText = QueryText;
            this.IDsToSearch = IDsToSearch;
        }

    }
}
