using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Olap;
using Infragistics.Olap.Core;
using Infragistics.Win.UltraWinPivotGrid.Data;

namespace Infragistics.Win.UltraWinPivotGrid
{
	/// <summary>
	/// Flags of what a column's ideal width is measured from.
	/// </summary>
	[Flags]
	public enum ColumnAutoSizeFlags
	{
		/// <summary>Nothing.</summary>
		None = 0,
		/// <summary>The column's header.</summary>
		Header = 1,
		/// <summary>The cells shown.</summary>
		VisibleCells = 2,
		/// <summary>Every cell of the column.</summary>
		AllCells = 6,
	}

	/// <summary>
	/// Whether a column header shows a sort indicator, and which.
	/// </summary>
	public enum SortIndicatorVisibility
	{
		/// <summary>No indicator.</summary>
		Hidden,
		/// <summary>Sorted ascending.</summary>
		Ascending,
		/// <summary>Sorted descending.</summary>
		Descending,
	}

	/// <summary>
	/// What a click on a column header does.
	/// </summary>
	public enum ColumnHeaderClickAction
	{
		/// <summary>Nothing.</summary>
		None,
		/// <summary>Sorts the rows by the column's values, the other way on each further click.</summary>
		SortColumn,
	}

	/// <summary>
	/// The base of the pivot grid's rows and columns: the key of the axis tuple it shows (the
	/// unique names of the tuple's members).
	/// </summary>
	public abstract class PivotGridAxisItemBase
	{
		internal PivotGridAxisItemBase( string key, int index )
		{
			this.Key = key;
			this.Index = index;
		}

		/// <summary>The key of the tuple shown.</summary>
		public string Key { get; private set; }

		/// <summary>The position in its collection.</summary>
		public int Index { get; private set; }

		internal static string GetKey( Infragistics.Olap.Core.Data.Tuple tuple )
		{
			if ( tuple == null )
				return string.Empty;

			string[] names = new string[ tuple.Members.Count ];
			for ( int i = 0; i < names.Length; i++ )
				names[ i ] = tuple.Members[ i ].UniqueName;
			return string.Join( "|", names );
		}
	}

	/// <summary>
	/// A column of the pivot grid: a leaf of the column headers.
	/// </summary>
	public class PivotGridColumn : PivotGridAxisItemBase
	{
		internal PivotGridColumn( string key, int index )
			: base( key, index )
		{
			this.Width = -1;
		}

		/// <summary>The width set for the column; -1 takes the ideal width of its header and cells.</summary>
		public int Width { get; set; }

		internal static int GetColumnWidth( UltraPivotGrid control, int index )
		{
			PivotGridColumn column = control.Columns[ index ];
			if ( column.Width >= 0 )
				return column.Width;

			return control.Metrics.GetIdealColumnWidth( index, ColumnAutoSizeFlags.Header | ColumnAutoSizeFlags.AllCells );
		}

		internal static SortIndicatorVisibility GetSortIndicatorVisibility( UltraPivotGrid control, int index )
		{
			ListSortDirection direction;
			if ( !control.SortedColumns.TryGetDirection( control.Columns[ index ].Key, out direction ) )
				return SortIndicatorVisibility.Hidden;

			return direction == ListSortDirection.Ascending ? SortIndicatorVisibility.Ascending : SortIndicatorVisibility.Descending;
		}
	}

	/// <summary>
	/// A row of the pivot grid: a leaf of the row headers.
	/// </summary>
	public class PivotGridRow : PivotGridAxisItemBase
	{
		internal PivotGridRow( string key, int index )
			: base( key, index )
		{
		}
	}

	/// <summary>
	/// A result cell of the pivot grid.
	/// </summary>
	public static class PivotGridCell
	{
		/// <summary>
		/// The cell's text: the formatted value the data source gave, else the value in the
		/// control's format provider; empty for an empty intersection.
		/// </summary>
		internal static string GetFormattedValue( UltraPivotGrid control, int row, int column, TableViewResultCell cell )
		{
			if ( cell == null || cell.Value == null )
				return string.Empty;

			if ( control.UseServerFormat && !string.IsNullOrEmpty( cell.FormattedValue ) )
				return cell.FormattedValue;

			IFormattable formattable = cell.Value as IFormattable;
			return formattable != null ? formattable.ToString( null, control.FormatProvider ) : cell.Value.ToString();
		}
	}

	/// <summary>
	/// The columns the grid shows, one per leaf column header; locked while the data source
	/// changes, so the old columns stay shown until it ends.
	/// </summary>
	public class PivotGridColumnsCollection : IEnumerable<PivotGridColumn>
	{
		private readonly List<PivotGridColumn> columns = new List<PivotGridColumn>();
		private readonly Dictionary<string, int> keyLookup = new Dictionary<string, int>();

		internal bool Locked { get; set; }

		/// <summary>The number of columns.</summary>
		public int Count { get { return this.columns.Count; } }

		/// <summary>The column at the index.</summary>
		public PivotGridColumn this[ int index ] { get { return this.columns[ index ]; } }

		internal Dictionary<string, int> KeyLookup { get { return this.keyLookup; } }

		/// <summary>
		/// Makes the columns those of the column header grid; a column whose key is kept keeps its
		/// width.
		/// </summary>
		internal void Fixup( OlapDataView dataView, TableViewHeaderCell[,] grid )
		{
			if ( this.Locked )
				return;

			int count = grid.GetLength( 1 );
			int last = grid.GetLength( 0 ) - 1;
			var old = new Dictionary<string, PivotGridColumn>();
			foreach ( PivotGridColumn column in this.columns )
				old[ column.Key ] = column;

			this.columns.Clear();
			this.keyLookup.Clear();
			for ( int i = 0; i < count; i++ )
			{
				TableViewHeaderCell header = grid[ last, i ];
				string key = header == null ? string.Empty : dataView.GetAxisMemberKey( AxisType.Columns, header.TupleIndex );
				PivotGridColumn column = new PivotGridColumn( key, i );
				PivotGridColumn previous;
				if ( old.TryGetValue( key, out previous ) )
					column.Width = previous.Width;
				this.columns.Add( column );
				if ( !this.keyLookup.ContainsKey( key ) )
					this.keyLookup.Add( key, i );
			}
		}

		IEnumerator<PivotGridColumn> IEnumerable<PivotGridColumn>.GetEnumerator()
		{
			return this.columns.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.columns.GetEnumerator();
		}
	}

	/// <summary>
	/// The rows the grid shows, one per leaf row header.
	/// </summary>
	public class PivotGridRowsCollection : IEnumerable<PivotGridRow>
	{
		private readonly List<PivotGridRow> rows = new List<PivotGridRow>();
		private readonly UltraPivotGrid control;

		internal PivotGridRowsCollection( UltraPivotGrid control )
		{
			this.control = control;
		}

		internal bool Locked { get; set; }

		/// <summary>The number of rows.</summary>
		public int Count { get { return this.rows.Count; } }

		/// <summary>The row at the index.</summary>
		public PivotGridRow this[ int index ] { get { return this.rows[ index ]; } }

		/// <summary>
		/// Makes the rows those of the row header grid of a new table view, in its (sorted) order.
		/// </summary>
		internal void FixupSort( TableViewHeaderCell[,] grid )
		{
			if ( this.Locked )
				return;

			this.rows.Clear();
			int last = grid.GetLength( 1 ) - 1;
			for ( int i = 0; i < grid.GetLength( 0 ); i++ )
			{
				TableViewHeaderCell header = grid[ i, last ];
				string key = header == null ? string.Empty : this.control.DataView.GetAxisMemberKey( AxisType.Rows, header.TupleIndex );
				this.rows.Add( new PivotGridRow( key, i ) );
			}
		}

		IEnumerator<PivotGridRow> IEnumerable<PivotGridRow>.GetEnumerator()
		{
			return this.rows.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.rows.GetEnumerator();
		}
	}

	/// <summary>
	/// The columns the rows are sorted by (their keys), first key first.
	/// </summary>
	public class SortedColumnsCollection
	{
		private readonly List<System.Tuple<string, ListSortDirection>> sorted = new List<System.Tuple<string, ListSortDirection>>();

		internal List<System.Tuple<string, ListSortDirection>> GetSortedList()
		{
			return new List<System.Tuple<string, ListSortDirection>>( this.sorted );
		}

		internal bool TryGetDirection( string key, out ListSortDirection direction )
		{
			foreach ( var item in this.sorted )
			{
				if ( item.Item1 == key )
				{
					direction = item.Item2;
					return true;
				}
			}

			direction = ListSortDirection.Ascending;
			return false;
		}

		/// <summary>Sorts by the column alone, in the direction given.</summary>
		internal void SetSort( string key, ListSortDirection direction )
		{
			this.sorted.Clear();
			this.sorted.Add( System.Tuple.Create( key, direction ) );
		}

		/// <summary>Sorts by the column no more.</summary>
		internal void Remove( string key )
		{
			this.sorted.RemoveAll( item => item.Item1 == key );
		}

		/// <summary>The number of sorted columns.</summary>
		public int Count { get { return this.sorted.Count; } }

		/// <summary>Sorts by no column.</summary>
		public void Clear()
		{
			this.sorted.Clear();
		}
	}
}
