using System.Windows.Forms;

namespace Infragistics.Win.AutoEditMode
{
	/// <summary>Implemented by the controls that enter edit mode by themselves when a key is typed.</summary>
	public interface IAutoEditMode
	{
	}

	/// <summary>
	/// Gives a control that enters edit mode by itself the window that takes the input method
	/// editor's (IME) composition messages. This machine has no IME, so no window is made.
	/// </summary>
	internal static class AutoEditModeManager
	{
		internal static void VerifyNativeWindowWasCreated( Control control )
		{
		}
	}
}
