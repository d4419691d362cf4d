using System;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The side of the form an <see cref="UltraFormDockArea"/> is docked to.
	/// </summary>
	/// <remarks>Left to Bottom index the form manager's array of its four dock areas.</remarks>
	public enum DockedPosition
	{
		/// <summary>Docked to the left edge.</summary>
		Left = 0,
		/// <summary>Docked to the right edge.</summary>
		Right = 1,
		/// <summary>Docked to the top edge (the caption area).</summary>
		Top = 2,
		/// <summary>Docked to the bottom edge.</summary>
		Bottom = 3,
		/// <summary>Not docked.</summary>
		None = 4,
	}

	/// <summary>
	/// The visual style the form manager draws the caption and borders in.
	/// </summary>
	public enum UltraFormStyle
	{
		/// <summary>Resolved from the application style or to Office2007.</summary>
		Default,
		/// <summary>The Office 2000 look.</summary>
		Office2000,
		/// <summary>The Office XP look.</summary>
		OfficeXP,
		/// <summary>The Office 2003 look.</summary>
		Office2003,
		/// <summary>The Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>The Office 2007 look.</summary>
		Office2007,
		/// <summary>The Windows Vista look.</summary>
		WindowsVista,
		/// <summary>The scenic ribbon look.</summary>
		ScenicRibbon,
		/// <summary>The Office 2010 look.</summary>
		Office2010,
		/// <summary>The Office 2013 look.</summary>
		Office2013,
	}

	/// <summary>
	/// The buttons of a form's caption.
	/// </summary>
	public enum SystemButtonId
	{
		/// <summary>The close button.</summary>
		Close,
		/// <summary>The maximize button.</summary>
		Maximize,
		/// <summary>The minimize button.</summary>
		Minimize,
		/// <summary>The restore button.</summary>
		Restore,
		/// <summary>The help button.</summary>
		ContextHelp,
	}

	/// <summary>
	/// The paint messages a window still has to process.
	/// </summary>
	[Flags]
	internal enum WmPaintEvents
	{
		None = 0,
		WM_NCPAINT = 1,
		WM_ERASEBKGND = 2,
		WM_PAINT = 4,
	}

	/// <summary>
	/// Identifies the properties of the <see cref="FormStyleSettings"/>.
	/// </summary>
	public enum FormStyleSettingsPropertyIds
	{
		/// <summary>Style</summary>
		Style,
		/// <summary>FormDisplayStyle</summary>
		FormDisplayStyle,
		/// <summary>CaptionAreaAppearance</summary>
		CaptionAreaAppearance,
		/// <summary>CaptionAreaActiveAppearance</summary>
		CaptionAreaActiveAppearance,
		/// <summary>FormBorderAppearance</summary>
		FormBorderAppearance,
		/// <summary>CaptionButtonsAppearances</summary>
		CaptionButtonsAppearances,
	}

	/// <summary>
	/// Identifies the properties of the <see cref="UltraFormManager"/>.
	/// </summary>
	public enum UltraFormManagerPropertyIds
	{
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>FormStyleSettings</summary>
		FormStyleSettings,
		/// <summary>ShowToolTips</summary>
		ShowToolTips,
	}

	/// <summary>
	/// The sides of a form, as indexes of the dock area array.
	/// </summary>
	internal enum UltraFormPos
	{
		Left,
		Right,
		Top,
		Bottom,
		CountOfFormSides,
	}
}
