using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>The items of a <see cref="ValueList"/>, kept in the list's sort order.</summary>
	public partial class ValueListItemsCollection : IEnumerable
	{
		private ValueList valueList;
		private List<ValueListItem> items = new List<ValueListItem>();

		internal ValueListItemsCollection( ValueList valueList )
		{
			this.valueList = valueList;
		}

		/// <summary>Raised when items are added, removed or reordered.</summary>
		internal event EventHandler Changed;

		/// <summary>The value list that owns the items.</summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		/// <summary>The number of items.</summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>The item at the index.</summary>
		public ValueListItem this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		/// <summary>Adds an item shown as its data value's text.</summary>
		public ValueListItem Add( object dataValue )
		{
			return this.Add( dataValue, null );
		}

		/// <summary>Adds an item with the value and the text shown for it, at its place in the sort order.</summary>
		public ValueListItem Add( object dataValue, string displayText )
		{
			return this.Add( new ValueListItem( dataValue, displayText ) );
		}

		/// <summary>Adds the item at its place in the sort order.</summary>
		public ValueListItem Add( ValueListItem item )
		{
			item.SetValueList( this.valueList );
			int index = this.items.Count;
			if ( ValueListSortStyle.None != this.valueList.SortStyle )
			{
				// After the items that sort before it or alike, so equal items keep their order.
				while ( index > 0 && this.Compare( this.items[ index - 1 ], item ) > 0 )
					index--;
			}

			this.items.Insert( index, item );
			this.OnChanged();
			return item;
		}

		/// <summary>Adds the items, each at its place in the sort order.</summary>
		public void AddRange( ValueListItem[] items )
		{
			foreach ( ValueListItem item in items )
				this.Add( item );
		}

		/// <summary>Removes every item.</summary>
		public void Clear()
		{
			if ( 0 == this.items.Count )
				return;

			this.items.Clear();
			this.OnChanged();
		}

		/// <summary>The index of the item, or -1.</summary>
		public int IndexOf( ValueListItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>
		/// The item whose data value equals dataValue, trying the item at index first; index is set to the
		/// item's index (-1 and null when none has it).
		/// </summary>
		internal ValueListItem GetItemFromDataValue( ref int index, object dataValue )
		{
			if ( index >= 0 && index < this.items.Count && object.Equals( this.items[ index ].DataValue, dataValue ) )
				return this.items[ index ];

			for ( int i = 0; i < this.items.Count; i++ )
			{
				if ( object.Equals( this.items[ i ].DataValue, dataValue ) )
				{
					index = i;
					return this.items[ i ];
				}
			}

			index = -1;
			return null;
		}

		/// <summary>Enumerates the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		internal void Sort()
		{
			if ( ValueListSortStyle.None == this.valueList.SortStyle || this.items.Count < 2 )
				return;

			// A stable insertion sort, as Add places each item.
			List<ValueListItem> sorted = new List<ValueListItem>( this.items.Count );
			foreach ( ValueListItem item in this.items )
			{
				int index = sorted.Count;
				while ( index > 0 && this.Compare( sorted[ index - 1 ], item ) > 0 )
					index--;
				sorted.Insert( index, item );
			}

			this.items = sorted;
			this.OnChanged();
		}

		private int Compare( ValueListItem x, ValueListItem y )
		{
			ValueListSortStyle style = this.valueList.SortStyle;
			int result;
			if ( ValueListSortStyle.AscendingByValue == style || ValueListSortStyle.DescendingByValue == style )
			{
				object a = x.DataValue, b = y.DataValue;
				if ( null != a && null != b && a.GetType() == b.GetType() && a is IComparable )
					result = Comparer.Default.Compare( a, b );
				else
					result = string.Compare( null != a ? a.ToString() : string.Empty, null != b ? b.ToString() : string.Empty, StringComparison.CurrentCulture );
			}
			else
				result = string.Compare( x.DisplayText, y.DisplayText, StringComparison.CurrentCulture );

			return ValueListSortStyle.Descending == style || ValueListSortStyle.DescendingByValue == style ? -result : result;
		}

		private void OnChanged()
		{
			EventHandler handler = this.Changed;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}
	}
}
