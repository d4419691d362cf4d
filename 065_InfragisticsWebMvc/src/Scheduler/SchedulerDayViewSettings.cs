/*
 * Holds day-view options for the scheduler: a nullable day count and a time-slot interval that the
 * setter stores in camel-cased string form and the getter reads back as the enum.
 */
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Scheduler
{
    public class SchedulerDayViewSettings : ModelBase
    {
        public SchedulerDayViewSettings() : base() { }
        public int? DayViewNumberOfDays
        {
            get { return GetInt("dayViewNumberOfDays"); }
            set { SetInt("dayViewNumberOfDays", value); }

        }
        public SchedulerTimeSlotInterval? TimeSlotInterval
        {
            get { return GetStringEnum<SchedulerTimeSlotInterval>("timeSlotInterval"); }
            set { SetCamelizedStringEnum<SchedulerTimeSlotInterval>("timeSlotInterval", value); }

        }

    }

}
