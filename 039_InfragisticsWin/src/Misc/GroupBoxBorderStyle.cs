namespace Infragistics.Win.Misc
{
	/// <summary>The borders an <see cref="UltraGroupBox"/> draws.</summary>
	public enum GroupBoxBorderStyle
	{
		/// <summary>Resolved to <see cref="RectangleSolid"/>.</summary>
		Default = 0,
		/// <summary>No border.</summary>
		None,
		/// <summary>A solid line along the header side only.</summary>
		HeaderSolid,
		/// <summary>A solid rectangle around the content, broken by the header text.</summary>
		RectangleSolid,
		/// <summary>A rectangle with slightly rounded corners; drawn here as <see cref="RectangleSolid"/>.</summary>
		RoundedSquare,
	}
}
