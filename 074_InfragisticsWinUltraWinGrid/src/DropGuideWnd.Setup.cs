using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinGrid
{
	internal partial class DropGuideWnd
	{
		/// <summary>
		/// Sizes the window and shapes it as a pair of arrows pointing at each other across the
		/// item: at its left and right edges when horizontal, at its top and bottom otherwise.
		/// </summary>
		private void Setup( System.Drawing.Rectangle itemBounds, bool orientationHorizontal )
		{
			if ( this.regionSet && this.wasLastSetupHorizontalOrientation == orientationHorizontal &&
				( orientationHorizontal ? this.Width == itemBounds.Width + 2 * TOTAL_ARROW_HEIGHT : this.Height == itemBounds.Height + 2 * TOTAL_ARROW_HEIGHT ) )
				return;

			int length = ( orientationHorizontal ? itemBounds.Width : itemBounds.Height ) + 2 * TOTAL_ARROW_HEIGHT;
			int half = ARROW_WIDTH / 2;

			// The arrows drawn along the x axis, turned for the vertical guide.
			Point[] first =
			{
				new Point( 0, half - TAIL_OFFSET / 2 ), new Point( TAIL_HEIGHT, half - TAIL_OFFSET / 2 ), new Point( TAIL_HEIGHT, 0 ),
				new Point( TOTAL_ARROW_HEIGHT, half ), new Point( TAIL_HEIGHT, ARROW_WIDTH ), new Point( TAIL_HEIGHT, half + TAIL_OFFSET / 2 + 1 ),
				new Point( 0, half + TAIL_OFFSET / 2 + 1 )
			};
			Point[] second = new Point[ first.Length ];
			for ( int i = 0; i < first.Length; i++ )
				second[ i ] = new Point( length - first[ i ].X, first[ i ].Y );

			if ( !orientationHorizontal )
			{
				for ( int i = 0; i < first.Length; i++ )
				{
					first[ i ] = new Point( first[ i ].Y, first[ i ].X );
					second[ i ] = new Point( second[ i ].Y, second[ i ].X );
				}
			}

			GraphicsPath path = new GraphicsPath();
			path.AddPolygon( first );
			path.AddPolygon( second );

			if ( orientationHorizontal )
				this.Size = new Size( length, ARROW_WIDTH + 1 );
			else
				this.Size = new Size( ARROW_WIDTH + 1, length );
			this.Region = new Region( path );

			this.regionSet = true;
			this.wasLastSetupHorizontalOrientation = orientationHorizontal;
		}
	}
}
