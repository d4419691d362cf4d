namespace Infragistics.Win.UltraWinSchedule
{
	using System.Collections.Generic;

	/// <summary>
	/// A month a multi-month view shows, with its place in the view's rows and columns.
	/// </summary>
	public class VisibleMonth
	{
		private Month month;
		private int index;
		private int row;
		private int col;
		private bool hasDayOfWeekHeader;

		internal VisibleMonth( Month month, int index, int row, int col, bool hasDayOfWeekHeader )
		{
			this.month = month;
			this.index = index;
			this.row = row;
			this.col = col;
			this.hasDayOfWeekHeader = hasDayOfWeekHeader;
		}

		/// <summary>The month shown.</summary>
		public Month Month { get { return this.month; } }

		/// <summary>The month's position among the visible months (0 is the first).</summary>
		public int Index { get { return this.index; } }

		/// <summary>The row the month shows in.</summary>
		public int Row { get { return this.row; } }

		/// <summary>The column the month shows in.</summary>
		public int Col { get { return this.col; } }

		/// <summary>True when the month shows the day-of-week headers over its days.</summary>
		public bool HasDayOfWeekHeader { get { return this.hasDayOfWeekHeader; } }
	}

	/// <summary>
	/// The months a multi-month view shows, first to last, row by row.
	/// </summary>
	public class VisibleMonths
	{
		private List<VisibleMonth> list = new List<VisibleMonth>( );

		internal void Add( VisibleMonth month )
		{
			this.list.Add( month );
		}

		/// <summary>The number of months shown.</summary>
		public int Count { get { return this.list.Count; } }

		/// <summary>The month shown at the given index.</summary>
		public VisibleMonth this[ int index ] { get { return this.list[ index ]; } }
	}
}
