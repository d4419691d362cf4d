namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// The buttons a message box shows; each one closes the dialog with its DialogResult,
	/// except HELP, which shows the help and keeps the dialog open.
	/// </summary>
	public enum MessageBoxButtonType
	{
		/// <summary>The OK button.</summary>
		OK,
		/// <summary>The Cancel button.</summary>
		CANCEL,
		/// <summary>The Abort button.</summary>
		ABORT,
		/// <summary>The Retry button.</summary>
		RETRY,
		/// <summary>The Ignore button.</summary>
		IGNORE,
		/// <summary>The Yes button.</summary>
		YES,
		/// <summary>The No button.</summary>
		NO,
		/// <summary>The Help button.</summary>
		HELP,
	}

	/// <summary>
	/// The areas of a message box, each resolved from its own appearance.
	/// </summary>
	public enum MessageBoxElement
	{
		/// <summary>The message box as a whole.</summary>
		Base,
		/// <summary>The header above the content.</summary>
		HeaderArea,
		/// <summary>The icon and the text.</summary>
		ContentArea,
		/// <summary>The footer below the buttons.</summary>
		FooterArea,
		/// <summary>The buttons.</summary>
		ButtonArea,
	}

	/// <summary>
	/// The look of a message box.
	/// </summary>
	public enum MessageBoxStyle
	{
		/// <summary>The manager's style: caption, header, icon and text, buttons and footer.</summary>
		Default,
	}

	/// <summary>
	/// The properties of an UltraMessageBoxInfo whose change the message box control reports.
	/// </summary>
	public enum MessageBoxPropertyIds
	{
		/// <summary>The owner window.</summary>
		Owner,
		/// <summary>The caption.</summary>
		Caption,
		/// <summary>Whether the dialog plays the icon's sound.</summary>
		EnableSounds,
		Style,
		Text,
		TextFormatted,
		Header,
		HeaderFormatted,
		Footer,
		FooterFormatted,
		Buttons,
		Icon,
		DefaultButton,
		ShowHelpButton,
		StartPosition,
		MinimumWidth,
		MaximumWidth,
		ButtonAlignment,
	}
}
