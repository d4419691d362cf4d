using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class EditorWithMask
	{
		/// <summary>
		/// Gives a control that hosts masked editors the window that answers the Windows text
		/// services' (accessibility) queries for the editors' text. This machine has no such
		/// services, so no window is made.
		/// </summary>
		internal static class AccessibleTextManager
		{
			internal static void VerifyNativeWindowWasCreated( Control control )
			{
			}
		}
	}
}
