namespace Infragistics.Win.UIActionNotification
{
	/// <summary>
	/// How a change was asked for: by code, or by the user through the mouse or the keyboard.
	/// </summary>
	public enum UIAction
	{
		/// <summary>Asked for by code.</summary>
		None,

		/// <summary>Asked for with the mouse.</summary>
		Mouse,

		/// <summary>Asked for with the keyboard.</summary>
		Keyboard,

		/// <summary>Asked for by the keyboard, and the focus rectangle shows.</summary>
		SetFocusRect,
	}
}
