using System.Drawing;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>
		/// The region of the rectangle with the border style's shape, with only the given corners
		/// rounded (the others stay square).
		/// </summary>
		internal static Region CreateBorderRegion( Rectangle rect, UIElementBorderStyle borderStyle, Corners corners )
		{
			Region region = DrawUtility.CreateBorderRegion( rect, borderStyle );
			if ( corners == Corners.All || !IsRoundedBorderStyle( borderStyle ) || rect.Width < 4 || rect.Height < 4 )
				return region;

			// Put back the square corners that are not to be rounded.
			int corner = borderStyle == UIElementBorderStyle.Rounded4 || borderStyle == UIElementBorderStyle.Rounded4Thick ? 4 : 2;
			if ( 0 == ( corners & Corners.TopLeft ) )
				region.Union( new Rectangle( rect.Left, rect.Top, corner, corner ) );
			if ( 0 == ( corners & Corners.TopRight ) )
				region.Union( new Rectangle( rect.Right - corner, rect.Top, corner, corner ) );
			if ( 0 == ( corners & Corners.BottomLeft ) )
				region.Union( new Rectangle( rect.Left, rect.Bottom - corner, corner, corner ) );
			if ( 0 == ( corners & Corners.BottomRight ) )
				region.Union( new Rectangle( rect.Right - corner, rect.Bottom - corner, corner, corner ) );

			return region;
		}
	}
}
