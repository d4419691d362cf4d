using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The image of an item, drawn in the element's rectangle.</summary>
	public class UltraListViewImageUIElement : UltraListViewItemConstituentUIElementBase
	{
		private Image image;
		private bool scaled;

		/// <summary>Creates the image element in an item's row.</summary>
		public UltraListViewImageUIElement( UIElement parent, Image image, bool scaled )
			: base( parent )
		{
			this.Initialize( image, scaled );
		}

		/// <summary>Sets the image, and whether it is drawn at another size than its own.</summary>
		public void Initialize( Image image, bool scaled )
		{
			this.image = image;
			this.scaled = scaled;
		}

		/// <summary>The image.</summary>
		public Image Image { get { return this.image; } }

		/// <summary>True when the image is stretched to the element; else drawn at its own size, centred.</summary>
		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		/// <summary>The image is drawn on its item's background, not on the selection's colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Draws the image.</summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.image )
				return;

			Rectangle rect = this.Rect;
			if ( !this.scaled )
				rect = new Rectangle( rect.X + ( rect.Width - this.image.Width ) / 2, rect.Y + ( rect.Height - this.image.Height ) / 2, this.image.Width, this.image.Height );
			drawParams.Graphics.DrawImage( this.image, rect );
		}
	}
}
