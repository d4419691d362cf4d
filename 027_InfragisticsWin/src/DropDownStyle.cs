namespace Infragistics.Win
{
	/// <summary>How a drop-down editor takes its value: typed into its text area or chosen from the list.</summary>
	public enum DropDownStyle
	{
		/// <summary>The editor's default (DropDown).</summary>
		Default = 0,
		/// <summary>The text can be edited and a value chosen from the list.</summary>
		DropDown = 1,
		/// <summary>A value can only be chosen from the list.</summary>
		DropDownList = 2,
	}
}
