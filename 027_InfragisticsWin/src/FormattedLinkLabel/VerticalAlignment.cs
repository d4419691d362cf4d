namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>Superscript or subscript text.</summary>
	internal enum VerticalAlignment
	{
		/// <summary>Not set: the enclosing node's, else on the baseline.</summary>
		Default,
		/// <summary>On the baseline.</summary>
		Baseline,
		/// <summary>Raised.</summary>
		Superscript,
		/// <summary>Lowered.</summary>
		Subscript,
	}
}
