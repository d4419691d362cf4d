/*
 * Builds the scheduler's view-mode list: the list constructor wraps the given list in fresh
 * settings, and each View call appends one mode and returns the wrapper.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Scheduler
{
    public class SchedulerViewModeSettingsWrapper
    {
        private SchedulerViewModeSettings model;

        public SchedulerViewModeSettingsWrapper() { }

        public SchedulerViewModeSettingsWrapper(List<SchedulerViewMode> model)
        {
            Model = new SchedulerViewModeSettings();
            Model.Views = model;
        }

        public SchedulerViewModeSettings Model
        {
            get { return model; }
        
            set { model = value;}
        }

        /// <summary>
        /// Needs Model set and its Views non-null; the parameterless constructor leaves Model null.
        /// </summary>
        public SchedulerViewModeSettingsWrapper View(SchedulerViewMode viewMode)
        {
            Model.Views.Add(viewMode);
            return this;
        }
    }
}
