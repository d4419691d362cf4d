namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule.Timeline;
	using Infragistics.Win.UltraWinSchedule.TimelineView;
	using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;

	/// <summary>
	/// The timeline view: a time axis of columns (one primary interval each) from the visible start,
	/// with the appointments placed along it by their times, overlapping ones in rows below each
	/// other; clicking an appointment selects it.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraTimelineView" )]
	public class UltraTimelineView : UltraScheduleControlBase, IUltraLicensedComponent
	{
		private UltraLicense license;
		private TimelineUIElement controlElement;
		private DateTime visibleStart = DateTime.Today;
		private DateTimeInterval primaryInterval = new DateTimeInterval( 1, TimeScaleResolution.Hour );
		private int columnWidth = 60;
		private TimelineViewMetrics metrics;
		private AccessibleObjectManager accessibleObjectManager = new AccessibleObjectManager( );
		private List<ActivityBase> selectedActivities = new List<ActivityBase>( );

		/// <summary>Creates the timeline view.</summary>
		public UltraTimelineView( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraTimelineView ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true );
			this.BackColor = SystemColors.Window;
		}

		/// <summary>The licence the view got when it was made, or null.</summary>
		[Browsable( false )]
		public UltraLicense License
		{
			get { return this.license; }
		}

		/// <summary>The view's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new TimelineUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The time at the left edge of the axis.</summary>
		public DateTime VisibleStart
		{
			get { return this.visibleStart; }
			set { this.visibleStart = value; this.DirtyControlElement( ); }
		}

		/// <summary>The span of a column of the axis.</summary>
		public DateTimeInterval PrimaryInterval
		{
			get { return this.primaryInterval; }
			set { this.primaryInterval = value; this.DirtyControlElement( ); }
		}

		/// <summary>The width of a column of the axis.</summary>
		public int ColumnWidth
		{
			get { return this.columnWidth; }
			set { this.columnWidth = Math.Max( 10, value ); this.DirtyControlElement( ); }
		}

		/// <summary>The sizes the view lays itself out with.</summary>
		public TimelineViewMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new TimelineViewMetrics( this.Font );

				return this.metrics;
			}
		}

		/// <summary>Finds where accessibility clients navigate to.</summary>
		internal AccessibleObjectManager AccessibleObjectManager
		{
			get { return this.accessibleObjectManager; }
		}

		/// <summary>The time at the left edge, as given, and at the right edge of the view.</summary>
		public DateTime VisibleEnd
		{
			get { return this.TimeFromX( this.ClientSize.Width ); }
		}

		/// <summary>The x coordinate of the time on the axis.</summary>
		public int XFromTime( DateTime time )
		{
			return (int)Math.Round( ( time - this.visibleStart ).TotalMinutes * this.columnWidth / this.primaryInterval.NormalSpan.TotalMinutes );
		}

		/// <summary>The time at the x coordinate of the axis.</summary>
		public DateTime TimeFromX( int x )
		{
			return this.visibleStart.AddMinutes( x * this.primaryInterval.NormalSpan.TotalMinutes / this.columnWidth );
		}

		/// <summary>Scrolls the axis so that the time is in view (at the left edge when it was out of view).</summary>
		public void EnsureDateTimeVisible( DateTime time )
		{
			if ( time >= this.visibleStart && time < this.VisibleEnd )
				return;

			this.VisibleStart = time;
		}

		/// <summary>The selected activities.</summary>
		public IList<ActivityBase> SelectedActivities
		{
			get { return this.selectedActivities.AsReadOnly( ); }
		}

		/// <summary>Selects the activity alone (or, with ctrl, adds it to the selection).</summary>
		internal void SelectActivity( ActivityBase activity, bool extend )
		{
			if ( ! extend )
				this.selectedActivities.Clear( );

			if ( ! this.selectedActivities.Contains( activity ) )
				this.selectedActivities.Add( activity );

			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>The sizes change with the font.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			this.metrics = null;
			base.OnFontChanged( e );
			this.DirtyControlElement( );
		}
	}
}
