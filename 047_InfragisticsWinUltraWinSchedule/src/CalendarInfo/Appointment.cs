namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// An appointment: a subject from a start to an end time, or over whole days when it is an
	/// all-day event.
	/// </summary>
	public partial class Appointment : ActivityBase
	{
		private DateTime startDateTime;
		private DateTime endDateTime;
		private string subject = string.Empty;
		private string description = string.Empty;
		private bool allDayEvent;
		private Owner owner;
		internal UltraCalendarInfo calendarInfo;
		private bool isSelected;
		private Appearance appearance;

		/// <summary>
		/// Creates an appointment from start to end.
		/// </summary>
		public Appointment( DateTime startDateTime, DateTime endDateTime )
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime < startDateTime ? startDateTime : endDateTime;
		}

		/// <summary>The start of the appointment.</summary>
		public DateTime StartDateTime
		{
			get { return this.allDayEvent ? this.startDateTime.Date : this.startDateTime; }
			set
			{
				// Moving the start keeps the end unless the end would come first.
				this.startDateTime = value;

				if ( this.endDateTime < value )
					this.endDateTime = value;

				this.OnChanged( );
			}
		}

		/// <summary>The end of the appointment.</summary>
		public DateTime EndDateTime
		{
			get
			{
				// An all-day event ends at the midnight after its last day.
				if ( this.allDayEvent )
					return this.endDateTime.Date == this.endDateTime && this.endDateTime > this.startDateTime.Date ? this.endDateTime : this.endDateTime.Date.AddDays( 1 );

				return this.endDateTime;
			}
			set
			{
				this.endDateTime = value < this.startDateTime ? this.startDateTime : value;
				this.OnChanged( );
			}
		}

		/// <summary>The start of the appointment.</summary>
		public override DateTime Start
		{
			get { return this.StartDateTime; }
		}

		/// <summary>The end of the appointment.</summary>
		public override DateTime End
		{
			get { return this.EndDateTime; }
		}

		/// <summary>True when the appointment is an all-day event.</summary>
		public override DefaultableBoolean IsAllDayEvent
		{
			get { return this.allDayEvent ? DefaultableBoolean.True : DefaultableBoolean.False; }
		}

		/// <summary>The length of the appointment.</summary>
		public TimeSpan Duration
		{
			get { return this.EndDateTime - this.StartDateTime; }
		}

		/// <summary>Moves the appointment so it starts at the given time, keeping its length.</summary>
		public void MoveTo( DateTime newStart )
		{
			TimeSpan length = this.endDateTime - this.startDateTime;
			this.startDateTime = newStart;
			this.endDateTime = newStart + length;
			this.OnChanged( );
		}

		/// <summary>The subject shown on the appointment.</summary>
		public string Subject
		{
			get { return this.subject; }
			set { this.subject = value ?? string.Empty; this.OnChanged( ); }
		}

		/// <summary>The appointment's description.</summary>
		public string Description
		{
			get { return this.description; }
			set { this.description = value ?? string.Empty; this.OnChanged( ); }
		}

		/// <summary>True when the appointment takes whole days.</summary>
		public bool AllDayEvent
		{
			get { return this.allDayEvent; }
			set { this.allDayEvent = value; this.OnChanged( ); }
		}

		/// <summary>The owner of the appointment, or null for the unassigned owner.</summary>
		public Owner Owner
		{
			get { return this.owner; }
			set { this.owner = value; this.OnChanged( ); }
		}

		/// <summary>True while a view has the appointment selected.</summary>
		public bool IsSelected
		{
			get { return this.isSelected; }
		}

		/// <summary>Sets whether the appointment is selected, redrawing the views when it changes.</summary>
		internal void SetSelected( bool selected )
		{
			if ( this.isSelected == selected )
				return;

			this.isSelected = selected;
			this.OnChanged( );
		}

		/// <summary>The appointment's own appearance.</summary>
		public Appearance Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Appearance( );

				return this.appearance;
			}
		}

		/// <summary>True when the appointment's appearance has been made.</summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>
		/// Merges the appointment's appearance into what is still requested; a back colour it gives
		/// is made opaque, so the slots never show through an appointment.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.appearance )
				return;

			bool backColorRequested = 0 != ( requestedProps & AppearancePropFlags.BackColor );
			this.appearance.MergeData( ref appearance, ref requestedProps );

			if ( backColorRequested && 0 == ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.A < 255 && ! appearance.BackColor.IsEmpty )
				appearance.BackColor = System.Drawing.Color.FromArgb( 255, appearance.BackColor );
		}

		/// <summary>The calendar info holding the appointment, or null.</summary>
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		/// <summary>True when the appointment takes part of the range from start to end (end exclusive).</summary>
		public bool Overlaps( DateTime start, DateTime end )
		{
			DateTime s = this.StartDateTime;
			DateTime e = this.EndDateTime;

			// A zero-length appointment is in the range that holds its start.
			if ( s == e )
				return s >= start && s < end;

			return s < end && e > start;
		}

		/// <summary>True when the appointment takes part of the given day.</summary>
		public bool IsOnDay( DateTime day )
		{
			return this.Overlaps( day.Date, day.Date.AddDays( 1 ) );
		}

		/// <summary>True when the appointment shows in the views' all-day areas (an all-day event or one of a day or more).</summary>
		public bool IsMultiDay
		{
			get { return this.allDayEvent || this.Duration >= TimeSpan.FromDays( 1 ); }
		}

		private void OnChanged( )
		{
			if ( null != this.calendarInfo )
				this.calendarInfo.OnChanged( );
		}

		/// <summary>Returns the subject.</summary>
		public override string ToString( )
		{
			return this.subject;
		}
	}
}
