/*
 * Pairs a term with an integer count. ToString returns only the term, so displays of these objects
 * show just the word.
 */
using System;

namespace Talbenor.Domain.Index
{
	/// <summary>
	/// container over frequency
	/// </summary>
	public class TermCount
	{

		#region Properties

		public string Term { get; set; }

		public int Count { get; set; }

		#endregion


		#region Constructor

		public TermCount(string Term, int Count)
		{
			this.Term = Term;
			this.Count = Count;
		}

		public override string ToString()
		{
			return Term;
		}

		#endregion

	}

}
