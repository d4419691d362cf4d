namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// How the docking indicators shown while a pane is dragged look.
	/// </summary>
	public enum DragIndicatorStyle
	{
		/// <summary>The default, resolved to <see cref="VisualStudio2005"/>.</summary>
		Default,
		/// <summary>Square indicators with blue arrows.</summary>
		VisualStudio2005,
		/// <summary>Indicators with rounded corners in the XP colors.</summary>
		VisualStudio2008XP,
		/// <summary>Indicators with rounded corners in the Vista colors.</summary>
		VisualStudio2008Vista,
	}
}
