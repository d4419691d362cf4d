namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

	using KeyActionMappings = Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings;
	using KeyActionMapping = Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMapping;

	/// <summary>
	/// A view of several months in rows and columns. The first month and the last month of the first
	/// row carry scroll buttons that scroll by months and by years; clicking a day selects it in the
	/// calendar info.
	/// </summary>
	public abstract class UltraMonthViewMultiBase : UltraScheduleControlBase
	{
		#region Member Variables

		private MonthViewMultiUIElement controlElement;
		private DateTime firstMonth = new DateTime( DateTime.Today.Year, DateTime.Today.Month, 1 );
		private Size monthDimensions = new Size( 2, 1 );
		private bool weekNumbersVisible;
		private bool monthHeadersVisible = true;
		private bool scrollButtonsVisible = true;
		private bool allowMonthPopup = true;
		private int monthScrollChange;
		private int yearScrollChange = 1;
		private DayOfWeekDisplayStyle dayOfWeekDisplayStyle = DayOfWeekDisplayStyle.EachMonth;
		private DateTime minDate = new DateTime( 1753, 1, 1 );
		private DateTime maxDate = new DateTime( 9998, 12, 31 );
		private VisibleMonths visibleMonths;
		private MetricInfo metricInfo;
		private UltraMonthPopupControl monthPopup;
		private KeyActionMappings keyActionMappings;

		#endregion //Member Variables

		/// <summary>Creates the view.</summary>
		protected UltraMonthViewMultiBase( )
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true );
			this.BackColor = SystemColors.Window;
		}

		#region ControlUIElement

		/// <summary>The view's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new MonthViewMultiUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The view's app-styling role.</summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new UltraMonthViewMultiBaseRole( this );
		}

		/// <summary>The month view whose element is given, or null.</summary>
		internal static UltraMonthViewMultiBase GetMonthViewMultiBase( Control control )
		{
			return control as UltraMonthViewMultiBase;
		}

		#endregion //ControlUIElement

		#region Properties

		/// <summary>The first day of the first month shown.</summary>
		public DateTime FirstMonth
		{
			get { return this.firstMonth; }
			set
			{
				DateTime month = new DateTime( value.Year, value.Month, 1 );
				if ( month == this.firstMonth )
					return;

				this.firstMonth = month;
				this.visibleMonths = null;
				this.DirtyControlElement( );
			}
		}

		/// <summary>The number of months across (width) and down (height).</summary>
		public Size MonthDimensions
		{
			get { return this.monthDimensions; }
			set
			{
				this.monthDimensions = value;
				this.visibleMonths = null;
				this.metricInfo = null;
				this.DirtyControlElement( );
			}
		}

		/// <summary>The months across and down, at least one each way.</summary>
		public Size MonthDimensionsResolved
		{
			get { return new Size( Math.Max( 1, this.monthDimensions.Width ), Math.Max( 1, this.monthDimensions.Height ) ); }
		}

		/// <summary>True when each week shows its number at its left.</summary>
		public bool WeekNumbersVisible
		{
			get { return this.weekNumbersVisible; }
			set { this.weekNumbersVisible = value; this.metricInfo = null; this.DirtyControlElement( ); }
		}

		/// <summary>True when the months show their name headers.</summary>
		public bool MonthHeadersVisible
		{
			get { return this.monthHeadersVisible; }
			set { this.monthHeadersVisible = value; this.metricInfo = null; this.DirtyControlElement( ); }
		}

		/// <summary>True when the scroll buttons show.</summary>
		public bool ScrollButtonsVisible
		{
			get { return this.scrollButtonsVisible; }
			set { this.scrollButtonsVisible = value; this.DirtyControlElement( ); }
		}

		/// <summary>True when the scroll buttons show (they need the month headers).</summary>
		public bool ScrollButtonsVisibleResolved
		{
			get { return this.scrollButtonsVisible && this.monthHeadersVisible; }
		}

		/// <summary>True when the month scroll buttons show.</summary>
		public bool MonthScrollButtonsVisibleResolved
		{
			get { return this.ScrollButtonsVisibleResolved; }
		}

		/// <summary>True when the year scroll buttons show.</summary>
		public bool YearScrollButtonsVisibleResolved
		{
			get { return this.ScrollButtonsVisibleResolved; }
		}

		/// <summary>True when clicking a month's name shows the month popup.</summary>
		public bool AllowMonthPopup
		{
			get { return this.allowMonthPopup; }
			set { this.allowMonthPopup = value; }
		}

		/// <summary>The months a month scroll button scrolls by; 0 scrolls by the months shown.</summary>
		public int MonthScrollChange
		{
			get { return this.monthScrollChange; }
			set { this.monthScrollChange = value; }
		}

		/// <summary>The months a month scroll button scrolls by.</summary>
		public int MonthScrollChangeResolved
		{
			get
			{
				if ( this.monthScrollChange > 0 )
					return this.monthScrollChange;

				Size dims = this.MonthDimensionsResolved;
				return dims.Width * dims.Height;
			}
		}

		/// <summary>The years a year scroll button scrolls by.</summary>
		public int YearScrollChange
		{
			get { return this.yearScrollChange; }
			set { this.yearScrollChange = value; }
		}

		/// <summary>The years a year scroll button scrolls by, at least one.</summary>
		public int YearScrollChangeResolved
		{
			get { return Math.Max( 1, this.yearScrollChange ); }
		}

		/// <summary>Where the day-of-week headers show.</summary>
		public DayOfWeekDisplayStyle DayOfWeekDisplayStyle
		{
			get { return this.dayOfWeekDisplayStyle; }
			set { this.dayOfWeekDisplayStyle = value; this.visibleMonths = null; this.metricInfo = null; this.DirtyControlElement( ); }
		}

		/// <summary>The first day the view scrolls to.</summary>
		public override DateTime MinDate
		{
			get { return this.minDate; }
			set { this.minDate = value; this.DirtyControlElement( ); }
		}

		/// <summary>The last day the view scrolls to.</summary>
		public override DateTime MaxDate
		{
			get { return this.maxDate; }
			set { this.maxDate = value; this.DirtyControlElement( ); }
		}

		/// <summary>False: the font of the month headers is the control's.</summary>
		internal bool OverrideFontSettings
		{
			get { return false; }
		}

		/// <summary>False: the months draw their own borders rather than the calendar's.</summary>
		internal bool UseCalendarBorderStyle
		{
			get { return false; }
		}

		/// <summary>The border style of the calendar as a whole.</summary>
		internal UIElementBorderStyle BorderStyleCalendarResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>The border style of the month headers.</summary>
		internal UIElementBorderStyle BorderStyleMonthHeaderResolved
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>The border style of the days.</summary>
		internal UIElementBorderStyle BorderStyleDayResolved
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>The months shown, from the first month on.</summary>
		public VisibleMonths VisibleMonths
		{
			get
			{
				if ( null == this.visibleMonths )
				{
					VisibleMonths months = new VisibleMonths( );
					Size dims = this.MonthDimensionsResolved;

					for ( int i = 0; i < dims.Width * dims.Height; i++ )
					{
						int row = i / dims.Width;
						int col = i % dims.Width;
						bool header = this.dayOfWeekDisplayStyle == DayOfWeekDisplayStyle.EachMonth
							|| ( this.dayOfWeekDisplayStyle == DayOfWeekDisplayStyle.FirstRow && row == 0 );
						months.Add( new VisibleMonth( this.CalendarInfo.GetMonth( this.firstMonth.AddMonths( i ) ), i, row, col, header ) );
					}

					this.visibleMonths = months;
				}

				return this.visibleMonths;
			}
		}

		/// <summary>The sizes of the parts of a month, from the font.</summary>
		internal MetricInfo MonthSizeInfo
		{
			get
			{
				if ( null == this.metricInfo )
					this.metricInfo = new MetricInfo( this );

				return this.metricInfo;
			}
		}

		#endregion //Properties

		#region Scrolling

		/// <summary>Scrolls back (left) or forward (right) by the month scroll change.</summary>
		public void ScrollMonths( ScrollButton button )
		{
			this.ScrollBy( button == ScrollButton.Left ? -this.MonthScrollChangeResolved : this.MonthScrollChangeResolved );
		}

		/// <summary>Scrolls back (left) or forward (right) by the year scroll change.</summary>
		public void ScrollYears( ScrollButton button )
		{
			int months = 12 * this.YearScrollChangeResolved;
			this.ScrollBy( button == ScrollButton.Left ? -months : months );
		}

		private void ScrollBy( int months )
		{
			DateTime first = this.ClampFirstMonth( this.firstMonth.AddMonths( months ) );
			this.FirstMonth = first;
		}

		// The first month is kept so that the first month shown is not before MinDate's month and the
		// last month shown is not after MaxDate's.
		internal DateTime ClampFirstMonth( DateTime first )
		{
			Size dims = this.MonthDimensionsResolved;
			DateTime min = new DateTime( this.minDate.Year, this.minDate.Month, 1 );
			DateTime max = new DateTime( this.maxDate.Year, this.maxDate.Month, 1 ).AddMonths( 1 - dims.Width * dims.Height );

			if ( first > max )
				first = max;
			if ( first < min )
				first = min;

			return first;
		}

		/// <summary>True when a scroll button of the given kind and direction can scroll further.</summary>
		public bool CanScroll( MonthViewMultiScrollButtonType type, ScrollButton button )
		{
			int months = type == MonthViewMultiScrollButtonType.Year ? 12 * this.YearScrollChangeResolved : this.MonthScrollChangeResolved;
			DateTime target = this.firstMonth.AddMonths( button == ScrollButton.Left ? -1 : 1 );

			// Any move at all is a scroll; the clamp stops it short of the limits.
			return this.ClampFirstMonth( target ) != this.firstMonth && months > 0;
		}

		#endregion //Scrolling

		#region Appearances

		private void ResolveDefault( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color backColor, Color foreColor )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! backColor.IsEmpty )
			{
				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && ! foreColor.IsEmpty )
			{
				appearance.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>Resolves the appearance of a month's day area.</summary>
		internal void ResolveMonthAppearance( VisibleMonth month, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveDefault( ref appearance, ref requestedProps, this.BackColor, this.ForeColor );
		}

		/// <summary>Resolves the appearance of a month's header.</summary>
		internal void ResolveMonthHeaderAppearance( VisibleMonth month, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			this.CalendarLook.MonthHeaderAppearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			this.ResolveDefault( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );
		}

		/// <summary>Sets the font of the month headers (only when font settings are overridden).</summary>
		internal void ResolveMonthHeaderFontInfo( ref AppearanceData appearance )
		{
		}

		/// <summary>Resolves the appearance of a scroll button.</summary>
		internal void ResolveScrollButtonAppearanceHelper( MonthViewMultiScrollButtonType type, ScrollButton button, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveDefault( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}
		}

		/// <summary>Resolves the appearance of a day: selected, today or plain.</summary>
		internal void ResolveDayAppearance( DateTime day, bool inMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraCalendarLook look = this.CalendarLook;

			if ( this.CalendarInfo.IsDaySelected( day ) )
			{
				look.SelectedDayAppearance.MergeData( ref appearance, ref requestedProps );
				this.ResolveDefault( ref appearance, ref requestedProps, SystemColors.Highlight, SystemColors.HighlightText );
			}

			if ( day == DateTime.Today )
				look.TodayAppearance.MergeData( ref appearance, ref requestedProps );

			if ( ! inMonth )
				look.TrailingDaysAppearance.MergeData( ref appearance, ref requestedProps );

			look.DayAppearance.MergeData( ref appearance, ref requestedProps );
			this.ResolveDefault( ref appearance, ref requestedProps, this.BackColor, inMonth ? this.ForeColor : SystemColors.GrayText );
		}

		#endregion //Appearances

		#region Months

		/// <summary>The text of a month's header: its name and year.</summary>
		internal string GetMonthCaption( MonthOfYear month, int year )
		{
			return month.LongDescription + " " + year.ToString( );
		}

		/// <summary>Shows the month popup under a month's header; picking a month makes it the first shown.</summary>
		internal void ShowMonthPopup( VisibleMonth visibleMonth, UIElement headerElement )
		{
			UltraMonthPopupControl popup = new UltraMonthPopupControl( this, visibleMonth );
			Rectangle rect = headerElement.Rect;
			this.monthPopup = popup;
			popup.Disposed += delegate { if ( this.monthPopup == popup ) this.monthPopup = null; };
			popup.Show( this, new Point( rect.Left + ( rect.Width - popup.Width ) / 2, rect.Bottom ) );
		}

		/// <summary>Closes the month popup with the view.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.monthPopup )
				this.monthPopup.Close( );

			base.Dispose( disposing );
		}

		/// <summary>Makes the accessible object of an element of the view.</summary>
		internal AccessibleObject CreateAccessibilityInstance( UIElement element )
		{
			return new UIElementAccessibleObject( element, AccessibleRole.PushButton );
		}

		/// <summary>Clicking a day selects it (with Ctrl, adds it to or removes it from the selection).</summary>
		internal void OnDayClicked( DateTime day )
		{
			this.CalendarInfo.SelectDay( day, ( Control.ModifierKeys & Keys.Control ) == Keys.Control );
		}

		/// <summary>The months shown change with the calendar info, and the view redraws.</summary>
		protected override void OnCalendarInfoChanged( object sender, EventArgs e )
		{
			this.visibleMonths = null;
			base.OnCalendarInfoChanged( sender, e );
		}

		/// <summary>The sizes change with the font.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			this.metricInfo = null;
			base.OnFontChanged( e );
			this.DirtyControlElement( );
		}

		#endregion //Months

		#region Keyboard

		/// <summary>The keys mapped to the view's actions.</summary>
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new KeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		/// <summary>The view's state, as the key action mappings test it.</summary>
		public MonthViewMultiState CurrentState
		{
			get
			{
				MonthViewMultiState state = MonthViewMultiState.VisibleMonths | MonthViewMultiState.ActiveDay;

				if ( null != this.monthPopup )
					state |= MonthViewMultiState.MonthPopupDisplayed;

				return state;
			}
		}

		/// <summary>Performs the first action mapped to the key in the view's state.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			foreach ( KeyActionMapping mapping in this.KeyActionMappings.GetActionMappings( e.KeyCode, KeyActionMappingsBase.GetCurrentSpecialKeyState( ), (long)this.CurrentState ) )
			{
				if ( this.PerformAction( (MonthViewMultiAction)mapping.ActionCode ) )
				{
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>The arrow and paging keys are the view's.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Performs the action: moves the active day (selecting it alone, or keeping the selection for
		/// the KeepSelection actions) or scrolls; false when the state does not allow it or it is none
		/// the view performs.
		/// </summary>
		public bool PerformAction( MonthViewMultiAction action )
		{
			if ( ! this.KeyActionMappings.IsActionAllowed( action, (long)this.CurrentState ) )
				return false;

			DateTime active = this.CalendarInfo.ActiveDay;
			DayOfWeek firstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
			int weekOffset = ( (int)active.DayOfWeek - (int)firstDayOfWeek + 7 ) % 7;
			DateTime monthStart = new DateTime( active.Year, active.Month, 1 );

			switch ( action )
			{
				case MonthViewMultiAction.ScrollPrevious:
					this.ScrollMonths( ScrollButton.Left );
					return true;
				case MonthViewMultiAction.ScrollNext:
					this.ScrollMonths( ScrollButton.Right );
					return true;
				case MonthViewMultiAction.PreviousDay:
				case MonthViewMultiAction.PreviousDayKeepSelection:
					return this.MoveActiveDay( active.AddDays( -1 ), action );
				case MonthViewMultiAction.NextDay:
				case MonthViewMultiAction.NextDayKeepSelection:
					return this.MoveActiveDay( active.AddDays( 1 ), action );
				case MonthViewMultiAction.SameDayInPreviousWeek:
				case MonthViewMultiAction.SameDayInPreviousWeekKeepSelection:
					return this.MoveActiveDay( active.AddDays( -7 ), action );
				case MonthViewMultiAction.SameDayInNextWeek:
				case MonthViewMultiAction.SameDayInNextWeekKeepSelection:
					return this.MoveActiveDay( active.AddDays( 7 ), action );
				case MonthViewMultiAction.FirstVisibleDayOfWeek:
				case MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection:
					return this.MoveActiveDay( active.AddDays( -weekOffset ), action );
				case MonthViewMultiAction.LastVisibleDayOfWeek:
				case MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection:
					return this.MoveActiveDay( active.AddDays( 6 - weekOffset ), action );
				case MonthViewMultiAction.FirstDayOfMonth:
				case MonthViewMultiAction.FirstDayOfMonthKeepSelection:
					return this.MoveActiveDay( monthStart, action );
				case MonthViewMultiAction.LastDayOfMonth:
				case MonthViewMultiAction.LastDayOfMonthKeepSelection:
					return this.MoveActiveDay( monthStart.AddMonths( 1 ).AddDays( -1 ), action );
				case MonthViewMultiAction.SameDayInPreviousMonth:
				case MonthViewMultiAction.SameDayInPreviousMonthKeepSelection:
					return this.MoveActiveDay( active.AddMonths( -1 ), action );
				case MonthViewMultiAction.SameDayInNextMonth:
				case MonthViewMultiAction.SameDayInNextMonthKeepSelection:
					return this.MoveActiveDay( active.AddMonths( 1 ), action );
				case MonthViewMultiAction.CloseMonthPopup:
					if ( null == this.monthPopup )
						return false;
					this.monthPopup.Close( );
					return true;
			}

			return false;
		}

		// Makes the day active (selected alone unless the action keeps the selection) and scrolls the
		// months so that it shows; days outside MinDate and MaxDate are not taken.
		private bool MoveActiveDay( DateTime day, MonthViewMultiAction action )
		{
			if ( day < this.minDate.Date || day > this.maxDate.Date )
				return false;

			Size dims = this.MonthDimensionsResolved;
			DateTime last = this.firstMonth.AddMonths( dims.Width * dims.Height );

			if ( day < this.firstMonth )
				this.FirstMonth = this.ClampFirstMonth( new DateTime( day.Year, day.Month, 1 ) );
			else if ( day >= last )
				this.FirstMonth = this.ClampFirstMonth( new DateTime( day.Year, day.Month, 1 ).AddMonths( 1 - dims.Width * dims.Height ) );

			if ( action.ToString( ).EndsWith( "KeepSelection" ) )
				this.CalendarInfo.ActiveDay = day;
			else
				this.CalendarInfo.SelectDay( day, false );

			return true;
		}

		#endregion //Keyboard

		#region MetricInfo

		/// <summary>
		/// The sizes of a month's parts: a day cell from the font, a week row of seven cells (and the
		/// week number), a month of six weeks with its header rows.
		/// </summary>
		internal class MetricInfo
		{
			internal Size DayCellSize;
			internal Size WeekAreaSize;
			internal Size SingleMonthWithoutHeader;
			internal Size MonthHeaderPadding = new Size( 2, 1 );
			internal Size ScrollButtonSize;
			internal bool ShowWeekNumberArea;
			internal int DayAreaExtraPaddingOnRight = 4;
			internal bool IsPartialDayBorder;
			internal int MonthHeaderHeight;

			internal MetricInfo( UltraMonthViewMultiBase view )
			{
				Size text = TextRenderer.MeasureText( "00", view.Font );
				this.DayCellSize = new Size( text.Width + 6, text.Height + 4 );
				this.ShowWeekNumberArea = view.WeekNumbersVisible;

				int columns = this.ShowWeekNumberArea ? 8 : 7;
				this.WeekAreaSize = new Size( columns * this.DayCellSize.Width, this.DayCellSize.Height );
				this.MonthHeaderHeight = view.MonthHeadersVisible ? text.Height + 8 : 0;
				this.ScrollButtonSize = new Size( this.MonthHeaderHeight, this.MonthHeaderHeight );

				// The day-of-week row is not included: the month area adds WeekAreaSize for it.
				int height = this.MonthHeaderHeight + 6 * this.DayCellSize.Height;

				this.SingleMonthWithoutHeader = new Size( this.WeekAreaSize.Width + this.DayAreaExtraPaddingOnRight + 2 * this.MonthHeaderHeight, height );
			}
		}

		#endregion //MetricInfo
	}

	/// <summary>
	/// A view of several months; see <see cref="UltraMonthViewMultiBase"/>.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraMonthViewMulti" )]
	public class UltraMonthViewMulti : UltraMonthViewMultiBase, IUltraLicensedComponent
	{
		private UltraLicense license;

		/// <summary>Creates the view.</summary>
		public UltraMonthViewMulti( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraMonthViewMulti ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
		}

		/// <summary>The licence the view got when it was made, or null.</summary>
		[Browsable( false )]
		public UltraLicense License
		{
			get { return this.license; }
		}
	}
}
