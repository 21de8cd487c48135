/*
 * Orders search hits by ascending Lucene document number, ignoring score; equal numbers compare as
 * equal.
 */
using System.Collections.Generic;
using Lucene.Net.Search;

namespace Talbenor.Domain.Search
{
	public class DocSorter : IComparer<ScoreDoc>
	{
		#region IComparer<ScoreDoc> Members

		public int Compare(ScoreDoc x, ScoreDoc y)
		{
			if (x.doc > y.doc)
                return 1;
			else if (x.doc == y.doc)
                return 0;
			else
                return -1;
		}

		#endregion
	}
}
