using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>A strip of images cut into equal tiles (row by row).</summary>
	public class TileSkin
	{
		private readonly TileSkinElement[] elements;

		/// <param name="image">The strip.</param>
		/// <param name="tileSize">The size of a tile.</param>
		/// <param name="tiles">The tiles across and down.</param>
		public TileSkin( Bitmap image, Size tileSize, Size tiles )
		{
			this.elements = new TileSkinElement[tiles.Width * tiles.Height];
			for ( int row = 0; row < tiles.Height; row++ )
				for ( int column = 0; column < tiles.Width; column++ )
				{
					Bitmap tile = new Bitmap( tileSize.Width, tileSize.Height );
					using ( Graphics g = Graphics.FromImage( tile ) )
						g.DrawImage( image, new Rectangle( Point.Empty, tileSize ), new Rectangle( column * tileSize.Width, row * tileSize.Height, tileSize.Width, tileSize.Height ), GraphicsUnit.Pixel );
					this.elements[row * tiles.Width + column] = new TileSkinElement( tile );
				}
		}

		public TileSkinElement[] Elements
		{
			get { return this.elements; }
		}

		/// <summary>Makes the colour transparent in every tile.</summary>
		public void MakeTransparent( Color color )
		{
			foreach ( TileSkinElement element in this.elements )
				element.Image.MakeTransparent( color );
		}
	}

	/// <summary>One tile of a <see cref="TileSkin"/>.</summary>
	public class TileSkinElement
	{
		private readonly Bitmap image;

		internal TileSkinElement( Bitmap image )
		{
			this.image = image;
		}

		public Bitmap Image
		{
			get { return this.image; }
		}
	}
}
