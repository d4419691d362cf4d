namespace Infragistics.Win.UltraWinSchedule.Timeline
{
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
	}

	/// <summary>
	/// The sizes of the timeline view: the header row, a column (one primary interval) and an
	/// activity row, from the font.
	/// </summary>
	public class TimelineViewMetrics : TimelineMetricsBase
	{
		private int headerHeight;
		private int activityHeight;

		/// <summary>Measures the view's parts with its font.</summary>
		internal TimelineViewMetrics( System.Drawing.Font font )
		{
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
	}
}
