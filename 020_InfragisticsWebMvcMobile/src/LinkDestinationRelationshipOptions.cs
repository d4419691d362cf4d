/*
 * Names for a link's relationship to its target: back, dialog, external or popup.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	public static class LinkDestinationRelationshipOptions
	{
		public static string Back = "back";
		public static string Dialog = "dialog";
		public static string External = "external";
		public static string Popup = "popup";
	}
}
