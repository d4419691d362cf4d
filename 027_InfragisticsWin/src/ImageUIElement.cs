using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>An image drawn in the element's rectangle: stretched to it when <see cref="Scaled"/>, else at its own size in the middle.</summary>
	public class ImageUIElement : UIElement
	{
		private Image image;
		private bool scaled;

		/// <summary>Creates the element showing the image.</summary>
		public ImageUIElement( UIElement parent, Image image )
			: base( parent )
		{
			this.image = image;
		}

		/// <summary>The image shown; none when null.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.Invalidate();
			}
		}

		/// <summary>Whether the image is stretched to the element's rectangle.</summary>
		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.image )
				return;

			Rectangle rect = this.Rect;
			if ( !this.scaled )
				rect = new Rectangle( rect.X + ( rect.Width - this.image.Width ) / 2, rect.Y + ( rect.Height - this.image.Height ) / 2, this.image.Width, this.image.Height );

			drawParams.DrawImage( this.image, rect, this.scaled );
		}
	}
}
