using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The groups of a live tile view, left to right.</summary>
	public class TileGroupsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraLiveTileView liveTileView;

		internal TileGroupsCollection( UltraLiveTileView liveTileView )
		{
			this.liveTileView = liveTileView;
		}

		/// <summary>False: groups can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The group at the index.</summary>
		public TileGroup this[ int index ] { get { return (TileGroup)this.GetItem( index ); } }

		/// <summary>The group with the key.</summary>
		public TileGroup this[ string key ] { get { return (TileGroup)this.GetItem( key ); } }

		/// <summary>Finds the group with the key; false when there is none.</summary>
		public bool TryGetValue( string key, out TileGroup group )
		{
			int index = this.IndexOf( key );
			group = index >= 0 ? this[ index ] : null;
			return index >= 0;
		}

		/// <summary>Adds a group with the key and caption and returns it.</summary>
		public TileGroup Add( string key, string text )
		{
			TileGroup group = new TileGroup( key );
			group.Text = text;
			this.InternalAdd( group );
			group.liveTileView = this.liveTileView;
			this.liveTileView.OnLayoutChanged();
			return group;
		}
	}
}
