using System;
using System.Collections.Generic;
using Talbenor.Constants;
using Talbenor.Domain.Bookmark;
using Talbenor.Domain.Search;
using Lucene.Net.Analysis;

namespace Talbenor.Domain.Containers
{
	public partial class SearchResultEntity
	{


		#region Properties

		public Analyzer Analyzer { get; set; }
		public string Language { get; set; }
		public string RawQueryPhrase { get; set; }
		public string ID { get; set; }
		public string Fragment { get; set; }
		public string FoundParagraphID { get; set; }

		#endregion


		#region Constructor

		public SearchResultEntity()
		{
		}

		/// <summary>
		/// Rebuilds a result from a saved bookmark. The analyzer is picked from the bookmark's
		/// language, so its query is parsed by that language's rules.
		/// </summary>
		public SearchResultEntity(BookmarkEntity bookmark)
		{
			RawQueryPhrase = bookmark.QueryText;
			Analyzer = Talbenor.Domain.Index.SnowBallFactory.GetSnowBall(bookmark.Language);
			FoundParagraphID = bookmark.ParagraphID;
			Language = bookmark.Language;
			ID = bookmark.BookID.ToString();
			Fragment = bookmark.Fragment;
		}
		#endregion


		#region Internal Properties

		/// <summary>
		/// The parsed query terms minus stop words.  A term ending in "y"
		/// is added for every term that ends in "i".  The has the side effect that
		/// the highlighter will find mathes to the unstemmed word
		/// </summary>
		public List<string> ParsedQueryTerms
		{
			// This is recomputed on every read: the stop words are fetched and the phrase analyzed
			// again each time.
			get
			{
				List<string> Unwanted = new List<string>();
				Unwanted.AddRange(StopWords.Language(Language));

				List<string> ParsedQueryTerms = new List<string>();
				List<Token> QueryTerms = SearchHelper.TokensFromAnalysis(Analyzer, RawQueryPhrase);
				string Term;
				foreach (Token t in QueryTerms)
				{
					Term = t.TermText();
					// Duplicates are tested after analysis. A "y" variant added earlier is already
					// in the list, so a later token equal to it is skipped.
					if (!Unwanted.Contains(Term) && !ParsedQueryTerms.Contains(Term))
					{
						ParsedQueryTerms.Add(Term);
						// For example, "stori" also adds "stori" minus its "i" plus "y", giving
						// "story".
						if (Term.EndsWith("i")) ParsedQueryTerms.Add(Term.Substring(0, Term.Length - 1) + "y");
					}
				}
				return ParsedQueryTerms;
			}
		}

		#endregion

	}
}
