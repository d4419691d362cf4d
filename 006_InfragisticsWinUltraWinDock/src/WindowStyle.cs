namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The look of the manager's windows (captions, buttons, tabs).
	/// </summary>
	public enum WindowStyle
	{
		/// <summary>The default look.</summary>
		Default = 0,

		/// <summary>The look of Office 2007.</summary>
		Office2007,
	}
}
