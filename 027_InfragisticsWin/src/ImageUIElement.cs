using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws an image: at its own size from the element's top left corner, or,
	/// when <see cref="Scaled"/>, scaled to fit the element (keeping its proportions unless
	/// <see cref="MaintainAspectRatio"/> is false).
	/// </summary>
	public class ImageUIElement : UIElement
	{
		private Image image;
		private bool scaled;
		private bool maintainAspectRatio = true;

		/// <summary>Creates the element for the image.</summary>
		public ImageUIElement( UIElement parent, Image image )
			: base( parent )
		{
			this.image = image;
		}

		/// <summary>The image drawn.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.Invalidate();
			}
		}

		/// <summary>True to scale the image to fit the element.</summary>
		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		/// <summary>Whether a scaled image keeps its proportions (true) or fills the element.</summary>
		public bool MaintainAspectRatio
		{
			get { return this.maintainAspectRatio; }
			set { this.maintainAspectRatio = value; }
		}

		/// <summary>The element has no background of its own.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.image )
				return;

			Rectangle rect = this.Rect;
			if ( !this.scaled )
			{
				drawParams.Graphics.DrawImage( this.image, new Rectangle( rect.Location, this.image.Size ), new Rectangle( Point.Empty, this.image.Size ), GraphicsUnit.Pixel );
				return;
			}

			if ( !this.maintainAspectRatio )
			{
				drawParams.Graphics.DrawImage( this.image, rect );
				return;
			}

			float scale = Math.Min( (float)rect.Width / this.image.Width, (float)rect.Height / this.image.Height );
			Size size = new Size( (int)( this.image.Width * scale ), (int)( this.image.Height * scale ) );
			drawParams.Graphics.DrawImage( this.image, new Rectangle( rect.X + ( rect.Width - size.Width ) / 2, rect.Y + ( rect.Height - size.Height ) / 2, size.Width, size.Height ) );
		}
	}
}
