using System.Drawing;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>
		/// The size of the text in the font with the string format, wrapped at the width when the
		/// width is above zero.
		/// </summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, int width, StringFormat format )
		{
			if ( width > 0 )
				return graphics.MeasureString( text, font, width, format );

			return graphics.MeasureString( text, font, PointF.Empty, format );
		}
	}
}
