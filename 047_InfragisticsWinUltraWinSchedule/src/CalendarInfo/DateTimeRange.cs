namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	/// <summary>
	/// A range of time from a start to an end.
	/// </summary>
	public partial class DateTimeRange
	{
		private DateTime startDateTime;
		private DateTime endDateTime;

		/// <summary>Creates the range from start to end.</summary>
		public DateTimeRange( DateTime startDateTime, DateTime endDateTime )
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}

		/// <summary>The start of the range.</summary>
		public DateTime StartDateTime
		{
			get { return this.startDateTime; }
			set { this.startDateTime = value; }
		}

		/// <summary>The end of the range.</summary>
		public DateTime EndDateTime
		{
			get { return this.endDateTime; }
			set { this.endDateTime = value; }
		}
	}
}
