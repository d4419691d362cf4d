using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	// The grid members the custom row filter dialog and its conditions grid use.

	public abstract partial class UltraGridBase
	{
		/// <summary>Raised before a column's filter value list is filled with cell values.</summary>
		public event BeforeRowFilterDropDownPopulateEventHandler BeforeRowFilterDropDownPopulate;

		/// <summary>Raised after a column's filter value list is filled.</summary>
		public event AfterRowFilterDropDownPopulateEventHandler AfterRowFilterDropDownPopulate;

		/// <summary>Raises the event the id names with the arguments.</summary>
		internal void FireCommonEvent( CommonEventIds id, EventArgs e )
		{
			switch ( id )
			{
				case CommonEventIds.BeforeRowFilterDropDownPopulate:
					if ( null != this.BeforeRowFilterDropDownPopulate )
						this.BeforeRowFilterDropDownPopulate( this, (BeforeRowFilterDropDownPopulateEventArgs)e );
					break;
				case CommonEventIds.AfterRowFilterDropDownPopulate:
					if ( null != this.AfterRowFilterDropDownPopulate )
						this.AfterRowFilterDropDownPopulate( this, (AfterRowFilterDropDownPopulateEventArgs)e );
					break;
			}
		}
	}

	public partial class UltraGrid
	{
		private UpdateMode updateMode = UpdateMode.OnRowChangeOrLostFocus;
		private bool suppressDeletePrompt;
		private ArrayList selectedCells = new ArrayList();

		/// <summary>Raised after a row is added to the data source.</summary>
		public event RowEventHandler AfterRowInsert;
		/// <summary>Raised after a row's changes are written to the data source.</summary>
		public event RowEventHandler AfterRowUpdate;
		/// <summary>Raised before the selection changes; a handler can cancel it.</summary>
		public event BeforeSelectChangeEventHandler BeforeSelectChange;
		/// <summary>Raised after the selection changed.</summary>
		public event AfterSelectChangeEventHandler AfterSelectChange;
		/// <summary>Raised when an item of a cell's value list is picked.</summary>
		public event CellEventHandler CellListSelect;
		/// <summary>Raised when the text of the cell in edit mode changes.</summary>
		public event CellEventHandler CellChange;
		/// <summary>Raised before a cell enters edit mode; a handler can cancel it.</summary>
		public event CancelEventHandler BeforeEnterEditMode;

		/// <summary>When the grid writes a row's changes to its data source.</summary>
		public UpdateMode UpdateMode { get { return this.updateMode; } set { this.updateMode = value; } }

		/// <summary>Deletes the selected rows, asking the user first only when displayPrompt is true.</summary>
		public bool DeleteSelectedRows( bool displayPrompt )
		{
			this.suppressDeletePrompt = !displayPrompt;
			try
			{
				return this.DeleteSelectedRows();
			}
			finally
			{
				this.suppressDeletePrompt = false;
			}
		}

		internal bool SuppressDeletePrompt { get { return this.suppressDeletePrompt; } }

		/// <summary>Unselects every selected row.</summary>
		public void ClearSelectedRows()
		{
			if ( 0 == this.Selected.Rows.Count || !this.FireBeforeSelectChange() )
				return;
			foreach ( UltraGridRow row in new ArrayList( this.Selected.Rows ) )
				row.Selected = false;
			this.FireAfterSelectChange();
		}

		/// <summary>Unselects every selected cell.</summary>
		public void ClearSelectedCells()
		{
			foreach ( UltraGridCell cell in new ArrayList( this.selectedCells ) )
				cell.Selected = false;
		}

		internal ArrayList SelectedCells { get { return this.selectedCells; } }

		/// <summary>Makes the first row active when no row is.</summary>
		internal void EnsureTempActiveRowAssigned()
		{
			if ( null == this.ActiveRow && this.Rows.Count > 0 )
				this.SetActiveRow( this.Rows[ 0 ], false );
		}

		internal bool FireBeforeSelectChange()
		{
			BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs( new SelectChangeSelections() );
			if ( null != this.BeforeSelectChange )
				this.BeforeSelectChange( this, e );
			return !e.Cancel;
		}

		internal void FireAfterSelectChange()
		{
			if ( null != this.AfterSelectChange )
				this.AfterSelectChange( this, new AfterSelectChangeEventArgs() );
		}

		internal bool FireBeforeEnterEditMode()
		{
			CancelEventArgs e = new CancelEventArgs();
			if ( null != this.BeforeEnterEditMode )
				this.BeforeEnterEditMode( this, e );
			return !e.Cancel;
		}

		internal void FireCellChange( UltraGridCell cell )
		{
			if ( null != this.CellChange )
				this.CellChange( this, new CellEventArgs( cell ) );
		}

		internal void FireCellListSelect( UltraGridCell cell )
		{
			if ( null != this.CellListSelect )
				this.CellListSelect( this, new CellEventArgs( cell ) );
		}

		internal void FireAfterRowUpdate( UltraGridRow row )
		{
			if ( null != this.AfterRowUpdate )
				this.AfterRowUpdate( this, new RowEventArgs( row ) );
		}

		internal void FireAfterRowInsert( UltraGridRow row )
		{
			if ( null != this.AfterRowInsert )
				this.AfterRowInsert( this, new RowEventArgs( row ) );
		}
	}

	public partial class UltraGridLayout
	{
		private ViewStyle viewStyle = ViewStyle.MultiBand;
		private ViewStyleBand viewStyleBand = ViewStyleBand.Vertical;

		/// <summary>Whether the child bands show (MultiBand) or only the first band (SingleBand).</summary>
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				this.viewStyle = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>How the bands are laid out.</summary>
		public ViewStyleBand ViewStyleBand { get { return this.viewStyleBand; } set { this.viewStyleBand = value; } }

		/// <summary>The bands in their order.</summary>
		public BandsCollection SortedBands { get { return this.Bands; } }

		/// <summary>Fills the value list with the operators the items allow, each with its text.</summary>
		internal void LoadFilterOperatorValueList( ValueList valueList, FilterOperatorDropDownItems items )
		{
			if ( FilterOperatorDropDownItems.Default == items )
				items = FilterOperatorDropDownItems.All;
			foreach ( FilterComparisionOperator op in Enum.GetValues( typeof( FilterComparisionOperator ) ) )
			{
				if ( 0 != ( (int)items & ( 1 << (int)op ) ) )
					valueList.ValueListItems.Add( op, GetOperatorText( op ) );
			}
		}

		private static string GetOperatorText( FilterComparisionOperator op )
		{
			string text = SR.GetString( "FilterOperator_" + op.ToString() );
			if ( !string.IsNullOrEmpty( text ) )
				return text;
			// Without a localized text the name is split into words: "StartsWith" shows "Starts with".
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach ( char c in op.ToString() )
			{
				if ( char.IsUpper( c ) && sb.Length > 0 )
					sb.Append( ' ' ).Append( char.ToLower( c, CultureInfo.InvariantCulture ) );
				else
					sb.Append( c );
			}
			return sb.ToString();
		}
	}

	public partial class UltraGridOverride
	{
		private int rowSpacingAfter;
		private AppearanceBase cellAppearance;
		private UIElementBorderStyle borderStyleRow = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleCell = UIElementBorderStyle.Default;

		/// <summary>The pixels left below each row.</summary>
		public int RowSpacingAfter { get { return this.rowSpacingAfter; } set { this.rowSpacingAfter = value; } }

		/// <summary>The border style of the rows.</summary>
		public UIElementBorderStyle BorderStyleRow { get { return this.borderStyleRow; } set { this.borderStyleRow = value; } }

		/// <summary>The border style of the cells.</summary>
		public UIElementBorderStyle BorderStyleCell { get { return this.borderStyleCell; } set { this.borderStyleCell = value; } }

		/// <summary>The appearance of the cells.</summary>
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( null == this.cellAppearance )
					this.cellAppearance = new Infragistics.Win.Appearance();
				return this.cellAppearance;
			}
			set { this.cellAppearance = value; }
		}
	}

	public partial class UltraGridBand
	{
		/// <summary>Which rows the band's filter values come from.</summary>
		internal RowFilterMode RowFilterModeResolved { get { return RowFilterMode.SiblingRowsOnly; } }

		/// <summary>What the band does with the rows its filters leave out: hides them.</summary>
		internal RowFilterAction RowFilterActionResolved { get { return RowFilterAction.HideFilteredOutRows; } }

		/// <summary>
		/// Fills the value list with the distinct non-empty values of the column's cells in the rows (the band's
		/// rows when null), in order; only the rows the filters keep unless allValues.
		/// </summary>
		internal void LoadFilterValueListHelper( ValueList valueList, RowsCollection rows, UltraGridColumn column, bool allValues, FilterValueListOptions options, bool addSpecialItems )
		{
			if ( null == rows && null != this.layout.Grid && this == this.layout.Bands[ 0 ] )
				rows = this.layout.Grid.Rows;
			if ( null == rows )
				return;

			ArrayList values = new ArrayList();
			Hashtable texts = new Hashtable();
			for ( int i = 0; i < rows.Count; i++ )
			{
				UltraGridRow row = rows[ i ];
				if ( !allValues && row.IsFilteredOut )
					continue;
				object value = row.GetCellValue( column );
				if ( null == value || value is DBNull )
					continue;
				// An empty text has its own (Empty Text) item.
				string text = row.Cells[ column ].Text;
				if ( 0 == text.Length || texts.ContainsKey( text ) )
					continue;
				texts[ text ] = value;
				values.Add( value );
			}

			try
			{
				values.Sort();
			}
			catch ( InvalidOperationException )
			{
			}
			foreach ( object value in values )
				valueList.ValueListItems.Add( value );
		}
	}

	public partial class UltraGridColumn
	{
		private string nullText = string.Empty;
		private AppearanceBase cellAppearance;
		private ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
		private Activation cellActivation = Activation.AllowEdit;
		private CellClickAction cellClickAction = CellClickAction.Default;
		private int minWidth;
		private int maxWidth;
		private FilterOperandDropDownItems filterOperandDropDownItems = FilterOperandDropDownItems.Default;
		private FilterOperatorDropDownItems filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;

		/// <summary>The text a cell with no value shows.</summary>
		public string NullText { get { return this.nullText; } set { this.nullText = null == value ? string.Empty : value; } }

		/// <summary>The appearance of the column's cells.</summary>
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( null == this.cellAppearance )
					this.cellAppearance = new Infragistics.Win.Appearance();
				return this.cellAppearance;
			}
			set { this.cellAppearance = value; }
		}

		/// <summary>When the cells' drop-down button shows.</summary>
		public ButtonDisplayStyle ButtonDisplayStyle { get { return this.buttonDisplayStyle; } set { this.buttonDisplayStyle = value; } }

		/// <summary>Whether the column's cells can be activated and edited.</summary>
		public Activation CellActivation { get { return this.cellActivation; } set { this.cellActivation = value; } }

		/// <summary>What a click on the column's cells does.</summary>
		public CellClickAction CellClickAction { get { return this.cellClickAction; } set { this.cellClickAction = value; } }

		/// <summary>The least width the column is given (0: none).</summary>
		public int MinWidth { get { return this.minWidth; } set { this.minWidth = value; this.ClampWidth(); } }

		/// <summary>The greatest width the column is given (0: none).</summary>
		public int MaxWidth { get { return this.maxWidth; } set { this.maxWidth = value; this.ClampWidth(); } }

		private void ClampWidth()
		{
			int width = this.Width;
			if ( this.maxWidth > 0 && width > this.maxWidth )
				this.Width = this.maxWidth;
			else if ( this.minWidth > 0 && width < this.minWidth )
				this.Width = this.minWidth;
		}

		/// <summary>Whether the column or its band is hidden.</summary>
		public bool HiddenResolved { get { return this.Hidden || this.Band.Hidden; } }

		/// <summary>The special items the column's filter operand drop-down offers.</summary>
		public FilterOperandDropDownItems FilterOperandDropDownItems { get { return this.filterOperandDropDownItems; } set { this.filterOperandDropDownItems = value; } }

		/// <summary>The operators the column's filter offers.</summary>
		public FilterOperatorDropDownItems FilterOperatorDropDownItems { get { return this.filterOperatorDropDownItems; } set { this.filterOperatorDropDownItems = value; } }

		internal FilterOperandDropDownItems FilterOperandDropDownItemsResolved
		{
			get
			{
				if ( FilterOperandDropDownItems.Default == this.filterOperandDropDownItems )
					return FilterOperandDropDownItems.All & ~FilterOperandDropDownItems.Errors;
				return this.filterOperandDropDownItems;
			}
		}

		internal FilterOperatorDropDownItems FilterOperatorDropDownItemsResolved
		{
			get { return FilterOperatorDropDownItems.Default == this.filterOperatorDropDownItems ? FilterOperatorDropDownItems.All : this.filterOperatorDropDownItems; }
		}

		/// <summary>The width that shows the caption and every cell's text, and the height of a line.</summary>
		public Size PreferredSize
		{
			get
			{
				Font font = this.GetResolvedFont();
				int width = TextRenderer.MeasureText( this.Header.Caption, font ).Width;
				UltraGridBase grid = this.Band.Layout.Grid;
				if ( null != grid && this.Band == this.Band.Layout.Bands[ 0 ] )
				{
					foreach ( UltraGridRow row in grid.Rows )
					{
						string text = row.Cells[ this ].Text;
						if ( 0 == text.Length )
							text = this.nullText;
						width = Math.Max( width, TextRenderer.MeasureText( text, font ).Width );
					}
				}
				return new Size( width + 8, font.Height + 4 );
			}
		}

		/// <summary>Sizes the column to its preferred width.</summary>
		public void PerformAutoResize()
		{
			this.Width = this.PreferredSize.Width;
			this.ClampWidth();
		}
	}

	public partial class ColumnsCollection
	{
		/// <summary>Adds an unbound column with the caption.</summary>
		public UltraGridColumn Add( string key, string caption )
		{
			UltraGridColumn column = this.Add( key );
			column.Header.Caption = caption;
			return column;
		}
	}

	public partial class UltraGridCell
	{
		private bool selected;

		/// <summary>The layout of the cell's grid.</summary>
		public UltraGridLayout Layout { get { return this.row.Layout; } }

		/// <summary>Whether the cell is selected.</summary>
		public bool Selected
		{
			get { return this.selected; }
			set
			{
				if ( value == this.selected )
					return;
				this.selected = value;
				UltraGrid grid = this.row.Layout.Grid as UltraGrid;
				if ( null != grid )
				{
					if ( value )
						grid.SelectedCells.Add( this );
					else
						grid.SelectedCells.Remove( this );
					grid.DirtyGridElement();
				}
			}
		}

		/// <summary>Whether the cell in edit mode holds text other than its value's.</summary>
		public bool DataChanged
		{
			get
			{
				UltraGridBase grid = this.row.Layout.Grid;
				return this.IsInEditMode && null != grid.EditBox && grid.EditBox.Text != this.Text;
			}
		}

		/// <summary>Leaves edit mode, committing the edit unless cancelingEditOperation; false when it stays.</summary>
		public bool ExitEditMode( bool cancelingEditOperation, bool forceExit )
		{
			if ( !this.IsInEditMode )
				return true;
			return this.row.Layout.Grid.ExitEditMode( !cancelingEditOperation ) || forceExit;
		}
	}

	public partial class UltraGridRow
	{
		/// <summary>Whether the row is still in its collection and its list item in the list.</summary>
		public bool IsStillValid
		{
			get { return this.parentCollection.IndexOf( this ) >= 0 && ( null == this.parentCollection.List || this.parentCollection.List.Contains( this.listObject ) ); }
		}
	}

	public partial class RowsCollection
	{
		/// <summary>Syncs the rows with the list again and repaints them.</summary>
		public void Refresh( RefreshRow action, bool recursive )
		{
			this.Dirty();
			if ( null != this.band.Layout.Grid )
				this.band.Layout.Grid.DirtyGridElement();
		}
	}
}
