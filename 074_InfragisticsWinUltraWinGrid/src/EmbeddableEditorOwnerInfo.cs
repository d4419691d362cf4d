/*
 * Connects one grid column to the embeddable editors that draw and edit its cells. The owner
 * context an editor hands in is either a cell UI element or a row, and the static helpers turn it
 * into the row and into the row and column scroll regions it sits in. Most queries read the
 * column's settings (data type, format, mask, lengths, value list, read-only state) and fall back
 * to the base owner when the column leaves them unset. OnEditorBeforeEnterEditMode checks an
 * editor's request, clears the grid's selection and activates the cell before editing starts, and
 * per-cell editor state is stored on the cell or on a group-by row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using System.ComponentModel;


namespace Infragistics.Win.UltraWinGrid
{
    internal class EmbeddableEditorOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraGridColumn	column = null;

		/// <summary>
		/// When true, OnEditorBeforeEnterEditMode returns true at once, skipping every check and
		/// the cell activation.
		/// </summary>
		internal bool dontHandleOnBeforeEnterEditMode = false;

		internal EmbeddableEditorOwnerInfo ( UltraGridColumn column )
		{
			// A null column throws here, so the other members can read Column without a null
			// check.
			if ( column == null )
				throw new NullReferenceException ( SR.GetString( "LE_V2_Exception_327" ) );

			this.column = column;

		}

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		internal static object GetOwnerContext( CellUIElement cellElement )
		{
			return cellElement;
		}

		internal static UltraGridRow GetRowFromOwnerContext( object ownerContext )
		{
			// A cell element yields its row, a row is returned as is, and any other context gives
			// null.
			CellUIElement cell = ownerContext as CellUIElement;
			if ( null != cell )
				return cell.Row;

			// if it isn't a cell, treat it like a row
			return ownerContext as UltraGridRow;
		}

		internal static RowScrollRegion GetRowScrollRegion ( object ownerContext )
		{
			CellUIElement cellUIElement = ownerContext as CellUIElement;

			if ( null == cellUIElement )
				return null;

			// The region comes from the nearest row/column intersection ancestor; a row context,
			// or an element without such an ancestor, gives null.
			RowColRegionIntersectionUIElement intersection = (RowColRegionIntersectionUIElement)cellUIElement.GetAncestor( typeof ( RowColRegionIntersectionUIElement ) );
		
			if ( null != intersection )
				return intersection.RowScrollRegion;

			return null;
		}

		internal static ColScrollRegion GetColScrollRegion ( object ownerContext )
		{
			CellUIElement cellUIElement = ownerContext as CellUIElement;

			if ( null == cellUIElement )
				return null;

			RowColRegionIntersectionUIElement intersection = (RowColRegionIntersectionUIElement)cellUIElement.GetAncestor( typeof ( RowColRegionIntersectionUIElement ) );
		
			if ( null != intersection )
				return intersection.ColScrollRegion;

			return null;
		}

		public override bool DesignMode
		{
			get
			{
				// False when the column has no layout or the layout has no grid.
				return this.Column.Layout != null && this.Column.Layout.Grid != null && this.Column.Layout.Grid.DesignMode;
			}
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			CellUIElement cell = ownerContext as CellUIElement;
			// A cell element that already holds an editor gets that one back; otherwise the column
			// resolves the editor for the row, which is null for an unrecognised context.
			if ( null != cell && cell.embeddableEditorLastUsed != null )
				return cell.embeddableEditorLastUsed;

			return this.Column.GetEditor( GetRowFromOwnerContext ( ownerContext ) );
		}

		public override Control GetControl( object ownerContext )
		{
			return this.Column.Layout.Grid;
		}

		public override Type GetDataType( object ownerContext )
		{
			Type dataType = this.Column.DataType;

			// The base owner is asked only when the column's type is null or object. Example: an
			// object column for which the base reports string gives string; if the base gives
			// null, the column's own type is kept.
			if ( null == dataType || typeof( object ) == dataType )
			{
				dataType = base.GetDataType( ownerContext );

				if ( null == dataType )
					dataType = this.Column.DataType;
			}

			return dataType;
		}

		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			// Format and provider are resolved separately: a column with a format but no provider
			// gets its own format with the base provider.
			if ( null != this.Column.Format && null != this.Column.FormatInfo )
			{
				format = this.Column.Format;
				provider = this.Column.FormatInfo;
				return;
			}

			string baseFormat = null;
			IFormatProvider baseProvider = null;
			base.GetFormatInfo( ownerContext, out baseFormat, out baseProvider );

			format = null != this.Column.Format ? this.Column.Format : baseFormat;
			provider = null != this.Column.FormatInfo ? this.Column.FormatInfo : baseProvider;
		}

		public override object GetValue( object ownerContext )
		{
			// The context must resolve to a row, because the value is read from that row.
			UltraGridRow row = GetRowFromOwnerContext( ownerContext );

			return row.GetCellValue( this.Column );
		}

		public override bool IsEnabled( object ownerContext )
		{
			CellUIElement cellUIElement = ownerContext as CellUIElement;

			// Row contexts are never enabled; only a cell element reports its Enabled state.
			return null != cellUIElement && cellUIElement.Enabled;
		}

		public override bool IsNullable( object ownerContext )
		{
			return this.Column.IsNullable;
		}

		public override bool ResolveAppearance( 
			object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.EmbeddableEditorArea area,
			bool hotTracking,
			string customArea )
		{
			if ( EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Cell == area )
			{
				UltraGridRow row = GetRowFromOwnerContext( ownerContext );

				// Whether the cursor was asked for is recorded before resolving, because resolving
				// can clear the flag.
				bool requestedCursor = 0 != ( (long)requestedProps & (long)AppearancePropFlags.Cursor );

				this.Column.Layout.ResolvedCachedCellAppearance( row, this.Column, ref appearance, ref requestedProps );

                // Need to reset the cursor flag for controls, which could be on the
                // row, that have mouse objects (like Excel worksheets)
                //
                if ( requestedCursor )
                {
					if ( this.Column.Layout == null || !( this.Column.Layout.Grid is UltraGrid ) )
                    {
                        // When the cursor flag is still set after resolving, the default cursor is
                        // filled in and the flag is cleared; XOR clears it here because it was
                        // just checked to be set.
                        if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.Cursor ) )
                        {
                            appearance.Cursor = Cursors.Default;
                            requestedProps ^= AppearancePropFlags.Cursor;
                        }
                    }
                }

				return true;
			}
			else if ( EmbeddableEditorArea.Lit == area )
			{
				// The mask literal and cell button areas use their own column appearances, and any
				// other area goes to the base owner.
				this.Column.ResolveMaskLiteralsAppearance( ref appearance, ref requestedProps );
				return true;
			}
			else if ( EmbeddableEditorArea.Button == area )
			{
				this.Column.ResolveCellButtonAppearance( ref appearance, ref requestedProps );
				return true;
			}
			else
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}

		public override bool ShouldDrawFocus(object ownerContext)
		{
			// We no longer support unfocused appearance for cells.
			return false;
		}	

		public override bool IsKeyMapped( System.Windows.Forms.Keys keyDataArg,
			EmbeddableUIElementBase element )
		{
            if ( null == this.Column )
                return false;
                
            UltraGrid grid = this.Column.Layout.Grid as UltraGrid;
			if ( null == grid )
				return false;

			const Keys Alt_Key_Mask = Keys.Alt;

			// Any key combination that includes Alt is reported as unmapped, so the grid's key
			// action mappings are never consulted for it.
			if ( 0 != ( (int)Alt_Key_Mask & (int)keyDataArg ) )			
				return false;

			// The mapping check uses the grid's current state, so a key can be mapped in one state
			// and not in another.
			return grid.KeyActionMappings.IsKeyMapped( keyDataArg,
				grid.GetCurrentState() );
		}

		public override void OnEnterEditor( EmbeddableEditorBase editor )
		{
		}

		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
		}

		public override ImageList GetImageList( object ownerContext )
		{
			if ( null != this.Column.Layout &&
				null != this.Column.Layout.Grid )
				return this.Column.Layout.Grid.ImageList;
			else
				return base.GetImageList( ownerContext );
		}

		public override bool GetMaskInfo( object ownerContext,
			out string mask,
			out MaskMode dataMode,
			out MaskMode displayMode,
			out MaskMode clipMode )
		{
			// --------------------------------------------------------------------------------
			if ( column.UseEditorMaskSettings )
			{
				// ----------------------------------------------------------------------------------
				base.GetMaskInfo( ownerContext, out mask, out dataMode, out displayMode, out clipMode );
					
				// Fall back to the column's MaskInput when the editor supplies no mask.
				//
				mask = null != mask ? mask : this.column.MaskInput;
				
				return true;
			}
			// --------------------------------------------------------------------------------

			mask = this.Column.MaskInput;
			
			// The base is asked only for a missing column mask; the modes it returns are then
			// overwritten by the column's below.
			if ( null == mask )
				base.GetMaskInfo( ownerContext, out mask, out dataMode, out displayMode, out clipMode );
				

			dataMode = this.Column.MaskDataMode;
			displayMode = this.Column.MaskDisplayMode;
			clipMode = this.Column.MaskClipMode;

			// A raw display mode becomes IncludeLiterals when the cell's editor is a
			// DateTimeEditor.
			if ( MaskMode.Raw == displayMode )
			{
				EmbeddableEditorBase editor = this.GetEditor( ownerContext );
				if ( editor is DateTimeEditor ) 
					displayMode = MaskMode.IncludeLiterals;
			}

			// A raw data mode on a DateTime column is switched to include literals, so the edited
			// text can be parsed as a date.
			if ( MaskMode.Raw == dataMode && typeof(DateTime) == this.Column.DataType )
				dataMode = MaskMode.IncludeLiterals;

			return true;
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			// The null text, pad, prompt and password characters are answered without inspecting
			// the context, and the first three always report success.
			nullText = this.Column.NullTextResolved;			
			return true;
		}

		public override bool GetPadChar( object ownerContext, out char padChar )
		{
			padChar = this.Column.PadChar;			
			return true;
		}

		public override bool GetPromptChar( object ownerContext, out char promptChar )
		{
			promptChar = this.Column.PromptChar;
			
			return true;
		}

		public override bool IsReadOnly( object ownerContext )
		{
			UltraGridRow row = GetRowFromOwnerContext( ownerContext );

			// No row, or a row the column cannot modify, counts as read-only.
			return null == row || !this.Column.CanBeModified( row );
		}

		public override System.Windows.Forms.CharacterCasing GetCharacterCasing( object ownerContext )
		{
			switch( this.Column.Case )
			{
				case Case.Lower:
					return CharacterCasing.Lower;

				case Case.Upper:
					return CharacterCasing.Upper;

				case Case.Unchanged:
					return CharacterCasing.Normal;

			}

			// Any casing value not listed above maps to Normal.
			return CharacterCasing.Normal;
			
		}

		public override bool GetMaxLength( object ownerContext, out int maxLength )
		{
			int columnFieldLen = this.Column.FieldLen;
			// Only a positive FieldLen limits length: a FieldLen of 10 gives maxLength 10, while 0
			// or a negative value falls through to the base.
			if ( columnFieldLen > 0 )
			{
				maxLength = columnFieldLen;
				return true;
			}

			return base.GetMaxLength( ownerContext, out maxLength );
		}

		public override object GetMaxValue( object ownerContext )
		{
			// Maximum and minimum come from the column only when ShouldSerialize reports them as
			// set; otherwise the base supplies them.
			if ( this.Column.ShouldSerializeMaxValue( ) )
				return this.Column.MaxValue;

			return base.GetMaxValue( ownerContext );
		}

		public override object GetMinValue( object ownerContext )
		{
			if ( this.Column.ShouldSerializeMinValue( ) )
				return this.Column.MinValue;

			return base.GetMinValue( ownerContext );
		}

		public override bool GetPasswordChar( object ownerContext, out char passwordChar )
		{
			// Masked editor doesn't support password char. So don't mask for password char here.
			//
			return base.GetPasswordChar( ownerContext, out passwordChar );
		}

		public override IValueList GetValueList( object ownerContext )
		{
			// The column's value list for this row is used first; the base list only when the
			// column has none.
			IValueList iValueList = this.Column.GetValueList( GetRowFromOwnerContext( ownerContext ) );

			if ( null != iValueList )
				return iValueList;

			return base.GetValueList( ownerContext );
		}

		public override System.Windows.Forms.ContextMenu GetContextMenu( object ownerContext )
		{
			// The grid's context menu takes priority whenever it is set.
			if ( null != this.Column &&
				null != this.Column.Layout &&
				null != this.Column.Layout.Grid &&
				null != this.Column.Layout.Grid.ContextMenu )
				return this.Column.Layout.Grid.ContextMenu;

			return base.GetContextMenu( ownerContext );
		}

		public override bool IsMultiLine( object ownerContext )
		{
			// Make sure the resovled column is returned, which properly treats column
			// style auto-edit memo as being multi-line
			//
			return this.Column.IsCellMultiLine;
		}

		public override bool IsVertical( object ownerContext )
		{
			return false;
		}

		public override bool MustSelectFromList( object ownerContext )
		{
			// Selecting from the list is required only when the style resolved for this row is
			// DropDownList.
			return ColumnStyle.DropDownList == this.Column.GetStyleResolved( GetRowFromOwnerContext ( ownerContext ) );
		}

		// --------------------------------------------------------------
		public override bool MustDisplayFromList( object ownerContext )
		{
			return false;
		}
		// --------------------------------------------------------------

		public override bool EnsureValueIsInList( object ownerContext )
		{
			// If the column style is drop down validate then we will use exception to report the invalid
			// list value.
			// 
			if ( ColumnStyle.DropDownValidate == this.Column.GetStyleResolved( GetRowFromOwnerContext ( ownerContext ) ) )
				return true;

			// Any other style follows the base owner's rule.
			return base.EnsureValueIsInList( ownerContext );
		}

		public override bool WrapText( object ownerContext )
		{
			// Text wraps exactly when the cell is multi-line.
			return IsMultiLine( ownerContext );
		}

		public override System.Drawing.Size GetDropDownListOffset( object ownerContext )
		{
			return base.GetDropDownListOffset( ownerContext );
		}

		public override bool EnterEditModeOnClick( object ownerContext )
		{
			return false;
		}

		public override bool GetAutoEdit( object ownerCotext )
		{
			return this.Column.AutoEdit;
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			// No border is ever requested for the editor inside a cell.
			borderStyle = UIElementBorderStyle.None;
			return true;
		}

		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			UltraGridRow row = GetRowFromOwnerContext( ownerContext );
			UltraGridColumn column = this.Column;

			// Three outcomes: True for the cell being edited in the matching regions, Default when
			// there is no row or nothing is being edited, and False while some other cell, or this
			// cell in another region, is in edit mode.
			if ( null == row )
				return DefaultableBoolean.Default;

			// GetCellIfAllocated may return null, and the null check below stops a missing cell
			// from matching a null active cell.
			UltraGridCell cell = row.GetCellIfAllocated( column );

			UltraGridCell activeCell = column.Layout.ActiveCell;

			if ( cell == activeCell 
				&& null != cell
				&& cell.IsInEditMode 
				// Make sure the row is in the row scroll region in which the edit is happening.
				//
				&& column.Layout.ActiveColScrollRegion == GetColScrollRegion( ownerContext )
				&& column.Layout.ActiveRowScrollRegion == GetRowScrollRegion( ownerContext ) )
				return DefaultableBoolean.True;

			if ( null == activeCell || !activeCell.IsInEditMode )
				return DefaultableBoolean.Default;

			return DefaultableBoolean.False;
		}

		// Added a way for the editors to override the editor's cursor. If you don't
		// want the editor to change the cursor then return true.
		//
		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			// Returning false to indicate that the editor used for a particular cell may change the cursor.
			//
			return false;
		}

		public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars( object ownerContext )
		{
			// The column's VertScrollBar forces a vertical scroll bar; otherwise the base decides.
			if ( null != this.column && this.column.VertScrollBar )
				return ScrollBars.Vertical;
			else				
				return base.GetTextBoxScrollBars( ownerContext );
		}

		public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
			CellUIElement cellUIElement = embeddableElem.OwnerContext as CellUIElement;

			// Mouse-down is forwarded only for cell contexts; row contexts are ignored.
			if ( null != cellUIElement )
				cellUIElement.OnEmbeddableElementMouseDown( this, e );
		}

		protected override bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase embeddableElement )
		{
			// The order matters: consistency checks throw first, the selection is cleared before
			// activation, and the scroll regions are made active before the cell, so the cell is
			// activated in the region where the element sits.
			if ( this.dontHandleOnBeforeEnterEditMode )
				return true;

			if ( editor != embeddableElement.Editor )
				throw new InvalidOperationException( "Embeddable element's Editor does not match the editor parameter of OnEditorBeforeEnterEditMode." );

			if ( this != embeddableElement.Owner )
				throw new InvalidOperationException( "Embeddable element's Owner does not match the owner OnEditorBeforeEnterEditMode method is called on." );

			UltraGridRow row = GetRowFromOwnerContext( embeddableElement.OwnerContext );

			if ( null == row )
				throw new InvalidOperationException( "Invalid onwer context on the embeddable element." );

			// A row from another band has no cell for this column, so edit mode is refused.
			if ( row.Band != this.Column.Band )
				return false;

			UltraGridCell cell = row.Cells[ this.Column ];

			if ( null == cell )
				return false;

			UltraGrid grid = this.Column.Layout.Grid as UltraGrid;

			if ( null == grid )
				throw new NotSupportedException( SR.GetString( "LE_V2_NotSupportedException_309" ) );

			if ( grid.DesignMode )
				return false;

			// ClearAllSelected returns true when clearing was cancelled, and edit mode is then
			// refused.
			bool cancelled = grid.ClearAllSelected();

			if ( cancelled )
				return false;

			if ( cell.EditorResolved != editor )
				throw new InvalidOperationException( "Cell's editor does not match the editor of the embeddable element attempting to enter the edit mode." );

			if ( !cell.CanEnterEditMode )
				throw new InvalidOperationException( "Cell's Activation settings do not allow for it to enter edit mode or the editor doesn't support editing on the cell's data type." );

			RowScrollRegion rowScrollRegion = GetRowScrollRegion( embeddableElement.OwnerContext );
			ColScrollRegion colScrollRegion = GetColScrollRegion( embeddableElement.OwnerContext );

			grid.ActiveRowScrollRegion = rowScrollRegion;
			grid.ActiveColScrollRegion = colScrollRegion;

			// The assignments can be refused, so they are read back and any mismatch stops edit
			// mode.
			if ( grid.ActiveRowScrollRegion != rowScrollRegion || grid.ActiveColScrollRegion != colScrollRegion )
				return false;

			grid.ActiveCell = cell;

			// Activation can also be refused or changed, so the active cell is checked again
			// before hooking the editor.
			if ( grid.ActiveCell != cell )
				return false;

			this.column.Layout.HookIntoEditor( editor );

			return true;
		}

		public override object GetExternalContext( object ownerContext )
		{
			UltraGridRow row = GetRowFromOwnerContext( ownerContext );

			// The external context is the row's cell for this column.
			if ( null != row )
				return row.Cells[ this.Column ];

			return null;
		}

		public override object GetEditorContext( object ownerContext )
		{
			UltraGridRow row = GetRowFromOwnerContext( ownerContext );

			if ( null != row )
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;

				// Group-by rows keep the editor context on the row itself.
				if ( null != groupByRow )
					return groupByRow.EditorContext;

				// An ordinary row is read through its cell only when HasCell reports one;
				// otherwise null is returned.
				if ( row.HasCell( this.Column ) )
				{
					UltraGridCell cell = row.Cells[ this.Column ];
					return cell.EmbeddableEditorContext;
				}
			}

			return null;
		}

		public override void SetEditorContext( object ownerContext, object editorContext )
		{
			UltraGridRow row = GetRowFromOwnerContext( ownerContext );

			if ( null != row )
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;

				if ( null != groupByRow )
				{
					groupByRow.EditorContext = editorContext;
					return;
				}

				// Unlike the getter, the setter goes straight through the Cells indexer without
				// checking HasCell.
				UltraGridCell cell = row.Cells[ this.Column ];
				cell.EmbeddableEditorContext = editorContext;
			}
		}
	}
}
