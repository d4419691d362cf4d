/*
 * Sets month view options through chained calls: each method assigns one property of the wrapped
 * SchedulerMonthViewSettings and returns the same wrapper. SchedulerWrapper.MonthViewSettings
 * builds one around the model's settings object and hands it to the caller's callback.
 */
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	public class SchedulerMonthViewSettingsWrapper
	{
		/// <summary>
		/// Leaves Model null. Model must be assigned before any chained call, because each call
		/// dereferences it and would throw a NullReferenceException.
		/// </summary>
		public SchedulerMonthViewSettingsWrapper()
		{

		}
		public SchedulerMonthViewSettingsWrapper(SchedulerMonthViewSettings model)
		{
			Model = model;
		}

		private SchedulerMonthViewSettings model;
		public SchedulerMonthViewSettings Model
		{
			get { return model; }
			set { model = value; }
		}

		public SchedulerMonthViewSettingsWrapper AgendaVisibilityType( SchedulerAgendaVisibilityType? type )
		{
			this.Model.AgendaVisibilityType = type;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper AppointmentMode( SchedulerAppointmentMode? mode )
		{
			this.Model.AppointmentMode = mode;
			return this;
		}
		/// <summary>
		/// Unlike the other enum setters, this one takes a non-nullable value, which converts
		/// implicitly to the nullable property.
		/// </summary>
		public SchedulerMonthViewSettingsWrapper ViewSplitOrientation( SchedulerViewSplitOrientation orientation )
		{
			this.Model.ViewSplitOrientation = orientation;
			return this;
		}

		public SchedulerMonthViewSettingsWrapper AgendaVisible( bool? visible )
		{
			this.Model.AgendaVisible = visible;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper HorizontalSeparatorVisible( bool? visible )
		{
			this.Model.HorizontalSeparatorVisible = visible;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper NexMonthShown( bool? shown )
		{
			this.Model.NextMonthShown = shown;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper PreviousMonthShown( bool? shown )
		{
			this.Model.PreviousMonthShown = shown;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper VerticalSeparatorVisible( bool? visible )
		{
			this.Model.VerticalSeparatorVisible = visible;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper WeekdayVisible( bool? visible )
		{
			this.Model.WeekdayVisible = visible;
			return this;
		}
		public SchedulerMonthViewSettingsWrapper WeekNumberVisible( bool? visible )
		{
			this.Model.WeekNumberVisible = visible;
			return this;
		}
	}
}
