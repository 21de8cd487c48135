/*
 * Holds one bookmark: book, paragraph, language, search query and text fragment, plus an ID, a
 * parent ID and a type. Both constructors start with ID 0 and ParentID -1; the parameterized one
 * marks the bookmark as Search, the default one as Unknown. The computed ParagraphNumber and URL
 * are excluded from XML serialization. URL is built only for Search bookmarks, from the configured
 * web version address and the stored fields; every other type yields an empty string.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using Talbenor.Common.Configuration;

namespace Talbenor.Domain.Bookmark
{
    public class BookmarkEntity
    {
        private string fragment;
        public string Fragment
        {
            get { return fragment; }
            set { fragment = value; }
        }
        
        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private int parentId;
        public int ParentID
        {
            get { return parentId; }
            set { parentId = value; }
        }

        private int imageIndex;
        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }
        
        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string bookId;
        public string BookID
        {
            get { return bookId; }
            set { bookId = value; }
        }
        
        private string bookName;
        public string BookName
        {
            get { return bookName; }
            set { bookName = value; }
        }

        private string paragraphId;
        public string ParagraphID
        {
            get { return paragraphId; }
            set { paragraphId = value; }
        }

        private string language;
        public string Language
        {
            get { return language; }
            set { language = value; }
        }        

        private string queryText;
        public string QueryText
        {
            get { return queryText; }
            set { queryText = value; }
        }

        private BookmarkType bookmarkType;
        public BookmarkType BookmarkType
        {
            get { return bookmarkType; }
            set { bookmarkType = value; }
        }

        /// <summary>
        /// Language and Fragment are not set here, so the caller must assign them. URL trims
        /// Fragment and QueryText, so both must be non-null before URL is read.
        /// </summary>
        public BookmarkEntity(int ImageIndex, string Title, string BookID, string BookName, string ParagraphID, string QueryText)
        {
            this.ImageIndex = ImageIndex;
            this.Title = Title;
            this.BookID = BookID;
            this.BookName = BookName;
            this.ParagraphID = ParagraphID;
            this.QueryText = QueryText;

            this.ID = 0;
            this.ParentID = -1;

            this.BookmarkType = BookmarkType.Search;
        }
        public BookmarkEntity()
        {
            this.ID = 0;
            this.ParentID = -1;
            this.BookmarkType = BookmarkType.Unknown;
        }

        /// <summary>
        /// Computed from ParagraphID, so it is not written to or read from XML.
        /// </summary>
        [XmlIgnore]
        public string ParagraphNumber
        {
            get
            {
                // Returns everything after the first "p": "x5p20" gives "20". With no "p", IndexOf
                // returns -1, so the whole ID is returned. A null ParagraphID throws.
                return ParagraphID.Substring(ParagraphID.IndexOf("p") + 1);
            }            
        }

        [XmlIgnore]
        public string URL
        {
            get
            {
                string url = "";
                
                if (BookmarkType == BookmarkType.Search)
                {
                    string webVersionURL = Config.WebVersionURL;

                    string bookName = HttpUtility.UrlEncode(BookName);

                    string paragraphNumber = ParagraphNumber;
                    string language = Language;
                    // Trimming happens before encoding, so surrounding whitespace never reaches
                    // the query string.
                    string queryText = HttpUtility.UrlEncode(QueryText.Trim());
                    string fragment = HttpUtility.UrlEncode(Fragment.Trim());

                    // BookName, QueryText and Fragment are URL-encoded; ParagraphNumber and
                    // Language are inserted as they are.
                    string strUrl = string.Format(@"{0}/Default.aspx?BOOKMARK&BookName={1}&ParagraphNumber={2}&Language={3}&QueryText={4}&Fragment={5}", webVersionURL, bookName, paragraphNumber, language, queryText, fragment);

                    url = strUrl;
                }

                return url;
            }
            // The setter ignores any assigned value.
            set { ; }
        }   
    }
}
