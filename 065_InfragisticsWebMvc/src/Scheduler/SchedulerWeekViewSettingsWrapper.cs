/*
 * Chainable setters over a SchedulerWeekViewSettings held in Model; each returns the same wrapper.
 * The parameterless constructor leaves Model null, so Model must be assigned first or every setter
 * throws NullReferenceException.
 */
namespace Infragistics.Web.Mvc.Scheduler
{
    public class SchedulerWeekViewSettingsWrapper
    {
        private SchedulerWeekViewSettings model;

        public SchedulerWeekViewSettingsWrapper() { }

        public SchedulerWeekViewSettingsWrapper(SchedulerWeekViewSettings model)
        {
            Model = model;
        }

        public SchedulerWeekViewSettings Model { get { return model; } set { model = value; } }

        /// <summary>
        /// Arguments here are nullable, so passing null forwards null to the property, unlike the
        /// day-view wrapper, whose setters take plain enums.
        /// </summary>
        public SchedulerWeekViewSettingsWrapper TimeSlotInterval(SchedulerTimeSlotInterval? timeslot)
        {
            Model.TimeSlotInterval = timeslot;
            return this;
        }

        public SchedulerWeekViewSettingsWrapper WeekViewDisplayModel(SchedulerWeekViewDisplayMode? weekViewDisplayMode)
        {
            Model.WeekViewDisplayMode = weekViewDisplayMode;
            return this;
        }

        public SchedulerWeekViewSettingsWrapper WorkingHoursDisplayMode(SchedulerWorkingHoursDisplayMode? workingHoursDisplayMode)
        {
            Model.WorkingHoursDisplayMode = workingHoursDisplayMode;
            return this;
        }
    }
}
