/*
 * Holds the scheduler's list of available view modes, kept by the base class's collection helpers
 * under the "views" key.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Scheduler
{
    public class SchedulerViewModeSettings : ModelBase
    {
        public SchedulerViewModeSettings() : base() { }
        public List<SchedulerViewMode> Views
        {
            get { return GetIEnumerable<List<SchedulerViewMode>>("views"); }
            set { SetIEnumerable<List<SchedulerViewMode>>("views", value); }

        }

    }

}
