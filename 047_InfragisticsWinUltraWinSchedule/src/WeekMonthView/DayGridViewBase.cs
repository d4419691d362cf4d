namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule.WeekMonthView;

	/// <summary>
	/// The base of the week view and the single-month view: boxes of days, each listing the
	/// appointments that take part of the day (the time and subject of each); clicking a day
	/// selects it in the calendar info.
	/// </summary>
	public abstract class DayGridViewBase : UltraScheduleControlBase
	{
		private DayGridUIElement controlElement;

		/// <summary>Creates the view.</summary>
		protected DayGridViewBase( )
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true );
			this.BackColor = SystemColors.Window;
		}

		/// <summary>The view's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new DayGridUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The days shown, with the rectangle each takes in the given bounds.</summary>
		internal abstract IList<KeyValuePair<DateTime, Rectangle>> GetDayLayout( Rectangle bounds );

		/// <summary>True when the day belongs to what the view shows (not a trailing day of another month).</summary>
		internal virtual bool IsDayInView( DateTime day )
		{
			return true;
		}

		/// <summary>The text of a day's header.</summary>
		internal virtual string GetDayCaption( DateTime day )
		{
			return day.ToString( "ddd d MMM", CultureInfo.CurrentCulture );
		}

		/// <summary>Clicking a day selects it (with ctrl, adds it to or removes it from the selection).</summary>
		internal void OnDayClicked( DateTime day )
		{
			this.CalendarInfo.SelectDay( day, ( Control.ModifierKeys & Keys.Control ) == Keys.Control );
		}
	}

	/// <summary>
	/// The week view: the seven days of the week holding <see cref="FirstVisibleDay"/>, in two
	/// columns (the first four days left, the last three right).
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraWeekView" )]
	public partial class UltraWeekView : DayGridViewBase, IUltraLicensedComponent
	{
		private UltraLicense license;
		private DateTime firstVisibleDay = DateTime.Today;

		/// <summary>Creates the week view.</summary>
		public UltraWeekView( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraWeekView ), this ) as UltraLicense;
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

		/// <summary>A day of the week shown.</summary>
		public DateTime FirstVisibleDay
		{
			get { return this.firstVisibleDay; }
			set { this.firstVisibleDay = value.Date; this.DirtyControlElement( ); }
		}

		/// <summary>The first day of the week shown, from the culture's first day of week.</summary>
		public DateTime WeekStart
		{
			get
			{
				int offset = ( (int)this.firstVisibleDay.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7 ) % 7;
				return this.firstVisibleDay.AddDays( -offset );
			}
		}

		internal override IList<KeyValuePair<DateTime, Rectangle>> GetDayLayout( Rectangle bounds )
		{
			List<KeyValuePair<DateTime, Rectangle>> list = new List<KeyValuePair<DateTime, Rectangle>>( );
			DateTime start = this.WeekStart;
			int halfWidth = bounds.Width / 2;

			for ( int i = 0; i < 7; i++ )
			{
				bool left = i < 4;
				int rows = left ? 4 : 3;
				int row = left ? i : i - 4;
				int top = bounds.Y + bounds.Height * row / rows;
				int bottom = bounds.Y + bounds.Height * ( row + 1 ) / rows;
				Rectangle rect = new Rectangle( left ? bounds.X : bounds.X + halfWidth, top, halfWidth, bottom - top );
				list.Add( new KeyValuePair<DateTime, Rectangle>( start.AddDays( i ), rect ) );
			}

			return list;
		}
	}

	/// <summary>
	/// The single-month view: six weeks of seven days from the week holding the first day of the
	/// month of <see cref="VisibleMonth"/>; the days of the months around it are shaded.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraMonthViewSingle" )]
	public partial class UltraMonthViewSingle : DayGridViewBase, IUltraLicensedComponent
	{
		private UltraLicense license;
		private DateTime visibleMonth = new DateTime( DateTime.Today.Year, DateTime.Today.Month, 1 );

		/// <summary>Creates the month view.</summary>
		public UltraMonthViewSingle( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraMonthViewSingle ), this ) as UltraLicense;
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

		/// <summary>The first day of the month shown.</summary>
		public DateTime VisibleMonth
		{
			get { return this.visibleMonth; }
			set { this.visibleMonth = new DateTime( value.Year, value.Month, 1 ); this.DirtyControlElement( ); }
		}

		internal override IList<KeyValuePair<DateTime, Rectangle>> GetDayLayout( Rectangle bounds )
		{
			List<KeyValuePair<DateTime, Rectangle>> list = new List<KeyValuePair<DateTime, Rectangle>>( );
			int offset = ( (int)this.visibleMonth.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7 ) % 7;
			DateTime start = this.visibleMonth.AddDays( -offset );

			for ( int i = 0; i < 42; i++ )
			{
				int row = i / 7;
				int col = i % 7;
				int left = bounds.X + bounds.Width * col / 7;
				int right = bounds.X + bounds.Width * ( col + 1 ) / 7;
				int top = bounds.Y + bounds.Height * row / 6;
				int bottom = bounds.Y + bounds.Height * ( row + 1 ) / 6;
				list.Add( new KeyValuePair<DateTime, Rectangle>( start.AddDays( i ), new Rectangle( left, top, right - left, bottom - top ) ) );
			}

			return list;
		}

		internal override bool IsDayInView( DateTime day )
		{
			return day.Year == this.visibleMonth.Year && day.Month == this.visibleMonth.Month;
		}

		internal override string GetDayCaption( DateTime day )
		{
			return day.Day == 1 ? day.ToString( "d MMM", CultureInfo.CurrentCulture ) : day.Day.ToString( CultureInfo.CurrentCulture );
		}
	}
}
