/*
 * Holds the grid's scroll options as nullable values, each read and written through base-class
 * helpers under one camel-case key. A getter and its setter must name the same key for a value to
 * read back, and ScrollSettingsWrapper fills an instance of this type through chained calls.
 */
using System.Web.Mvc;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid
{
	public class ScrollSettings : ModelWidgetBase
	{
		/// <summary>
		/// Positions and the wheel step are integers, the smoothing and inertia amounts below are
		/// doubles, and Smoothing alone is a flag.
		/// </summary>
		public int? ScrollTop
        {
            get { return GetInt("scrollTop"); }
            set { SetInt("scrollTop", value); }
        }
        public int? ScrollLeft
        {
            get { return GetInt("scrollLeft"); }
            set { SetInt("scrollLeft", value); }
        }
        public int? WheelStep
        {
            get { return GetInt("wheelStep"); }
            set { SetInt("wheelStep", value); }
        }
        public bool? Smoothing
        {
            get { return GetBool("smoothing"); }
            set { SetBool("smoothing", value); }
        }
        public double? SmoothingStep
        {
            get { return GetDouble("smoothingStep"); }
            set { SetDouble("smoothingStep", value); }
        }
        public double? SmoothingDuration
        {
            get { return GetDouble("smoothingDuration"); }
            set { SetDouble("smoothingDuration", value); }
        }
        public double? InertiaStep
        {
            get { return GetDouble("inertiaStep"); }
            set { SetDouble("inertiaStep", value); }
        }
        public double? InertiaDuration
        {
            get { return GetDouble("inertiaDuration"); }
            set { SetDouble("inertiaDuration", value); }
        }
	}
}
