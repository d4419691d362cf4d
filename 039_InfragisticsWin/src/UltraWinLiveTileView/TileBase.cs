using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A tile of a live tile view group: its key, size, look and small image.</summary>
	public abstract class TileBase : KeyedSubObjectBase
	{
		private TileSize currentSize = TileSize.Medium;
		private TileAppearance appearance;
		private TileScaledImage smallImage;
		internal TileGroup group;

		/// <summary>Creates a tile.</summary>
		protected TileBase()
		{
		}

		/// <summary>The tile's size.</summary>
		public TileSize CurrentSize
		{
			get { return this.currentSize; }
			set
			{
				this.currentSize = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The tile's appearances.</summary>
		public TileAppearance Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new TileAppearance( this );
				return this.appearance;
			}
		}

		/// <summary>The image the tile shows at the small size.</summary>
		public TileScaledImage SmallImage
		{
			get
			{
				if ( null == this.smallImage )
					this.smallImage = new TileScaledImage( this );
				return this.smallImage;
			}
		}

		/// <summary>The group holding the tile.</summary>
		public TileGroup Group
		{
			get { return this.group; }
		}

		/// <summary>The view holding the tile's group.</summary>
		public UltraLiveTileView LiveTileView
		{
			get { return null != this.group ? this.group.LiveTileView : null; }
		}

		internal void OnChanged()
		{
			UltraLiveTileView view = this.LiveTileView;
			if ( null != view )
				view.Invalidate();
		}

		internal void OnLayoutChanged()
		{
			UltraLiveTileView view = this.LiveTileView;
			if ( null != view )
				view.OnLayoutChanged();
		}
	}
}
