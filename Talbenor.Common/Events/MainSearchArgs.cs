/*
 * Event data for a main search: the text, the IDs to search and the result structure. The fields
 * are readonly, but the list is the caller's own instance, so later edits to it show through.
 */
using System;
using System.Collections.Generic;
using Talbenor.Constants;

namespace Talbenor.Common.Events
{
    public class MainSearchArgs : EventArgs
    {
        public readonly string SearchText;
        public readonly List<string> IDsToSearch;
        public readonly SearchResultStructure SearchResultStructure;

        public MainSearchArgs(string SearchText, List<string> IDsToSearch, SearchResultStructure SearchResultStructure)
        {
            this.SearchText = SearchText;
            this.IDsToSearch = IDsToSearch;
            this.SearchResultStructure = SearchResultStructure;
        }
    }
}
