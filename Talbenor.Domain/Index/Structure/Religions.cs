/*
 * Lists the distinct religion names stored in the "religion" field of a language's index,
 * converted to title case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Talbenor.Domain.Files;
using Lucene.Net.Index;
using Talbenor.Common.Tools;

namespace Talbenor.Domain.Index.Structure
{
	public class Religions
	{
		#region List of Religions in the book of Faiths
		/// <summary>
		/// Build the list of Religions found in the index
		/// </summary>
		/// <param name="Language">Language</param>
		/// <returns>Religion names in title case</returns>
		public static string[] ListOfReligions(string Language)
		{
			var list = new List<string>();
			var attrib =  "religion";

			var reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));

			// The term enumeration starts at the first term at or after ("religion", ""). Terms
			// are sorted by field and then by text, so the loop ends at the first term of another
			// field.
			var terms = reader.Terms(new Lucene.Net.Index.Term(attrib,""));
			while (terms.Term() != null)
			{
				var itm = terms.Term();
				if (itm.Field() == attrib)
				{
					var txt = GeneralTools.ToTitleCase(itm.Text());
					// Checking for duplicates after title-casing merges terms that differ only in
					// case.
					if (!list.Contains(txt))
						list.Add(txt);
				}
				else
				{
					break;
				}
				terms.Next();
			}
			reader.Close();

			return list.ToArray();
		}

		#endregion

	}
}
