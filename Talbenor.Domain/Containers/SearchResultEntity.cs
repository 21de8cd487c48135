/*
 * Scores one search hit against the query that found it, giving a number from 0 to 100 that is
 * worked out entirely in the constructor. The hit's raw HTML fragment has its tags stripped, is
 * lowercased and is tokenized with the same analyzer used for the query. Each clarified query term
 * is then looked up among those tokens. Every first match earns points from GetScoreValue, which
 * also moves a counter that the constructor reads afterwards. The total is averaged over the real
 * query words, adjusted by two counters, given a bonus for an exact match and capped.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;
using System.IO;

using Lucene.Net.Analysis;

using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Highlight;

using Lucene.Net.Index;


using Microsoft.Practices.CompositeUI;


using Talbenor.Common;
using Talbenor.Common.Configuration;
using Talbenor.Domain.Search;


namespace Talbenor.Domain.Containers
{
    public partial class SearchResultEntity
    {

        #region //////////// member variables /////////////

        
        /// <summary>
        /// Number of clarified query terms that meet the minimum highlight length and also appear
        /// verbatim, case-sensitively, among the space-separated words of the raw query; it is the
        /// divisor of the score.
        /// </summary>
        public int RealWordCount;

        /// <summary>
        /// The raw result with every &lt;...&gt; tag removed; it is compared with the query for the
        /// exact-match bonus.
        /// </summary>
        private string PlainText;

        /// <summary>
        /// Between 0 and 100 once the constructor returns: every part added is non-negative, and
        /// the final step caps the total at 100.
        /// </summary>
        public int Score;

        /// <summary>
        /// nonMatchWords counts raw query words that found no token in the hit; actualNonMatchWords
        /// starts at 0 and only goes down in GetScoreValue, so their difference added to the score
        /// is never negative.
        /// </summary>
        int nonMatchWords;
        int actualNonMatchWords;

        public string ParentID = "";

        public string BookID
        {
            get
            {
                // Text before the first hyphen, so "12-3" gives "12"; a hyphen at index 0, or no
                // hyphen at all, returns the whole ID.
                int idx = ParentID.IndexOf("-");
                if (idx > 0) return ParentID.Substring(0, idx);
                else return ParentID;
            }
        }

        #endregion



        #region //////////// constructor //////////////

        public SearchResultEntity(string nodeID,
                                  Analyzer analyzer,
                                  string rawResult,
                                  string language,
                                  string queryString,
                                  string foundParagraphID) {

            this.ParentID = nodeID;
            Analyzer = analyzer;
            Language = language;
            RawQueryPhrase = queryString;
            ID = nodeID;
            Fragment = rawResult;
            try {
                this.Score = 0;

                // The raw query split on single spaces with empty entries dropped, so "a  b" gives
                // [a, b]; matching against this list is case-sensitive.
                List<string> QueryWords = CreateListOfQueryWords(queryString);

                FoundParagraphID = foundParagraphID;
                // Removes each run of one or more non-> characters between < and >; a lone < or >
                // with no partner stays in the text.
                PlainText = Regex.Replace(rawResult, "<(([^>])+)>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                RealWordCount = 0;
                nonMatchWords = 0;
                actualNonMatchWords = 0;
                List<Token> QueryTerms = QueryHandling.QueryHandling.ClarifyPhrase(queryString, language);
                foreach (Token term in QueryTerms) {
                    // Terms shorter than Config.HiLiteTermMinLength never count toward
                    // RealWordCount, and the loop below never scores them.
                    if (Config.HiLiteTermMinLength <= term.TermText().Length) {
                        if (QueryWords.Contains(term.TermText())) RealWordCount++;
                    }
                }
                // The stripped text is lowercased and escaped for the query parser before
                // tokenizing, so book tokens come out in the analyzer's normalized form and can be
                // compared with the clarified query terms.
                List<Token> BookTokens = TokensFromAnalysis(analyzer, QueryParser.Escape(PlainText.ToLower()));
                // The loop runs one step past the last term; that extra step, the else branch,
                // finishes the score after every term has been scored.
                for (int match = 0; match <= QueryTerms.Count; match++) {
                    if (match < QueryTerms.Count) {
                        Token queryTerm = QueryTerms[match];
                        bool counted = false;
                        // Only the first book token equal to the term, ignoring case, is scored,
                        // so a term repeated in the hit counts once.
                        foreach (Token bookToken in BookTokens) {
                            if (Config.HiLiteTermMinLength <= queryTerm.TermText().Length) {
                                if (0 == string.Compare(queryTerm.TermText(), bookToken.TermText(), StringComparison.CurrentCultureIgnoreCase)) {
                                    this.Score += GetScoreValue(rawResult, bookToken, queryString);
                                    counted = true;
                                    break;
                                }
                            }
                        }

                        // A term missing from the hit adds to nonMatchWords only when it is also
                        // one of the raw query words.
                        if (!counted && QueryWords.Contains(queryTerm.TermText())) nonMatchWords++;
                    } else {
                        // Integer division averages the points over the real words. Example: query
                        // "light" against "the light of day", where the clarified terms are just
                        // "light": the match scores 10 in GetScoreValue, 10/1 is 10, then 0 - (-1)
                        // adds 1, giving 11.
                        if (RealWordCount > 0) this.Score /= RealWordCount;
                        this.Score += ((nonMatchWords - actualNonMatchWords));
                        // The 15-point bonus is added only when the whole stripped hit equals the
                        // query, ignoring case.
                        if (0 == String.Compare(PlainText, queryString, StringComparison.CurrentCultureIgnoreCase)) this.Score += 15;
                        if (this.Score > 100) this.Score = 100;
                    }
                }
            } catch (Exception laExcp) {
                // Any failure is rethrown as a plain Exception whose message carries the original
                // stack trace and message; the original exception type is not kept.
                throw new Exception(laExcp.StackTrace + "::" + laExcp.Message);
            }
        }

        #endregion


        /// <summary>
        /// this assigns a score based on if the found terms are in the first 50 chars and also if it is "in a tag" because it was the title.
        /// </summary>
        /// <param name="rawResult"></param>
        /// <param name="bookToken"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        private int GetScoreValue(string rawResult, Token bookToken, string queryString)
        {
            // Per matched token: 5 if it starts within the first 51 characters, 5 if the next "<"
            // comes before the next ">", 4 if it equals the whole query, 1 for the match and 1 if
            // it is all upper case. The token's place is where its text first shows in the
            // result; a token whose text is not there, such as a stem, gets neither 5.
            int sendback = 0;
            // The position is the first case-insensitive occurrence of the token text anywhere in
            // the raw HTML, markup included; it is -1 when the text is not there.
            int start = rawResult.IndexOf(bookToken.TermText(), StringComparison.CurrentCultureIgnoreCase);
            if (start >= 0 && start <= 50)
            {
                sendback += 5;
            }

            // The token counts as in a tag when a < comes after it and before the next >. With no
            // > after the token, the second IndexOf gives -1 and nothing is added.
            int InTag = start < 0 ? -1 : rawResult.IndexOf("<", start);
            if (InTag >= 0 && InTag < rawResult.IndexOf(">", start))
            {
                sendback += 5;
            }

            if (0 == String.Compare(bookToken.TermText(), queryString, StringComparison.CurrentCultureIgnoreCase))
            {
                sendback += 4;
                // Lowering this counter raises the final score by one for each whole-query match,
                // since the constructor adds nonMatchWords - actualNonMatchWords.
                actualNonMatchWords--;
            }

            sendback += 1; // for the match.
            // Text with no cased letters, such as digits, equals its upper-case form and also gets
            // this point.
            if (bookToken.TermText() == bookToken.TermText().ToUpper()) sendback++;
            return sendback;
        }

        /// <summary>
        /// Used to create a unique list of query words. This won't contains any weighting information.
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        private List<string> CreateListOfQueryWords(string queryString)
        {
            // Only ' ' splits, so other whitespace stays inside words; removal runs backwards so
            // the indexes of entries not yet checked do not shift.
            List<string> QueryWords = new List<string>(queryString.Split(new char[1] { ' ' }));
            for (int count = QueryWords.Count - 1; 0 <= count; count--)
            {
                if (0 == QueryWords[count].Length) QueryWords.RemoveAt(count);
            }
            return QueryWords;
        }


        /// <summary>
        /// Used to get a list of tokens from a query
        /// </summary>
        /// <param name="analyzer"></param>
        /// <param name="RawQueryPhrase"></param>
        /// <returns></returns>
        public static List<Token> TokensFromAnalysis(Analyzer analyzer, string RawQueryPhrase)
        {
            TokenStream stream = analyzer.TokenStream("contents", new StringReader(RawQueryPhrase));
            List<Token> terms = new List<Token>();

            // Each double-quoted phrase becomes one Token whose text is a regex pattern from
            // SearchHelper.AddPunctRegEx rather than a word, and these come before the parsed
            // terms.
            Regex regEx = new Regex("\\\".+?\\\"");
            if (regEx.IsMatch(RawQueryPhrase))
            {
                foreach (Match m in regEx.Matches(RawQueryPhrase))
                {
                    string str = SearchHelper.AddPunctRegEx(m.Value);
                    Token terma = new Token(str, 1, 1);
                    terms.Add(terma);
                }
            }

            QueryParser parser = new QueryParser("contents", analyzer);
            // Parsing runs the analyzer, so the extracted terms are in analyzed form; the
            // Hashtable keeps each distinct term once, in no set order. Parse throws on syntax it
            // rejects, which is why the constructor escapes its input first.
            Query phrase2 = parser.Parse(RawQueryPhrase);
            Hashtable queryTerms = new Hashtable();
            phrase2.ExtractTerms(queryTerms);
            foreach (DictionaryEntry d in queryTerms)
            {
                Term term = (Term)d.Value;
                terms.Add(new Token(term.Text(), 0, term.Text().Length));
            }

            return terms;
        }
    }
}
