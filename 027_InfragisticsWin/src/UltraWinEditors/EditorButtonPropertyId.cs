namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The properties of an editor button whose changes it reports.</summary>
	public enum EditorButtonPropertyId
	{
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>Enabled</summary>
		Enabled,
		/// <summary>Visible</summary>
		Visible,
		/// <summary>Width</summary>
		Width,
		/// <summary>AccessibleName</summary>
		AccessibleName,
		/// <summary>AccessibleDescription</summary>
		AccessibleDescription,
	}
}
