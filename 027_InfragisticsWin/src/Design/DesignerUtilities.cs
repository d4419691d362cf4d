using System;
using System.Drawing;

namespace Infragistics.Win.Design
{
	/// <summary>Image helpers of the designers and dialogs.</summary>
	internal static class DesignerUtilities
	{
		/// <summary>
		/// A copy of the bitmap drawn in the colour: each pixel takes the colour and keeps its own
		/// transparency, so a glyph image shows in the colour given.
		/// </summary>
		internal static Bitmap ColorizeBitmap( Bitmap bitmap, Color color )
		{
			Bitmap result = new Bitmap( bitmap.Width, bitmap.Height );
			for ( int y = 0; y < bitmap.Height; y++ )
			{
				for ( int x = 0; x < bitmap.Width; x++ )
				{
					Color pixel = bitmap.GetPixel( x, y );
					result.SetPixel( x, y, Color.FromArgb( pixel.A, color.R, color.G, color.B ) );
				}
			}

			return result;
		}
	}
}
