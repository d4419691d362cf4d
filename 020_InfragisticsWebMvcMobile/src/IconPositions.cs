namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// The available options for icon position.
	/// </summary>
	public static class IconPositions
	{
		/// <summary>
		/// The string written to the icon position option; "notext" shows the icon with no visible
		/// label.
		/// </summary>
		public static string NoText = "notext";
		public static string None = "none";
		public static string Left = "left";
		public static string Right = "right";
		public static string Top = "top";
		public static string Bottom = "bottom";
	}
}
