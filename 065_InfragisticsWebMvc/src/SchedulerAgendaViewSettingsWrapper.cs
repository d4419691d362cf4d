/*
 * Wraps a SchedulerAgendaViewSettings instance so the agenda view's date range interval can be set
 * with a chained call that writes straight through to the wrapped model.
 */
namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Wrapper class around <see cref="SchedulerAgendaViewSettings"/> class for providing better readability while configured inside the MVC views
	/// </summary>
#pragma warning disable 1591 // No xml comment for members
	public class SchedulerAgendaViewSettingsWrapper
	{

		private SchedulerAgendaViewSettings model;


		#region Constructors

		/// <summary>
		/// Leaves Model null, so it must be assigned before DateRangeInterval is called, or that
		/// call throws a NullReferenceException.
		/// </summary>
		public SchedulerAgendaViewSettingsWrapper()
		{
		}

		public SchedulerAgendaViewSettingsWrapper(SchedulerAgendaViewSettings model)
		{
			this.Model = model;
		}


		#endregion

		#region Properties

		public SchedulerAgendaViewSettings Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
		


		#endregion

		#region Methods

		/// <summary>
		/// A null argument is passed on unchanged to the model's nullable property.
		/// </summary>
		public SchedulerAgendaViewSettingsWrapper DateRangeInterval(int? dateRangeInterval)
		{
			this.Model.DateRangeInterval = dateRangeInterval;
			return this;
		}


		#endregion
	}
#pragma warning restore 1591 // No xml comment for members
}
