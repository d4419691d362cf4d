/*
 * Holds a scheduler's month view options as a nested settings object. The three enum options go
 * through GetStringEnum and SetStringEnum, and the seven flags through GetBool and SetBool, each
 * under a fixed key. SchedulerMonthViewSettingsWrapper sets these properties, and SchedulerModel
 * stores an instance under its monthViewSettings key.
 */
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	public class SchedulerMonthViewSettings : ModelBase
	{
		/// <summary>
		/// The enum types are nullable here, so a caller can pass null to the setter as well as an
		/// enum member.
		/// </summary>
		public SchedulerAgendaVisibilityType? AgendaVisibilityType
		{
			get
			{
				return base.GetStringEnum<SchedulerAgendaVisibilityType>("agendaVisibilityType");
			}
			set
			{
				base.SetStringEnum<SchedulerAgendaVisibilityType>("agendaVisibilityType", value);
			}
		}
		public SchedulerAppointmentMode? AppointmentMode
		{
			get
			{
				return base.GetStringEnum<SchedulerAppointmentMode>("appointmentMode");
			}
			set
			{
				base.SetStringEnum<SchedulerAppointmentMode>("appointmentMode", value);
			}
		}
		public SchedulerViewSplitOrientation? ViewSplitOrientation
		{
			get
			{
				return base.GetStringEnum<SchedulerViewSplitOrientation>("viewSplitOrientation");
			}
			set
			{
				base.SetStringEnum<SchedulerViewSplitOrientation>("viewSplitOrientation", value);
			}
		}

		/// <summary>
		/// The flag keys carry an is prefix that the property names drop; for example,
		/// AgendaVisible reads and writes isAgendaVisible. A renamed property must keep its key.
		/// </summary>
		public bool? AgendaVisible
		{
			get
			{
				return this.GetBool("isAgendaVisible");
			}
			set
			{
				this.SetBool("isAgendaVisible", value);
			}
		}
		public bool? HorizontalSeparatorVisible
		{
			get
			{
				return this.GetBool("isHorizontalSeparatorVisible");
			}
			set
			{
				this.SetBool("isHorizontalSeparatorVisible", value);
			}
		}
		public bool? NextMonthShown
		{
			get
			{
				return this.GetBool("isNextMonthShown");
			}
			set
			{
				this.SetBool("isNextMonthShown", value);
			}
		}
		public bool? PreviousMonthShown
		{
			get
			{
				return this.GetBool("isPreviousMonthShown");
			}
			set
			{
				this.SetBool("isPreviousMonthShown", value);
			}
		}
		public bool? VerticalSeparatorVisible
		{
			get
			{
				return this.GetBool("isVerticalSeparatorVisible");
			}
			set
			{
				this.SetBool("isVerticalSeparatorVisible", value);
			}
		}
		public bool? WeekdayVisible
		{
			get
			{
				return this.GetBool("isWeekdayVisible");
			}
			set
			{
				this.SetBool("isWeekdayVisible", value);
			}
		}
		public bool? WeekNumberVisible
		{
			get
			{
				return this.GetBool("isWeekNumberVisible");
			}
			set
			{
				this.SetBool("isWeekNumberVisible", value);
			}
		}
	}
}
