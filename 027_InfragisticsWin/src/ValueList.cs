using System;

namespace Infragistics.Win
{
	/// <summary>The order a <see cref="ValueList"/> keeps its items in.</summary>
	public enum ValueListSortStyle
	{
		/// <summary>Items stay in the order they were added.</summary>
		None = 0,
		/// <summary>Ascending by display text.</summary>
		Ascending = 1,
		/// <summary>Descending by display text.</summary>
		Descending = 2,
		/// <summary>Ascending by data value.</summary>
		AscendingByValue = 3,
		/// <summary>Descending by data value.</summary>
		DescendingByValue = 4,
	}

	/// <summary>
	/// A list of <see cref="ValueListItem"/>s (a data value with the text shown for it) that a
	/// drop-down editor offers.
	/// </summary>
	public partial class ValueList
	{
		private ValueListItemsCollection valueListItems;
		private ValueListSortStyle sortStyle = ValueListSortStyle.None;

		/// <summary>Creates an empty value list.</summary>
		public ValueList()
		{
			this.valueListItems = new ValueListItemsCollection( this );
			this.valueListItems.Changed += new EventHandler( this.OnItemsChanged );
		}

		/// <summary>The items of the list.</summary>
		public ValueListItemsCollection ValueListItems
		{
			get { return this.valueListItems; }
		}

		/// <summary>The order the items are kept in; setting it sorts the items present.</summary>
		public ValueListSortStyle SortStyle
		{
			get { return this.sortStyle; }
			set
			{
				if ( this.sortStyle == value )
					return;

				this.sortStyle = value;
				this.valueListItems.Sort();
			}
		}

		/// <summary>
		/// The index of the first item whose display text starts with <paramref name="searchText"/>
		/// (ignoring case), or -1 when there is none.
		/// </summary>
		public int FindString( string searchText )
		{
			if ( null == searchText )
				return -1;

			for ( int i = 0; i < this.valueListItems.Count; i++ )
			{
				string text = this.valueListItems[ i ].DisplayText;
				if ( null != text && text.StartsWith( searchText, StringComparison.CurrentCultureIgnoreCase ) )
					return i;
			}

			return -1;
		}
	}
}
