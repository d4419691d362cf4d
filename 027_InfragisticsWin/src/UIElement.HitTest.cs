using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>
		/// The accessible object of the element at the screen point (this element or one of its
		/// descendants), or null when the point is outside the element.
		/// </summary>
		public AccessibleObject HitTest( int x, int y )
		{
			Control control = this.Control;
			if ( null == control )
				return null;

			UIElement element = this.ElementFromPoint( control.PointToClient( new Point( x, y ) ) );
			return null != element ? element.AccessibilityInstance : null;
		}
	}
}
