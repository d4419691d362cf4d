namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// The client-side events of a radial menu item; the base of the events lists of its
	/// subclasses.
	/// </summary>
	public class RadialMenuItemClientEvents
	{
		/// <summary>Fired when the item is clicked.</summary>
		public const string Click = "click";

		/// <summary>Fired when the item is checked.</summary>
		public const string Checked = "checked";

		/// <summary>Fired when the item is unchecked.</summary>
		public const string Unchecked = "unchecked";
	}

	/// <summary>Where a radial menu item shows its child items (written camelized).</summary>
	public enum RadialMenuChildItemPlacement
	{
		Auto,
		AsChildren,
		Inline
	}

	/// <summary>How a radial menu item is checked (written camelized).</summary>
	public enum RadialMenuCheckBehavior
	{
		None,
		CheckBox,
		RadioButton
	}
}
