using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A form shown on behalf of a control (a drop down, a floating window); the control counts as
	/// active while the form is.
	/// </summary>
	public interface IOwnedForm
	{
		/// <summary>The control the form belongs to.</summary>
		Control Owner { get; }
	}
}
