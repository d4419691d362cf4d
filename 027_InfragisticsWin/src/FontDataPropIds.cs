namespace Infragistics.Win
{
	/// <summary>
	/// Identifies the <see cref="FontData"/> property that changed in a prop change notification.
	/// </summary>
	public enum FontDataPropIds
	{
		/// <summary>The font name.</summary>
		Name,
		/// <summary>The size in points.</summary>
		SizeInPoints,
		/// <summary>Bold.</summary>
		Bold,
		/// <summary>Italic.</summary>
		Italic,
		/// <summary>Underline.</summary>
		Underline,
		/// <summary>Strikeout.</summary>
		Strikeout,
	}
}
