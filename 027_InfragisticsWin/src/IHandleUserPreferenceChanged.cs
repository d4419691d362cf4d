using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// A component told of system preference changes (the toolbars manager); the form manager
	/// has its own interface of this name in Infragistics.Win.UltraWinForm.
	/// </summary>
	public interface IHandleUserPreferenceChanged
	{
		/// <summary>Invoked when a system preference has changed.</summary>
		void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e );
	}
}
