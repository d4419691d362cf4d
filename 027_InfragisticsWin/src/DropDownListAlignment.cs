namespace Infragistics.Win
{
	/// <summary>Where an editor's drop-down lines up with the editor.</summary>
	public enum DropDownListAlignment
	{
		/// <summary>The left edges line up.</summary>
		Left,
		/// <summary>The drop-down is centred under the editor.</summary>
		Center,
		/// <summary>The right edges line up.</summary>
		Right
	}
}
