using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridCell
	{
		/// <summary>Drops the column's value list down under the cell (the cell's value selected), or closes it when it is down.</summary>
		public void ToggleDroppedDown()
		{
			IValueList valueList = this.column.ValueList;
			UltraGridBase grid = this.row.Layout.Grid;
			if ( null == valueList || null == grid )
				return;
			// Closing is checked before the update and read-only checks, so a list that is down
			// can always be closed.
			if ( valueList.IsDroppedDown )
			{
				valueList.CloseUp();
				return;
			}
			// If the cell can't be activated or the grid won't leave edit mode, the list is not
			// dropped down.
			if ( !this.Activate() || !grid.ExitEditMode( true ) )
				return;
			if ( grid.DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False || this.column.IsReadOnly )
				return;

			// With no cell element there is no rectangle to drop the list under, so nothing
			// happens.
			CellUIElement element = grid.DisplayLayoutUIElement.GetDescendant( typeof( CellUIElement ), this ) as CellUIElement;
			if ( null == element )
				return;
			// GetText reports the index of the item matching the cell's value; that item is shown
			// selected when the list drops down.
			int index = -1;
			valueList.GetText( this.Value, ref index );
			valueList.Activate( new CellValueListOwner( this ) );
			// element.Rect is in the display control's client coordinates, so it is converted to
			// screen coordinates to place the list under the cell.
			valueList.DropDown( grid.ControlForGridDisplay.RectangleToScreen( element.Rect ), index, this.Text );
		}
	}

	public partial class UltraGridColumn
	{
		/// <summary>The column's cell colours: the window's.</summary>
		internal void InitColumnCellAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Window;
				// Each colour that is set is cleared from requestedProps, so the caller sees it as
				// resolved.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}

	/// <summary>The cell a column's value list is dropped down for: an item committed by click or Enter becomes the cell's value.</summary>
	internal class CellValueListOwner : IValueListOwner
	{
		private UltraGridCell cell;

		internal CellValueListOwner( UltraGridCell cell )
		{
			this.cell = cell;
		}

		private UltraGridBase Grid
		{
			get { return this.cell.Row.Layout.Grid; }
		}

		public Control Control
		{
			get { return this.Grid; }
		}

		public IUltraControl UltraControl
		{
			get { return this.Grid; }
		}

		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return EmbeddableElementDisplayStyle.Standard; }
		}

		public ScrollBarLook ScrollBarLook
		{
			get { return null; }
		}

		public ScrollBarViewStyle ScrollBarViewStyle
		{
			get { return ScrollBarViewStyle.Default; }
		}

		public ImageList ImageList
		{
			get { return null != this.Grid ? this.Grid.ImageList : null; }
		}

		public Control EditControl
		{
			get { return null; }
		}

		public Size SizeOfImages
		{
			get { return this.cell.Row.Layout.SizeOfImages; }
		}

		public bool IsDropDownList
		{
			get { return true; }
		}

		public ValueListsCollection ValueLists
		{
			get { return null; }
		}

		public void OnCloseUp()
		{
			UltraGridBase grid = this.Grid;
			if ( null != grid )
				grid.DirtyGridElement();
		}

		public void OnSelectedItemChanged()
		{
		}

		/// <summary>The committed item's value goes to the cell (and to the data source when the row is left).</summary>
		public void OnSelectionChangeCommitted()
		{
			IValueList valueList = this.cell.Column.ValueList;
			// With no value list or no selected item, the cell keeps its value and no event is
			// fired.
			int index = null != valueList ? valueList.SelectedItemIndex : -1;
			if ( index >= 0 )
				this.cell.Value = valueList.GetValue( index );
			if ( index >= 0 && this.cell.Layout.Grid is UltraGrid )
				((UltraGrid)this.cell.Layout.Grid).FireCellListSelect( this.cell );
		}

		public void OnListGotFocus()
		{
		}

		public void ResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
		}
	}
}
