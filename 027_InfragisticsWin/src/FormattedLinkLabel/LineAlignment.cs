namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>The horizontal alignment of the lines of a paragraph.</summary>
	internal enum LineAlignment
	{
		/// <summary>Not set: the enclosing node's alignment, else left.</summary>
		Default,
		/// <summary>Left aligned.</summary>
		Left,
		/// <summary>Centred.</summary>
		Center,
		/// <summary>Right aligned.</summary>
		Right,
		/// <summary>Justified.</summary>
		Justified,
	}
}
