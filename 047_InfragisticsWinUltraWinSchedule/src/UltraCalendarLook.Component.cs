namespace Infragistics.Win.UltraWinSchedule
{
	using System.ComponentModel;
	using System.Configuration;
	using System.IO;

	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule.Timeline;

	/// <summary>
	/// The look the schedule views share: the appearances of days, appointments, headers ... and
	/// the timeline's scroll bar look. Views given the same look draw alike.
	/// </summary>
	[TypeConverter( typeof( CalendarLookConverter ) )]
	public partial class UltraCalendarLook
	{
		#region Member Variables

		private UltraLicense license;
		private AppearancesCollection appearances;
		private Appearance[] appearanceSlots = new Appearance[ (int)CalendarLookAppearanceIndex.WeekHeaderHotTracking + 1 ];
		private UltraTimelineViewScrollBarLook scrollBarLook;
		private Outlook2007ColorSchemeCollection outlook2007ColorSchemes;
		private bool saveSettings;
		private string settingsKey = string.Empty;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Creates a calendar look.
		/// </summary>
		public UltraCalendarLook( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraCalendarLook ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// Raised while serializing; the licence stays null then.
			}

			this.appearances = new AppearancesCollection( this );
		}

		/// <summary>
		/// Creates a calendar look in the given container.
		/// </summary>
		public UltraCalendarLook( IContainer container ) : this( )
		{
			container.Add( this );
		}

		#endregion //Constructors

		#region License

		/// <summary>The licence the look got when it was made, or null.</summary>
		[Browsable( false )]
		public UltraLicense License
		{
			get { return this.license; }
		}

		#endregion //License

		#region Appearances

		/// <summary>The appearances the look's appearance properties may refer to.</summary>
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		private Appearance GetAppearance( CalendarLookAppearanceIndex index )
		{
			if ( null == this.appearanceSlots[ (int)index ] )
				this.appearanceSlots[ (int)index ] = new Appearance( );

			return this.appearanceSlots[ (int)index ];
		}

		private bool HasAppearance( CalendarLookAppearanceIndex index )
		{
			return null != this.appearanceSlots[ (int)index ];
		}

		/// <summary>The appearance of appointments.</summary>
		public Appearance AppointmentAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.Appointment ); } }

		/// <summary>True when the appointment appearance has been made.</summary>
		internal bool HasAppointmentAppearance { get { return this.HasAppearance( CalendarLookAppearanceIndex.Appointment ); } }

		/// <summary>The appearance of selected appointments.</summary>
		public Appearance SelectedAppointmentAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.SelectedAppointment ); } }

		/// <summary>True when the selected appointment appearance has been made.</summary>
		internal bool HasSelectedAppointmentAppearance { get { return this.HasAppearance( CalendarLookAppearanceIndex.SelectedAppointment ); } }

		/// <summary>True when the all-day event appearance has been made.</summary>
		internal bool HasAllDayEventAppearance { get { return this.HasAppearance( CalendarLookAppearanceIndex.AllDayEvent ); } }

		/// <summary>True when the holiday appearance has been made.</summary>
		internal bool HasHolidayAppearance { get { return this.HasAppearance( CalendarLookAppearanceIndex.Holiday ); } }

		/// <summary>The appearance of selected holidays.</summary>
		public Appearance SelectedHolidayAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.SelectedHoliday ); } }

		/// <summary>True when the selected holiday appearance has been made.</summary>
		internal bool HasSelectedHolidayAppearance { get { return this.HasAppearance( CalendarLookAppearanceIndex.SelectedHoliday ); } }

		/// <summary>The Office 2007 colour schemes the views and owners draw with.</summary>
		public Outlook2007ColorSchemeCollection Outlook2007ColorSchemes
		{
			get
			{
				if ( null == this.outlook2007ColorSchemes )
					this.outlook2007ColorSchemes = new Outlook2007ColorSchemeCollection( );

				return this.outlook2007ColorSchemes;
			}
		}

		/// <summary>The appearance of all-day events.</summary>
		public Appearance AllDayEventAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.AllDayEvent ); } }

		/// <summary>The appearance of days.</summary>
		public Appearance DayAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.Day ); } }

		/// <summary>The appearance of selected days.</summary>
		public Appearance SelectedDayAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.SelectedDay ); } }

		/// <summary>The appearance of today.</summary>
		public Appearance TodayAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.Today ); } }

		/// <summary>The appearance of holidays.</summary>
		public Appearance HolidayAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.Holiday ); } }

		/// <summary>The appearance of month headers.</summary>
		public Appearance MonthHeaderAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.MonthHeader ); } }

		/// <summary>The appearance of the day-of-week headers.</summary>
		public Appearance DayOfWeekHeaderAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader ); } }

		/// <summary>The appearance of the week number headers.</summary>
		public Appearance WeekHeaderAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.WeekHeader ); } }

		/// <summary>The appearance of trailing days (days of the months before and after).</summary>
		public Appearance TrailingDaysAppearance { get { return this.GetAppearance( CalendarLookAppearanceIndex.TrailingDay ); } }

		/// <summary>The look of the timeline's scroll bars.</summary>
		public UltraTimelineViewScrollBarLook ScrollBarLook
		{
			get
			{
				if ( null == this.scrollBarLook )
					this.scrollBarLook = new UltraTimelineViewScrollBarLook( this.appearances );

				return this.scrollBarLook;
			}
		}

		#endregion //Appearances

		#region IPersistComponentSettings

		/// <summary>True when the look's settings are saved with the application's settings.</summary>
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		/// <summary>The key the look's settings are saved under.</summary>
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = value; }
		}

		/// <summary>The look keeps no settings apart from its appearances, which its designer serializes.</summary>
		public void LoadComponentSettings( )
		{
		}

		/// <summary>The look keeps no settings apart from its appearances, which its designer serializes.</summary>
		public void SaveComponentSettings( )
		{
		}

		/// <summary>Drops every appearance the look has made, so the views draw with their defaults.</summary>
		public void ResetComponentSettings( )
		{
			for ( int i = 0; i < this.appearanceSlots.Length; i++ )
				this.appearanceSlots[ i ] = null;

			this.appearances.Clear( );
		}

		#endregion //IPersistComponentSettings
	}
}
