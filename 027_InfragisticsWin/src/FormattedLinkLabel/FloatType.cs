namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>Where an image floats, the text flowing around it.</summary>
	internal enum FloatType
	{
		/// <summary>In the line of text.</summary>
		None,
		/// <summary>At the left.</summary>
		Left,
		/// <summary>At the right.</summary>
		Right,
	}
}
