using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>Draws borders of the style on the given sides of the element's rectangle.</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides )
		{
			this.DrawBorders( borderStyle, sides, this.Element.Rect );
		}
	}
}
