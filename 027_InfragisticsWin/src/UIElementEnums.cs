using System;

namespace Infragistics.Win
{
	/// <summary>Border style of a UI element.</summary>
	public enum UIElementBorderStyle
	{
		/// <summary>
		/// Default is 0, so a field that was never assigned reads as Default.
		/// </summary>
		Default = 0,
		None,
		Dotted,
		Dashed,
		Solid,
		Inset,
		Raised,
		InsetSoft,
		RaisedSoft,
		Etched,
		Rounded1,
		Rounded1Etched,
		Rounded3,
		Rounded4,
		Rounded4Thick,
		TwoColor,
		WindowsVista,
		SolidBorder3DBackgroundColor,
		SolidBorder3DBorderColor,
	}

	/// <summary>Style of a button element.</summary>
	public enum UIElementButtonStyle
	{
		Default = 0,
		Button,
		Button3D,
		Button3DOldStyle,
		ButtonSoft,
		ButtonSoftExtended,
		Flat,
		FlatBorderless,
		Borderless,
		Popup,
		PopupBorderless,
		PopupSoft,
		PopupSoftBorderless,
		WindowsXPCommandButton,
		OfficeXPToolbarButton,
		Office2003ToolbarButton,
		VisualStudio2005Button,
		Office2007RibbonButton,
		Office2007ScrollbarButton,
		WindowsVista,
		WindowsVistaButton,
		WindowsVistaToolbarButton,
		Office2010Button,
		Office2010ScrollbarButton,
		ScenicRibbonButton,
		ScenicRibbonScrollbarButton,
		Office2013Button,
		Office2013ScrollbarButton,
		Windows8Button,
	}

	/// <summary>State of a button element.</summary>
	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0,
		MouseOver = 1,
		MouseDown = 2,
		/// <summary>
		/// MouseDownAndOver is 1 | 2 = 3. A test such as state == MouseDown therefore misses it, so
		/// test single states with a bit mask instead.
		/// </summary>
		MouseDownAndOver = MouseOver | MouseDown,
		StateButtonDown = 4,
		Checked = 8,
		Indeterminate = 16,
		Focused = 32,
		Inactive = 64,
	}

	/// <summary>Modifier keys as the key action mappings see them.</summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 1,
		Ctrl = 2,
		Alt = 4,
		ShiftCtrl = Shift | Ctrl,
		/// <summary>
		/// CtrlShift has the same value (3) as ShiftCtrl. The two cannot both be case labels in one
		/// switch, and ToString of 3 may give either name.
		/// </summary>
		CtrlShift = Shift | Ctrl,
		AltShift = Alt | Shift,
		AltCtrl = Alt | Ctrl,
		/// <summary>
		/// All is 1 | 2 | 4 = 7.
		/// </summary>
		All = Shift | Ctrl | Alt,
	}
}
