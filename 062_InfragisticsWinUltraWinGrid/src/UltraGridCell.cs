using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A cell: the value of a row's list item in a column.</summary>
	public partial class UltraGridCell : SubObjectBase
	{
		private UltraGridRow row;
		private UltraGridColumn column;

		internal UltraGridCell( UltraGridRow row, UltraGridColumn column )
		{
			this.row = row;
			this.column = column;
		}

		/// <summary>The row.</summary>
		public UltraGridRow Row { get { return this.row; } }

		/// <summary>The column.</summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.row.Band; } }

		/// <summary>
		/// The value; setting it writes it to the row's list item (the data source has it when the
		/// row is updated). A value the item refuses throws.
		/// </summary>
		public object Value
		{
			get { return this.row.GetCellValue( this.column ); }
			set
			{
				this.row.SetCellValue( this.column, value );
				this.row.Layout.DirtyGridElement();
			}
		}

		/// <summary>The value as the cell shows it.</summary>
		public string Text
		{
			get
			{
				object value = this.Value;
				if ( null == value || value is DBNull )
					return string.Empty;
				// A value of the column's value list shows as its item's text.
				if ( this.column.HasValueList && !this.row.IsFilterRow )
				{
					int index = -1;
					string itemText = this.column.ValueList.GetText( value, ref index );
					if ( null != itemText )
						return itemText;
				}
				// A text editor set for the column shows the value as it writes it.
				EditorWithText editor = this.column.EditorSet as EditorWithText;
				if ( null != editor )
					return editor.GetDisplayText( value, this.column.EditorOwnerInfo, this.row );
				TypeConverter converter = TypeDescriptor.GetConverter( value.GetType() );
				return converter.ConvertToString( value );
			}
		}

		/// <summary>Whether the cell is the grid's active cell.</summary>
		public bool IsActiveCell
		{
			get { return null != this.row.Layout.Grid && this.row.Layout.Grid.ActiveCell == this; }
		}

		/// <summary>Whether the cell is being edited.</summary>
		public bool IsInEditMode
		{
			get { return this.IsActiveCell && this.row.Layout.Grid.IsInEditMode; }
		}

		/// <summary>Activates the cell and puts it into edit mode; false when the cell can't be edited.</summary>
		public bool EnterEditMode( bool byMouse )
		{
			UltraGridBase grid = this.row.Layout.Grid;
			if ( null == grid )
				return false;
			grid.ActiveCell = this;
			grid.EnterEditMode( this );
			return this.IsInEditMode;
		}

		/// <summary>Whether the cell's drop-down list shows (cells have no drop-down here, so never).</summary>
		public bool DroppedDown
		{
			get { return false; }
		}

		/// <summary>
		/// Activates the cell and turns its check box to the next state: checked, unchecked (and, in
		/// a three-state column, null), writing the value to the row.
		/// </summary>
		public void ToggleCheckBox()
		{
			UltraGridBase grid = this.row.Layout.Grid;
			if ( null == grid || !this.Activate() )
				return;
			if ( grid.DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False || this.column.IsReadOnly )
				return;

			object value = this.Value;
			if ( value is bool && (bool)value )
				this.Value = this.column.StyleResolved == ColumnStyle.TriStateCheckBox ? (object)DBNull.Value : false;
			else
				this.Value = true;
		}

		/// <summary>Whether an item of the column's value list starts with the text; its text is put out.</summary>
		internal bool IsAutoCompleteMatchInList( string text, out string matchedText )
		{
			matchedText = null;
			IValueList valueList = this.column.ValueList;
			int index = -1;
			if ( null != valueList && text.Length > 0 )
				valueList.GetValue( text, ref index, 0, true );
			if ( index < 0 )
				return false;
			matchedText = valueList.GetText( index );
			return true;
		}

		/// <summary>Makes the cell (and its row) active.</summary>
		public bool Activate()
		{
			UltraGridBase grid = this.row.Layout.Grid;
			if ( null == grid )
				return false;
			grid.ActiveCell = this;
			return grid.ActiveCell == this;
		}
	}

	/// <summary>The cells of a row, one per column of its band.</summary>
	public partial class CellsCollection
	{
		private UltraGridRow row;
		private UltraGridCell[] cells;

		internal CellsCollection( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The number of cells.</summary>
		public int Count { get { return this.row.Band.Columns.Count; } }

		/// <summary>The cell in the column at the index.</summary>
		public UltraGridCell this[ int index ] { get { return this[ this.row.Band.Columns[ index ] ]; } }

		/// <summary>The cell in the column with the key.</summary>
		public UltraGridCell this[ string key ] { get { return this[ this.row.Band.Columns[ key ] ]; } }

		/// <summary>The cell in the column.</summary>
		public UltraGridCell this[ UltraGridColumn column ]
		{
			get
			{
				if ( null == this.cells || this.cells.Length != this.Count )
					this.cells = new UltraGridCell[ this.Count ];
				int index = column.Index;
				if ( null == this.cells[ index ] )
					this.cells[ index ] = new UltraGridCell( this.row, column );
				return this.cells[ index ];
			}
		}
	}
}
