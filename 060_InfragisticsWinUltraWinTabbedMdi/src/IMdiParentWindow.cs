using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The hook on an MDI parent form's window through which an <see cref="UltraTabbedMdiManager"/>
	/// takes part in its messages.
	/// </summary>
	internal interface IMdiParentWindow
	{
		/// <summary>Releases the manager; the window then does its default processing only.</summary>
		void Unsubclass();

		/// <summary>True while a manager is attached.</summary>
		bool IsActive { get; }

		/// <summary>The handle of the hooked window.</summary>
		IntPtr Handle { get; }

		/// <summary>
		/// Attaches the manager when the window is the given MDI parent's; returns false otherwise.
		/// </summary>
		bool Activate( UltraTabbedMdiManager manager, Form mdiParent );
	}
}
