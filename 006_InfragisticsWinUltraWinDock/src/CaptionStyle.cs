namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// How the captions of the panes are drawn.
	/// </summary>
	public enum CaptionStyle
	{
		/// <summary>The default captions.</summary>
		Default = 0,

		/// <summary>Flat captions in the style of Visual Studio 2005.</summary>
		VS2005,
	}
}
