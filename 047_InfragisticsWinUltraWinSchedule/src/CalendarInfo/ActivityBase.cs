namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// Something that takes time in the schedule (an appointment ...): its start, end and whether it
	/// takes whole days.
	/// </summary>
	public abstract class ActivityBase : SubObjectBase
	{
		/// <summary>The start of the activity.</summary>
		public abstract DateTime Start { get; }

		/// <summary>The end of the activity.</summary>
		public abstract DateTime End { get; }

		/// <summary>True when the activity takes whole days.</summary>
		public abstract DefaultableBoolean IsAllDayEvent { get; }

		/// <summary>The time rounded up to a whole minute.</summary>
		public static DateTime Ceiling( DateTime dateTime )
		{
			long minute = TimeSpan.TicksPerMinute;
			long rest = dateTime.Ticks % minute;
			return rest == 0 ? dateTime : new DateTime( dateTime.Ticks - rest + minute, dateTime.Kind );
		}
	}
}
