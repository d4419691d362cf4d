using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The base of the grid's drop-down controls: a grid bound to a list whose rows are the items of a
	/// value list. The <see cref="ValueMember"/> column gives an item's value, the
	/// <see cref="DisplayMember"/> column its text (both default to the first column). Dropped down, the
	/// grid's rows show in a window under the owner's edit area; a click on a row picks it.
	/// </summary>
	public abstract class UltraDropDownBase : UltraGridBase, IValueList
	{
		private string displayMember = string.Empty;
		private string valueMember = string.Empty;
		private int maxDropDownItems = 8;
		private int dropDownWidth = -1;
		private IValueListOwner owner;

		/// <summary>The row last made active (the selected item).</summary>
		internal UltraGridRow currentActiveRow;

		/// <summary>Creates the drop-down control.</summary>
		protected UltraDropDownBase()
		{
		}

		#region Members

		/// <summary>The column whose cells' text is an item's text; empty: the value member.</summary>
		[DefaultValue( "" )]
		public string DisplayMember
		{
			get { return this.displayMember; }
			set
			{
				this.displayMember = null != value ? value : string.Empty;
				this.DirtyGridElement();
			}
		}

		/// <summary>The column whose cells' value is an item's value; empty: the first column.</summary>
		[DefaultValue( "" )]
		public string ValueMember
		{
			get { return this.valueMember; }
			set
			{
				this.valueMember = null != value ? value : string.Empty;
				this.DirtyGridElement();
			}
		}

		/// <summary>The most rows the drop-down shows before it scrolls.</summary>
		[DefaultValue( 8 )]
		public int MaxDropDownItems
		{
			get { return this.maxDropDownItems; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "value" );
				this.maxDropDownItems = value;
			}
		}

		/// <summary>The width of the drop-down; -1: as wide as its columns (at least the edit area), 0: as wide as the edit area.</summary>
		[DefaultValue( -1 )]
		public int DropDownWidth
		{
			get { return this.dropDownWidth; }
			set { this.dropDownWidth = value; }
		}

		/// <summary>The look of the drop-down's scroll bar; null for the default.</summary>
		[Browsable( false )]
		public ScrollBarLook ScrollBarLook
		{
			get { return null; }
		}

		/// <summary>The view style of the drop-down's scroll bar.</summary>
		[Browsable( false )]
		public ScrollBarViewStyle ScrollBarViewStyle
		{
			get { return ScrollBarViewStyle.Default; }
		}

		/// <summary>The control's element services.</summary>
		[Browsable( false )]
		public IUltraControl UltraControl
		{
			get { return this; }
		}

		/// <summary>With no value member set, the first column of the root band becomes it.</summary>
		internal void InitializeValueMemberIfToFirstColumn()
		{
			if ( this.valueMember.Length > 0 || 0 == this.DisplayLayout.Bands.Count )
				return;
			UltraGridBand band = this.DisplayLayout.Bands[ 0 ];
			if ( band.Columns.Count > 0 )
				this.valueMember = band.Columns[ 0 ].Key;
		}

		/// <summary>The key of the column giving the items' values (empty when the band has no columns).</summary>
		internal string ValueMemberResolved
		{
			get
			{
				if ( this.valueMember.Length > 0 )
					return this.valueMember;
				if ( 0 == this.DisplayLayout.Bands.Count || 0 == this.DisplayLayout.Bands[ 0 ].Columns.Count )
					return string.Empty;
				return this.DisplayLayout.Bands[ 0 ].Columns[ 0 ].Key;
			}
		}

		/// <summary>The key of the column giving the items' texts.</summary>
		internal string DisplayMemberResolved
		{
			get { return this.displayMember.Length > 0 ? this.displayMember : this.ValueMemberResolved; }
		}

		private UltraGridColumn GetColumn( string key )
		{
			if ( null == key || 0 == key.Length || 0 == this.DisplayLayout.Bands.Count )
				return null;
			ColumnsCollection columns = this.DisplayLayout.Bands[ 0 ].Columns;
			return columns.Exists( key ) ? columns[ key ] : null;
		}

		#endregion Members

		#region Events raised by the derived controls

		/// <summary>Raises AfterCloseUp.</summary>
		protected abstract void FireAfterCloseUp();

		/// <summary>Raises AfterDropDown.</summary>
		protected abstract void FireAfterDropDown();

		/// <summary>Raises BeforeDropDown; true when a handler cancelled the drop-down.</summary>
		protected abstract bool FireBeforeDropDown();

		/// <summary>Raises RowSelected.</summary>
		protected abstract void FireRowSelected( RowSelectedEventArgs e );

		/// <summary>The selected row changed: RowSelected is raised and the list redrawn.</summary>
		internal override void OnActiveRowChanged()
		{
			this.FireRowSelected( new RowSelectedEventArgs( this.ActiveRow ) );
			if ( this.ControlForGridDisplay != this )
				this.ControlForGridDisplay.Invalidate();
		}

		/// <summary>A click on a row of the drop-down picks it and closes the list.</summary>
		internal override void OnCellClick( UltraGridCell cell )
		{
			this.ActiveRow = cell.Row;
			if ( this.ActiveRow != cell.Row )
				return;
			this.SelectOnly( cell.Row );
			IValueListOwner owner = this.owner;
			( (IValueList)this ).CloseUp();
			if ( null != owner )
				owner.OnSelectionChangeCommitted();
		}

		#endregion Events raised by the derived controls

		#region Text box helpers

		/// <summary>Selects the item the text typed in the combo's text box names (or, in auto edit, starts); its text, or null when none does.</summary>
		internal string UpdateMatchedValueForTextBox( string text )
		{
			UltraCombo combo = this as UltraCombo;
			return null != combo ? combo.SelectDropDownItemFromText( text ) : null;
		}

		/// <summary>A key in the text box is the control's key.</summary>
		internal override void HandleKeyDownHelper( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		/// <summary>Sets the control's text (a picked item's text).</summary>
		internal void SetTextHelper( string text )
		{
			this.Text = text;
		}

		#endregion Text box helpers

		#region IValueList

		/// <summary>Whether the list is dropped down.</summary>
		[Browsable( false )]
		public bool IsDroppedDown
		{
			get
			{
				Control ownerControl = this.OwnerControl;
				return DropDownManager.IsDroppedDown( ownerControl ) &&
					DropDownManager.GetCurrentDropDownControl( ownerControl ) == this.ControlForGridDisplay;
			}
		}

		private Control OwnerControl
		{
			get { return null != this.owner && null != this.owner.Control ? this.owner.Control : this; }
		}

		int IValueList.SelectedItemIndex
		{
			get
			{
				UltraGridRow row = this.ActiveRow;
				return null != row && null == row.ParentRow && !row.IsAddRow && !row.IsFilterRow ? row.Index : -1;
			}
			set
			{
				// A picked row is handed to the owner as its value; a cleared index comes from the owner
				// clearing its value, so it is not handed back.
				bool inRange = value >= 0 && value < this.Rows.Count;
				this.SetActiveRow( inRange ? this.Rows[ value ] : null, inRange );
			}
		}

		int IValueList.ItemCount
		{
			get { return this.Rows.Count; }
		}

		string IValueList.GetText( int index )
		{
			UltraGridColumn column = this.GetColumn( this.DisplayMemberResolved );
			if ( null == column || index < 0 || index >= this.Rows.Count )
				return null;
			return this.Rows[ index ].Cells[ column ].Text;
		}

		object IValueList.GetValue( int index )
		{
			UltraGridColumn column = this.GetColumn( this.ValueMemberResolved );
			if ( null == column || index < 0 || index >= this.Rows.Count )
				return null;
			return this.Rows[ index ].Cells[ column ].Value;
		}

		string IValueList.GetText( object dataValue, ref int lastSelectedIndex )
		{
			UltraGridColumn column = this.GetColumn( this.ValueMemberResolved );
			if ( null != column && null != dataValue )
			{
				int count = this.Rows.Count;
				if ( lastSelectedIndex >= 0 && lastSelectedIndex < count && object.Equals( this.Rows[ lastSelectedIndex ].Cells[ column ].Value, dataValue ) )
					return ( (IValueList)this ).GetText( lastSelectedIndex );
				for ( int i = 0; i < count; i++ )
				{
					if ( object.Equals( this.Rows[ i ].Cells[ column ].Value, dataValue ) )
					{
						lastSelectedIndex = i;
						return ( (IValueList)this ).GetText( i );
					}
				}
			}
			lastSelectedIndex = -1;
			return null;
		}

		object IValueList.GetValue( string text, ref int index )
		{
			return ( (IValueList)this ).GetValue( text, ref index, 0, false );
		}

		object IValueList.GetValue( string text, ref int index, int startIndex, bool partial )
		{
			IValueList list = this;
			int count = this.Rows.Count;
			if ( null != text && ( text.Length > 0 || !partial ) )
			{
				if ( !partial && index >= 0 && index < count && string.Equals( list.GetText( index ), text, StringComparison.CurrentCultureIgnoreCase ) )
					return list.GetValue( index );
				for ( int i = Math.Max( 0, startIndex ); i < count; i++ )
				{
					string itemText = list.GetText( i );
					if ( null == itemText )
						continue;
					if ( partial ? itemText.StartsWith( text, StringComparison.CurrentCultureIgnoreCase )
						: string.Equals( itemText, text, StringComparison.CurrentCultureIgnoreCase ) )
					{
						index = i;
						return list.GetValue( i );
					}
				}
			}
			index = -1;
			return null;
		}

		void IValueList.Activate( IValueListOwner owner )
		{
			if ( this.owner != owner && this.IsDroppedDown )
				( (IValueList)this ).CloseUp();
			this.owner = owner;
		}

		void IValueList.DeActivate( IValueListOwner owner )
		{
			if ( null == owner || this.owner != owner )
				return;
			( (IValueList)this ).CloseUp();
			this.owner = null;
		}

		/// <summary>Drops the rows down under editRect (screen coordinates) with the row at index selected; false when BeforeDropDown cancelled it.</summary>
		bool IValueList.DropDown( Rectangle editRect, int index, string text )
		{
			if ( this.IsDroppedDown || this.FireBeforeDropDown() )
				return false;

			if ( index >= 0 && index < this.Rows.Count )
				( (IValueList)this ).SelectedItemIndex = index;

			Control list = this.ControlForGridDisplay;
			UltraGridUIElement element = this.GridElement;
			int lines = Math.Min( this.maxDropDownItems, this.Rows.Count ) + ( this.DisplayLayout.Bands.Count > 0 ? 1 : 0 );
			int height = Math.Max( 1, lines ) * element.LineHeight + 2;
			int width = editRect.Width;
			if ( this.dropDownWidth > 0 )
				width = this.dropDownWidth;
			else if ( this.dropDownWidth < 0 && this.DisplayLayout.Bands.Count > 0 )
			{
				int columnsWidth = element.GetRowSelectorWidth() + element.GetPreRowAreaWidth( this.DisplayLayout.Bands[ 0 ] ) + 2;
				foreach ( UltraGridColumn column in this.DisplayLayout.Bands[ 0 ].GetOrderedVisibleColumns() )
					columnsWidth += column.Width;
				if ( this.Rows.Count > this.maxDropDownItems )
					columnsWidth += SystemInformation.VerticalScrollBarWidth;
				width = Math.Max( width, columnsWidth );
			}

			Rectangle screen = DropDownManager.GetDropDownScreenRect( this.OwnerControl );
			Point location = new Point( editRect.Left, editRect.Bottom );
			if ( location.Y + height > screen.Bottom && editRect.Top - height >= screen.Top )
				location.Y = editRect.Top - height;

			DropDownManager.DropDown( this.OwnerControl, list, null, new EventHandler( this.OnDropDownClosed ), editRect, new Size( width, height ), location, false );
			// The rows are laid out in the list window's size before the selected row is scrolled to.
			element.Rect = list.ClientRectangle;
			this.DirtyGridElement();
			if ( null != this.ActiveRow )
				this.ScrollRowIntoView( this.ActiveRow );
			this.FireAfterDropDown();
			return true;
		}

		/// <summary>Closes the drop-down.</summary>
		void IValueList.CloseUp()
		{
			if ( this.IsDroppedDown )
				DropDownManager.CloseDropDown( this.OwnerControl );
		}

		private void OnDropDownClosed( object sender, EventArgs e )
		{
			this.ExitEditMode( true );
			this.FireAfterCloseUp();
			if ( null != this.owner )
				this.owner.OnCloseUp();
		}

		#endregion IValueList
	}
}
