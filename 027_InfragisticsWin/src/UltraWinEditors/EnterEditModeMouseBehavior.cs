namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>What a click that puts a control-container editor in edit mode does.</summary>
	public enum EnterEditModeMouseBehavior
	{
		/// <summary>The click only enters edit mode.</summary>
		EnterEditModeOnly,
		/// <summary>The click enters edit mode and is then passed on to the editing control.</summary>
		EnterEditModeAndClick
	}
}
