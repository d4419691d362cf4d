namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a Scheduler helper instance.
        /// </summary>
        /// <returns>SchedulerWrapper</returns>
        public Infragistics.Web.Mvc.SchedulerWrapper Scheduler()
        {
            // This is the only Scheduler entry point: a builder with no id or attributes.
            return new Infragistics.Web.Mvc.SchedulerWrapper(Helper);
        }
    }
}
