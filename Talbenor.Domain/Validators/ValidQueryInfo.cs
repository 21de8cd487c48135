/*
 * Carries a validity flag and an optional message. The one-argument and parameterless constructors
 * leave Message null, so readers must allow for that.
 */
using Lucene.Net.Analysis;
using Talbenor.Domain.Search;

namespace Talbenor.Domain.Validators
{
	public class ValidQueryInfo
	{

		public bool IsValid { get; set; }
		public string Message { get; set; }

		public ValidQueryInfo(bool IsValid, string Message)
		{
			this.IsValid = IsValid;
			this.Message = Message;
		}

		public ValidQueryInfo(bool IsValid)
		{
			this.IsValid = IsValid;
		}

		public ValidQueryInfo()
		{
		}

	}
}
