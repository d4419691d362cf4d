using System;
using System.Drawing;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>
		/// Draws the shadow of a rectangle along its right and bottom edges, fading from the start
		/// alpha next to the rectangle to the end alpha at the given depth (only inside the clip).
		/// </summary>
		public static void DrawBorderShadow( Graphics graphics, Rectangle clipRect, Rectangle rect, Color shadowColor, int startAlpha, int endAlpha, int depth )
		{
			if ( depth <= 0 || rect.Width <= 0 || rect.Height <= 0 )
				return;

			Region oldClip = graphics.Clip;
			try
			{
				graphics.SetClip( clipRect );

				for ( int i = 0; i < depth; i++ )
				{
					int alpha = startAlpha + ( endAlpha - startAlpha ) * i / depth;
					using ( Pen pen = new Pen( Color.FromArgb( Math.Max( 0, Math.Min( 255, alpha ) ), shadowColor ) ) )
					{
						// right edge, then bottom edge (with the corner), each line one pixel further out
						graphics.DrawLine( pen, rect.Right + i, rect.Top + depth, rect.Right + i, rect.Bottom + i );
						graphics.DrawLine( pen, rect.Left + depth, rect.Bottom + i, rect.Right + i - 1, rect.Bottom + i );
					}
				}
			}
			finally
			{
				graphics.Clip = oldClip;
			}
		}
	}
}
