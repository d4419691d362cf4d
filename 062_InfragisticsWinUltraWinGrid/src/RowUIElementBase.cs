using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The base of a row's element: the area left of the row (indent and expansion indicator), the
	/// row selector, and the cell area, each made by the derived element.
	/// </summary>
	public abstract class RowUIElementBase : UIElement
	{
		private UltraGridRow row;

		/// <summary>Creates the element.</summary>
		protected RowUIElementBase( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The row (null for an empty row).</summary>
		public UltraGridRow Row { get { return this.row; } }

		/// <summary>The row is this element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != this.row && null != type && type.IsInstanceOfType( this.row ) )
				return this.row;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The grid's background shows in the indent.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>Makes (or takes back from the old elements) the row's cell area.</summary>
		protected abstract RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems );

		/// <summary>Makes (or takes back from the old elements) the row's selector.</summary>
		protected abstract RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems );

		/// <summary>Makes (or takes back from the old elements) the area left of the row selector.</summary>
		protected virtual PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			PreRowAreaUIElement element = (PreRowAreaUIElement)UIElement.ExtractExistingElement( oldElems, typeof( PreRowAreaUIElement ), true );
			return null != element ? element : new PreRowAreaUIElement( this );
		}

		/// <summary>The pre-row area, the row selector and the cells side by side.</summary>
		protected override void PositionChildElements()
		{
			UltraGridUIElement gridElement = (UltraGridUIElement)this.ControlElement;
			UltraGridBand band = null != this.row ? this.row.Band : gridElement.Grid.DisplayLayout.Bands[ 0 ];

			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = new UIElementsCollection();

			Rectangle rect = this.Rect;
			int x = rect.Left;

			int preWidth = gridElement.GetPreRowAreaWidth( band );
			if ( preWidth > 0 )
			{
				PreRowAreaUIElement pre = this.CreatePreRowAreaUIElement( old );
				pre.Rect = new Rectangle( x, rect.Top, preWidth, rect.Height );
				pre.DirtyChildElements( false );
				this.ChildElements.Add( pre );
				x += preWidth;
			}

			int selectorWidth = gridElement.GetRowSelectorWidth();
			if ( selectorWidth > 0 )
			{
				RowSelectorUIElementBase selector = this.CreateRowSelectorUIElement( old );
				selector.Rect = new Rectangle( x, rect.Top, selectorWidth, rect.Height );
				this.ChildElements.Add( selector );
				x += selectorWidth;
			}

			int width = 0;
			foreach ( UltraGridColumn column in band.GetOrderedVisibleColumns() )
				width += column.Width;
			// With ExtendLastColumn the cells reach the row's right edge.
			if ( band.Layout.AutoFitStyle == AutoFitStyle.ExtendLastColumn )
				width = Math.Max( width, rect.Right - x );

			RowCellAreaUIElementBase cellArea = this.CreateRowCellAreaUIElement( old );
			cellArea.Rect = new Rectangle( x, rect.Top, width, rect.Height );
			cellArea.DirtyChildElements( false );
			this.ChildElements.Add( cellArea );
		}
	}

	/// <summary>A data row's element.</summary>
	public class RowUIElement : RowUIElementBase
	{
		/// <summary>Creates the element.</summary>
		public RowUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The cell area with the row's cells.</summary>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			RowCellAreaUIElement element = (RowCellAreaUIElement)UIElement.ExtractExistingElement( oldElems, typeof( RowCellAreaUIElement ), true );
			return null != element ? element : new RowCellAreaUIElement( this );
		}

		/// <summary>The row selector.</summary>
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			RowSelectorUIElement element = (RowSelectorUIElement)UIElement.ExtractExistingElement( oldElems, typeof( RowSelectorUIElement ), true );
			return null != element ? element : new RowSelectorUIElement( this );
		}
	}

	/// <summary>The area left of a row selector: the indent of the row's band, and the expansion indicator of a row with child rows.</summary>
	public partial class PreRowAreaUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public PreRowAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The grid's background shows.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>The expansion indicator in the last indent of a row with child rows.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ) );
			if ( null == row || !row.HasChild() )
				return;

			Rectangle rect = this.Rect;
			int size = 9;
			int left = rect.Right - UltraGridUIElement.Indent + ( UltraGridUIElement.Indent - size ) / 2;
			ExpansionIndicatorUIElement indicator = new ExpansionIndicatorUIElement( this, row );
			indicator.Rect = new Rectangle( left, rect.Top + ( rect.Height - size ) / 2, size, size );
			this.ChildElements.Add( indicator );
		}
	}

	/// <summary>The plus or minus box of a row with child rows; a click expands or collapses the row.</summary>
	public class ExpansionIndicatorUIElement : UIElement
	{
		private UltraGridRow row;

		internal ExpansionIndicatorUIElement( UIElement parent, UltraGridRow row ) : base( parent )
		{
			this.row = row;
		}

		/// <summary>A window-colored box.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>The minus, with the plus's upright when the row is collapsed.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			int cx = rect.Left + rect.Width / 2, cy = rect.Top + rect.Height / 2;
			using ( Pen pen = new Pen( SystemColors.ControlText ) )
			{
				drawParams.Graphics.DrawLine( pen, rect.Left + 2, cy, rect.Right - 3, cy );
				if ( !this.row.Expanded )
					drawParams.Graphics.DrawLine( pen, cx, rect.Top + 2, cx, rect.Bottom - 3 );
			}
		}

		/// <summary>A left click expands or collapses the row.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;
			this.row.Expanded = !this.row.Expanded;
			return true;
		}
	}

	/// <summary>The base of a row selector.</summary>
	public abstract class RowSelectorUIElementBase : UIElement
	{
		/// <summary>Creates the element.</summary>
		protected RowSelectorUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The header colors.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Raised borders.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}
	}

	/// <summary>A data row's selector: a triangle marks the active row; a click selects the row.</summary>
	public partial class RowSelectorUIElement : RowSelectorUIElementBase
	{
		/// <summary>Creates the element.</summary>
		public RowSelectorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The row's state image of the layout's row selector images: active, changed, add row, or two of these.</summary>
		internal Image StateImage
		{
			get
			{
				UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ) );
				if ( null == row )
					return null;

				RowSelectorImageInfo images = row.Layout.RowSelectorImageInfo;
				bool changed = row.DataChanged || ( row.IsActiveRow && row.Layout.Grid.IsInEditMode && row.Layout.Grid.EditBox.Text != row.Layout.Grid.ActiveCell.Text );
				if ( row.IsActiveRow )
					return row.IsAddRow ? images.ActiveAndAddNewRowImageResolved : changed ? images.ActiveAndDataChangedImageResolved : images.ActiveRowImageResolved;
				return row.IsAddRow ? images.AddNewRowImageResolved : changed ? images.DataChangedImageResolved : null;
			}
		}

		/// <summary>The row's state image in the middle of the selector.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Image image = this.StateImage;
			if ( null == image )
				return;

			Rectangle rect = this.RectInsideBorders;
			Size size = new Size( Math.Min( image.Width, rect.Width ), Math.Min( image.Height, rect.Height ) );
			drawParams.DrawImage( image, new Rectangle( rect.Left + ( rect.Width - size.Width ) / 2, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height ), true );
		}

		/// <summary>A left click activates and selects the row.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ) );
			if ( e.Button != MouseButtons.Left || null == row )
				return false;

			UltraGridBase grid = row.Layout.Grid;
			grid.ActiveRow = row;
			if ( grid.ActiveRow == row )
				grid.SelectOnly( row );
			return true;
		}
	}

	/// <summary>An empty row's selector.</summary>
	public class EmptyRowSelectorUIElement : RowSelectorUIElementBase
	{
		/// <summary>Creates the element.</summary>
		public EmptyRowSelectorUIElement( UIElement parent ) : base( parent )
		{
		}
	}

	/// <summary>The base of a row's cell area.</summary>
	public abstract partial class RowCellAreaUIElementBase : UIElement
	{
		/// <summary>Creates the element.</summary>
		protected RowCellAreaUIElementBase( UIElement parent ) : base( parent )
		{
		}
	}

	/// <summary>A data row's cells, one per visible column, in header order.</summary>
	public class RowCellAreaUIElement : RowCellAreaUIElementBase
	{
		/// <summary>Creates the element.</summary>
		public RowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The cells, under their headers.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ) );
			if ( null == row )
				return;

			int x = this.Rect.Left;
			UltraGridColumn[] columns = row.Band.GetOrderedVisibleColumns();
			foreach ( UltraGridColumn column in columns )
			{
				CellUIElement cell = new CellUIElement( this, row.Cells[ column ] );
				// With ExtendLastColumn the last column takes the width left in the row.
				int width = column == columns[ columns.Length - 1 ] && row.Layout.AutoFitStyle == AutoFitStyle.ExtendLastColumn ? Math.Max( column.Width, this.Rect.Right - x ) : column.Width;
				cell.Rect = new Rectangle( x, this.Rect.Top, width, this.Rect.Height );
				this.ChildElements.Add( cell );
				x += column.Width;
			}
		}
	}

	/// <summary>An empty row's cell area (no cells).</summary>
	public class EmptyRowCellAreaUIElement : RowCellAreaUIElementBase
	{
		/// <summary>Creates the element.</summary>
		public EmptyRowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}
	}

	/// <summary>A cell: its text; selected rows in the highlight color. A click activates (and edits) the cell.</summary>
	public partial class CellUIElement : UIElement
	{
		private UltraGridCell cell;

		internal CellUIElement( UIElement parent, UltraGridCell cell ) : base( parent )
		{
			this.cell = cell;
		}

		/// <summary>The cell.</summary>
		public UltraGridCell Cell { get { return this.cell; } }

		/// <summary>The cell's column.</summary>
		public UltraGridColumn Column { get { return this.cell.Column; } }

		/// <summary>The cell's row.</summary>
		public UltraGridRow Row { get { return this.cell.Row; } }

		/// <summary>A check box for a check box column's value.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			this.PositionDataErrorIcon();
			if ( this.cell.Column.HasValueList && !this.cell.Column.IsCheckBox && !this.cell.Row.IsFilterRow )
			{
				// The drop-down button of the column's value list on the cell's right.
				Rectangle inside = this.RectInsideBorders;
				int width = Math.Min( inside.Width, SystemInformation.VerticalScrollBarWidth );
				CellDropDownButtonUIElement button = new CellDropDownButtonUIElement( this );
				button.Rect = new Rectangle( inside.Right - width, inside.Top, width, inside.Height );
				this.ChildElements.Add( button );
				return;
			}
			if ( !this.cell.Column.IsCheckBox || this.cell.Row.IsFilterRow )
				return;

			CellCheckBoxUIElement checkBox = new CellCheckBoxUIElement( this );
			object value = this.cell.Value;
			checkBox.CheckState = value is bool ? ( (bool)value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )
				: this.cell.Column.StyleResolved == ColumnStyle.TriStateCheckBox ? System.Windows.Forms.CheckState.Indeterminate : System.Windows.Forms.CheckState.Unchecked;
			checkBox.Rect = this.ContentRect;
			this.ChildElements.Add( checkBox );
		}

		/// <summary>The cell and its column are this element's contexts.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				if ( type.IsInstanceOfType( this.cell ) )
					return this.cell;
				if ( type.IsInstanceOfType( this.cell.Column ) )
					return this.cell.Column;
			}
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The column's value-based appearance for the cell's value; else window colors, the highlight colors in a selected row.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags cellProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor;
			IValueAppearance valueAppearance = this.cell.Column.ValueBasedAppearance;
			if ( null != valueAppearance && !this.cell.Row.IsFilterRow )
				valueAppearance.ResolveAppearance( ref appearance, ref requestedProps, this.cell.Value, null );
			this.cell.Row.GetStyleShared( this.cell.Column, ref appearance, requestedProps & cellProps, false, false );
			requestedProps &= ~cellProps;
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Grid lines.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>The text: numbers on the right, the rest on the left.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( this.cell.Column.IsCheckBox && !this.cell.Row.IsFilterRow )
				return;
			Rectangle rect = this.ContentRect;
			rect.Inflate( -2, 0 );
			UltraGridBase grid = this.cell.Row.Layout.Grid;
			int indent = null != grid ? grid.GetCellTextIndent( this.cell ) : 0;
			rect.X += indent;
			rect.Width -= indent;
			Type type = this.cell.Column.DataType;
			bool numeric = type.IsPrimitive && type != typeof( bool ) && type != typeof( char ) || type == typeof( decimal );
			ImageAndTextUIElement.DrawText( ref drawParams, this.cell.Text, rect, numeric ? HAlign.Right : HAlign.Left, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
			if ( this.cell.IsActiveCell )
				drawParams.DrawFocusRectangle( this.RectInsideBorders );
		}

		/// <summary>A left click activates the cell and, as the override says, edits it.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;
			UltraGridBase grid = this.cell.Row.Layout.Grid;
			if ( null != grid )
				grid.OnCellClick( this.cell );
			return true;
		}
	}
}
