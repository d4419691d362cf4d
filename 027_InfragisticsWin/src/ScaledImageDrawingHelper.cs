using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Images drawn at a control's DPI in place of the fixed-size embedded ones.</summary>
	internal static class ScaledImageDrawingHelper
	{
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
