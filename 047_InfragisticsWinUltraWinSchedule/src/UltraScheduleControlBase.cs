namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	/// <summary>
	/// The base class of the schedule controls (day, week, month and timeline views), as their
	/// parts refer to it through <see cref="Timeline.ITimelineControl.Control"/>. A control shows
	/// the data of its calendar info in the look of its calendar look.
	/// </summary>
	public abstract partial class UltraScheduleControlBase : UltraControlBase
	{
		private UltraCalendarInfo calendarInfo;
		private UltraCalendarLook calendarLook;
		private ViewStyle viewStyle = ViewStyle.Default;

		/// <summary>The calendar info whose data the control shows; a control given none makes its own.</summary>
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				if ( null == this.calendarInfo )
					this.CalendarInfo = new UltraCalendarInfo( );

				return this.calendarInfo;
			}
			set
			{
				if ( value == this.calendarInfo )
					return;

				if ( null != this.calendarInfo )
					this.calendarInfo.Changed -= new EventHandler( this.OnCalendarInfoChanged );

				this.calendarInfo = value;

				if ( null != this.calendarInfo )
					this.calendarInfo.Changed += new EventHandler( this.OnCalendarInfoChanged );

				this.OnCalendarInfoChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>The look the control draws with; a control given none makes its own.</summary>
		public UltraCalendarLook CalendarLook
		{
			get
			{
				if ( null == this.calendarLook )
					this.calendarLook = new UltraCalendarLook( );

				return this.calendarLook;
			}
			set
			{
				this.calendarLook = value;
				this.DirtyControlElement( );
			}
		}

		/// <summary>The style the control draws in.</summary>
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				this.viewStyle = value;
				this.DirtyControlElement( );
			}
		}

		/// <summary>The style the control draws in, the standard style when none is set.</summary>
		public ViewStyle ViewStyleResolved
		{
			get { return this.viewStyle == ViewStyle.Default ? ViewStyle.Standard : this.viewStyle; }
		}

		/// <summary>The control's app-styling role.</summary>
		public UltraScheduleControlRoleBase ScheduleControlRole
		{
			get { return this.ComponentRole as UltraScheduleControlRoleBase; }
		}

		/// <summary>The time of an activity as the controls show it (the culture's short time).</summary>
		internal static string GetFormattedActivityTime( DateTime time )
		{
			return time.ToString( "t", System.Globalization.CultureInfo.CurrentCulture );
		}

		/// <summary>Lays the control's elements out again and redraws.</summary>
		protected void DirtyControlElement( )
		{
			this.ControlUIElement.DirtyChildElements( );
			this.Invalidate( );
		}

		/// <summary>Stops listening to the calendar info, which may outlive the control.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.calendarInfo )
			{
				this.calendarInfo.Changed -= new EventHandler( this.OnCalendarInfoChanged );
				this.calendarInfo = null;
			}

			base.Dispose( disposing );
		}

		/// <summary>The calendar info's data or selection changed: the control redraws.</summary>
		protected virtual void OnCalendarInfoChanged( object sender, EventArgs e )
		{
			this.DirtyControlElement( );
		}
	}
}
