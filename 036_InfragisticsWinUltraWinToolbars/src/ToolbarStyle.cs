namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An enumeration of toolbar styles. 
	/// </summary>
	public enum ToolbarStyle
	{
		/// <summary>
		/// Specifies you want to using the value from the DefaultToolbarStyle property on the Manager.
		/// </summary>
		Default = 0,		

		/// <summary>
		/// Items use design that matches Toolbars shipped in Office 2000.
		/// </summary>
		Office2000 = 1,		

		/// <summary>
		/// Items use design that matches Toolbars shipped in Office 2003.
		/// </summary>
		Office2003 = 2,		

		/// <summary>
		/// Items use design that matches Toolbars shipped in Visual Studio 2005. This is the designers style.
		/// </summary>
		VisualStudio2005 = 3,		

		/// <summary>
		/// Items use design that matches Toolbars shipped in Office XP.
		/// </summary>
		OfficeXP = 4,		

		/// <summary>
		/// Items use design that matches Toolbars shipped in Office 2007.
		/// </summary>
		Office2007 = 5,		

		/// <summary>
		/// Items use design that matches Toolbars shipped in Windows Vista.
		/// </summary>
		WindowsVista = 6,

		/// <summary>
		/// Items use look that matches Office2007/2010's Ribbon display.
		/// </summary>
		ScenicRibbon = 7,

		/// <summary>
		/// Items use look that matches Office 2010 Ribbon display.
		/// </summary>
		Office2010 = 8,

		/// <summary>
		/// Items use look that matches Office 2013 Ribbon display.
		/// </summary>
		Office2013 = 9,

		Standard = 10,

		/// <summary>
		/// The simplified ribbon (a single row of tools under the tabs).
		/// </summary>
		RibbonSimplified = 11,
	}
}
