namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>How the lines of a block (a paragraph) are aligned.</summary>
	public enum LineAlignment
	{
		/// <summary>Not set: the enclosing block's alignment applies.</summary>
		Default,
		Left,
		Center,
		Right,
		Justify,
		/// <summary>Justified (the same as Justify).</summary>
		Justified = Justify,
	}
}
