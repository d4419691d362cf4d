namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// The main element of a multi-month view: its month area fills it.
	/// </summary>
	public class MonthViewMultiUIElement : ControlUIElementBase
	{
		/// <summary>Creates the main element of the view.</summary>
		public MonthViewMultiUIElement( UltraMonthViewMultiBase view ) : base( view, view )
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

		/// <summary>Lays out the month area over the whole element.</summary>
		protected override void PositionChildElements( )
		{
			MonthAreaUIElement area = (MonthAreaUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( MonthAreaUIElement ), true );
			this.ChildElements.Clear( );

			if ( null == area )
				area = new MonthAreaUIElement( this );

			// The view dirties this element when its months change: the area lays them out again.
			area.Rect = this.RectInsideBorders;
			area.DirtyChildElements( false );
			this.ChildElements.Add( area );
		}
	}

	/// <summary>
	/// One month of a multi-month view: its header (with the scroll buttons on the first month and on
	/// the last month of the first row) over its day area.
	/// </summary>
	public class MonthUIElement : UIElement
	{
		private VisibleMonth visibleMonth;
		private bool hasScrollButton;

		/// <summary>Creates the element of the given month.</summary>
		public MonthUIElement( UIElement parent, VisibleMonth visibleMonth ) : base( parent )
		{
			this.visibleMonth = visibleMonth;
		}

		private UltraMonthViewMultiBase MonthViewMulti
		{
			get { return (UltraMonthViewMultiBase)this.ControlElement.UltraControl; }
		}

		/// <summary>The month shown.</summary>
		public VisibleMonth VisibleMonth
		{
			get { return this.visibleMonth; }
		}

		/// <summary>True when the element carries scroll buttons.</summary>
		internal bool HasScrollButton
		{
			get { return this.hasScrollButton; }
		}

		/// <summary>True when the month takes another place or header than the element was laid out for.</summary>
		internal bool HasStateChanged( VisibleMonth month )
		{
			VisibleMonth old = this.visibleMonth;
			return old.Index != month.Index || old.Row != month.Row || old.Col != month.Col
				|| old.HasDayOfWeekHeader != month.HasDayOfWeekHeader;
		}

		/// <summary>Makes the element show the given month.</summary>
		internal void Reset( VisibleMonth month )
		{
			this.visibleMonth = month;
			DirtyDescendants( this );
		}

		// The day area and week area are reused as they are; each must lay out the new month's days.
		private static void DirtyDescendants( UIElement element )
		{
			element.DirtyChildElements( false );

			foreach ( UIElement child in element.ChildElements )
				DirtyDescendants( child );

			element.Invalidate( );
		}

		/// <summary>The month and the visible month are the element's contexts.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( VisibleMonth ) )
				return this.visibleMonth;

			if ( type == typeof( Month ) )
				return this.visibleMonth.Month;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>Lays out the header, the scroll buttons and the day area.</summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection old = this.ChildElements;
			UltraMonthViewMultiBase view = this.MonthViewMulti;
			UltraMonthViewMultiBase.MetricInfo info = view.MonthSizeInfo;
			Rectangle bounds = this.RectInsideBorders;
			UIElementsCollection children = new UIElementsCollection( );

			int headerHeight = info.MonthHeaderHeight;
			this.hasScrollButton = false;

			if ( view.MonthHeadersVisible )
			{
				Rectangle headerRect = new Rectangle( bounds.X, bounds.Y, bounds.Width, headerHeight );
				bool first = this.visibleMonth.Index == 0;
				bool last = this.visibleMonth.Row == 0 && this.visibleMonth.Col == view.MonthDimensionsResolved.Width - 1;
				bool buttons = view.ScrollButtonsVisibleResolved && ( first || last );
				int size = headerHeight;

				// The year buttons take the outer ends of the header row; the month buttons sit in the
				// ends the header area keeps free for them.
				Rectangle areaRect = headerRect;
				if ( buttons && first )
				{
					areaRect.X += size;
					areaRect.Width -= size;
				}
				if ( buttons && last )
					areaRect.Width -= size;

				MonthHeaderAreaUIElement header = (MonthHeaderAreaUIElement)UIElement.ExtractExistingElement( old, typeof( MonthHeaderAreaUIElement ), true );
				if ( null == header )
					header = new MonthHeaderAreaUIElement( this );
				header.Rect = areaRect;
				header.DirtyChildElements( false );
				children.Add( header );

				if ( buttons )
				{
					this.hasScrollButton = true;

					if ( first )
					{
						children.Add( this.GetYearButton( old, ScrollButton.Left, new Rectangle( headerRect.X, headerRect.Y, size, size ) ) );
						children.Add( this.GetMonthButton( old, ScrollButton.Left, new Rectangle( areaRect.X, areaRect.Y, size, size ) ) );
					}

					if ( last )
					{
						children.Add( this.GetMonthButton( old, ScrollButton.Right, new Rectangle( areaRect.Right - size, areaRect.Y, size, size ) ) );
						children.Add( this.GetYearButton( old, ScrollButton.Right, new Rectangle( headerRect.Right - size, headerRect.Y, size, size ) ) );
					}
				}
			}

			MonthDayAreaUIElement days = (MonthDayAreaUIElement)UIElement.ExtractExistingElement( old, typeof( MonthDayAreaUIElement ), true );
			if ( null == days )
				days = new MonthDayAreaUIElement( this );
			days.Rect = new Rectangle( bounds.X, bounds.Y + headerHeight, bounds.Width, bounds.Height - headerHeight );
			days.DirtyChildElements( false );
			children.Add( days );

			old.Clear( );
			old.AddRange( children );
		}

		private UIElement GetMonthButton( UIElementsCollection old, ScrollButton direction, Rectangle rect )
		{
			MonthScrollButtonUIElement button = null;
			foreach ( object item in old )
			{
				MonthScrollButtonUIElement candidate = item as MonthScrollButtonUIElement;
				if ( null != candidate && candidate.ScrollButtonType == direction )
					button = candidate;
			}

			if ( null == button )
				button = new MonthScrollButtonUIElement( this, direction );

			button.Enabled = this.MonthViewMulti.CanScroll( MonthViewMultiScrollButtonType.Month, direction );
			button.Rect = rect;
			return button;
		}

		private UIElement GetYearButton( UIElementsCollection old, ScrollButton direction, Rectangle rect )
		{
			YearScrollButtonUIElement button = null;
			foreach ( object item in old )
			{
				YearScrollButtonUIElement candidate = item as YearScrollButtonUIElement;
				if ( null != candidate && candidate.ScrollButtonType == direction )
					button = candidate;
			}

			if ( null == button )
				button = new YearScrollButtonUIElement( this, direction );

			button.Enabled = this.MonthViewMulti.CanScroll( MonthViewMultiScrollButtonType.Year, direction );
			button.Rect = rect;
			return button;
		}
	}

	/// <summary>
	/// The row of day-of-week names (Mo Tu ...) over a month's days, from the culture's first day of week.
	/// </summary>
	public class DayOfWeekHeaderAreaUIElement : UIElement
	{
		/// <summary>Creates the header row.</summary>
		public DayOfWeekHeaderAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Draws the names, one per day column, under a line.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraMonthViewMultiBase view = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
			UltraMonthViewMultiBase.MetricInfo info = view.MonthSizeInfo;
			Rectangle rect = this.RectInsideBorders;
			DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
			int x = rect.X + ( info.ShowWeekNumberArea ? info.DayCellSize.Width : 0 );

			for ( int i = 0; i < 7; i++ )
			{
				DayOfWeek day = (DayOfWeek)( ( (int)format.FirstDayOfWeek + i ) % 7 );
				Rectangle cell = new Rectangle( x + i * info.DayCellSize.Width, rect.Y, info.DayCellSize.Width, rect.Height );
				TextRenderer.DrawText( drawParams.Graphics, format.GetShortestDayName( day ), view.Font, cell, view.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine );
			}

			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
				drawParams.Graphics.DrawLine( pen, x, rect.Bottom - 1, x + 7 * info.DayCellSize.Width, rect.Bottom - 1 );
		}
	}

	/// <summary>
	/// The six weeks of a month: a day element for each day of the month, place holders for the days
	/// of the months before and after, and the week numbers when they are shown.
	/// </summary>
	public class WeekAreaUIElement : UIElement
	{
		/// <summary>Creates the week area.</summary>
		public WeekAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The first day of the first week shown (the week holding the month's first day).</summary>
		internal static DateTime GetFirstVisibleDay( Month month )
		{
			DateTime first = month.FirstDay;
			int offset = ( (int)first.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7 ) % 7;
			return first.AddDays( -offset );
		}

		/// <summary>Lays out the days, week by week.</summary>
		protected override void PositionChildElements( )
		{
			UltraMonthViewMultiBase view = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
			UltraMonthViewMultiBase.MetricInfo info = view.MonthSizeInfo;
			VisibleMonth visibleMonth = (VisibleMonth)this.GetContext( typeof( VisibleMonth ), true );
			Rectangle rect = this.RectInsideBorders;
			Size cell = info.DayCellSize;
			DateTime day = GetFirstVisibleDay( visibleMonth.Month );
			int x0 = rect.X + ( info.ShowWeekNumberArea ? cell.Width : 0 );

			this.ChildElements.Clear( );

			for ( int week = 0; week < 6; week++ )
			{
				int y = rect.Y + week * cell.Height;

				if ( info.ShowWeekNumberArea )
				{
					int number = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear( day, CalendarWeekRule.FirstDay, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek );
					TextUIElement text = new TextUIElement( this, number.ToString( CultureInfo.CurrentCulture ) );
					text.Rect = new Rectangle( rect.X, y, cell.Width, cell.Height );
					this.ChildElements.Add( text );
				}

				for ( int i = 0; i < 7; i++, day = day.AddDays( 1 ) )
				{
					Rectangle dayRect = new Rectangle( x0 + i * cell.Width, y, cell.Width, cell.Height );
					UIElement element;

					if ( day.Month == visibleMonth.Month.MonthNumber )
						element = new DayUIElement( this, day );
					else
						element = new DayPlaceHolderUIElement( this, i, week );

					element.Rect = dayRect;
					this.ChildElements.Add( element );
				}
			}
		}
	}

	/// <summary>
	/// A day of a month: its number, drawn selected when the calendar info has it selected and
	/// circled when it is today; clicking it selects it.
	/// </summary>
	public class DayUIElement : UIElement
	{
		private DateTime date;

		/// <summary>Creates the element of the given day.</summary>
		public DayUIElement( UIElement parent, DateTime date ) : base( parent )
		{
			this.date = date.Date;
		}

		/// <summary>The day shown.</summary>
		public DateTime Date
		{
			get { return this.date; }
		}

		private UltraMonthViewMultiBase MonthViewMulti
		{
			get { return (UltraMonthViewMultiBase)this.ControlElement.UltraControl; }
		}

		/// <summary>The day's colours: selected, today or plain.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MonthViewMulti.ResolveDayAppearance( this.date, true, ref appearance, ref requestedProps );
		}

		/// <summary>Draws the day's number; bold when it has appointments, boxed when it is today.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraMonthViewMultiBase view = this.MonthViewMulti;
			Rectangle rect = this.RectInsideBorders;
			bool hasActivity = view.CalendarInfo.GetAppointmentsInRange( this.date, this.date.AddDays( 1 ) ).Count > 0;

			using ( Font font = hasActivity ? new Font( view.Font, FontStyle.Bold ) : (Font)view.Font.Clone( ) )
			{
				TextRenderer.DrawText( drawParams.Graphics, this.date.Day.ToString( CultureInfo.CurrentCulture ), font, rect,
					drawParams.AppearanceData.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine );
			}

			if ( this.date == DateTime.Today )
			{
				using ( Pen pen = new Pen( Color.DarkRed ) )
					drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
			}
		}

		/// <summary>A left click selects the day.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left )
			{
				this.MonthViewMulti.OnDayClicked( this.date );
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>The day is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( DateTime ) )
				return this.date;

			return base.GetContext( type, checkParentElementContexts );
		}
	}
}
