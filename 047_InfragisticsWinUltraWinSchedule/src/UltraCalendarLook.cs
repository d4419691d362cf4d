/*
 * Declares part of a partial component class that also takes part in licensing and settings
 * persistence, holding an internal enumeration of the calendar look's appearance kinds.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Drawing.Design;

    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Shared;
    using System.Resources;
    using System.Security;
    using System.Windows.Forms;


    public partial class UltraCalendarLook : Component, IUltraLicensedComponent, IPersistComponentSettings
	{
		#region Enums

		/// <summary>
		/// Members take implicit consecutive values from zero, so ActiveDay is 0 and
		/// WeekHeaderHotTracking is 27; inserting or reordering an entry shifts every later value.
		/// </summary>
		internal enum CalendarLookAppearanceIndex
		{
			ActiveDay,
			AllDayEvent,
			AlternateMonth,
			AlternateMonthDay,
			AlternateMonthHeader,
			Appointment,
			Day,
			DayOfWeekHeader,
			DayWithActivity,
			Holiday,
			Month,
			MonthHeader,
			Note,
			SelectedAppointment,
			SelectedDay,
			SelectedHoliday,
			SelectedNote,
			TrailingDay,
			MonthDay,
			Today,

			/// <summary>
			/// Week follows Today (19), so it takes value 20.
			/// </summary>
			Week,
			WeekHeader,

			DayHeader,
			AlternateMonthDayHeader,
			TodayHeader,
			OwnerHeader,

			/// <summary>
			/// The hot-tracking entries come last, at 26 and 27.
			/// </summary>
			DayHeaderHotTracking,
			WeekHeaderHotTracking,
		}
		#endregion //Enums
	}
	
}
