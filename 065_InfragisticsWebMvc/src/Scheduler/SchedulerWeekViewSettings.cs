/*
 * Holds week-view options for the scheduler: display mode, time-slot interval and working-hours
 * display mode, each a nullable enum that the setter stores in camel-cased string form under its
 * own key and the getter parses back.
 */
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc.Scheduler
{
    public class SchedulerWeekViewSettings : ModelBase
    {
        public SchedulerWeekViewSettings() : base() { }

        public SchedulerWeekViewDisplayMode? WeekViewDisplayMode
        {
            get { return GetStringEnum<SchedulerWeekViewDisplayMode>("weekViewDisplayMode"); }
            set { SetCamelizedStringEnum<SchedulerWeekViewDisplayMode>("weekViewDisplayMode", value); }
        }

        /// <summary>
        /// Uses the same "timeSlotInterval" key as SchedulerDayViewSettings, but each settings
        /// instance keeps its own value.
        /// </summary>
        public SchedulerTimeSlotInterval? TimeSlotInterval
        {
            get { return GetStringEnum<SchedulerTimeSlotInterval>("timeSlotInterval"); }
            set { SetCamelizedStringEnum<SchedulerTimeSlotInterval>("timeSlotInterval", value); }

        }

        public SchedulerWorkingHoursDisplayMode? WorkingHoursDisplayMode
        {
            get { return GetStringEnum<SchedulerWorkingHoursDisplayMode>("workingHoursDisplayMode"); }
            set { SetCamelizedStringEnum<SchedulerWorkingHoursDisplayMode>("workingHoursDisplayMode", value); }

        }
    }
}
