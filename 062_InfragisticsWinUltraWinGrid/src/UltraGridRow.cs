using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row: an item of its band's list, with a cell for each column and the rows its relations lead to.</summary>
	public partial class UltraGridRow : SubObjectBase
	{
		private UltraGridBand band;
		private RowsCollection parentCollection;
		internal object listObject;
		private CellsCollection cells;
		private Hashtable childRows;
		private bool expanded;
		private bool selected;
		private bool dataChanged;

		internal UltraGridRow( UltraGridBand band, RowsCollection parentCollection, object listObject )
		{
			this.band = band;
			this.parentCollection = parentCollection;
			this.listObject = listObject;
		}

		/// <summary>The band of the row.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The layout the row is in.</summary>
		public UltraGridLayout Layout { get { return this.band.Layout; } }

		/// <summary>The rows collection the row is in.</summary>
		public RowsCollection ParentCollection { get { return this.parentCollection; } }

		/// <summary>The row whose child the row is; null for a root row.</summary>
		public UltraGridRow ParentRow { get { return this.parentCollection.ParentRow; } }

		/// <summary>The list item the row shows.</summary>
		public object ListObject { get { return this.listObject; } }

		/// <summary>The position of the row's item in its list.</summary>
		public int ListIndex { get { return this.parentCollection.List.IndexOf( this.listObject ); } }

		/// <summary>The position of the row in its rows collection (in the sorted order).</summary>
		public int Index { get { return this.parentCollection.IndexOf( this ); } }

		/// <summary>The cells, one per column.</summary>
		public CellsCollection Cells
		{
			get
			{
				if ( null == this.cells )
					this.cells = new CellsCollection( this );
				return this.cells;
			}
		}

		/// <summary>Whether a cell of the row was changed and not yet written to the data source with <see cref="Update"/>.</summary>
		public bool DataChanged { get { return this.dataChanged; } }

		/// <summary>Whether the row's child rows show.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if ( value == this.expanded )
					return;
				this.expanded = value;
				if ( null != this.scrollableRowCountManager )
					this.scrollableRowCountManager.Expanded = value;
				this.band.Layout.DirtyGridElement();
				if ( null != this.band.Layout.Grid )
					this.band.Layout.Grid.OnAfterRowExpandedChanged( this );
			}
		}

		/// <summary>Whether the row is selected.</summary>
		public bool Selected
		{
			get { return this.selected; }
			set
			{
				if ( value == this.selected )
					return;
				this.selected = value;
				UltraGridBase grid = this.band.Layout.Grid;
				if ( null != grid )
				{
					if ( value )
						grid.Selected.Rows.InternalAdd( this );
					else
						grid.Selected.Rows.InternalRemove( this );
					grid.Invalidate();
				}
			}
		}

		/// <summary>Whether the row is the grid's active row.</summary>
		public bool IsActiveRow
		{
			get { return null != this.band.Layout.Grid && this.band.Layout.Grid.ActiveRow == this; }
		}

		/// <summary>Makes the row the grid's active row.</summary>
		public bool Activate()
		{
			UltraGridBase grid = this.band.Layout.Grid;
			if ( null == grid )
				return false;
			grid.ActiveRow = this;
			return grid.ActiveRow == this;
		}

		/// <summary>Whether the band's column filters hide the row.</summary>
		public bool IsFilteredOut
		{
			get { return null != this.listObject && !this.IsAddRow && !this.band.ColumnFilters.MeetsCriteria( this ); }
		}

		/// <summary>Whether the row is the filter row of its rows.</summary>
		public virtual bool IsFilterRow
		{
			get { return false; }
		}

		/// <summary>Whether the row is the add row of its rows.</summary>
		/// <summary>True for a row of summaries.</summary>
		public virtual bool IsSummaryRow
		{
			get { return false; }
		}

		/// <summary>The editor the row's cell of the column is shown with (the column's).</summary>
		public EmbeddableEditorBase GetEditorResolved( UltraGridColumn column )
		{
			return column.EditorResolved;
		}

		public virtual bool IsAddRow
		{
			get { return false; }
		}

		/// <summary>Whether the band has child bands whose rows the row can show (none in the single-band view style).</summary>
		public bool HasChild()
		{
			if ( null == this.listObject || this.IsAddRow || ViewStyle.SingleBand == this.Layout.ViewStyle )
				return false;
			foreach ( UltraGridBand childBand in this.band.ChildBands )
			{
				if ( !childBand.Hidden && this.GetChildRows( childBand ).Count > 0 )
					return true;
			}
			return false;
		}

		/// <summary>The rows of the child band under this row.</summary>
		public RowsCollection GetChildRows( UltraGridBand childBand )
		{
			if ( null == this.childRows )
				this.childRows = new Hashtable();

			RowsCollection rows = (RowsCollection)this.childRows[ childBand ];
			if ( null == rows )
			{
				IList list = childBand.Relation.GetValue( this.listObject ) as IList;
				rows = new RowsCollection( childBand, this, null != list ? list : new ArrayList() );
				this.childRows[ childBand ] = rows;
			}
			return rows;
		}

		/// <summary>Writes the row's changed values to the data source (ends the list item's edit).</summary>
		public virtual bool Update()
		{
			if ( !this.dataChanged )
				return true;

			IEditableObject editable = this.listObject as IEditableObject;
			if ( null != editable )
				editable.EndEdit();
			this.dataChanged = false;
			if ( this.Layout.Grid is UltraGrid )
				((UltraGrid)this.Layout.Grid).FireAfterRowUpdate( this );
			return true;
		}

		/// <summary>Takes back the row's changed values.</summary>
		public virtual void CancelUpdate()
		{
			if ( !this.dataChanged )
				return;

			IEditableObject editable = this.listObject as IEditableObject;
			if ( null != editable )
				editable.CancelEdit();
			this.dataChanged = false;
			this.band.Layout.DirtyGridElement();
		}

		/// <summary>Resolves the appearance of the row's cell in the column: the highlight colors in a selected row.</summary>
		internal void GetStyleShared( UltraGridColumn column, ref AppearanceData appearance, AppearancePropFlags requestedProps, bool forceSelected, bool ignoreActive )
		{
			bool selected = forceSelected || this.selected;
			if ( !selected )
				this.band.Layout.Override.MergeRowAppearances( this, ignoreActive, ref appearance, ref requestedProps );
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
				appearance.BackColor = selected ? System.Drawing.SystemColors.Highlight : System.Drawing.SystemColors.Window;
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && appearance.ForeColor.IsEmpty )
				appearance.ForeColor = selected ? System.Drawing.SystemColors.HighlightText : System.Drawing.SystemColors.WindowText;
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && appearance.BorderColor.IsEmpty )
				appearance.BorderColor = System.Drawing.SystemColors.ControlLight;
		}

		internal virtual object GetCellValue( UltraGridColumn column )
		{
			return column.PropertyDescriptor.GetValue( this.listObject );
		}

		internal virtual void SetCellValue( UltraGridColumn column, object value )
		{
			IEditableObject editable = this.listObject as IEditableObject;
			if ( null != editable && !this.dataChanged )
				editable.BeginEdit();
			this.dataChanged = true;
			column.PropertyDescriptor.SetValue( this.listObject, value );
		}

		internal void OnRemoved()
		{
			UltraGridBase grid = this.band.Layout.Grid;
			if ( this.selected )
				this.Selected = false;
			if ( null != grid && grid.ActiveRow == this )
				grid.ClearActiveRow();
		}
	}

	/// <summary>
	/// The filter row of a rows collection: its cells show and take the band's column filters; a
	/// text in a cell keeps the rows whose text in the column starts with it (values of other types:
	/// equal to it).
	/// </summary>
	public class UltraGridFilterRow : UltraGridRow
	{
		internal UltraGridFilterRow( UltraGridBand band, RowsCollection parentCollection ) : base( band, parentCollection, null )
		{
		}

		/// <summary>True.</summary>
		public override bool IsFilterRow
		{
			get { return true; }
		}

		internal override object GetCellValue( UltraGridColumn column )
		{
			FilterConditionsCollection conditions = this.Band.ColumnFilters[ column ].FilterConditions;
			return conditions.Count > 0 ? conditions[ 0 ].CompareValue : DBNull.Value;
		}

		internal override void SetCellValue( UltraGridColumn column, object value )
		{
			ColumnFilter filter = this.Band.ColumnFilters[ column ];
			filter.FilterConditions.Clear();
			string text = null == value || value is DBNull ? string.Empty : value.ToString();
			if ( text.Length > 0 )
				filter.FilterConditions.Add( column.DataType == typeof( string ) ? FilterComparisionOperator.StartsWith : FilterComparisionOperator.Equals, text );
		}
	}

	/// <summary>
	/// The add row of a rows collection: empty until a value is written to one of its cells, which
	/// adds a new item to the list (<see cref="IBindingList.AddNew"/>); leaving the row ends the
	/// item's edit, so the data source has the new row, and the add row is empty again.
	/// </summary>
	public class UltraGridAddRow : UltraGridRow
	{
		internal UltraGridAddRow( UltraGridBand band, RowsCollection parentCollection ) : base( band, parentCollection, null )
		{
		}

		/// <summary>True.</summary>
		public override bool IsAddRow
		{
			get { return true; }
		}

		internal override object GetCellValue( UltraGridColumn column )
		{
			return null != this.listObject ? base.GetCellValue( column ) : DBNull.Value;
		}

		internal override void SetCellValue( UltraGridColumn column, object value )
		{
			if ( null == this.listObject )
				this.listObject = ( (IBindingList)this.ParentCollection.List ).AddNew();
			base.SetCellValue( column, value );
		}

		/// <summary>Ends the new item's edit (the data source has the row) and empties the add row.</summary>
		public override bool Update()
		{
			if ( null == this.listObject )
				return true;

			bool updated = base.Update();
			if ( this.Layout.Grid is UltraGrid )
				((UltraGrid)this.Layout.Grid).FireAfterRowInsert( this );
			this.listObject = null;
			this.ParentCollection.Dirty();
			this.Layout.DirtyGridElement();
			return updated;
		}

		/// <summary>Takes back the new item.</summary>
		public override void CancelUpdate()
		{
			if ( null == this.listObject )
				return;

			base.CancelUpdate();
			this.listObject = null;
			this.ParentCollection.Dirty();
			this.Layout.DirtyGridElement();
		}
	}
}
