/*
 * Event arguments for progress reports: a status message with an optional whole-number percentage
 * and a warning flag, and the language, religion, title, paragraph and percentage of a newly
 * indexed file.
 */
using System;

namespace Talbenor.Common.Events
{
	public class StatusMessageArgs : EventArgs
	{
		/// <summary>
		/// Passes -1 as the percentage, which keeps ShowProgressBar false.
		/// </summary>
		public StatusMessageArgs(string Message)
			: this(Message, -1, false)
		{ }

		public StatusMessageArgs(string Message, int PercentDone, bool ShowWarning)
		{
			_ShowWarning = ShowWarning;
			this.Message = Message;
			this.PercentDone = PercentDone;
		}

		public StatusMessageArgs(string Message, decimal PercentDone, bool ShowWarning)
		{
			_ShowWarning = ShowWarning;
			this.Message = Message;
			// Convert.ToInt32 rounds to the nearest integer, and halves go to the even neighbour,
			// so 12.5 becomes 12 and 13.5 becomes 14.
			this.PercentDone = Convert.ToInt32(PercentDone);
		}

		private readonly bool _ShowWarning;
		private int _PercentDone;
		public int PercentDone
		{
			get { return _PercentDone; }
			set { _PercentDone = value; }
		}

		private string _Message;
		public string Message
		{
			get { return _Message; }
			set { _Message = value; }
		}

		public bool ShowProgressBar
		{
			// A value of 0 also hides the bar, so 0% looks the same as the -1 default.
			get { return (_PercentDone > 0); }
		}

		public bool ShowWarning { get { return _ShowWarning; } }
	}

	public class NewFileIndexedArgs : EventArgs
	{
		public string Language { get; set; }
		public string Religion { get; set; }
		public string Title { get; set; }
		public int Paragraph { get; set; }

		/// <summary>
		/// Kept as an unrounded decimal, unlike StatusMessageArgs, which stores an int.
		/// </summary>
		public decimal PercentDone { get; set; }

		public NewFileIndexedArgs(string Language, string Religion, string Title, int Paragraph, decimal PercentDone)
		{
			this.Language = Language;
			this.Religion = Religion;
			this.Title = Title;
			this.Paragraph = Paragraph;
			this.PercentDone = PercentDone;
		}
	}
}
