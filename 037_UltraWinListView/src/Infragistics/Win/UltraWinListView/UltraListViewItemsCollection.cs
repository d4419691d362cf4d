using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The items of a list view, in the order they are shown.</summary>
	public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
	{
		private UltraListView listView;
		private List<UltraListViewItem> items = new List<UltraListViewItem>();

		internal UltraListViewItemsCollection( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The number of items.</summary>
		public int Count { get { return this.items.Count; } }

		/// <summary>The item at the index.</summary>
		public UltraListViewItem this[ int index ] { get { return this.items[ index ]; } }

		/// <summary>The item with the key; null when there is none.</summary>
		public UltraListViewItem this[ string key ]
		{
			get { return this.items.Find( delegate( UltraListViewItem item ) { return string.Equals( item.Key, key, StringComparison.OrdinalIgnoreCase ); } ); }
		}

		/// <summary>Adds an item with the key and no value.</summary>
		public UltraListViewItem Add( string key )
		{
			return this.Add( key, null );
		}

		/// <summary>Adds an item with the key and the value it shows.</summary>
		public UltraListViewItem Add( string key, object value )
		{
			UltraListViewItem item = new UltraListViewItem( value );
			item.Key = key;
			return this.Add( item );
		}

		/// <summary>Adds the item at the end.</summary>
		public UltraListViewItem Add( UltraListViewItem item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );
			if ( null != item.Control )
				throw new ArgumentException( "The item already belongs to a list view.", "item" );
			if ( !string.IsNullOrEmpty( item.Key ) && null != this[ item.Key ] )
				throw new ArgumentException( "An item with the key '" + item.Key + "' is already in the list.", "item" );

			item.Initialize( this.listView );
			this.items.Add( item );
			this.listView.OnItemsChanged();
			return item;
		}

		/// <summary>Adds the items at the end.</summary>
		public void AddRange( UltraListViewItem[] items )
		{
			foreach ( UltraListViewItem item in items )
				this.Add( item );
		}

		/// <summary>
		/// Puts the items in the order of the list view's sort column (as its Sorting says); the
		/// order stays as it is when there is no sort column or it does not sort.
		/// </summary>
		internal void Sort()
		{
			UltraListViewColumnBase sortColumn = this.listView.SortColumn;
			if ( null == sortColumn || sortColumn.Sorting == Sorting.None )
				return;

			IComparer comparer = new DefaultItemsCollectionSortComparer( this.listView );
			UltraListViewItem[] sorted = this.items.ToArray();
			// A stable sort, so items that compare equal keep their order.
			int[] order = new int[ sorted.Length ];
			for ( int i = 0; i < order.Length; i++ )
				order[ i ] = i;
			Array.Sort( order, delegate( int a, int b )
			{
				int result = comparer.Compare( sorted[ a ], sorted[ b ] );
				return result != 0 ? result : a.CompareTo( b );
			} );

			this.items.Clear();
			foreach ( int i in order )
				this.items.Add( sorted[ i ] );
			this.listView.OnItemsChanged();
		}

		/// <summary>
		/// Compares two values that are not IComparable: a null (or DBNull) sorts first, other
		/// values by their text.
		/// </summary>
		internal static int DefaultCompare( object x, object y )
		{
			bool xNull = null == x || x is DBNull;
			bool yNull = null == y || y is DBNull;
			if ( xNull || yNull )
				return xNull == yNull ? 0 : ( xNull ? -1 : 1 );
			return string.Compare( x.ToString(), y.ToString(), StringComparison.CurrentCulture );
		}

		/// <summary>Removes the item.</summary>
		public void Remove( UltraListViewItem item )
		{
			if ( this.items.Remove( item ) )
			{
				item.Initialize( null );
				this.listView.OnItemsChanged();
			}
		}

		/// <summary>Removes every item.</summary>
		public void Clear()
		{
			foreach ( UltraListViewItem item in this.items )
				item.Initialize( null );
			this.items.Clear();
			this.listView.OnItemsChanged();
		}

		/// <summary>The position of the item; -1 when it is not in the list.</summary>
		public int IndexOf( UltraListViewItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>Enumerates the items.</summary>
		public IEnumerator<UltraListViewItem> GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}
}
