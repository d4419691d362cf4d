namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The look of the navigator dialog.
	/// </summary>
	public enum NavigatorStyle
	{
		/// <summary>The default, resolved to <see cref="VisualStudio2005"/>.</summary>
		Default,
		/// <summary>A header and a footer round the list of panes.</summary>
		VisualStudio2005,
		/// <summary>Rounded header and footer in the Vista colors, with a preview of the pane picked.</summary>
		XPVista,
		/// <summary>As <see cref="XPVista"/>, on glass.</summary>
		AeroGlass,
	}

	/// <summary>
	/// The texts of the navigator's description areas.
	/// </summary>
	public enum NavigatorDescriptionType
	{
		/// <summary>The header text (the item's name).</summary>
		Header,
		/// <summary>The body text under the header.</summary>
		Body,
		/// <summary>The second body text, in the footer.</summary>
		Body2,
	}
}
