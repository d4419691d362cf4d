using System.Drawing;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>
		/// The part of the invalid rectangle that the element draws into; an element that draws a
		/// little past its rectangle widens it.
		/// </summary>
		protected virtual Rectangle IntersectInvalidRect( Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1f )
		{
			Rectangle result = this.Rect;
			result.Offset( rightToLeftOffset, 0 );

			return Rectangle.Intersect( Utilities.GetRectangleForZoomFactor( result, zoomFactor, false ), invalidRect );
		}

		/// <summary>True when the element draws into the invalid rectangle.</summary>
		internal bool IntersectsInvalidRect( Rectangle invalidRect )
		{
			Rectangle drawn = this.IntersectInvalidRect( invalidRect, 0 );
			return drawn.Width > 0 && drawn.Height > 0;
		}
	}
}
