/*
 * Maps readable names to the icon name strings the core CSS defines, so callers can pass
 * DefaultIcons.Gear instead of typing "gear" by hand.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Icons that are defined by JQuery Mobile and included in the core CSS file.
	/// </summary>
	public static class DefaultIcons
	{
		/// <summary>
		/// The arrow names end in a one-letter direction: arrow-l is left, arrow-r right, arrow-d
		/// down and arrow-u up.
		/// </summary>
		public static string LeftArrow = "arrow-l";
		public static string RightArrow = "arrow-r";
		public static string DownArrow = "arrow-d";
		public static string UpArrow = "arrow-u";
		public static string Delete = "delete";
		public static string Plus = "plus";
		public static string Minus = "minus";
		public static string Check = "check";
		public static string Gear = "gear";
		public static string Refresh = "refresh";
		public static string Back = "back";
		public static string Forward = "forward";
		public static string Grid = "grid";
		public static string Star = "star";
		public static string Alert = "alert";
		public static string Info = "info";
		public static string Home = "home";
		public static string Search = "search";
	}
}
