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

		/// <summary>Makes the WPF window holding the control the form's owner; false: the control is in no WPF window.</summary>
		internal static bool SetWindowAsOwner( Control control, Form form )
		{
			return false;
		}

		/// <summary>True when the control is on a topmost WPF window.</summary>
		internal static bool IsControlOnTopMostWindow( Control control )
		{
			return false;
		}

		/// <summary>True when the control is on the active WPF window.</summary>
		internal static bool IsControlOnActiveWpfWindow( Control control, bool checkParentWindowOnly )
		{
			return false;
		}
	}
}
