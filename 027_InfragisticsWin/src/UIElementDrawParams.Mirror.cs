using System.Drawing;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>
		/// Mirrors the point across the vertical centre line of the rectangle (right-to-left layout):
		/// the left edge becomes the right edge.
		/// </summary>
		public static void MirrorPoint( Rectangle bounds, ref Point point )
		{
			point.X = bounds.Left + bounds.Right - point.X;
		}

		/// <summary>
		/// Mirrors the rectangle across the vertical centre line of the bounds (right-to-left layout).
		/// With inclusiveRight the rectangle's right edge is taken as its last pixel column, which
		/// moves the result one pixel to the left.
		/// </summary>
		public static void MirrorRect( Rectangle bounds, ref Rectangle rect, bool inclusiveRight )
		{
			rect.X = bounds.Left + bounds.Right - rect.Right - ( inclusiveRight ? 1 : 0 );
		}
	}
}
