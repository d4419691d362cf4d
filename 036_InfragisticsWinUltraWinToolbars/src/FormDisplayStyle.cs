namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The style of title bar and border a managed form is drawn with.
	/// </summary>
	public enum FormDisplayStyle
	{
		/// <summary>Resolved by the manager (a form manager's settings resolve it to Standard).</summary>
		Default,
		/// <summary>The operating system's own caption and border.</summary>
		Standard,
		/// <summary>A caption and border drawn with rounded corners that can be resized.</summary>
		RoundedSizable,
		/// <summary>A caption and border drawn with rounded corners, fixed in size.</summary>
		RoundedFixed,
		/// <summary>The system caption, with a ribbon drawn in it.</summary>
		StandardWithRibbon,
		/// <summary>The flat caption and border of the Office 2013 style (085's settings form sets it).</summary>
		Office2013,
	}

	/// <summary>
	/// The border style a toolbars manager draws around its form.
	/// </summary>
	public enum ToolbarFormBorderStyle
	{
		/// <summary>No border of its own.</summary>
		None,
		/// <summary>The operating system's themed border.</summary>
		Themed,
		/// <summary>A flat border that does not use the operating system's themes.</summary>
		NonThemed,
		/// <summary>The Office 2007 border.</summary>
		Office2007,
		/// <summary>The Office 2010 border.</summary>
		Office2010,
		/// <summary>The Office 2013 border.</summary>
		Office2013,
		/// <summary>The scenic ribbon border.</summary>
		ScenicRibbon,
	}
}
