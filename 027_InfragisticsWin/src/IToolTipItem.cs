using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Something that gives the tool tip of an element: the element's <see cref="UIElement.ToolTipItem"/>.
	/// </summary>
	public interface IToolTipItem
	{
		/// <summary>
		/// Fills in and returns the tool tip to show for the element at the mouse position.
		/// </summary>
		ToolTipInfo GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo );
	}
}
