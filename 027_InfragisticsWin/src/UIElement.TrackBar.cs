using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>What the track bar's thumb asks of an element: its drawing rectangle and its reading order.</summary>
	public abstract partial class UIElement
	{
		/// <summary>The rectangle the element is drawn in (its Rect; no zoom is applied to the layout here).</summary>
		public Rectangle DrawingRect
		{
			get { return this.Rect; }
		}

		/// <summary>Whether the element's control lays out right to left.</summary>
		public bool RightToLeftResolved
		{
			get
			{
				Control control = this.Control;
				return null != control && RightToLeft.Yes == control.RightToLeft;
			}
		}
	}
}
