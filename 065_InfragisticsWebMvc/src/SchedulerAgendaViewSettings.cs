namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Server-side wrapper for settings that extend the Scheduler client viewSettings that pertain to the agenda view.
	/// </summary>
	public class SchedulerAgendaViewSettings : ModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SchedulerAgendaViewSettings"/> class.
		/// </summary>
		public SchedulerAgendaViewSettings()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SchedulerAgendaViewSettings"/> class.
		/// </summary>
		/// <param name="dateRangeInterval">The date range interval sets the number of days that will be shown in each individual agenda view. 
		/// If omitted the date range interval defaults to the <see cref="SchedulerWrapper.TimelineDateRangeInterval"/>.
		/// </param>
		public SchedulerAgendaViewSettings(int dateRangeInterval)
		{
			// Same as setting the property. The parameterless constructor leaves the option unset.
			this.DateRangeInterval = dateRangeInterval;
		}


		/// <summary>
		/// Sets the date range interval for the Scheduler's agenda view. If omitted the date range interval defaults to the <see cref="SchedulerWrapper.TimelineDateRangeInterval"/>.
		/// </summary>
		public int? DateRangeInterval
		{
			get
			{
				return this.GetInt("dateRangeInterval");
			}
			set
			{
				// Written under the "dateRangeInterval" option key.
				this.SetInt("dateRangeInterval", value);
			}
		}
	}
}
