/*
 * Holds one book search result, built by RealBookGateway from an Atom entry and rendered by
 * RealBookFormatter; any member may be null, and the formatter checks each before writing it.
 */
using System;
using System.Collections.Generic;

namespace Talbenor.WebServices.Domain
{
    public class RealBookItem
    {
        private Uri _Thumbnail;

        public Uri Thumbnail
        {
            get { return _Thumbnail; }
            set { _Thumbnail = value; }
        }
        private List<string> _Titles;

        public List<string> Titles
        {
            get { return _Titles; }
            set { _Titles = value; }
        }
        private List<string> _Authors;

        public List<string> Authors
        {
            get { return _Authors; }
            set { _Authors = value; }
        }
        private string _Quote;

        public string Quote
        {
            get { return _Quote; }
            set { _Quote = value; }
        }
        private Uri _PreviewLink;

        public Uri PreviewLink
        {
            get { return _PreviewLink; }
            set { _PreviewLink = value; }
        }
        /// <summary>
        /// Stores the arguments as passed: both lists are kept by reference, so later changes by
        /// the caller show here. The gateway passes new, non-null lists and a Quote that stays
        /// empty when the entry has no description.
        /// </summary>
        public RealBookItem (Uri Thumbnail,
                                List<string> Titles,
                                List<string> Authors,
                                string Quote,
                                Uri PreviewLink)
	    {
            this.Thumbnail = Thumbnail;
            this.Titles = Titles;
            this.Authors = Authors;
            this.Quote = Quote;
            this.PreviewLink = PreviewLink;
	    }
    }
}
