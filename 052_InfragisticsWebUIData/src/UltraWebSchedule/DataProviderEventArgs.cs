using System;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.UltraWebSchedule
{
	/// <summary>An error a data provider met while reading or writing the schedule's data.</summary>
	public class DataProviderErrorEventArgs : EventArgs
	{
		private readonly Exception exception;
		private readonly Infragistics.WebUI.Data.ErrorCondition condition;

		public DataProviderErrorEventArgs(Exception exception, Infragistics.WebUI.Data.ErrorCondition condition)
		{
			this.exception = exception;
			this.condition = condition;
		}

		public Exception Exception { get { return exception; } }
		public Infragistics.WebUI.Data.ErrorCondition ErrorCondition { get { return condition; } }
	}

	/// <summary>A recurrence pattern read for an activity, before it is applied.</summary>
	public class InitializeRecurrenceEventArgs : EventArgs
	{
		public InitializeRecurrenceEventArgs(Activity activity, string pattern) { Activity = activity; RecurrencePattern = pattern; }
		public Activity Activity { get; private set; }
		public string RecurrencePattern { get; set; }
	}

	/// <summary>An activity made from a data row, before it is added to the schedule.</summary>
	public class InitializeActivityEventArgs : EventArgs
	{
		public InitializeActivityEventArgs(Activity activity) { Activity = activity; }
		public Activity Activity { get; private set; }
	}

	/// <summary>A resource made from a data row, before it is added to the schedule.</summary>
	public class InitializeResourceEventArgs : EventArgs
	{
		public InitializeResourceEventArgs(Resource resource) { Resource = resource; }
		public Resource Resource { get; private set; }
	}
}
