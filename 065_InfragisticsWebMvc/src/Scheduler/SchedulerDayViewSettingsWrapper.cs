/*
 * Chainable setters over a SchedulerDayViewSettings held in Model; the parameterless constructor
 * leaves Model null, so it must be assigned before any setter is called or the setter throws
 * NullReferenceException.
 */
namespace Infragistics.Web.Mvc.Scheduler
{
    public class SchedulerDayViewSettingsWrapper
    {
        private SchedulerDayViewSettings model;

        public SchedulerDayViewSettingsWrapper() { }
        public SchedulerDayViewSettingsWrapper(SchedulerDayViewSettings settings)
        {
            Model = settings;
        }

        public SchedulerDayViewSettings Model { get { return model; } set { model = value; } }

        /// <summary>
        /// Sets DayViewNumberOfDays; for example, 3 is stored under "dayViewNumberOfDays".
        /// </summary>
        public SchedulerDayViewSettingsWrapper DayViewDisplayMode(int numberOfDays)
        {
            Model.DayViewNumberOfDays = numberOfDays;
            return this;
        }

        public SchedulerDayViewSettingsWrapper TimeSlotInterval(SchedulerTimeSlotInterval timeSlotInterval)
        {
            Model.TimeSlotInterval = timeSlotInterval;
            return this;
        }
    }
}
