/*
 * Gives chainable setters over one ScrollSettings instance: each method stores its argument in the
 * matching property and returns the same wrapper, so calls can be strung together.
 */
namespace Infragistics.Web.Mvc.Grid
{
	public class ScrollSettingsWrapper
	{
		/// <summary>
		/// Created with the wrapper, so no setter meets a null; internal, so code in this assembly
		/// can read the filled settings.
		/// </summary>
		internal ScrollSettings settings = new ScrollSettings();
		
        /// <summary>
        /// Parameters are non-nullable, so these methods can set a value but never clear one.
        /// </summary>
        public ScrollSettingsWrapper ScrollTop(int scrTop)
		{
			settings.ScrollTop = scrTop;
			return this;
		}
		public ScrollSettingsWrapper ScrollLeft(int scrLeft)
		{
			settings.ScrollLeft = scrLeft;
			return this;
		}
		public ScrollSettingsWrapper WheelStep(int wheelStep)
		{
			settings.WheelStep = wheelStep;
			return this;
		}
		public ScrollSettingsWrapper Smoothing(bool isSmoothing)
		{
			settings.Smoothing = isSmoothing;
			return this;
		}
		public ScrollSettingsWrapper SmoothingStep(double smoothingStep)
		{
			settings.SmoothingStep = smoothingStep;
			return this;
		}
		public ScrollSettingsWrapper SmoothingDuration(double smoothingDuration)
		{
			settings.SmoothingDuration = smoothingDuration;
			return this;
		}
		public ScrollSettingsWrapper InertiaStep(double inertiaStep)
		{
			settings.InertiaStep = inertiaStep;
			return this;
		}
		public ScrollSettingsWrapper InertiaDuration(double inertiaDuration)
		{
			settings.InertiaDuration = inertiaDuration;
			return this;
		}
	}
}
