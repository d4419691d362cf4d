namespace Infragistics.Win.UltraWinSchedule.WeekMonthView
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// The main element of a week or single-month view: a day element for each day shown.
	/// </summary>
	public class DayGridUIElement : ControlUIElementBase
	{
		/// <summary>Creates the main element of the view.</summary>
		public DayGridUIElement( DayGridViewBase view ) : base( view, view )
		{
		}

		/// <summary>The back colour is the view's.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.Control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>Lays out the days.</summary>
		protected override void PositionChildElements( )
		{
			DayGridViewBase view = (DayGridViewBase)this.Control;
			this.ChildElements.Clear( );

			foreach ( KeyValuePair<DateTime, Rectangle> pair in view.GetDayLayout( this.RectInsideBorders ) )
			{
				DayGridDayUIElement day = new DayGridDayUIElement( this, pair.Key );
				day.Rect = pair.Value;
				this.ChildElements.Add( day );
			}
		}
	}

	/// <summary>
	/// A day of a week or single-month view: a header with the date over a line per appointment
	/// taking part of the day; clicking the day selects it.
	/// </summary>
	public class DayGridDayUIElement : UIElement
	{
		private DateTime day;

		/// <summary>Creates the element of the day.</summary>
		public DayGridDayUIElement( UIElement parent, DateTime day ) : base( parent )
		{
			this.day = day;
		}

		/// <summary>The day shown.</summary>
		public DateTime Day
		{
			get { return this.day; }
		}

		private DayGridViewBase View
		{
			get { return (DayGridViewBase)this.Control; }
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>Selected days in the highlight colour, days outside the view shaded.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DayGridViewBase view = this.View;
			UltraCalendarLook look = view.CalendarLook;

			if ( view.CalendarInfo.IsDaySelected( this.day ) )
			{
				look.SelectedDayAppearance.MergeData( ref appearance, ref requestedProps );
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ( ! view.IsDayInView( this.day ) )
				look.TrailingDaysAppearance.MergeData( ref appearance, ref requestedProps );

			look.DayAppearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = view.IsDayInView( this.day ) ? Color.White : Color.FromArgb( 235, 235, 235 );
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>The header, then an entry per appointment of the day.</summary>
		protected override void PositionChildElements( )
		{
			DayGridViewBase view = this.View;
			Rectangle rect = this.RectInsideBorders;
			int lineHeight = view.Font.Height + 2;

			this.ChildElements.Clear( );

			TextUIElement header = new TextUIElement( this, view.GetDayCaption( this.day ) );
			header.TextHAlign = HAlign.Right;
			header.Rect = new Rectangle( rect.X + 2, rect.Y, rect.Width - 4, lineHeight );
			this.ChildElements.Add( header );

			int y = rect.Y + lineHeight;
			foreach ( Appointment appt in view.CalendarInfo.GetAppointmentsInRange( this.day, this.day.AddDays( 1 ) ) )
			{
				if ( y + lineHeight > rect.Bottom )
					break;

				DayGridAppointmentUIElement entry = new DayGridAppointmentUIElement( this, appt, this.day );
				entry.Rect = new Rectangle( rect.X + 2, y, rect.Width - 4, lineHeight );
				this.ChildElements.Add( entry );
				y += lineHeight;
			}
		}

		/// <summary>A left click selects the day.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.View.OnDayClicked( this.day );
			return true;
		}

		/// <summary>The day is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( DateTime ) )
				return this.day;

			return base.GetContext( type, checkParentElementContexts );
		}
	}

	/// <summary>
	/// An appointment's entry in a day of a week or single-month view: its start time (when it starts
	/// that day and is not all-day) and subject.
	/// </summary>
	public class DayGridAppointmentUIElement : UIElement
	{
		private Appointment appointment;
		private DateTime day;

		/// <summary>Creates the entry of the appointment on the day.</summary>
		public DayGridAppointmentUIElement( UIElement parent, Appointment appointment, DateTime day ) : base( parent )
		{
			this.appointment = appointment;
			this.day = day;
		}

		/// <summary>The appointment shown.</summary>
		public Appointment Appointment
		{
			get { return this.appointment; }
		}

		/// <summary>The text shown: the start time (when the appointment starts that day) and the subject.</summary>
		public string Text
		{
			get
			{
				if ( this.appointment.IsMultiDay || this.appointment.StartDateTime.Date != this.day )
					return this.appointment.Subject;

				return this.appointment.StartDateTime.ToString( "t", CultureInfo.CurrentCulture ) + " " + this.appointment.Subject;
			}
		}

		/// <summary>The appointment is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( Appointment ) )
				return this.appointment;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>All-day and multi-day appointments are boxed.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.appointment.IsMultiDay ? UIElementBorderStyle.Solid : UIElementBorderStyle.None; }
		}

		/// <summary>The entry's colours, from the calendar look.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraScheduleControlBase view = (UltraScheduleControlBase)this.Control;
			view.CalendarLook.AppointmentAppearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>Draws the text.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			TextRenderer.DrawText( drawParams.Graphics, this.Text, this.Control.Font, this.RectInsideBorders, drawParams.AppearanceData.ForeColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis );
		}
	}
}
