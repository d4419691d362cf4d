using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Base class for classes that represent a collection of tiles.
    /// </summary>
    public abstract class TileCollectionBase : 
		SubObjectBase,
		ICollection, IEnumerable, System.Collections.Generic.IEnumerable<UltraTile>, System.Runtime.Serialization.ISerializable
    {
		#region Member Variables
		/// <summary>
		/// Holds the tiles in order. The order drives serialization keys, visible indexes and which
		/// tile a name or control lookup finds first.
		/// </summary>
		private List<UltraTile>	tiles = new List<UltraTile>();

		private UltraTilePanel	tilePanel;
        
		#endregion //Member Variables

		#region Constructor
		internal TileCollectionBase(UltraTilePanel tilePanel)
		{
			this.tilePanel = tilePanel;
		}

		#endregion //Constructor

		#region Protected Constructor
		/// <summary>
		/// Any entry whose value is an UltraTile is added in enumeration order, whatever its name.
		/// Only the entry named "Tag" is treated specially, and other entries are ignored. The
		/// panel owner is not set here, so Initialize must be called before Clear or any insert or
		/// remove that uses TilePanel.
		/// </summary>
		protected TileCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			System.Runtime.Serialization.SerializationInfoEnumerator en = info.GetEnumerator();

			while(en.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry s = en.Current;

				if (s.Value is UltraTile)
				{
					UltraTile tile = (UltraTile)Shared.Serialization.Utils.DeserializeProperty(s, typeof(UltraTile), null);

					if (tile != null)
						this.List.Add(tile);
				}
				else
				{
					switch (s.Name)
					{
						case "Tag":
							this.DeserializeTag(s);
							break;
					}
				}
			}

		}

		#endregion //Protected Constructor

        #region Implementation of ICollection and IEnumerable

        #region ICollection implementation
        /// <summary>
        /// Copying goes straight from the underlying list, so the array receives the tiles in
        /// collection order.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
			((ICollection)this.tiles).CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get { return ((ICollection)this.tiles).IsSynchronized; }
        }

        object ICollection.SyncRoot
        {
            get { return this.tiles; }
        }
        #endregion //ICollection implementation

        #region IEnumerable<UltraTile> Members

        IEnumerator<UltraTile> System.Collections.Generic.IEnumerable<UltraTile>.GetEnumerator()
        {
			// The cast works because List<UltraTile>'s enumerator also implements
			// IEnumerator<UltraTile>.
			return (IEnumerator<UltraTile>)((IEnumerable)this.tiles).GetEnumerator();
        }

        #endregion

        #region IEnumerable implementation
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.tiles.GetEnumerator();
        }
        #endregion

		#region ISerializable Members

		/// <summary>
		/// Tiles are written under their indexes "0", "1" and so on. The deserializing constructor
		/// keys on the value's type rather than the name, so the names only need to be unique.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			for (int i = 0; i < this.Count; i++)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, i.ToString(), this[i]);
		}
		#endregion //ISerializable Members

        #endregion // Implementation of IEnumerable<T> and ICollection

		#region ICollection/IEnumerable Helpers

		#region Clear

		/// <summary>
		/// Removes all <see cref="UltraTile"/>s from this collection.
		/// </summary>
		public virtual void Clear()
		{
			this.tilePanel.BeginUpdate();

			// Removing from index 0 until the collection is empty lets every removal run
			// OnTileRemoved and the default dispose policy. BeginUpdate and EndUpdate bracket the
			// loop and the single change notification.
			while (this.Count > 0)
				this.InternalRemoveAt(0);

			this.NotifyPropChange((Enum)this.PropertyID);

			this.tilePanel.EndUpdate();
		}
		#endregion //Clear

		#region Contains
		/// <summary>
		/// Checks if the <see cref="TileCollectionBase"/> contains the <see cref="UltraTile"/> specified.  
		/// <br/><br/>
		/// The method returns true if the tile is present in the collection,
		/// otherwise it returns false.
		/// </summary>
		/// <param name="tile">The tile whose presence is being checked for.</param>
		/// <returns>The method returns true if the tile is present in the collection, otherwise it returns false.</returns>
		public bool Contains(UltraTile tile)
		{
			if (tile == null) throw new ArgumentNullException("tile");
			return this.tiles.Contains(tile);
		}
		#endregion //Contains

		#region IndexOf
		/// <summary>
		/// Returns the index of the specified <see cref="UltraTile"/> in this collection.
		/// </summary>
		public int IndexOf(UltraTile tile)
		{
			if (tile == null) throw new ArgumentNullException("tile");
			return this.tiles.IndexOf(tile);
		}
		#endregion //IndexOf	
    
		#region InternalInsert
        /// <summary>
        /// Inserts the specified <see cref="UltraTile"/> into the collection. This method is for internal use only. Use the Add method instead.
        /// </summary>
        /// <param name="index">The index to insert the tile into.</param>
        /// <param name="tile">The tile to insert.</param>
        internal void InternalInsert(int index, UltraTile tile)
        {
			if (tile == null) throw new ArgumentNullException("tile");
			// A tile may appear only once. A tile already owned by a different panel is rejected,
			// while one owned by this panel, or by no panel, is accepted.
			if (tiles.Contains(tile)) throw new System.ArgumentException(Infragistics.Shared.SR.GetString("TileCollectionBase_ArgumentException_TileAlreadyExists"), "tile");
			if (tile.Owner != null && tile.Owner != this.TilePanel) throw new System.InvalidOperationException(Infragistics.Shared.SR.GetString("TileCollectionBase_InvalidOperationException_TileAlreadyOwned"));

			this.tiles.Insert(index, tile);

			// Subclasses react only after the list already contains the tile at the given index.
			this.OnTileInserted(index, tile);
        }
		#endregion //InternalInsert

		#region InternalRemove
		/// <summary>
		/// Removes the specified <see cref="UltraTile"/>. This method is for internal use only. Use the Remove method instead.
		/// </summary>
		/// <param name="tile">The tile to remove.</param>
		internal void InternalRemove(UltraTile tile)
		{
            this.InternalRemove(tile, this.DisposesRemovedTilesByDefault);
        }

        /// <summary>
        /// Removes the specified <see cref="UltraTile"/>. This method is for internal use only. Use the Remove method instead.
        /// </summary>
        /// <param name="tile">The tile to remove.</param>
        /// <param name="shouldDispose">True if the tile should also be disposed.</param>
        internal void InternalRemove(UltraTile tile, bool shouldDispose)
        {
            if (tile == null) throw new ArgumentNullException("tile");

			int index = tiles.IndexOf(tile);

			// A tile that is not in the collection is ignored silently, and it is not disposed.
			if (index<0)
				return;

			this.InternalRemoveAt(index, shouldDispose);
		}
		#endregion //InternalRemove

		#region InternalRemoveAt
		/// <summary>
		/// Removes the <see cref="UltraTile"/> at the specified index. This method is for internal use only. Use the RemoveAt method instead.
		/// </summary>
		/// <param name="index">The index of the tile to remove.</param>
		internal void InternalRemoveAt(int index)
		{
            this.InternalRemoveAt(index, this.DisposesRemovedTilesByDefault);
        }

        /// <summary>
        /// Removes the <see cref="UltraTile"/> at the specified index. This method is for internal use only. Use the RemoveAt method instead.
        /// </summary>
        /// <param name="index">The index of the tile to remove.</param>
        /// <param name="shouldDispose">True if the tile should also be disposed.</param>
        internal void InternalRemoveAt(int index, bool shouldDispose)
        {
            if (index < 0 || this.Count <= index) throw new ArgumentOutOfRangeException("index", Infragistics.Shared.SR.GetString("TileCollectionBase_ArgumentOutOfRangeException_InvalidIndex"));

            UltraTile tile = this[index];

            // The tile is taken out of the list before OnTileRemoved runs, and it is disposed only
            // after the notification. This lets handlers still use the tile.
            tiles.RemoveAt(index);

            OnTileRemoved(index, tile);

			if (shouldDispose)
				((System.ComponentModel.Component)tile).Dispose();
        }
		#endregion //InternalRemoveAt	

		#region Count
		/// <summary>
		/// Gets the number of <see cref="UltraTile"/>s in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return this.tiles.Count;
			}
		}
		#endregion //Count

		#region this[Control]
		/// <summary>
		/// Returns the first <see cref="UltraTile"/> whose <see cref="UltraTile.Control"/> property is set to the specified <see cref="Control"/>.
		/// If no tile exists that targets the specified control then null is returned.
		/// </summary>
		public UltraTile this[Control control]
		{
			get
			{
				if (null == control)
					throw new ArgumentNullException("control");

				for (int i = 0; i < this.tiles.Count; i++)
				{
					UltraTile tile = this.tiles[i];

					// Only the first match is returned. Tiles later in the list that share the
					// same control cannot be reached by this lookup.
					if (tile.Control == control)
						return tile;
				}

				return null;
			}
		}
		#endregion //this[Control]

		#region this[int index]
		/// <summary>
		/// Returns the tile at the specified index.
		/// </summary>
		/// <param name="index">The index of the <see cref="UltraTile"/> whose value you want to retrieve.</param>
		public UltraTile this[int index]
		{
			get
			{
				return this.tiles[index];
			}
		}
		#endregion //this[int index]

		#region this[string name]
		/// <summary>
		/// Returns the first <see cref="UltraTile"/> whose Name matches the specified name.
		/// If no tile exists with the indicated name null is returned.
		/// </summary>
		public UltraTile this[string name]
		{
			get
			{
				// A null name is allowed and matches the first tile whose Name is null. Only the
				// first match is returned.
				for (int i = 0; i < this.tiles.Count; i++)
				{
					UltraTile tile = this.tiles[i];

					if (tile.Name == name)
						return tile;
				}
				return null;
			}
		}
		#endregion //this[string name]		

		#endregion // ICollection/IEnumerable Helpers	

		#region Internal Methods
		/// <summary>
		/// Returns the index of the specified tile among the visible tiles.
		/// </summary>
		/// <param name="tile">The tile whose index is needed.</param>
		/// <returns>The index of the specified tile among the visible tiles or -1 if the tile was not found.</returns>
		internal int GetVisibleIndex(UltraTile tile)
		{
			return this.GetVisibleIndexHelper(tile, false, TileState.Normal);
		}

		/// <summary>
		/// Returns the index of the specified tile among the visible tiles in the indicated state.
		/// </summary>
		/// <param name="tile">The tile whose index is needed.</param>
		/// <param name="state">The state that must be compared.</param>
		/// <returns>Returns the index of the specified tile among the visible tiles in the indicated state or -1 if the tile was not found.</returns>
		internal int GetVisibleIndex(UltraTile tile, TileState state)
		{
			return this.GetVisibleIndexHelper(tile, true, state);
		}

		/// <summary>
		/// Counts the visible tiles, optionally restricted to one state, that come before the tile.
		/// The tile itself does not need to be visible or in that state to get an index. For
		/// example, with visible tiles A, B and a hidden C, C gets index 2. Returns -1 only when
		/// the tile is not in the collection.
		/// </summary>
		private int GetVisibleIndexHelper(UltraTile tile, bool checkState, TileState state)
		{
			int visibleIndex = 0;

			for (int i = 0; i < this.Count; i++)
			{
				UltraTile t = this[i];

				if (t == tile)
					return visibleIndex;

				if (t.VisibleInternal)
				{   
					if (false == checkState || t.State == state)
						visibleIndex++;
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns the number of tiles that are considered visible.
		/// </summary>
		/// <returns>The number of tiles that are visible.</returns>
		internal int GetVisibleCount()
		{
			return this.GetVisibleCountHelper(false, TileState.Normal);
		}

		/// <summary>
		/// Returns the number of tiles that are visible and in the indicated state.
		/// </summary>
		/// <param name="state">The state that must be matched.</param>
		/// <returns>The number of tiles that visible and in the indicated state.</returns>
		internal int GetVisibleCount(TileState state)
		{
			return this.GetVisibleCountHelper(true, state);
		}

		private int GetVisibleCountHelper(bool checkState, TileState state)
		{
			int visibleIndex = 0;

			for (int i = 0; i < this.Count; i++)
			{
				UltraTile t = this[i];

				if (t.VisibleInternal)
				{   
					if (false == checkState || t.State == state)
						visibleIndex++;
				}
			}

			return visibleIndex;
		}

		/// <summary>
		/// Returns true if there are visible tiles.
		/// </summary>
		/// <returns>A boolean indicating if there are visible tiles.</returns>
		internal bool HasVisibleTiles()
		{
			for (int i = 0; i < this.Count; i++)
			{
				UltraTile t = this[i];

				if (t.VisibleInternal)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Sets the owner after deserialization, since the serialization constructor leaves
		/// tilePanel unset.
		/// </summary>
		internal void Initialize(UltraTilePanel tilePanel)
		{
			this.tilePanel = tilePanel;
		}

		#endregion //Internal Methods
	
		#region Properties

		#region DisposesRemovedTilesByDefault
		/// <summary>
		/// Indicates whether tiles removed from the collection are disposed by default.
		/// </summary>
		internal abstract bool DisposesRemovedTilesByDefault
		{
			get;
		}
		#endregion //DisposesRemovedTilesByDefault

		#region PropertyID
		/// <summary>
		/// Returns the property id used when notifying of changes to the collection.
		/// </summary>
		internal abstract TilePanelPropertyIds PropertyID
		{
			get;
		}
		#endregion //PropertyID

        #region TilePanel

		/// <summary>
		/// Returns the owner of the collection.
		/// </summary>
		internal UltraTilePanel TilePanel
        {
            get { return this.tilePanel; }
        }
        #endregion //TilePanel

		#region TilesInternal

		/// <summary>
		/// Exposes the live list, so changes made through it skip the checks and notifications of
		/// InternalInsert and InternalRemoveAt.
		/// </summary>
		internal List<UltraTile> TilesInternal
        {
            get { return this.tiles; }
        }
        #endregion //TilesInternal

		#region List
		/// <summary>
		/// Returns a <see cref="System.Collections.Generic.List&lt;UltraTile&gt;"/> of <see cref="UltraTile"/>s
		/// </summary>
		protected System.Collections.Generic.List<UltraTile> List
		{
			get { return this.tiles; }
		}
		#endregion //List

		#endregion //Properties

		#region Overrides

		#region OnTileInserted
		/// <summary>
		/// Called after a tile has been inserted into the collection.
		/// </summary>
		/// <param name="index">The index at which the tile was inserted</param>
		/// <param name="tile">The tile that was inserted</param>
		internal abstract void OnTileInserted(int index, UltraTile tile);
		#endregion //OnTileInserted

		#region OnTileRemoved
		/// <summary>
		/// Called after a tile has been removed from the collection.
		/// </summary>
		/// <param name="index">The index from which the tile was removed.</param>
		/// <param name="tile">The tile removed.</param>
		internal abstract void OnTileRemoved(int index, UltraTile tile);
        #endregion //OnTileRemoved	
    
		#endregion //Overrides
	}
}
