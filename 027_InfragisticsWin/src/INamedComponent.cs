using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A component that can be found by name from the control that contains it.
	/// </summary>
	public interface INamedComponent
	{
		/// <summary>The component's name.</summary>
		string Name { get; }

		/// <summary>The control the component belongs to.</summary>
		Control ContainingControl { get; }
	}
}
