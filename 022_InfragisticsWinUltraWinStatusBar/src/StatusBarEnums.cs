using System;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>What an <see cref="UltraStatusPanel"/> shows.</summary>
	public enum PanelStyle
	{
		/// <summary>The panel's text.</summary>
		Text,
		/// <summary>The panel's text, set by the program as status.</summary>
		AutoStatusText,
		/// <summary>The panel's text on a button.</summary>
		Button,
		/// <summary>The panel's text on a button that stays pressed while <see cref="UltraStatusPanel.Checked"/>.</summary>
		StateButton,
		/// <summary>The panel's <see cref="UltraStatusPanel.Control"/>, placed in the panel.</summary>
		ControlContainer,
		/// <summary>Today's date.</summary>
		Date,
		/// <summary>The time of day.</summary>
		Time,
		/// <summary>A progress bar filled to <see cref="ProgressBarInfo.Value"/> percent.</summary>
		Progress,
		/// <summary>The name of the <see cref="KeyStateInfo.Key"/>, drawn disabled while the key is off.</summary>
		KeyState,
		/// <summary>The panel's text, as a marquee.</summary>
		Marquee,
		/// <summary>The line and column of the caret in the panel's text box <see cref="UltraStatusPanel.Control"/>.</summary>
		CursorPosition
	}

	/// <summary>How an <see cref="UltraStatusPanel"/>'s width is found.</summary>
	public enum PanelSizingMode
	{
		/// <summary>The panel's <see cref="UltraStatusPanel.Width"/>.</summary>
		Fixed,
		/// <summary>The width of the panel's content.</summary>
		Automatic,
		/// <summary>An equal share of the width the other panels leave.</summary>
		Spring
	}

	/// <summary>How dragging the size grip resizes the form.</summary>
	public enum ResizeStyle
	{
		/// <summary>The size grip does not resize.</summary>
		None,
		/// <summary>The form follows the mouse.</summary>
		Immediate
	}

	/// <summary>The look of the status bar.</summary>
	public enum ViewStyle
	{
		/// <summary>The standard look.</summary>
		Standard,
		/// <summary>The Office 2003 look.</summary>
		Office2003
	}

	/// <summary>The direction a marquee panel's text scrolls.</summary>
	public enum MarqueeStyle
	{
		/// <summary>From right to left.</summary>
		RightToLeft,
		/// <summary>From left to right.</summary>
		LeftToRight
	}
}
