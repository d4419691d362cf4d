namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// The sizes a timeline control lays itself out with.
	/// </summary>
	public abstract class TimelineMetricsBase
	{
		/// <summary>The thickness of the given border style.</summary>
		public static int GetBorderThickness( UIElementBorderStyle borderStyle )
		{
			return UIElement.GetBorderWidth( borderStyle );
		}

		/// <summary>
		/// The number of primary columns the time area shows when the first column is scrolled
		/// by the given time: firstColumnOffset is the first column's hidden width,
		/// lastColumnRemainder the last column's.
		/// </summary>
		public int GetVisibleColumnCount( TimeSpan timeOutsideInterval, out int firstColumnOffset, out int lastColumnRemainder )
		{
			double pixelsPerMinute;
			return this.GetVisibleColumnCount( timeOutsideInterval, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute );
		}

		/// <summary>As above, with the pixels a minute takes on the axis.</summary>
		public abstract int GetVisibleColumnCount( TimeSpan timeOutsideInterval, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute );

		/// <summary>The width of a column of the interval.</summary>
		public abstract int GetColumnHeaderWidth( DateTimeInterval interval );

		/// <summary>The sizes of each interval's header row.</summary>
		public abstract IDictionary<DateTimeInterval, TimelineColumnMetrics> ColumnMetrics { get; }

		/// <summary>True when the timeline shows a horizontal scroll bar.</summary>
		public abstract bool HasHorizontalScrollBar { get; }

		/// <summary>True when the timeline shows a vertical scroll bar.</summary>
		public bool HasVerticalScrollBar( )
		{
			bool rightAligned;
			return this.HasVerticalScrollBar( out rightAligned );
		}

		/// <summary>True when the timeline shows a vertical scroll bar; rightAligned when it is at the right edge.</summary>
		public abstract bool HasVerticalScrollBar( out bool rightAligned );
	}

	/// <summary>The sizes of an interval's header row.</summary>
	public class TimelineColumnMetrics
	{
		private int headerHeight;

		internal TimelineColumnMetrics( int headerHeight )
		{
			this.headerHeight = headerHeight;
		}

		/// <summary>The height of the interval's header row.</summary>
		public int HeaderHeight
		{
			get { return this.headerHeight; }
		}
	}

	/// <summary>
	/// The sizes of the timeline view: the header row, a column (one primary interval) and an
	/// activity row, from the font; the columns in view from the view's width.
	/// </summary>
	public class TimelineViewMetrics : TimelineMetricsBase
	{
		private UltraTimelineView view;
		private int headerHeight;
		private int activityHeight;

		/// <summary>Measures the view's parts with its font.</summary>
		internal TimelineViewMetrics( UltraTimelineView view )
		{
			System.Drawing.Font font = view.Font;
			this.view = view;
			this.headerHeight = font.Height + 8;
			this.activityHeight = font.Height + 8;
		}

		/// <summary>The height of the time header.</summary>
		public int HeaderHeight
		{
			get { return this.headerHeight; }
		}

		/// <summary>The height of an activity.</summary>
		public int ActivityHeight
		{
			get { return this.activityHeight; }
		}

		/// <summary>The height of the horizontal scroll bar under the activity area.</summary>
		public int ScrollBarHeight
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		/// <summary>The columns across the view's width, the first one scrolled by the time.</summary>
		public override int GetVisibleColumnCount( TimeSpan timeOutsideInterval, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute )
		{
			int columnWidth = this.view.ColumnWidthResolved;
			pixelsPerMinute = columnWidth / Math.Max( 1.0, this.view.PrimaryInterval.NormalSpan.TotalMinutes );
			firstColumnOffset = (int)( timeOutsideInterval.TotalMinutes * pixelsPerMinute );

			int width = Math.Max( 1, this.view.ClientSize.Width ) + firstColumnOffset;
			int columns = Math.Max( 1, ( width + columnWidth - 1 ) / columnWidth );
			lastColumnRemainder = columns * columnWidth - width;
			return columns;
		}

		/// <summary>Every interval's row is as wide as the view's columns.</summary>
		public override int GetColumnHeaderWidth( DateTimeInterval interval )
		{
			return this.view.ColumnWidthResolved;
		}

		/// <summary>One header row of the header's height per visible interval.</summary>
		public override IDictionary<DateTimeInterval, TimelineColumnMetrics> ColumnMetrics
		{
			get
			{
				Dictionary<DateTimeInterval, TimelineColumnMetrics> metrics = new Dictionary<DateTimeInterval, TimelineColumnMetrics>( );
				foreach ( DateTimeInterval interval in this.view.AdditionalIntervals )
					metrics[ interval ] = new TimelineColumnMetrics( this.headerHeight );
				metrics[ this.view.PrimaryInterval ] = new TimelineColumnMetrics( this.headerHeight );
				return metrics;
			}
		}

		/// <summary>The time axis always scrolls, so the view always shows its horizontal bar.</summary>
		public override bool HasHorizontalScrollBar
		{
			get { return true; }
		}

		/// <summary>
		/// The view shows its owners together, so it needs no vertical bar while they all fit; a
		/// bar it shows is at the right edge.
		/// </summary>
		public override bool HasVerticalScrollBar( out bool rightAligned )
		{
			rightAligned = this.view.CalendarInfo.VisibleOwners.Count > this.view.OwnersInView;
			return rightAligned;
		}
	}
}
