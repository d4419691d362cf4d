using System.Drawing;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// A provider that finds the UI Automation provider of the element at a point of its control.
	/// </summary>
	public interface IAutomationProviderFromPoint
	{
		/// <summary>The provider at the point, in the control's client coordinates.</summary>
		IRawElementProviderFragment AutomationProviderFromPoint( Point clientPoint );
	}
}
