using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws the small indicator images (a row selector's active-row arrow, add-row star and
	/// data-changed pencil) at any size, so they stay sharp at every DPI.
	/// </summary>
	public static partial class ScaledImageDrawingHelper
	{
		/// <summary>
		/// The active-row arrow: a triangle pointing right, in the middle of the size; beside another
		/// indicator (<paramref name="combined"/>) it takes the left third.
		/// </summary>
		public static void DrawActiveRowIndicator( Graphics g, Size size, bool combined )
		{
			int width = combined ? Math.Max( 3, size.Width / 3 ) : Math.Max( 3, size.Width / 2 );
			int height = Math.Max( 5, Math.Min( size.Height, width * 2 ) - ( combined ? 0 : 2 ) );
			int left = combined ? 0 : ( size.Width - width ) / 2;
			int top = ( size.Height - height ) / 2;
			Point[] points = { new Point( left, top ), new Point( left + width, top + height / 2 ), new Point( left, top + height ) };
			using ( SolidBrush brush = new SolidBrush( SystemColors.ControlText ) )
				g.FillPolygon( brush, points );
		}

		/// <summary>The add-row star: three crossing strokes in the middle of the size.</summary>
		public static void DrawAddnewRowIndicator( Graphics g, Size size )
		{
			int radius = Math.Max( 2, Math.Min( size.Width, size.Height ) / 2 - 2 );
			float cx = size.Width / 2f, cy = size.Height / 2f;
			using ( Pen pen = new Pen( SystemColors.ControlText, Math.Max( 1f, radius / 3f ) ) )
			{
				for ( int i = 0; i < 3; i++ )
				{
					double angle = Math.PI / 2 + i * Math.PI / 3;
					float dx = (float)( radius * Math.Cos( angle ) ), dy = (float)( radius * Math.Sin( angle ) );
					g.DrawLine( pen, cx - dx, cy - dy, cx + dx, cy + dy );
				}
			}
		}

		/// <summary>The data-changed pencil: a slanted shaft with its point at the bottom left.</summary>
		public static void DrawDataChangedIndicator( Graphics g, Size size )
		{
			int margin = Math.Max( 1, Math.Min( size.Width, size.Height ) / 8 );
			using ( Pen shaft = new Pen( SystemColors.ControlText, Math.Max( 2f, Math.Min( size.Width, size.Height ) / 5f ) ) )
			{
				shaft.StartCap = LineCap.Triangle;
				g.DrawLine( shaft, margin + 1, size.Height - margin - 1, size.Width - margin - 1, margin + 1 );
			}
		}

		/// <summary>The TrueType indicator (two overlapping Ts) drawn at the control's DPI.</summary>
		internal static Bitmap GetTrueTypeFontImage( Control control )
		{
			int size = DpiUtilities.ConvertToScaledDpi( control, 16 );
			Bitmap bitmap = new Bitmap( size, size );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			using ( Font font = new Font( FontFamily.GenericSerif, size * 0.45f, FontStyle.Bold, GraphicsUnit.Pixel ) )
			{
				g.Clear( Color.Transparent );
				g.DrawString( "T", font, Brushes.Gray, 0, 0 );
				g.DrawString( "T", font, Brushes.Black, size * 0.35f, size * 0.3f );
			}
			return bitmap;
		}
	}
}
