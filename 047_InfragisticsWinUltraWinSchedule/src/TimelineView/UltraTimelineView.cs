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
	public partial class UltraTimelineView : UltraScheduleControlBase, IUltraLicensedComponent
	{
		private UltraLicense license;
		private TimelineUIElement controlElement;
		private DateTimeInterval primaryInterval = new DateTimeInterval( 1, TimeScaleResolution.Hour );
		private int columnWidth = 60;
		private TimelineViewMetrics metrics;
		private AccessibleObjectManager accessibleObjectManager = new AccessibleObjectManager( );
		private List<ActivityBase> selectedActivities = new List<ActivityBase>( );
		private UltraTimelineViewKeyActionMappings keyActionMappings;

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

		/// <summary>The time at the left edge of the axis: the scroll manager's position; set, the start of the column holding the time.</summary>
		public DateTime VisibleStart
		{
			get { return this.ScrollManager.FromScrollUnits( this.ScrollManager.HScrollValueInMinutes ); }
			set
			{
				TimeSpan columnLength, intoColumn;
				this.ScrollManager.SynchronizeHScroll( this.primaryInterval.Floor( value, out columnLength, out intoColumn ), true, true );
			}
		}

		/// <summary>The span of a column of the axis.</summary>
		public DateTimeInterval PrimaryInterval
		{
			get { return this.primaryInterval; }
			set { this.primaryInterval = value; this.ScrollManager.DirtyHorizontalMetrics( ); }
		}

		/// <summary>The width of a column of the axis.</summary>
		public int ColumnWidth
		{
			get { return this.columnWidth; }
			set { this.columnWidth = Math.Max( 10, value ); this.ScrollManager.DirtyHorizontalMetrics( ); }
		}

		/// <summary>The sizes the view lays itself out with.</summary>
		public TimelineViewMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new TimelineViewMetrics( this );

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
			return (int)Math.Round( ( time - this.VisibleStart ).TotalMinutes * this.columnWidth / this.primaryInterval.NormalSpan.TotalMinutes );
		}

		/// <summary>The time at the x coordinate of the axis.</summary>
		public DateTime TimeFromX( int x )
		{
			return this.VisibleStart.AddMinutes( x * this.primaryInterval.NormalSpan.TotalMinutes / this.columnWidth );
		}

		/// <summary>Scrolls the axis so that the time's column is in view (as the last column when it lay after the view).</summary>
		public void EnsureDateTimeVisible( DateTime time )
		{
			this.ScrollManager.EnsureDateTimeVisible( time, false );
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

		/// <summary>The keys mapped to the view's actions.</summary>
		public UltraTimelineViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraTimelineViewKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		// The appointments in start order, as Tab walks them.
		private List<Appointment> ActivitiesInOrder( )
		{
			return this.CalendarInfo.GetAppointmentsInRange( DateTime.MinValue, DateTime.MaxValue );
		}

		/// <summary>The view's state, as the key action mappings test it.</summary>
		public UltraTimelineViewState CurrentState
		{
			get
			{
				UltraTimelineViewState state = UltraTimelineViewState.None;
				List<Appointment> activities = this.ActivitiesInOrder( );

				if ( this.selectedActivities.Count > 0 )
				{
					state |= UltraTimelineViewState.ActivitySelected | UltraTimelineViewState.OnlyAppointmentsSelected;
					if ( this.selectedActivities.Count == 1 )
						state |= UltraTimelineViewState.SingleAppointmentSelected;

					int index = activities.IndexOf( (Appointment)this.selectedActivities[ this.selectedActivities.Count - 1 ] );
					if ( index < activities.Count - 1 )
						state |= UltraTimelineViewState.TabKeyNavigatesNext;
					if ( index > 0 )
						state |= UltraTimelineViewState.TabKeyNavigatesPrevious;
				}
				else if ( activities.Count > 0 )
					state |= UltraTimelineViewState.TabKeyNavigatesNext | UltraTimelineViewState.TabKeyNavigatesPrevious;

				return state;
			}
		}

		/// <summary>Performs the first action mapped to the key in the view's state.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			foreach ( UltraTimelineViewKeyActionMapping mapping in this.KeyActionMappings.GetActionMappings( e.KeyCode, KeyActionMappingsBase.GetCurrentSpecialKeyState( ), (long)this.CurrentState ) )
			{
				if ( this.PerformAction( (UltraTimelineViewAction)mapping.ActionCode ) )
				{
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>Tab and Delete are the view's.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Tab:
				case Keys.Delete:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Performs the action: selects the next, previous, first or last appointment (scrolling it
		/// into view) or deletes the selected ones; false when the state does not allow it or it is
		/// none the view performs.
		/// </summary>
		public bool PerformAction( UltraTimelineViewAction action )
		{
			if ( ! this.KeyActionMappings.IsActionAllowed( action, (long)this.CurrentState ) )
				return false;

			List<Appointment> activities = this.ActivitiesInOrder( );
			int index = this.selectedActivities.Count > 0 ? activities.IndexOf( (Appointment)this.selectedActivities[ this.selectedActivities.Count - 1 ] ) : -1;
			Appointment target = null;

			switch ( action )
			{
				case UltraTimelineViewAction.SelectNextActivity:
					target = index + 1 < activities.Count ? activities[ index + 1 ] : null;
					break;
				case UltraTimelineViewAction.SelectPreviousActivity:
					target = index > 0 ? activities[ index - 1 ] : ( index < 0 && activities.Count > 0 ? activities[ activities.Count - 1 ] : null );
					break;
				case UltraTimelineViewAction.SelectFirstActivity:
					target = activities.Count > 0 ? activities[ 0 ] : null;
					break;
				case UltraTimelineViewAction.SelectLastActivity:
					target = activities.Count > 0 ? activities[ activities.Count - 1 ] : null;
					break;
				case UltraTimelineViewAction.DeleteSelectedAppointments:
					foreach ( ActivityBase activity in this.selectedActivities.ToArray( ) )
						this.CalendarInfo.Appointments.Remove( (Appointment)activity );
					this.selectedActivities.Clear( );
					return true;
				default:
					return false;
			}

			if ( null == target )
				return false;

			this.EnsureDateTimeVisible( target.StartDateTime );
			this.SelectActivity( target, false );
			return true;
		}

		/// <summary>Appointments removed from the calendar info are no longer selected.</summary>
		protected override void OnCalendarInfoChanged( object sender, EventArgs e )
		{
			this.selectedActivities.RemoveAll( delegate( ActivityBase a ) { return ( (Appointment)a ).CalendarInfo != this.CalendarInfo; } );
			base.OnCalendarInfoChanged( sender, e );
		}

		/// <summary>The sizes change with the font.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			this.metrics = null;
			this.ScrollManager.DirtyHorizontalMetrics( false );
			base.OnFontChanged( e );
			this.DirtyControlElement( );
		}
	}
}
