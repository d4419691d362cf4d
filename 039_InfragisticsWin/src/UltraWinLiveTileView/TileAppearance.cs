using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The appearances of a tile (<see cref="Normal"/>: its back colors, fore color ...).</summary>
	public class TileAppearance
	{
		private AppearanceHolder normal;
		private TileBase tile;

		internal TileAppearance( TileBase tile )
		{
			this.tile = tile;
		}

		/// <summary>The tile's look: BackColor to BackColor2 top to bottom, the text in ForeColor.</summary>
		public AppearanceBase Normal
		{
			get { return this.NormalHolder.Appearance; }
			set { this.NormalHolder.Appearance = value; this.tile.OnChanged(); }
		}

		internal bool HasNormal
		{
			get { return null != this.normal && this.normal.HasAppearance; }
		}

		private AppearanceHolder NormalHolder
		{
			get
			{
				if ( null == this.normal )
				{
					this.normal = new AppearanceHolder();
					this.normal.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.tile.OnChanged(); };
				}
				return this.normal;
			}
		}
	}
}
