using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The sub-item columns of a list view, left to right.</summary>
	public class UltraListViewSubItemColumnsCollection : IEnumerable<UltraListViewSubItemColumn>
	{
		private UltraListView listView;
		private List<UltraListViewSubItemColumn> columns = new List<UltraListViewSubItemColumn>();

		internal UltraListViewSubItemColumnsCollection( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The number of columns.</summary>
		public int Count { get { return this.columns.Count; } }

		/// <summary>The column at the index.</summary>
		public UltraListViewSubItemColumn this[ int index ] { get { return this.columns[ index ]; } }

		/// <summary>The column with the key; null when there is none.</summary>
		public UltraListViewSubItemColumn this[ string key ]
		{
			get { return this.columns.Find( delegate( UltraListViewSubItemColumn column ) { return string.Equals( column.Key, key, StringComparison.OrdinalIgnoreCase ); } ); }
		}

		/// <summary>Adds a column with the key.</summary>
		public UltraListViewSubItemColumn Add( string key )
		{
			if ( !string.IsNullOrEmpty( key ) && null != this[ key ] )
				throw new ArgumentException( "A column with the key '" + key + "' is already in the list.", "key" );

			UltraListViewSubItemColumn column = new UltraListViewSubItemColumn( key );
			column.Initialize( this.listView );
			this.columns.Add( column );
			this.listView.DirtyChildElements();
			return column;
		}

		/// <summary>The position of the column; -1 when it is not in the list.</summary>
		public int IndexOf( UltraListViewSubItemColumn column )
		{
			return this.columns.IndexOf( column );
		}

		/// <summary>Enumerates the columns.</summary>
		public IEnumerator<UltraListViewSubItemColumn> GetEnumerator()
		{
			return this.columns.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.columns.GetEnumerator();
		}
	}

	/// <summary>
	/// The columns the current view shows, left to right, with the width each gets: in the details
	/// view the main column and the visible sub-item columns, in the other views the main column.
	/// </summary>
	public class VisibleColumnsCollection
	{
		private List<UltraListViewColumnBase> columns = new List<UltraListViewColumnBase>();
		private List<int> columnWidths = new List<int>();

		internal VisibleColumnsCollection()
		{
		}

		/// <summary>The number of visible columns.</summary>
		public int Count { get { return this.columns.Count; } }

		/// <summary>The visible column at the index.</summary>
		public UltraListViewColumnBase this[ int index ] { get { return this.columns[ index ]; } }

		/// <summary>The width of each visible column, in step with the columns.</summary>
		internal List<int> ColumnWidths { get { return this.columnWidths; } }

		internal void Clear()
		{
			this.columns.Clear();
			this.columnWidths.Clear();
		}

		internal void Add( UltraListViewColumnBase column, int width )
		{
			this.columns.Add( column );
			this.columnWidths.Add( width );
		}
	}
}
