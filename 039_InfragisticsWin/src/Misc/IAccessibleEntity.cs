using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The accessibility facts of a navigation bar element (a location button, a list item, an
	/// action button) that its accessible object reports.
	/// </summary>
	public interface IAccessibleEntity
	{
		bool Collapsed { get; }
		bool Expanded { get; }
		bool Focused { get; }
		bool HotTracked { get; }
		bool Pressed { get; }
		bool Visible { get; }
		AccessibleRole AccessibleRole { get; }
		string DisplayName { get; }
		string Name { get; }
		string Description { get; }
		string DefaultAction { get; }
		void DoDefaultAction();
	}
}
