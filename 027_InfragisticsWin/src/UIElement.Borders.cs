using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>
		/// The widths the element's borders take with the given border style on the given sides.
		/// </summary>
		public UIElementBorderWidths GetBorderWidths( UIElementBorderStyle borderStyle, Border3DSide borderSides )
		{
			int width = UIElement.GetBorderWidth( borderStyle );
			return new UIElementBorderWidths(
				( borderSides & Border3DSide.Left ) != 0 ? width : 0,
				( borderSides & Border3DSide.Top ) != 0 ? width : 0,
				( borderSides & Border3DSide.Right ) != 0 ? width : 0,
				( borderSides & Border3DSide.Bottom ) != 0 ? width : 0 );
		}
	}
}
