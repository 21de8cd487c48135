/*
 * Runs a full-text search over a language's Lucene index and turns the hits into a tree-shaped
 * result table. GetSearchResults cleans and parses the query, can limit it to given book IDs and
 * collects the top hits. For each hit it adds one book row per distinct parent ID, with folder
 * rows built from the document's path. It then adds a fragment row holding an excerpt scored by
 * SearchResultEntity. The cached Regex properties serve CleanFragmentForTreeDisplay, and the
 * static helpers turn query text or parsed queries into regex patterns and term tokens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using System.Xml;

using Lucene.Net.QueryParsers;

using Lucene.Net.Search;
using Lucene.Net.Highlight;

using Lucene.Net.Analysis;
using Lucene.Net.Index;

using Microsoft.Practices.CompositeUI;


using Talbenor.Domain.Tree;
using Talbenor.Domain.Containers;
using Talbenor.Domain.Files;
using Talbenor.Domain.Translator;
using Talbenor.Domain.TalbenorDocuments;
using Talbenor.Domain.Index;
using Talbenor.Domain.QueryHandling;


using Talbenor.Constants;
using Talbenor.Common;
using Talbenor.Common.Tools;




namespace Talbenor.Domain.Search
{
    public class SearchHelper
    {
        #region //////////////////// member variables ///////////////////
        /// <summary>
        /// Each is built on first use by its property below and reused afterwards by the same
        /// instance.
        /// </summary>
        Regex regExPhrase = null;
        Regex regExStartsWithPunct = null;
        Regex regExNewLineTab = null;
        Regex regExSpaces = null;
        Regex regExLines = null;


        #endregion


        #region /////////// public /////////////////////


        /// <summary>
        /// Unpacks the container; IDsToSearch may be null or empty to search every book.
        /// </summary>
        public SearchResultDataTable 
               GetSearchResults(SearchQueryContainer SearchQueryContainer,
                                string Language)
        {
            return GetSearchResults(SearchQueryContainer.SearchResultStructure, 
                                    SearchQueryContainer.QueryText, 
                                    Language, 
                                    SearchQueryContainer.IDsToSearch);
        }


        public SearchResultDataTable 
              GetSearchResults(SearchResultStructure searchStructure, 
                               string queryText, 
                               string Language)
        {
            // Passes no ID list, so no book filter is applied.
            return GetSearchResults(searchStructure, queryText, Language, null);
        }


        /// <param name="searchStructure">how the results should be structured in the tree</param>
        public SearchResultDataTable 
              GetSearchResults(SearchResultStructure searchStructure, 
                               string queryText, 
                               string Language,
                               List<string> IDsToSearch)
        {
          // The cleaned text is used both for parsing and for scoring each fragment later.
          queryText = QueryTextCleaner.Clean(queryText);

            SearchResultDataTable GoodResults = new SearchResultDataTable();

            // Both values come from configuration: the fragment size handed to the fragmenter and
            // the cap on hits the index returns.
            int fragmentLength = Talbenor.Common.Configuration.Config.LengthOfSearchResultInTree;

            int numberOfFoundBooksToShowInResults = Talbenor.Common.Configuration.Config.MaxFoundBooksToShowInResults;


            // Passed by ref into AddFragmentsToTree, which post-increments it, so fragment row IDs
            // run 1, 2, 3 and on across all hits of one search.
            int fragmentID = 1;
            #region
            IndexSearcher searcher = IndexSearcherFactory.GetIndexSearcher(FolderHelper.INDEXFolderSub(Language));
            // The searcher is closed however the search ends.
            try
            {
                // The same language analyzer parses the query, drives the highlighter and scores
                // the fragments, so the terms line up.
                Analyzer analyzer = SnowBallFactory.GetSnowBall(Language);
                QueryParser queryParser = new QueryParser("contents", analyzer);
                Query query = queryParser.Parse(queryText);


                TopDocs foundDocuments = null;

                BookFilter bookFilter = null;

                // A null or empty IDsToSearch leaves the filter null, and the whole index is
                // searched.
                if(IDsToSearch != null && IDsToSearch.Count > 0) {
                  bookFilter = new BookFilter(IDsToSearch);
                }

                // Returns at most MaxFoundBooksToShowInResults hits, whether or not they come from
                // distinct books.
                foundDocuments = searcher.Search(query, bookFilter, numberOfFoundBooksToShowInResults);
            
            

                // Empty pre and post tags make the highlighter return plain text, with no markup
                // around matched terms.
                SimpleHTMLFormatter formatter = new SimpleHTMLFormatter("", "");
                QueryScorer scorer = new QueryScorer(query);
                Highlighter highlighter = new Highlighter(formatter, scorer);
                highlighter.SetTextFragmenter(new SimpleFragmenter(fragmentLength));
                // Lets the highlighter analyze the whole document text rather than a leading part.
                highlighter.SetMaxDocBytesToAnalyze(Int32.MaxValue);

                List<string> DoneThese = new List<string>();

            
                // order found results by best fit.
                List<ScoreDoc> ScoreDocs = new List<ScoreDoc>();
                ScoreDocs.AddRange(foundDocuments.scoreDocs);
                // Hits are reordered with DocSorter before any rows are added, which decides row
                // order in the table.
                ScoreDocs.Sort(new DocSorter());


                foreach (ScoreDoc scoreDoc in ScoreDocs)
                {
                    IFDocument document = new IFDocument(searcher.Doc(scoreDoc.doc));

                    // Only the first hit with a given ParentID adds a book row; later hits from
                    // the same book add fragments only.
                    if (!DoneThese.Contains(document.ParentID))
                    {
                        DoneThese.Add(document.ParentID);


                        switch (searchStructure) 
                        {
                            // BooksOnly places book rows at the top level; other structures hang
                            // the book under the folder row whose key GetAndMakeParentFolder
                            // returns.
                            case SearchResultStructure.BooksOnly:
                                GoodResults.AddBookRow(document.ParentID, null, document.Title, ImageIndex.Document);
                                break;
                            default:
                                string parentID = GetAndMakeParentFolder(searchStructure, GoodResults, document);
                                GoodResults.AddBookRow(document.ParentID, parentID, document.Title, ImageIndex.Document);
                                break;
                        }
                    }

                    // The excerpt is taken from the hit's SimpleHTML, and document.ID becomes the
                    // fragment's found-paragraph ID.
                    string fragment = highlighter.GetBestFragment(analyzer, 
                                                                  "contents", 
                                                                  document.SimpleHTML);



                    AddFragmentsToTree(query,
                                       GoodResults,
                                       document.RawText,
                                       queryText,
                                       Language,
                                       analyzer,
                                       document.ParentID,
                                       fragment,
                                       ref fragmentID,
                                       document.ID);
                }
            }
            finally
            {
                searcher.Close();
            }
            #endregion


            // this will put the search results in a treeview looking structure
            SearchResultDataTable Final = GoodResults.SortByFolder();
            return Final;
        }



        /// <summary>
        /// Builds folder rows from the FOLDER elements of the document's path XML and returns the
        /// deepest folder's key, the positive hash of the joined path. Example for folders A then
        /// B: FullTree adds "A/" with no parent and "A/B/" under hash("A/"), and returns
        /// hash("A/B/"). AuthorAndBooks adds only "A/B/", titled B, at the top level.
        /// </summary>
        private string GetAndMakeParentFolder(SearchResultStructure searchStructure,
                                              SearchResultDataTable tree,
                                              IFDocument document)
        {
          XmlDocument path = document.PathXml;

          string currentPathLevel = "";

          XmlNodeList folders = path.GetElementsByTagName("FOLDER");
          string parentPathKey = null;
          string title = "";


          switch (searchStructure) {
            case SearchResultStructure.BooksOnly:
              break;

            case SearchResultStructure.AuthorAndBooks:

              foreach(XmlElement element in folders) {
                currentPathLevel = currentPathLevel + element.InnerText + "/";
              }

              // With no FOLDER elements the path and title are empty, and a folder row with an
              // empty path is still added.
              if(folders.Count >= 1) title = folders[folders.Count-1].InnerText;
              

              // Rows are matched by path, so each path gets one folder row; quotes are doubled
              // because the path is placed inside a DataTable filter expression.
              if(tree.Select("path='" + currentPathLevel.Replace("'", "''") + "'").Length == 0) {
                tree.AddFolderRow(GeneralTools.HashCodePositive(currentPathLevel).ToString(),
                                null,
                                title,
                                currentPathLevel);
              }


              break;

            case SearchResultStructure.FullTree:

              foreach(XmlElement element in folders) {
                // The parent key is the hash of the path before this level, so the first level has
                // a null parent.
                if(!String.IsNullOrEmpty(currentPathLevel))
                  parentPathKey = GeneralTools.HashCodePositive(currentPathLevel).ToString();
                title = element.InnerText;
                currentPathLevel = currentPathLevel + element.InnerText + "/";

                if(tree.Select("path='" + currentPathLevel.Replace("'", "''") + "'").Length == 0) {
                  tree.AddFolderRow(GeneralTools.HashCodePositive(currentPathLevel).ToString(),
                                  parentPathKey,
                                  title,
                                  currentPathLevel);
                }
              }
              break;

          }
            
          // BooksOnly adds no rows and returns the hash of an empty path; GetSearchResults never
          // calls this method for BooksOnly.
          return GeneralTools.HashCodePositive(currentPathLevel).ToString();
        }


        /// <summary>
        /// Get the regex pattern to find terms that are inside saddle brackets  (e.g. "Holy Words") 
        /// </summary>
        public Regex RegExPhrase
        {
            get
            {
                // Lazy matching gives one match per pair of double quotes, so "a" b "c" yields two
                // matches; Singleline lets a phrase span lines.
                if (regExPhrase == null) regExPhrase = new Regex("\\\".+?\\\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return regExPhrase;
            }
        }


        /// <summary>
        /// Get the regex pattern to find terms that begin with punctuation marks (e.g. ",And it is Thus")
        /// </summary>
        public Regex RegExStartsWithPunct
        {
            get
            {
                // Matches one leading comma, period, semicolon or colon; only the first character
                // is tested.
                if (regExStartsWithPunct == null) regExStartsWithPunct = new Regex("^[,.;:]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return regExStartsWithPunct;
            }
        }


        /// <summary>
        /// get the regex pattern for returns, new lines, tabs
        /// </summary>
        public Regex RegExNewLineTab
        {
            get
            {
                // Tab, newline or carriage return; each becomes one space, so CRLF turns into two
                // spaces before the collapsing passes.
                if (regExNewLineTab == null) regExNewLineTab = new Regex("[\\t\\n\\r]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return regExNewLineTab;
            }
        }

        /// <summary>
        /// Get the regex pattern for double spaces (e.g. "so  Then")
        /// </summary>
        public Regex RegExSpaces
        {
            get
            {
                // Matches exactly two spaces; CleanFragmentForTreeDisplay applies it repeatedly to
                // shrink longer runs.
                if (regExSpaces == null) regExSpaces = new Regex("  ");
                return regExSpaces;
            }
        }

        /// <summary>
        /// used to remove dividing lines in the book
        /// </summary>
        public Regex RegExLines
        {
            get
            {
                // Builds the class [-,=]; the leading hyphen is literal, so it matches hyphen,
                // comma and equals sign rather than a range.
                if (regExLines == null) regExLines = new Regex("[" + "-" + "," + "=" + "]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return regExLines;
            }
        }

        #endregion




        #region /////////////// public statics ///////////////////

        /// <summary>
        /// Scores the fragment by building a SearchResultEntity from the uncleaned text, then adds
        /// a fragment row under book ParentID that shows the cleaned text.
        /// </summary>
        public void
               AddFragmentsToTree(Query query,
                                  SearchResultDataTable tree,
                                  string rawText,
                                  string queryText,
                                  string Language,
                                  Analyzer analyzer,
                                  string ParentID,
                                  string fragment,
                                  ref int fragmentID,
                                  string foundParagraphID)
        {
            SearchResultEntity SearchResultEntity = new SearchResultEntity(ParentID,
                                                                            analyzer,
                                                                            fragment,
                                                                            Language,
                                                                            queryText,
                                                                            foundParagraphID);


            // Post-increment: this row takes the current value and the caller's counter moves on
            // by one.
            tree.AddFragmentRow((fragmentID++).ToString(),
                                    ParentID,
                                    CleanFragmentForTreeDisplay(fragment),
                                    SearchResultEntity);
        }



        /// <summary>
        /// Flattens a fragment to one display line. Any exception is swallowed and the text cleaned
        /// so far is returned, so a null fragment comes back null.
        /// </summary>
        public string CleanFragmentForTreeDisplay(string fragment)
        {
            try
            {

                // remove new lines and tabs
                fragment = RegExStartsWithPunct.Replace(fragment, " ");
                fragment = RegExNewLineTab.Replace(fragment, " ");
                fragment = RegExLines.Replace(fragment, " ");

                // remove double spaces
                fragment = RegExSpaces.Replace(fragment, " ");
                // Each pass turns every pair of spaces into one, halving runs rounded up: 16
                // spaces become 8, 4, 2 and then 1 over the four passes, while longer runs keep
                // more than one space.
                fragment = RegExSpaces.Replace(fragment, " ");
                fragment = RegExSpaces.Replace(fragment, " ");
                fragment = RegExSpaces.Replace(fragment, " ");

                // Tags are removed after the spaces are collapsed, so a tag removed from between
                // two spaces can leave a double space.
                fragment = Regex.Replace(fragment, @"<[^>]*>", "");
                fragment = Regex.Replace(fragment, @">", "");
                fragment = Regex.Replace(fragment, @"<", "");
            } catch { }

            return fragment;
        }


        /// <summary>
        /// Used to get a list of tokens from a query
        /// </summary>
        /// <param name="analyzer"></param>
        /// <param name="RawQueryPhrase"></param>
        /// <returns></returns>
        public static List<Token> TokensFromAnalysis(Analyzer analyzer, string RawQueryPhrase)
        {
            // Quoted phrases come first, as regex-pattern tokens with offsets 1 to 1; every
            // distinct analyzed term of the parsed query follows in Hashtable order, with offsets
            // 0 to its length.
            TokenStream stream = analyzer.TokenStream("contents", new StringReader(RawQueryPhrase));
            List<Token> terms = new List<Token>();

            
            Regex regEx = new Regex("\\\".+?\\\"");
            if (regEx.IsMatch(RawQueryPhrase))
            {
                foreach (Match m in regEx.Matches(RawQueryPhrase))
                {
                    // remove pluses  e.g. +what -ever  and make terms x{0,100}
                    string phraseRegEx = AddPunctRegEx(m.Value);
                    Token terma = new Token(phraseRegEx, 1, 1);
                    terms.Add(terma);
                }
            }

            QueryParser parser = new QueryParser("contents", analyzer);
            // Parse throws on text the query syntax rejects.
            Query phrase2 = parser.Parse(RawQueryPhrase);
            Hashtable queryTerms = new Hashtable();
            phrase2.ExtractTerms(queryTerms);
            foreach (DictionaryEntry de in queryTerms)
            {
                Term t = de.Value as Term;
                terms.Add(new Token(t.Text(), 0, t.Text().Length));
            }

            return terms;
        }


        /// <summary>
        /// used to remove the - + from terms as well as make x(0,100) the spaces between words, allows some punctuation between words
        /// </summary>
        /// <param name="RawQueryPhrase">a "phrase" from the search box. can consist of "Holy Words" NoMe</param>
        public static string AddPunctRegEx(string RawQueryPhrase)
        {
            // remove the saddle brackets
            RawQueryPhrase = RawQueryPhrase.Replace("\"", "");
            
            // escape + and the other regex characters so the regex works
            RawQueryPhrase = RegExHelper.CleanForRegExPatternUse(RawQueryPhrase);

            // remove - so the regex works
            RawQueryPhrase = RawQueryPhrase.Replace("-", "\\-");

            // remove any starting or trailing spaces
            RawQueryPhrase = RawQueryPhrase.Trim();

            // add regex so that there is allowance for punctation marks between words.
            RawQueryPhrase = RawQueryPhrase.Replace(" ", ".+?"); 
            // Up to 100 characters of anything are allowed after the last word. If the escaped
            // text is "Holy Words", the result is "Holy.+?Words.{0,100}", and .+? needs at least
            // one character between the words.
            RawQueryPhrase = RawQueryPhrase + ".{0,100}";

            return RawQueryPhrase;
        }


        /// <summary>
        /// Turns a parsed query's text form into a loose pattern. The contents: prefixes and outer
        /// quotes are removed and the text is split on spaces. Each word longer than three
        /// characters loses its last character, and .*? follows every word. Example: contents:"holy
        /// words" gives "hol.*?word.*?.{0,100}".
        /// </summary>
        public static string AddPunctRegEx(Query query)
        {
            // "foo"  language:Arabic  "tack" looks like this in Lucene.  Remove old query syntax for quotes
            // remove contents: that indicates that it's searching contents.  Could also search titles, etc we don't currently
            string phrase = query.ToString().Replace("contents:", "");
            // Trim removes quotes only at the two ends, so quotes around inner phrases stay.
            phrase = phrase.Trim(new char[1] { '"' });

            List<string> terms = new List<string>();
            terms.AddRange(phrase.Split(new char[1] { ' ' }));

            string sendback = "";
            int length;
            // add regex so that there is allowance for punctation marks between words.
            foreach (string term in terms)
            {
                length = term.Length;
                if (length > 3) length--;
                sendback = sendback + term.Substring(0, length) + ".*?";
            }

            // The doubled braces in the format string produce the literal .{0,100} quantifier.
            return string.Format("{0}.{{0,100}}", sendback);
        }

        #endregion
    }
}
