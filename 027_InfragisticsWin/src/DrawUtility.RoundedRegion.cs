using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>
		/// The region of the rectangle with the given corners rounded by the radius.
		/// </summary>
		public static Region CreateRoundedRegion( Rectangle rect, int radius, Corners corners )
		{
			using ( GraphicsPath path = new GraphicsPath() )
			{
				// This is the arc's bounding square. A radius of 4 gives an 8 by 8 box at each
				// rounded corner.
				int d = radius * 2;

				// Corners are added clockwise from the top left. A zero-length line puts the
				// square corner's point into the figure.
				if ( ( corners & Corners.TopLeft ) != 0 )
					path.AddArc( rect.X, rect.Y, d, d, 180, 90 );
				else
					path.AddLine( rect.X, rect.Y, rect.X, rect.Y );

				if ( ( corners & Corners.TopRight ) != 0 )
					path.AddArc( rect.Right - d, rect.Y, d, d, 270, 90 );
				else
					path.AddLine( rect.Right, rect.Y, rect.Right, rect.Y );

				if ( ( corners & Corners.BottomRight ) != 0 )
					path.AddArc( rect.Right - d, rect.Bottom - d, d, d, 0, 90 );
				else
					path.AddLine( rect.Right, rect.Bottom, rect.Right, rect.Bottom );

				if ( ( corners & Corners.BottomLeft ) != 0 )
					path.AddArc( rect.X, rect.Bottom - d, d, d, 90, 90 );
				else
					path.AddLine( rect.X, rect.Bottom, rect.X, rect.Bottom );

				// Joins the bottom-left corner back to the start. The path is disposed on return;
				// the Region is the caller's.
				path.CloseFigure();
				return new Region( path );
			}
		}
	}
}
