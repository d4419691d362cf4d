using System;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>The schedule a data provider fills: its activities and resources.</summary>
	public class WebScheduleInfo
	{
		private readonly System.Collections.Generic.List<Activity> activities = new System.Collections.Generic.List<Activity>();
		private readonly System.Collections.Generic.List<Resource> resources = new System.Collections.Generic.List<Resource>();

		public System.Collections.Generic.List<Activity> Activities { get { return activities; } }
		public System.Collections.Generic.List<Resource> Resources { get { return resources; } }
	}

	/// <summary>One activity of a schedule, bound from a row of the activities table.</summary>
	public class Activity : WebDataObject
	{
		private readonly WebScheduleInfo info;

		public Activity(WebScheduleInfo info)
		{
			this.info = info;
		}

		public WebScheduleInfo WebScheduleInfo { get { return info; } }
		public DateTime StartDateTimeUtc { get; set; }
		public int Duration { get; set; }
		public object ResourceKey { get; set; }
	}

	/// <summary>An appointment: an activity with subject, description and location.</summary>
	public class Appointment : Activity
	{
		public Appointment(WebScheduleInfo info) : base(info) { }

		public string Subject { get; set; }
		public string Description { get; set; }
		public string Location { get; set; }
	}

	/// <summary>A person or thing activities are scheduled for.</summary>
	public class Resource : WebDataObject
	{
		public string Name { get; set; }
		public string EmailAddress { get; set; }
		public string Description { get; set; }
	}

	/// <summary>A changed occurrence of a recurring appointment.</summary>
	public class AppointmentVariance : Appointment
	{
		public AppointmentVariance(WebScheduleInfo info) : base(info) { }

		/// <summary>The start of the occurrence of the base appointment that this one replaces.</summary>
		public DateTime OriginalStartDateTimeUtc { get; set; }
	}
}
