namespace Infragistics.Win.UltraWinSchedule.DayView
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// The main element of the day view: the time-slot descriptors at the left, and for each day
	/// its header, its share of the all-day area and its column of time slots.
	/// </summary>
	public class DayViewUIElement : ControlUIElementBase
	{
		internal const int DescriptorWidth = 48;

		/// <summary>Creates the main element of the view.</summary>
		public DayViewUIElement( UltraDayView view ) : base( view, view )
		{
		}

		private UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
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

		/// <summary>The height of the all-day area: a row per overlapping all-day event, at least one.</summary>
		private int AllDayRowCount( out List<List<Appointment>> rows )
		{
			UltraDayView view = this.DayView;
			DateTime first = view.FirstVisibleDay;
			DateTime last = first.AddDays( view.VisibleDayCount );
			rows = new List<List<Appointment>>( );

			foreach ( Appointment appt in view.CalendarInfo.GetAppointmentsInRange( first, last ) )
			{
				if ( ! appt.IsMultiDay )
					continue;

				List<Appointment> row = rows.Find( delegate( List<Appointment> r ) { return r[ r.Count - 1 ].EndDateTime <= appt.StartDateTime; } );
				if ( null == row )
					rows.Add( row = new List<Appointment>( ) );
				row.Add( appt );
			}

			return Math.Max( 1, rows.Count );
		}

		/// <summary>Lays out the headers, the all-day area, the descriptors and the day columns.</summary>
		protected override void PositionChildElements( )
		{
			UltraDayView view = this.DayView;
			Rectangle rect = this.RectInsideBorders;
			int slotHeight = view.TimeSlotHeight;
			int headerHeight = view.Font.Height + 6;
			List<List<Appointment>> allDayRows;
			int allDayHeight = this.AllDayRowCount( out allDayRows ) * slotHeight + 4;
			int dayCount = view.VisibleDayCount;
			List<Owner> groups = view.GroupOwners;
			int dayWidth = Math.Max( 1, ( rect.Width - DescriptorWidth ) / ( dayCount * groups.Count ) );
			int groupWidth = dayWidth * dayCount;

			// Grouped by owner: a row of owner headers over the groups' day headers.
			int ownerHeaderHeight = null != groups[ 0 ] ? headerHeight : 0;
			int slotsTop = rect.Y + ownerHeaderHeight + headerHeight + allDayHeight;

			this.ChildElements.Clear( );

			// The owners' groups side by side, each with its days' headers and columns.
			for ( int g = 0; g < groups.Count; g++ )
			{
				int groupX = rect.X + DescriptorWidth + g * groupWidth;

				if ( null != groups[ g ] )
				{
					OwnerHeaderUIElement ownerHeader = new OwnerHeaderUIElement( this, groups[ g ] );
					ownerHeader.Rect = new Rectangle( groupX, rect.Y, groupWidth, ownerHeaderHeight );
					this.ChildElements.Add( ownerHeader );
				}

				for ( int i = 0; i < dayCount; i++ )
				{
					DateTime day = view.FirstVisibleDay.AddDays( i );
					int x = groupX + i * dayWidth;

					DayHeaderUIElement header = new DayHeaderUIElement( this, day );
					header.Rect = new Rectangle( x, rect.Y + ownerHeaderHeight, dayWidth, headerHeight );
					this.ChildElements.Add( header );

					DayAreaUIElement area = new DayAreaUIElement( this, day, groups[ g ] );
					area.Rect = new Rectangle( x, slotsTop, dayWidth, rect.Bottom - slotsTop );
					this.ChildElements.Add( area );
				}
			}

			// The all-day area with its events, each over the days it takes in its owner's group.
			AllDayEventAreaUIElement allDayArea = new AllDayEventAreaUIElement( this );
			allDayArea.Rect = new Rectangle( rect.X + DescriptorWidth, rect.Y + ownerHeaderHeight + headerHeight, groupWidth * groups.Count, allDayHeight );
			this.ChildElements.Add( allDayArea );

			DateTime firstDay = view.FirstVisibleDay;
			for ( int r = 0; r < allDayRows.Count; r++ )
			{
				foreach ( Appointment appt in allDayRows[ r ] )
				{
					int g = groups.FindIndex( delegate( Owner owner ) { return view.IsInGroup( appt, owner ); } );
					if ( g < 0 )
						continue;

					int startCol = Math.Max( 0, (int)( appt.StartDateTime.Date - firstDay ).TotalDays );
					DateTime lastDay = appt.EndDateTime.AddTicks( -1 ).Date;
					int endCol = Math.Min( dayCount - 1, (int)( lastDay - firstDay ).TotalDays );

					AllDayEventUIElement ev = new AllDayEventUIElement( allDayArea, appt );
					ev.Rect = new Rectangle( allDayArea.Rect.X + g * groupWidth + startCol * dayWidth + 2, allDayArea.Rect.Y + 2 + r * slotHeight,
						( endCol - startCol + 1 ) * dayWidth - 4, slotHeight - 2 );
					allDayArea.ChildElements.Add( ev );
				}
			}

			// The hour labels beside the slots.
			int slotsPerHour = 60 / view.TimeSlotMinutes;
			for ( int slot = view.TopTimeSlot; slot < view.TimeSlotsPerDay; slot++ )
			{
				int y = slotsTop + ( slot - view.TopTimeSlot ) * slotHeight;
				if ( y >= rect.Bottom )
					break;

				if ( slot % slotsPerHour == 0 )
				{
					TimeSlotDescriptorUIElement descriptor = new TimeSlotDescriptorUIElement( this, slot / slotsPerHour );
					descriptor.Rect = new Rectangle( rect.X, y, DescriptorWidth, slotHeight * slotsPerHour );
					this.ChildElements.Add( descriptor );
				}
			}
		}
	}

	/// <summary>
	/// The header over a day's column: the day's date.
	/// </summary>
	public class DayHeaderUIElement : UIElement
	{
		private DateTime day;

		/// <summary>Creates the header of the day.</summary>
		public DayHeaderUIElement( UIElement parent, DateTime day ) : base( parent )
		{
			this.day = day;
		}

		/// <summary>Raised borders.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		/// <summary>The header's colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = this.day == DateTime.Today ? Color.Moccasin : SystemColors.Control;
			appearance.ForeColor = SystemColors.ControlText;
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
		}

		/// <summary>Draws the date.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			TextRenderer.DrawText( drawParams.Graphics, this.day.ToString( "ddd d MMM", CultureInfo.CurrentCulture ), this.Control.Font,
				this.RectInsideBorders, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis );
		}
	}

	/// <summary>
	/// The header over an owner's group of day columns: the owner's name.
	/// </summary>
	public class OwnerHeaderUIElement : UIElement
	{
		private Owner owner;

		/// <summary>Creates the header of the owner.</summary>
		public OwnerHeaderUIElement( UIElement parent, Owner owner ) : base( parent )
		{
			this.owner = owner;
		}

		/// <summary>The owner whose group the header is over.</summary>
		public Owner Owner
		{
			get { return this.owner; }
		}

		/// <summary>Raised, like the day headers.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		/// <summary>The owner is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( Owner ) )
				return this.owner;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The header's colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = SystemColors.Control;
			requestedProps &= ~AppearancePropFlags.BackColor;
		}

		/// <summary>Draws the owner's name (the key when it has none).</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			string text = this.owner.Name.Length > 0 ? this.owner.Name : this.owner.Key;
			TextRenderer.DrawText( drawParams.Graphics, text, this.Control.Font, this.RectInsideBorders, SystemColors.ControlText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis );
		}
	}

	/// <summary>
	/// The hour label beside the time slots of an hour.
	/// </summary>
	public class TimeSlotDescriptorUIElement : UIElement
	{
		/// <summary>The font of the hour labels when no appearance gives one.</summary>
		internal const string LARGE_FONT_NAME = "Tahoma";
		internal const double LARGE_FONT_SIZE = 16;
		internal const DefaultableBoolean LARGE_FONT_BOLD = DefaultableBoolean.False;
		internal const DefaultableBoolean LARGE_FONT_ITALIC = DefaultableBoolean.False;
		internal const DefaultableBoolean LARGE_FONT_STRIKEOUT = DefaultableBoolean.False;
		internal const DefaultableBoolean LARGE_FONT_UNDERLINE = DefaultableBoolean.False;

		private int hour;

		/// <summary>Creates the label of the hour.</summary>
		public TimeSlotDescriptorUIElement( UIElement parent, int hour ) : base( parent )
		{
			this.hour = hour;
		}

		/// <summary>The descriptor's colours, as the view resolves them (the control's back colour when none is set).</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			( (UltraDayView)this.Control ).ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Draws the hour over a line.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			string text = new DateTime( 2000, 1, 1, this.hour, 0, 0 ).ToString( "t", CultureInfo.CurrentCulture );
			TextRenderer.DrawText( drawParams.Graphics, text, this.Control.Font, new Rectangle( rect.X, rect.Y, rect.Width - 2, this.Control.Font.Height + 4 ),
				SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.Top | TextFormatFlags.SingleLine );

			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
				drawParams.Graphics.DrawLine( pen, rect.X + 4, rect.Y, rect.Right, rect.Y );
		}
	}

	/// <summary>
	/// The all-day area over the day columns, holding the all-day and multi-day appointments.
	/// </summary>
	public class AllDayEventAreaUIElement : UIElement
	{
		/// <summary>Creates the area.</summary>
		public AllDayEventAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>The area's colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = SystemColors.ControlDark;
			appearance.BorderColor = SystemColors.ControlDarkDark;
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor );
		}

		/// <summary>The children are laid out by the view's element.</summary>
		protected override void PositionChildElements( )
		{
		}
	}

	/// <summary>
	/// A day's column of time slots, with the day's timed appointments placed at their times;
	/// appointments at the same time share the column's width.
	/// </summary>
	public class DayAreaUIElement : UIElement
	{
		private DateTime day;
		private Owner owner;

		/// <summary>Creates the column of the day.</summary>
		public DayAreaUIElement( UIElement parent, DateTime day ) : this( parent, day, null )
		{
		}

		/// <summary>Creates the column of the day in the owner's group (null: every owner's appointments).</summary>
		public DayAreaUIElement( UIElement parent, DateTime day, Owner owner ) : base( parent )
		{
			this.day = day;
			this.owner = owner;
		}

		/// <summary>The owner of the column's group, or null when the view is not grouped by owner.</summary>
		public Owner Owner
		{
			get { return this.owner; }
		}

		/// <summary>The day shown.</summary>
		public DateTime Day
		{
			get { return this.day; }
		}

		/// <summary>Lays out the time slots, then the appointments over them.</summary>
		protected override void PositionChildElements( )
		{
			UltraDayView view = (UltraDayView)this.Control;
			Rectangle rect = this.Rect;
			int slotHeight = view.TimeSlotHeight;
			int minutes = view.TimeSlotMinutes;

			this.ChildElements.Clear( );

			for ( int slot = view.TopTimeSlot; slot < view.TimeSlotsPerDay; slot++ )
			{
				int y = rect.Y + ( slot - view.TopTimeSlot ) * slotHeight;
				if ( y >= rect.Bottom )
					break;

				DateTime start = this.day.AddMinutes( slot * minutes );
				TimeSlotUIElement element = new TimeSlotUIElement( this, start, start.AddMinutes( minutes ) );
				element.Rect = new Rectangle( rect.X, y, rect.Width, slotHeight );
				this.ChildElements.Add( element );
			}

			// Lanes: each appointment takes the first lane free at its start.
			List<Appointment> appointments = view.CalendarInfo.GetAppointmentsInRange( this.day, this.day.AddDays( 1 ) ).FindAll( delegate( Appointment a ) { return ! a.IsMultiDay && view.IsInGroup( a, this.owner ); } );
			List<DateTime> laneEnds = new List<DateTime>( );
			int[] lanes = new int[ appointments.Count ];

			for ( int i = 0; i < appointments.Count; i++ )
			{
				int lane = laneEnds.FindIndex( delegate( DateTime end ) { return end <= appointments[ i ].StartDateTime; } );
				if ( lane < 0 )
				{
					lane = laneEnds.Count;
					laneEnds.Add( appointments[ i ].EndDateTime );
				}
				else
					laneEnds[ lane ] = appointments[ i ].EndDateTime;

				lanes[ i ] = lane;
			}

			int laneWidth = laneEnds.Count > 0 ? ( rect.Width - 8 ) / laneEnds.Count : 0;
			DateTime top = this.day.AddMinutes( view.TopTimeSlot * minutes );

			for ( int i = 0; i < appointments.Count; i++ )
			{
				Appointment appt = appointments[ i ];
				DateTime start = appt.StartDateTime < this.day ? this.day : appt.StartDateTime;
				DateTime end = appt.EndDateTime > this.day.AddDays( 1 ) ? this.day.AddDays( 1 ) : appt.EndDateTime;
				int y1 = rect.Y + (int)Math.Round( ( start - top ).TotalMinutes * slotHeight / minutes );
				int y2 = rect.Y + (int)Math.Round( ( end - top ).TotalMinutes * slotHeight / minutes );

				if ( y2 <= rect.Y || y1 >= rect.Bottom )
					continue;

				AppointmentUIElement element = new AppointmentUIElement( this, appt );
				element.Rect = new Rectangle( rect.X + 6 + lanes[ i ] * laneWidth, y1, laneWidth - 2, Math.Max( slotHeight / 2, y2 - y1 ) );
				this.ChildElements.Add( element );
			}
		}

		/// <summary>The day is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( DateTime ) )
				return this.day;

			if ( type == typeof( Owner ) && null != this.owner )
				return this.owner;

			return base.GetContext( type, checkParentElementContexts );
		}
	}

	/// <summary>
	/// A time slot of a day: drawn selected when in the selected time range; pressing the mouse
	/// selects it and dragging extends the selection over the slots passed.
	/// </summary>
	public class TimeSlotUIElement : UIElement
	{
		private DateTime startDateTime;
		private DateTime endDateTime;

		/// <summary>Creates the slot from start to end.</summary>
		public TimeSlotUIElement( UIElement parent, DateTime startDateTime, DateTime endDateTime ) : base( parent )
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}

		/// <summary>The start of the slot.</summary>
		public DateTime StartDateTime
		{
			get { return this.startDateTime; }
		}

		/// <summary>The end of the slot.</summary>
		public DateTime EndDateTime
		{
			get { return this.endDateTime; }
		}

		private UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
		}

		// The owner of the slot's group, or null when the view is not grouped by owner.
		private Owner GroupOwner
		{
			get { return this.GetContext( typeof( Owner ), true ) as Owner; }
		}

		/// <summary>Selected slots in the highlight colour; working hours (8 to 17) white, others shaded.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			SelectedTimeSlotRange selected = this.DayView.SelectedTimeSlotRange;
			bool isSelected = null != selected && this.startDateTime >= selected.StartDateTime && this.endDateTime <= selected.EndDateTime
				&& this.GroupOwner == this.DayView.SelectedTimeSlotOwner;

			if ( isSelected )
				appearance.BackColor = SystemColors.Highlight;
			else if ( this.startDateTime.Hour >= 8 && this.startDateTime.Hour < 17 )
				appearance.BackColor = Color.White;
			else
				appearance.BackColor = Color.FromArgb( 255, 244, 188 );

			requestedProps &= ~AppearancePropFlags.BackColor;
		}

		/// <summary>Draws the line at the top of the slot (solid on the hour).</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			using ( Pen pen = new Pen( this.startDateTime.Minute == 0 ? SystemColors.ControlDark : SystemColors.ControlLight ) )
				drawParams.Graphics.DrawLine( pen, rect.X, rect.Y, rect.Right, rect.Y );
		}

		/// <summary>Pressing the left button selects the slot (with shift, extends the selection to it).</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.DayView.Focus( );
			this.DayView.SelectedTimeSlotOwner = this.GroupOwner;
			this.DayView.SelectTimeSlot( this.startDateTime, ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift );
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Dragging extends the selection to the slot under the mouse.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( ( e.Button & MouseButtons.Left ) == 0 )
				return;

			TimeSlotUIElement slot = this.DayView.TimeSlotFromPoint( e.Location );
			if ( null != slot )
				this.DayView.SelectTimeSlot( slot.StartDateTime, true );
		}

		/// <summary>Ends the drag.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			return true;
		}
	}

	/// <summary>
	/// A timed appointment in a day's column: its subject in a box, with a thick border when
	/// selected; pressing selects it and dragging moves it to the slot it is dropped on.
	/// </summary>
	public class AppointmentUIElement : UIElement
	{
		/// <summary>The font of appointments when no appearance gives one.</summary>
		internal const string FONT_NAME = "Tahoma";
		internal const double FONT_SIZE = 8;

		private Appointment appointment;
		private DateTime grabbedSlot = DateTime.MinValue;

		/// <summary>Creates the element of the appointment.</summary>
		public AppointmentUIElement( UIElement parent, Appointment appointment ) : base( parent )
		{
			this.appointment = appointment;
		}

		/// <summary>The appointment shown.</summary>
		public Appointment Appointment
		{
			get { return this.appointment; }
		}

		private UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
		}

		/// <summary>The appointment is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( Appointment ) )
				return this.appointment;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The appointment's colours, as the view resolves them from the appointment, the calendar look and the view style.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.DayView.ResolveAppointmentAppearance( this.appointment, ref appearance, ref requestedProps, false );
		}

		/// <summary>Draws the subject in a box: a thick border when the appointment is selected.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			bool selected = this.DayView.IsAppointmentSelected( this.appointment );
			Rectangle text = rect;
			text.Inflate( -3, -2 );

			TextRenderer.DrawText( drawParams.Graphics, this.appointment.Subject, this.Control.Font, text, drawParams.AppearanceData.ForeColor,
				TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis );

			using ( Pen pen = new Pen( Color.Black, selected ? 2 : 1 ) )
				drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );

			using ( SolidBrush brush = new SolidBrush( Color.SteelBlue ) )
				drawParams.Graphics.FillRectangle( brush, rect.X, rect.Y, 5, rect.Height );
		}

		/// <summary>Pressing the left button selects the appointment (with ctrl, adds it) and grabs it for dragging.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			UltraDayView view = this.DayView;
			view.Focus( );

			// Pressing on the top or bottom edge resizes the appointment instead of grabbing it.
			bool bottomEdge = e.Y >= this.Rect.Bottom - ResizeEdgeHeight;
			if ( bottomEdge || e.Y < this.Rect.Top + ResizeEdgeHeight )
			{
				this.grabbedSlot = DateTime.MinValue;
				if ( view.BeginAppointmentResize( this.appointment, bottomEdge ) )
					captureMouseForElement = this;
				return true;
			}

			TimeSlotUIElement slot = view.TimeSlotFromPoint( e.Location );
			this.grabbedSlot = null != slot ? slot.StartDateTime : DateTime.MinValue;
			view.SelectAppointment( this.appointment, ( Control.ModifierKeys & Keys.Control ) == Keys.Control );
			captureMouseForElement = this;
			return true;
		}

		// The height of the band at the top and bottom edges that resizes the appointment.
		private const int ResizeEdgeHeight = 3;

		/// <summary>During a resize, the dragged edge follows the mouse from slot to slot.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( ( e.Button & MouseButtons.Left ) != 0 && this.DayView.IsResizingAppointment )
				this.DayView.ResizeAppointmentToPoint( e.Location );
		}

		/// <summary>The resize cursor over the top and bottom edges.</summary>
		public override Cursor Cursor
		{
			get
			{
				Point pt = this.Control.PointToClient( Control.MousePosition );
				if ( this.Rect.Contains( pt ) && ( pt.Y >= this.Rect.Bottom - ResizeEdgeHeight || pt.Y < this.Rect.Top + ResizeEdgeHeight ) )
					return Cursors.SizeNS;

				return base.Cursor;
			}
		}

		/// <summary>Releasing the button over another slot moves the appointment there.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( this.DayView.IsResizingAppointment )
			{
				this.DayView.EndAppointmentResize( );
				return true;
			}

			if ( this.grabbedSlot == DateTime.MinValue )
				return false;

			UltraDayView view = this.DayView;
			TimeSlotUIElement slot = view.TimeSlotFromPoint( e.Location );
			DateTime grabbed = this.grabbedSlot;
			this.grabbedSlot = DateTime.MinValue;

			if ( null != slot )
				view.DropAppointment( this.appointment, grabbed, slot.StartDateTime );

			return true;
		}
	}

	/// <summary>
	/// An all-day or multi-day appointment in the all-day area, over the days it takes; pressing it
	/// selects it.
	/// </summary>
	public class AllDayEventUIElement : UIElement
	{
		/// <summary>The font of all-day events when no appearance gives one.</summary>
		internal const string FONT_NAME = "Tahoma";
		internal const double FONT_SIZE = 8;

		private Appointment appointment;

		/// <summary>Creates the element of the appointment.</summary>
		public AllDayEventUIElement( UIElement parent, Appointment appointment ) : base( parent )
		{
			this.appointment = appointment;
		}

		/// <summary>The appointment shown.</summary>
		public Appointment Appointment
		{
			get { return this.appointment; }
		}

		/// <summary>True: the event stands for an appointment.</summary>
		public bool IsAppointment
		{
			get { return true; }
		}

		/// <summary>The appointment is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( Appointment ) )
				return this.appointment;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The event's colours, as the view resolves them from the appointment, the calendar look and the view style.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			( (UltraDayView)this.Control ).ResolveAllDayEventAppearance( this.appointment, ref appearance, ref requestedProps );
		}

		/// <summary>Draws the subject in a box.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			UltraDayView view = (UltraDayView)this.Control;
			TextRenderer.DrawText( drawParams.Graphics, this.appointment.Subject, view.Font, rect, Color.Black,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis );

			using ( Pen pen = new Pen( Color.Black, view.IsAppointmentSelected( this.appointment ) ? 2 : 1 ) )
				drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
		}

		/// <summary>Pressing the left button selects the appointment.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			UltraDayView view = (UltraDayView)this.Control;
			view.Focus( );

			// Pressing on the left or right edge resizes the event by days.
			bool rightEdge = e.X >= this.Rect.Right - ResizeEdgeWidth;
			if ( rightEdge || e.X < this.Rect.Left + ResizeEdgeWidth )
			{
				if ( view.BeginAllDayEventResize( this.appointment, rightEdge ) )
					captureMouseForElement = this;
				return true;
			}

			view.SelectAppointment( this.appointment, ( Control.ModifierKeys & Keys.Control ) == Keys.Control );
			return true;
		}

		// The width of the band at the left and right edges that resizes the event.
		private const int ResizeEdgeWidth = 3;

		/// <summary>During a resize, the dragged edge follows the mouse from day to day.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( ( e.Button & MouseButtons.Left ) != 0 )
				( (UltraDayView)this.Control ).ResizeAllDayEventToPoint( e.Location );
		}

		/// <summary>Ends a resize.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			( (UltraDayView)this.Control ).EndAllDayEventResize( );
			return true;
		}
	}
}
