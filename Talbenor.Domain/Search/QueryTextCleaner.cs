/*
 * Upper-cases and, or and not in any casing: "cats and dogs" becomes "cats AND dogs".
 */
using System;

namespace Talbenor.Domain.Search
{
	public class QueryTextCleaner
	{
		public static string Clean(string QueryText)
		{
			string ret = "";

			// Splits on single spaces; "a  b" gives "a", "", "b", which rejoins as "a  b", so
			// inner runs of spaces survive and only the ends are trimmed.
			string[] items = QueryText.Split(' ');
			foreach (string txt in items)
			{
				var word = txt;
				if (txt.ToLower() == "and" || txt.ToLower() == "or" || txt.ToLower() == "not")
					word = txt.ToUpper();

				ret = ret + " " + word;
			}
			return ret.Trim();
		}


	}
}
