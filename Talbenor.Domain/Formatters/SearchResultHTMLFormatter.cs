using System;
using System.Text.RegularExpressions;
using Talbenor.Domain.Containers;
using Talbenor.Domain.TalbenorDocuments;
using Microsoft.Practices.CompositeUI;

namespace Talbenor.Domain.Formatters
{
	public class SearchResultHTMLFormatter
	{
		const string beginSpan = "<span class='highlight'>";
		const string closeSpan = "</span>";
		const string foundTerm = " <span class='foundterm'>";

		/// <summary>
		/// This is the BIG function, the entire document is returned per result, (Entire document), but 
		/// has colorized fragment and terms. "result" has info about what search and what fragment and what terms should be colroized
		/// </summary>
		/// <param name="result">has info about what search and what fragment and what terms should be colroized</param>
		/// <returns>the entire document (book.txt or whatever in HTML tagly) with artibutes that are styled colorful</returns>
		public static string FormatFullBookWithColorFragment(SearchResultEntity result)
		{
			if (result == null)
				return "Error: SearchResultEntity is Null";

			IFDocument doc = new IFDocument(result);
			string raw = ColorizeBookWithFragment(result.Fragment, doc.SimpleFullBookHTML, result);
			return BookDisplayFormatter.StructureForLanguage(raw, result.Language);
		}

		/// <summary>
		/// This is the BIG function (but different) here the entire document is NOT returned per result, BUT 
		/// has colorized fragment and terms. "result" has info about what search 
		/// </summary>
		/// <param name="result">what fragment and what terms should be colroized</param>
		/// <returns>MANY 1000's characters around the fragmnet (book.txt or whatever in HTML tagly) with artibutes that are styled colorful</returns>
		public static string FormatPartialBookWithColorFragment(SearchResultEntity result)
		{
			var ret = FormatFullBookWithColorFragment(result);

			// The <m> markers come from ColorizeBookWithFragment and bound the highlighted
			// fragment. They are removed before returning.
			var indexBeg = ret.IndexOf("<m>");
			var indexEnd = ret.IndexOf("</m>");
			// Without the fragment's markers the part is taken from the start of the book.
			if (indexBeg < 0 || indexEnd < 0)
				indexBeg = indexEnd = 0;
			
			// Keeps up to 1200 characters before the fragment and up to 5000 from its end marker
			// on. Example: markers at 300 and 420 in an 8000-character book give 0..420 plus
			// 420..5420.
			var minSiz = 1200;
			var maxSiz = 5000;

			var begin = indexBeg - minSiz;
			if (begin < 0)
				begin = 0;
			var left = ret.Substring(begin,indexBeg-begin);
			
			var middle = ret.Substring(indexBeg, indexEnd - indexBeg);
			var right = ret.Substring(indexEnd, Math.Min(maxSiz, ret.Length - indexEnd));

			var final = left + middle + right;

			final = final.Replace("<m>", "");
			final = final.Replace("</m>", "");

			return final;
		}

		private static string ColorizeBookWithFragment(string Fragment,string Book,SearchResultEntity Entity)
		{
			//1st colrozie the fragment; the terms below skip words inside tags
			var fr = FragmentFinder.FindFragmentInBook(Book, Fragment);
			// The <m> wrapper lets FormatPartialBookWithColorFragment find this fragment again.
			Regex reg = new Regex("(?<1>" + fr + ")", RegexOptions.IgnoreCase );
			Book = reg.Replace(Book, "<m><span class='highlight'>$1</span></m>");
			
			//now colorize the rest
			foreach (var term in Entity.ParsedQueryTerms)
			{
				// A term matches at a word start, extended by trailing word characters, and is
				// skipped inside a tag. FRONT and END each consume one non-word character, so a
				// term at the very start or end of the text is not marked.
				var toFind = @"(?<FRONT>[^\w])(?<word>" + term + @"\w*)(?![^<>]*>)(?<END>\W)";
				var toReplace = "${FRONT}<span class='foundterm'>${word}</span>${END}";
				
				Book = Regex.Replace(Book, toFind, toReplace, RegexOptions.IgnoreCase);
			}

			return Book;
		}

        public static string ColorizeFragment(string Fragment, SearchResultEntity Entity)
        {
            var fragment = Fragment;
            
            //now colorize the rest
            foreach (var term in Entity.ParsedQueryTerms)
            {
                var toFind = @"(?<FRONT>[^\w])(?<word>" + term + @"\w*)(?![^<>]*>)(?<END>\W)";
                // Same pattern as ColorizeBookWithFragment, but no fragment markers are added
                // here.
                var toReplace = "${FRONT}<span class='foundterm'>${word}</span>${END}";

                fragment = Regex.Replace(fragment, toFind, toReplace, RegexOptions.IgnoreCase);
            }

            return fragment;
        }
	}
}
