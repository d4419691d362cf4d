using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The rows of a band under one parent row (or the root rows): a row for each item of the list
	/// they show, in the list's order or sorted by the band's sorted column. The rows are made again
	/// when the list changes; a list object keeps its row (and so its expansion and selection).
	/// </summary>
	public partial class RowsCollection : IEnumerable
	{
		private UltraGridBand band;
		private UltraGridRow parentRow;
		private IList list;
		private RowsSparseArray rows = new RowsSparseArray();
		private bool dirty = true;
		private UltraGridFilterRow filterRow;
		private UltraGridAddRow addRow;

		internal RowsCollection( UltraGridBand band, UltraGridRow parentRow, IList list )
		{
			this.band = band;
			this.parentRow = parentRow;
			this.list = list;
			if ( null != band.Layout.Grid )
				band.Layout.Grid.RegisterRows( this );

			IBindingList bindingList = list as IBindingList;
			if ( null != bindingList && bindingList.SupportsChangeNotification )
				bindingList.ListChanged += new ListChangedEventHandler( this.OnListChanged );
		}

		/// <summary>The band of the rows.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The row the rows belong to; null for the root rows.</summary>
		public UltraGridRow ParentRow { get { return this.parentRow; } }

		/// <summary>The number of rows.</summary>
		public int Count
		{
			get
			{
				this.EnsureRows();
				return this.rows.Count;
			}
		}

		/// <summary>The row at the index.</summary>
		public UltraGridRow this[ int index ]
		{
			get
			{
				this.EnsureRows();
				return (UltraGridRow)this.rows[ index ];
			}
		}

		/// <summary>The position of the row in the collection, -1 if it is not in it.</summary>
		public int IndexOf( UltraGridRow row )
		{
			this.EnsureRows();
			return this.rows.IndexOf( row );
		}

		/// <summary>Enumerates the rows.</summary>
		public RowEnumerator GetEnumerator()
		{
			this.EnsureRows();
			return new RowEnumerator( this );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>The filter row shown over the rows when the override asks for one.</summary>
		public UltraGridFilterRow FilterRow
		{
			get
			{
				if ( null == this.filterRow )
					this.filterRow = new UltraGridFilterRow( this.band, this );
				return this.filterRow;
			}
		}

		/// <summary>The add row shown with the rows when the override allows adding and the list can add items.</summary>
		public UltraGridAddRow TemplateAddRow
		{
			get
			{
				if ( null == this.addRow )
					this.addRow = new UltraGridAddRow( this.band, this );
				return this.addRow;
			}
		}

		/// <summary>Whether new items can be added to the list.</summary>
		internal bool CanAddNew
		{
			get
			{
				IBindingList bindingList = this.list as IBindingList;
				return null != bindingList && bindingList.AllowNew;
			}
		}

		/// <summary>The values of the band's summaries over these rows.</summary>
		public SummaryValuesCollection SummaryValues
		{
			get { return new SummaryValuesCollection( this ); }
		}

		/// <summary>The number of rows the filters keep.</summary>
		public int FilteredInRowCount
		{
			get
			{
				int count = 0;
				foreach ( UltraGridRow row in this )
				{
					if ( !row.IsFilteredOut )
						count++;
				}
				return count;
			}
		}

		internal RowsSparseArray SparseArray { get { return this.rows; } }

		internal IList List { get { return this.list; } }

		/// <summary>Stops following the list's changes (the grid was bound again).</summary>
		internal void Detach()
		{
			IBindingList bindingList = this.list as IBindingList;
			if ( null != bindingList && bindingList.SupportsChangeNotification )
				bindingList.ListChanged -= new ListChangedEventHandler( this.OnListChanged );
		}

		internal void Dirty()
		{
			this.dirty = true;
		}

		private void OnListChanged( object sender, ListChangedEventArgs e )
		{
			// A value changed in place keeps the rows; anything else makes them again.
			if ( e.ListChangedType != ListChangedType.ItemChanged )
				this.dirty = true;
			else if ( e.NewIndex >= 0 && e.NewIndex < this.list.Count )
			{
				foreach ( UltraGridRow row in this.rows )
				{
					if ( row.ListObject == this.list[ e.NewIndex ] )
						this.band.Layout.Grid.FireInitializeRow( row, true );
				}
			}

			if ( null != this.band.Layout.Grid )
				this.band.Layout.Grid.DirtyGridElement();
		}

		private void EnsureRows()
		{
			if ( !this.dirty )
				return;
			this.dirty = false;

			Hashtable old = new Hashtable();
			foreach ( UltraGridRow row in this.rows )
				old[ row.ListObject ] = row;

			ArrayList made = new ArrayList();
			this.rows.Clear();
			for ( int i = 0; i < this.list.Count; i++ )
			{
				object listObject = this.list[ i ];
				// The item the add row is filling in shows in the add row only.
				if ( null != this.addRow && null != listObject && listObject == this.addRow.ListObject )
					continue;
				UltraGridRow row = null != listObject ? (UltraGridRow)old[ listObject ] : null;
				if ( null != row )
					old.Remove( listObject );
				else
				{
					row = new UltraGridRow( this.band, this, listObject );
					made.Add( row );
				}
				this.rows.Add( row );
			}

			// Rows whose list object went away are no longer selected or active.
			foreach ( UltraGridRow gone in old.Values )
				gone.OnRemoved();

			UltraGridColumn sortColumn = this.band.SortedColumn;
			if ( null != sortColumn )
				this.rows.Sort( new RowComparer( sortColumn ) );

			UltraGridBase grid = this.band.Layout.Grid;
			if ( null != grid )
			{
				foreach ( UltraGridRow row in made )
					grid.FireInitializeRow( row, false );
			}
		}

		/// <summary>Compares rows by the value of their cells in the column, descending when it says so.</summary>
		private class RowComparer : IComparer
		{
			private UltraGridColumn column;

			internal RowComparer( UltraGridColumn column )
			{
				this.column = column;
			}

			public int Compare( object x, object y )
			{
				object a = ( (UltraGridRow)x ).GetCellValue( this.column );
				object b = ( (UltraGridRow)y ).GetCellValue( this.column );
				int result;
				if ( IsNull( a ) || IsNull( b ) )
					result = IsNull( a ) ? ( IsNull( b ) ? 0 : -1 ) : 1;
				else if ( a is IComparable && a.GetType() == b.GetType() )
					result = ( (IComparable)a ).CompareTo( b );
				else
					result = string.Compare( a.ToString(), b.ToString(), StringComparison.CurrentCulture );

				if ( 0 == result )
					result = ( (UltraGridRow)x ).ListIndex.CompareTo( ( (UltraGridRow)y ).ListIndex );
				else if ( this.column.SortIndicator == SortIndicator.Descending )
					result = -result;
				return result;
			}

			private static bool IsNull( object value )
			{
				return null == value || value is DBNull;
			}
		}
	}

	/// <summary>The store of a rows collection's rows.</summary>
	internal class RowsSparseArray : ArrayList
	{
		/// <summary>Enumerates the rows of the array given (this one).</summary>
		public IEnumerator GetEnumerator( RowsSparseArray array )
		{
			return array.GetEnumerator();
		}
	}
}
