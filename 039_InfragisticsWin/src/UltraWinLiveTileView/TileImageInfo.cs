using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>One image of a <see cref="TileScaledImage"/>, for one display scale.</summary>
	public class TileImageInfo
	{
		private Image image;
		private TileScaledImage owner;

		internal TileImageInfo( TileScaledImage owner )
		{
			this.owner = owner;
		}

		/// <summary>The image.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.owner.OnChanged();
			}
		}
	}
}
