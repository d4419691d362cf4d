/*
 * Holds the server-side configuration of one scheduler widget. Most properties read and write a
 * value under a fixed key through the base class's keyed accessors, while ID and HtmlAttributes
 * are plain auto-properties. SchedulerWrapper fills an instance through chained calls.
 * SchedulerRenderer later reads ID and HtmlAttributes for the container element and calls ToJson
 * for the script.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using Infragistics.Web.Mvc.Scheduler;

namespace Infragistics.Web.Mvc
{
	public class SchedulerModel : ModelWidgetBase
	{
		/// <summary>
		/// Kept outside the keyed store. The renderer merges these into the container div after
		/// setting its id, so an id entry here does not replace the ID property.
		/// </summary>
		public IDictionary<string, object> HtmlAttributes
		{
			get;
			set;
		}

		public object DataSource
		{
			get
			{
				return base.GetValue<object>("dataSource");
			}
			set
			{
				base.SetValue<object>("dataSource", value);
			}
		}

		public object Resources
		{
			get
			{
				return base.GetValue<object>("resources");
			}
			set
			{
				base.SetValue<object>("resources", value);
			}
		}

		/// <summary>
		/// The four view settings go through GetModel and SetModel rather than GetValue, so each is
		/// held as a nested settings object under its own key.
		/// </summary>
		public SchedulerAgendaViewSettings AgendaViewSettings
		{
			get
			{
				return base.GetModel<SchedulerAgendaViewSettings>("agendaViewSettings");
			}
			set
			{
				base.SetModel<SchedulerAgendaViewSettings>("agendaViewSettings", value);
			}
		}
		public SchedulerMonthViewSettings MonthViewSettings
		{
			get
			{
				return base.GetModel<SchedulerMonthViewSettings>("monthViewSettings");
			}
			set
			{
				base.SetModel<SchedulerMonthViewSettings>("monthViewSettings", value);
			}
		}
		public SchedulerWeekViewSettings WeekViewSettings
		{
			get
			{
				return base.GetModel<SchedulerWeekViewSettings>("weekViewSettings");
			}
			set
			{
				base.SetModel<SchedulerWeekViewSettings>("weekViewSettings", value);
			}
		}
		public SchedulerDayViewSettings DayViewSettings
		{
			get
			{
				return base.GetModel<SchedulerDayViewSettings>("dayViewSettings");
			}
			set
			{
				base.SetModel<SchedulerDayViewSettings>("dayViewSettings", value);
			}
		}
		public List<SchedulerViewMode> Views
		{
			get
			{
				return base.GetIEnumerable<List<SchedulerViewMode>>("views");
			}
			set
			{
				base.SetIEnumerable<List<SchedulerViewMode>>("views", value);
			}
		}

		/// <summary>
		/// Plain auto-property like HtmlAttributes. When it is null or empty at render time, the
		/// renderer generates one and writes it back here.
		/// </summary>
		public string ID { get; set; }
		public string Width
		{
			get
			{
				return this.GetString("width");
			}
			set
			{
				this.SetString("width", value);
			}
		}
		public string Height
		{
			get
			{
				return this.GetString("height");
			}
			set
			{
				this.SetString("height", value);
			}
		}
		public bool? AppointmentDialogSuppress
		{
			get
			{
				return this.GetBool("appointmentDialogSuppress");
			}
			set
			{
				this.SetBool("appointmentDialogSuppress", value);
			}
		}
		public bool? EnableTodayButton
		{
			get
			{
				return this.GetBool("enableTodayButton");
			}
			set
			{
				this.SetBool("enableTodayButton", value);
			}
		}
	}
}
