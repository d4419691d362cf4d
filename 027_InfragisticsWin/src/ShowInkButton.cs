namespace Infragistics.Win
{
	/// <summary>
	/// The enum that determines when the button is displayed when an editor implements IInkProvider.
	/// </summary>
	public enum ShowInkButton
	{	
		/// <summary>
		/// Default value. The button is always displayed for the DropDown editors. For the SpinPanelEditors, the button is displayed when they are in AlwaysShowButton mode. 
		/// </summary>
		Default,

		/// <summary>
		/// The InkTipPenInputPanel button will only be displayed if recognition is available.
		/// </summary>
		WhenInkAvailable,

		/// <summary>
		/// The InkTipPenInputPanel will always be shown.
		/// </summary>
		Always,

		/// <summary>
		/// The InkTipPenInputPanel will never be shown.
		/// </summary>
		Never
	}

}
