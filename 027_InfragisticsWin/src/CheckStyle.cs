namespace Infragistics.Win
{
	/// <summary>The check boxes the items of a list show.</summary>
	public enum CheckStyle
	{
		/// <summary>No check boxes.</summary>
		None = 0,
		/// <summary>Two-state check boxes.</summary>
		CheckBox = 1,
		/// <summary>Three-state check boxes.</summary>
		TriStateCheckBox = 2,
	}
}
