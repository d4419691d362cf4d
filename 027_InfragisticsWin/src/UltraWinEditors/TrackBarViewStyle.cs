namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The look of a track bar.</summary>
	public enum TrackBarViewStyle
	{
		/// <summary>The look the editor resolves (Standard here).</summary>
		Default,
		/// <summary>A 3D thumb on a sunken track line.</summary>
		Standard,
		/// <summary>The Office 2007 look.</summary>
		Office2007,
	}
}
