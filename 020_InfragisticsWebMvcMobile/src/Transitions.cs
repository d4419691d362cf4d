/*
 * Lists named transitions as lowercase strings, such as SlideUp as "slideup", which callers can
 * pass wherever a transition name is set, for example PopupWrapper.Transition.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Defines the named transitions that are available.
	/// </summary>
	public static class Transitions
	{
		public static string Fade = "fade";
		public static string Pop = "pop";
		public static string Flip = "flip";
		public static string Turn = "turn";
		public static string Flow = "flow";
		public static string SlideFade = "slidefade";
		public static string Slide = "slide";
		public static string SlideUp = "slideup";
		public static string SlideDown = "slidedown";
		public static string None = "none";
	}
}
