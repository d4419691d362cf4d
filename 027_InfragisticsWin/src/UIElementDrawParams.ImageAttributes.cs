using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>
		/// Draws the image in the rectangle through the given image attributes (none when null),
		/// grayed when the element is disabled.
		/// </summary>
		public void DrawImage( Image image, Rectangle rect, bool scale, ImageAttributes imageAttributes )
		{
			if ( null == imageAttributes )
			{
				this.DrawImage( image, rect, scale );
				return;
			}

			if ( null == image )
				return;

			if ( !scale )
				rect = new Rectangle( rect.Location, image.Size );

			if ( this.IsElementEnabled )
				this.graphics.DrawImage( image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes );
			else
				ControlPaint.DrawImageDisabled( this.graphics, image, rect.X, rect.Y, Color.Transparent );
		}
	}
}
