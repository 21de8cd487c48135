/*
 * Event arguments that carry one SearchResultEntity to handlers; the property is settable, so a
 * handler can swap the entity.
 */
using System;
using Talbenor.Domain.Containers;

namespace Talbenor.Domain.Events
{
    public class SearchResultEntityArgs : EventArgs
    {
        private SearchResultEntity _search;
        public SearchResultEntity Search
        {
            get { return _search; }
            set { _search = value; }
        }

        public SearchResultEntityArgs(SearchResultEntity Search)
        {
            this.Search = Search;
           

        }
    }
}
