using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Finds focus in WPF windows hosting WinForms controls. WPF does not run here (Mono), so
	/// focus is never in a WPF window.
	/// </summary>
	internal static class WPFInteropUtilities
	{
		/// <summary>The WinForms control with the focus inside a WPF window, or null.</summary>
		internal static Control GetActiveWinFormsControl( out bool isFocusInWpf )
		{
			isFocusInWpf = false;
			return null;
		}

		/// <summary>True when the control is on the active WPF window.</summary>
		internal static bool IsControlOnActiveWpfWindow( Control control, bool checkParentWindowOnly )
		{
			return false;
		}
	}
}
