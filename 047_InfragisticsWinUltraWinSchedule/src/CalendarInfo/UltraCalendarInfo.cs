namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;

	using Infragistics.Shared;

	/// <summary>
	/// The schedule's data: its appointments, owners, projects and tasks, and the selected days.
	/// The schedule views are given one calendar info and show what it holds.
	/// </summary>
	public partial class UltraCalendarInfo : Component, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraLicense license;
		private AppointmentsCollection appointments;
		private OwnersCollection owners;
		private ProjectsCollection projects;
		private TasksCollection tasks;
		private DateTime activeDay = DateTime.Today;
		private List<DateTime> selectedDays = new List<DateTime>( );
		private MonthsOfYearCollection monthsOfYear = new MonthsOfYearCollection( );
		private Dictionary<int, Year> years = new Dictionary<int, Year>( );
		private Dictionary<int, Month> months = new Dictionary<int, Month>( );

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Creates an empty calendar info.
		/// </summary>
		public UltraCalendarInfo( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraCalendarInfo ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// Raised while serializing; the licence stays null then.
			}

			this.appointments = new AppointmentsCollection( this );
			this.owners = new OwnersCollection( this );
			this.projects = new ProjectsCollection( this );
			this.tasks = new TasksCollection( this, null );
		}

		/// <summary>
		/// Creates an empty calendar info in the given container.
		/// </summary>
		public UltraCalendarInfo( IContainer container ) : this( )
		{
			container.Add( this );
		}

		#endregion //Constructors

		#region Properties

		/// <summary>The licence the component got when it was made, or null.</summary>
		[Browsable( false )]
		public UltraLicense License
		{
			get { return this.license; }
		}

		/// <summary>The appointments.</summary>
		public AppointmentsCollection Appointments
		{
			get { return this.appointments; }
		}

		/// <summary>The owners of appointments.</summary>
		public OwnersCollection Owners
		{
			get { return this.owners; }
		}

		/// <summary>The projects; the first is the unassigned project every calendar info has.</summary>
		public ProjectsCollection Projects
		{
			get { return this.projects; }
		}

		/// <summary>The root tasks of every project.</summary>
		public TasksCollection Tasks
		{
			get { return this.tasks; }
		}

		/// <summary>The day that has the focus in the views.</summary>
		public DateTime ActiveDay
		{
			get { return this.activeDay; }
			set
			{
				if ( this.activeDay == value.Date )
					return;

				this.activeDay = value.Date;
				this.OnChanged( );
			}
		}

		/// <summary>The selected days, in the order they were selected.</summary>
		public IList<DateTime> SelectedDays
		{
			get { return this.selectedDays.AsReadOnly( ); }
		}

		/// <summary>The twelve months of the year, by number.</summary>
		public MonthsOfYearCollection MonthsOfYear
		{
			get { return this.monthsOfYear; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Selects the given day alone, or adds it to (or, when already selected, removes it from)
		/// the selection when extend is true; the day becomes the active day.
		/// </summary>
		public void SelectDay( DateTime day, bool extend )
		{
			day = day.Date;

			if ( ! extend )
				this.selectedDays.Clear( );

			if ( extend && this.selectedDays.Contains( day ) )
				this.selectedDays.Remove( day );
			else
				this.selectedDays.Add( day );

			this.activeDay = day;
			this.OnChanged( );
		}

		/// <summary>True when the given day is selected.</summary>
		public bool IsDaySelected( DateTime day )
		{
			return this.selectedDays.Contains( day.Date );
		}

		/// <summary>The month holding the given date; the same object each time.</summary>
		public Month GetMonth( DateTime date )
		{
			int key = date.Year * 12 + date.Month - 1;
			Month month;

			if ( ! this.months.TryGetValue( key, out month ) )
			{
				Year year;
				if ( ! this.years.TryGetValue( date.Year, out year ) )
					this.years[ date.Year ] = year = new Year( date.Year );

				this.months[ key ] = month = new Month( year, date.Month );
			}

			return month;
		}

		/// <summary>
		/// Returns the appointments that overlap the range from start (inclusive) to end (exclusive),
		/// sorted by start time.
		/// </summary>
		public List<Appointment> GetAppointmentsInRange( DateTime start, DateTime end )
		{
			List<Appointment> list = new List<Appointment>( );

			foreach ( Appointment appt in this.appointments )
			{
				if ( appt.Overlaps( start, end ) )
					list.Add( appt );
			}

			list.Sort( delegate( Appointment a, Appointment b ) { return a.StartDateTime.CompareTo( b.StartDateTime ); } );
			return list;
		}

		/// <summary>Raised when the data or the selection changes, so the views redraw.</summary>
		public event EventHandler Changed;

		internal void OnChanged( )
		{
			if ( null != this.Changed )
				this.Changed( this, EventArgs.Empty );
		}

		#endregion //Methods
	}
}
