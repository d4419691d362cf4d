using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	public partial class FormattedLinkEditor
	{
		/// <summary>
		/// Gives a control that hosts formatted-text editors the window that answers the Windows
		/// text services' (accessibility) queries for the editors' text. This machine has no such
		/// services, so no window is made.
		/// </summary>
		internal static class AccessibleTextManager
		{
			internal static void VerifyNativeWindowWasCreated( Control control )
			{
			}
		}
	}

	/// <summary>
	/// Gives a control that hosts formatted-text editors the window that takes the input method
	/// editor's (IME) messages. This machine has no IME, so no window is made.
	/// </summary>
	internal static class IMENativeWindowManager
	{
		internal static void VerifyNativeWindowWasCreated( Control control )
		{
		}
	}
}
