/*
 * Builds the grid's default keyboard table and its per-action state table. LoadDefaultMappings
 * builds one array of GridKeyActionMapping entries and adds them in order. Each entry ties a key,
 * an UltraGridAction, grid state masks and modifier-key masks together.
 * CreateActionStateMappingsCollection overrides the base hook that creates the table pairing each
 * action with its pre-action and action state masks. The indexer, the typed GetEnumerator and the
 * typed CopyTo each call VerifyMappingsAreLoaded before reaching the stored list. Many keys have
 * several entries that differ only in their masks, so the action a key yields depends on the grid
 * state when it is pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;



namespace Infragistics.Win.UltraWinGrid
{
    #region GridKeyActionMappings

    /// <summary>
    /// A collection of <see cref="GridKeyActionMapping"/> objects.
    /// </summary>
    public class GridKeyActionMappings : KeyActionMappingsBase
    {
		/// <summary>
		/// Creates a new collection of grid key action mappings.
		/// </summary>
		public GridKeyActionMappings() : base(75)
		{
		}

		/// <summary>
		/// Loads the default mappings.
		/// </summary>
		public override void LoadDefaultMappings()
        {
		    // The arguments to each entry are, in order: the key, the action, the states that must
		    // be clear, the states that must be set, the modifiers that must not be held and the
		    // modifiers that must be held. The Escape/UndoCell entry, for example, needs InEdit
		    // set, IsDroppedDown clear and Alt not held. A (UltraGridState)0 mask sets no
		    // condition, so the F6 entries match in any state except InEdit. SpecialKeys.All among
		    // the forbidden modifiers means the key must be pressed bare, as with plain Tab for
		    // NextCellByTab, while Shift+Tab forbids only Alt and Ctrl and requires Shift.
		    GridKeyActionMapping[] newObjs = new GridKeyActionMapping[] {
				// NextCell
				//
				new GridKeyActionMapping(Keys.Right, UltraGridAction.NextCell, UltraGridState.InEdit, UltraGridState.Cell, SpecialKeys.AltCtrl, SpecialKeys.None),
  
				// switch cells on Tab
				//
				new GridKeyActionMapping(Keys.Tab, UltraGridAction.NextCellByTab, (UltraGridState) 0, UltraGridState.Cell, SpecialKeys.All, SpecialKeys.None),
 	  
				// PrevCell
				//
				new GridKeyActionMapping(Keys.Left, UltraGridAction.PrevCell, UltraGridState.InEdit, UltraGridState.Cell, SpecialKeys.AltCtrl, SpecialKeys.None),

				// switch cells on shift+Tab
				//
				new GridKeyActionMapping(Keys.Tab, UltraGridAction.PrevCellByTab, (UltraGridState) 0, UltraGridState.Cell, SpecialKeys.AltCtrl, SpecialKeys.Shift),
 	  
				// AboveCell
				//
				new GridKeyActionMapping(Keys.Up, UltraGridAction.AboveCell, UltraGridState.InEdit, UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.None),

				// BelowCell
				//
				new GridKeyActionMapping(Keys.Down, UltraGridAction.BelowCell, UltraGridState.InEdit, UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.None),

				// First Row In Band
				//
				new GridKeyActionMapping(Keys.Home, UltraGridAction.FirstRowInBand, UltraGridState.Cell, UltraGridState.Row, SpecialKeys.AltCtrl, SpecialKeys.None),

				// Last Row In Band
				//
				new GridKeyActionMapping(Keys.End, UltraGridAction.LastRowInBand, UltraGridState.Cell, UltraGridState.Row, SpecialKeys.AltCtrl, SpecialKeys.None),

				// First Row In Grid
				//
				new GridKeyActionMapping(Keys.Right, UltraGridAction.FirstRowInGrid, UltraGridState.Row, (UltraGridState) 0, SpecialKeys.Alt, SpecialKeys.None),
				new GridKeyActionMapping(Keys.Down, UltraGridAction.FirstRowInGrid, UltraGridState.Row, (UltraGridState) 0, SpecialKeys.Alt, SpecialKeys.None),

				// this one will actually scroll the bands and position in the first cell in the first row
				//
				new GridKeyActionMapping(Keys.Home, UltraGridAction.FirstRowInGrid, UltraGridState.Cell, UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// this one will actually scroll the bands and position in the last cell of the last row 
				//
				new GridKeyActionMapping(Keys.End, UltraGridAction.LastRowInGrid, UltraGridState.Cell, UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Right expands
				new GridKeyActionMapping( Keys.Right, UltraGridAction.ExpandRow, UltraGridState.Cell | UltraGridState.RowExpanded, UltraGridState.RowExpandable, SpecialKeys.Alt, SpecialKeys.None ),

				// Left collapses
				new GridKeyActionMapping( Keys.Left, UltraGridAction.CollapseRow, UltraGridState.Cell, UltraGridState.RowExpandable | UltraGridState.RowExpanded, SpecialKeys.Alt, SpecialKeys.None ),

				// Right
				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextRow, UltraGridState.Cell | UltraGridState.RowExpandable, UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.None ),
				new GridKeyActionMapping( Keys.Right, UltraGridAction.NextRow, UltraGridState.Cell, UltraGridState.Row | UltraGridState.RowExpandable | UltraGridState.RowExpanded, SpecialKeys.Alt, SpecialKeys.None ),
  
				// Tab - ignore if the last row and last cell are already activated
				new GridKeyActionMapping(Keys.Tab, UltraGridAction.NextRowByTab, UltraGridState.Cell | UltraGridState.LastRowInGrid, UltraGridState.Row, SpecialKeys.All, SpecialKeys.None),
  
				// PrevRow
				//
				new GridKeyActionMapping( Keys.Left, UltraGridAction.PrevRow, UltraGridState.Cell | UltraGridState.RowExpanded, UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.None ),
				new GridKeyActionMapping( Keys.Left, UltraGridAction.PrevRow, UltraGridState.Cell | UltraGridState.RowExpandable, UltraGridState.Row | UltraGridState.RowExpanded, SpecialKeys.All, SpecialKeys.None ),

				// ShiftTab - ignore if the first row and first cell are already activated
				new GridKeyActionMapping(Keys.Tab, UltraGridAction.PrevRowByTab, UltraGridState.Cell | UltraGridState.FirstRowInGrid, UltraGridState.Row, SpecialKeys.AltCtrl, SpecialKeys.Shift),
 	  
				// AboveRow
				//
				new GridKeyActionMapping(Keys.Up, UltraGridAction.AboveRow, UltraGridState.Cell, UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.None),

				// BelowRow
				//
				new GridKeyActionMapping(Keys.Down, UltraGridAction.BelowRow, UltraGridState.Cell, UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.None),

				// Spacebar toggle checkbox if it is visible
				//
				new GridKeyActionMapping(Keys.Space, UltraGridAction.ToggleCheckbox, (UltraGridState) 0, 
							UltraGridState.InEdit|UltraGridState.IsCheckbox, SpecialKeys.All, SpecialKeys.None),

				// use Spacebar for CellSelect if not in edit mode
				//
				new GridKeyActionMapping(Keys.Space, UltraGridAction.ToggleCellSel, UltraGridState.InEdit,
  							UltraGridState.Cell, SpecialKeys.All, SpecialKeys.None),

				// use Spacebar for RowSelect
				//
				new GridKeyActionMapping(Keys.Space, UltraGridAction.ToggleRowSel, UltraGridState.Cell,
  							UltraGridState.Row, SpecialKeys.All, SpecialKeys.None),

				// Deactivate cell is processed before activate cell if the cell is activated
				//
				new GridKeyActionMapping(Keys.Space, UltraGridAction.DeactivateCell, (UltraGridState) 0, 
							UltraGridState.Cell, SpecialKeys.AltShift, SpecialKeys.Ctrl),

				// use ctrl spacebar to activate cell
				//
				new GridKeyActionMapping(Keys.Space, UltraGridAction.ActivateCell, UltraGridState.Cell,
							UltraGridState.Row, SpecialKeys.AltShift, SpecialKeys.Ctrl),
			
				// Next cell in band
				//
				new GridKeyActionMapping(Keys.Right, UltraGridAction.NextCellInBand, UltraGridState.InEdit,
 							UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Prev cell in band
				//
				new GridKeyActionMapping(Keys.Left, UltraGridAction.PrevCellInBand, UltraGridState.InEdit,
 							UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// FirstCellInRow
				// Home
				new GridKeyActionMapping(Keys.Home, UltraGridAction.FirstCellInRow, UltraGridState.CellFirst | UltraGridState.InEdit,
							UltraGridState.Cell, SpecialKeys.AltCtrl, SpecialKeys.None),
			
				// LastCellInRow
				// End
				new GridKeyActionMapping(Keys.End, UltraGridAction.LastCellInRow, UltraGridState.CellLast | UltraGridState.InEdit,
							UltraGridState.Cell, SpecialKeys.AltCtrl, SpecialKeys.None),
  
				// FirstCellInBand
				new GridKeyActionMapping(Keys.Home, UltraGridAction.FirstCellInBand, UltraGridState.InEdit,
							UltraGridState.CellFirst, SpecialKeys.AltCtrl, SpecialKeys.None),
			
				// LastCellInBand
				new GridKeyActionMapping(Keys.End, UltraGridAction.LastCellInBand, UltraGridState.InEdit,
							UltraGridState.CellLast, SpecialKeys.AltCtrl, SpecialKeys.None),
  
				// FirstCellInGrid
				// Ctrl Home
				new GridKeyActionMapping(Keys.Home, UltraGridAction.FirstCellInGrid, UltraGridState.InEdit,
							UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.Ctrl),
			
				// LastCellInGrid
				// Ctrl End
				new GridKeyActionMapping(Keys.End, UltraGridAction.LastCellInGrid, UltraGridState.InEdit,
							UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.Ctrl),
  
				// PageUpCell
				new GridKeyActionMapping(Keys.PageUp, UltraGridAction.PageUpCell, UltraGridState.InEdit,
							UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.None),

				// PageDownCell
				new GridKeyActionMapping(Keys.PageDown, UltraGridAction.PageDownCell, UltraGridState.InEdit,
							UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.None),

				// PageUpRow
				new GridKeyActionMapping(Keys.PageUp, UltraGridAction.PageUpRow, UltraGridState.Cell,
							UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.None),

				// PageDownRow
				new GridKeyActionMapping(Keys.PageDown, UltraGridAction.PageDownRow, UltraGridState.Cell,
							UltraGridState.Row, SpecialKeys.Alt, SpecialKeys.None),

				// Escape undoes the cell when in edit mode, but only if the cell is not dropped down
				//
				new GridKeyActionMapping(Keys.Escape, UltraGridAction.UndoCell, UltraGridState.IsDroppedDown, UltraGridState.InEdit, SpecialKeys.Alt, SpecialKeys.None),

				// Escape UndoRow
				//
				new GridKeyActionMapping(Keys.Escape, UltraGridAction.UndoRow, UltraGridState.InEdit,
							UltraGridState.Row | UltraGridState.RowDirty, SpecialKeys.Alt, SpecialKeys.None),

				// if expandable, expand on enter
				new GridKeyActionMapping(Keys.Enter, UltraGridAction.ExpandRow, UltraGridState.IsDroppedDown | UltraGridState.RowExpanded, UltraGridState.RowExpandable | UltraGridState.GroupByRow, SpecialKeys.Alt, SpecialKeys.None),

				// if expanded, collapse on enter
				new GridKeyActionMapping(Keys.Enter, UltraGridAction.CollapseRow, UltraGridState.IsDroppedDown, UltraGridState.RowExpandable | UltraGridState.RowExpanded | UltraGridState.GroupByRow, SpecialKeys.Alt, SpecialKeys.None),

				// F4 toggles dropdown
				//
				new GridKeyActionMapping(Keys.F4, UltraGridAction.ToggleDropdown, (UltraGridState) 0, 
							UltraGridState.HasDropdown|UltraGridState.InEdit, SpecialKeys.Alt, SpecialKeys.None),
			
				// Alt|Up
				new GridKeyActionMapping(Keys.Up, UltraGridAction.ToggleDropdown, (UltraGridState) 0, 
							UltraGridState.HasDropdown|UltraGridState.InEdit, SpecialKeys.None, SpecialKeys.Alt),

				// Alt|Down
				//
				new GridKeyActionMapping(Keys.Down, UltraGridAction.ToggleDropdown, (UltraGridState) 0, 
							UltraGridState.HasDropdown|UltraGridState.InEdit, SpecialKeys.None, SpecialKeys.Alt),

				// F2 toggles edit mode if not dropped down
				new GridKeyActionMapping(Keys.F2, UltraGridAction.ToggleEditMode, UltraGridState.SwapDroppedDown, UltraGridState.Cell, SpecialKeys.Alt, SpecialKeys.None),

				// F4 enters edit mode and opens the dropdown
				//
				new GridKeyActionMapping(Keys.F4, UltraGridAction.EnterEditModeAndDropdown, UltraGridState.InEdit,
	    						UltraGridState.HasDropdown, SpecialKeys.Alt, SpecialKeys.None),

				// Alt Up/Down arrow
				new GridKeyActionMapping(Keys.Up, UltraGridAction.EnterEditModeAndDropdown, UltraGridState.InEdit,
							UltraGridState.HasDropdown, SpecialKeys.None, SpecialKeys.Alt),

				new GridKeyActionMapping(Keys.Down, UltraGridAction.EnterEditModeAndDropdown, UltraGridState.InEdit,
							UltraGridState.HasDropdown, SpecialKeys.None, SpecialKeys.Alt),

  				// Next region
				new GridKeyActionMapping(Keys.F6, UltraGridAction.NextRegion, UltraGridState.InEdit, (UltraGridState) 0,
							SpecialKeys.All, SpecialKeys.None),

				// Prev region
				new GridKeyActionMapping(Keys.F6, UltraGridAction.PrevRegion, UltraGridState.InEdit, (UltraGridState) 0,
							SpecialKeys.AltCtrl, SpecialKeys.Shift),

				// Delete delete selected cells
				//
				new GridKeyActionMapping(Keys.Delete, UltraGridAction.DeleteCells, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown, UltraGridState.CanDeleteCells, SpecialKeys.All, SpecialKeys.None, true),

				// Delete delete rows 
				//
				new GridKeyActionMapping(Keys.Delete, UltraGridAction.DeleteRows, UltraGridState.InEdit, 
							UltraGridState.Row, SpecialKeys.All, SpecialKeys.None),

				// Next/PrevCellInBand, to catch the control characters
				new GridKeyActionMapping(Keys.Right, UltraGridAction.NextCellInBand, (UltraGridState) 0, 
					UltraGridState.Cell | UltraGridState.InEdit | UltraGridState.IsCheckbox, SpecialKeys.None, SpecialKeys.None),
				
				new GridKeyActionMapping(Keys.Left,  UltraGridAction.PrevCellInBand, (UltraGridState) 0, 
					UltraGridState.Cell | UltraGridState.InEdit | UltraGridState.IsCheckbox, SpecialKeys.None, SpecialKeys.None),
    
				// Above/Below cell
				//
				new GridKeyActionMapping(Keys.Up,  UltraGridAction.AboveCell, (UltraGridState) 0, UltraGridState.Cell|UltraGridState.InEdit|UltraGridState.IsCheckbox, SpecialKeys.None, SpecialKeys.None),
				new GridKeyActionMapping(Keys.Down, UltraGridAction.BelowCell, (UltraGridState) 0, UltraGridState.Cell|UltraGridState.InEdit|UltraGridState.IsCheckbox, SpecialKeys.None, SpecialKeys.None),

				// Prev Row
				//
				new GridKeyActionMapping(Keys.Left,  UltraGridAction.PrevRow, UltraGridState.Cell | UltraGridState.RowExpandable, 
					UltraGridState.Row | UltraGridState.RowExpanded | UltraGridState.GroupByRow, SpecialKeys.Alt, SpecialKeys.None),

				// Enter to CommitRow
				//
				new GridKeyActionMapping(Keys.Enter, UltraGridAction.CommitRow,  UltraGridState.IsDroppedDown | UltraGridState.CellMultiline, 
					UltraGridState.RowDirty | UltraGridState.FilterRow, SpecialKeys.All, SpecialKeys.None),

				new GridKeyActionMapping(Keys.Enter, UltraGridAction.CommitRow,  UltraGridState.IsDroppedDown | UltraGridState.CellMultiline, 
					UltraGridState.RowDirty |  UltraGridState.AddRow, SpecialKeys.All, SpecialKeys.None),

				// Copy/Cut/Paste commands
				//
				// Ctrl + C
				new GridKeyActionMapping(Keys.C, UltraGridAction.Copy, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanCopy, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Ctrl + X
				new GridKeyActionMapping(Keys.X, UltraGridAction.Cut, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanCut, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Ctrl + V
				//
				new GridKeyActionMapping(Keys.V, UltraGridAction.Paste, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanPaste, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Ctrl + Y
				new GridKeyActionMapping(Keys.Y, UltraGridAction.Redo, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanRedo, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Ctrl + Z
				new GridKeyActionMapping(Keys.Z, UltraGridAction.Undo, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanUndo, SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Ctrl + Insert
				new GridKeyActionMapping(Keys.Insert, UltraGridAction.Copy, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanCopy, SpecialKeys.AltShift, SpecialKeys.Ctrl),

				// Shift + Insert
				new GridKeyActionMapping(Keys.Insert, UltraGridAction.Paste, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanPaste, SpecialKeys.AltCtrl, SpecialKeys.Shift),

				// Shift + Delete
				new GridKeyActionMapping(Keys.Delete, UltraGridAction.Cut, UltraGridState.InEdit|UltraGridState.SwapDroppedDown|UltraGridState.FilterDroppedDown,
					UltraGridState.CanCut, SpecialKeys.AltCtrl, SpecialKeys.Shift),

				// Enter commits a header. The key press is suppressed when handled so the mouse
				// is released before the state changes.
				//
				new GridKeyActionMapping(Keys.Enter, UltraGridAction.CommitHeader,  UltraGridState.IsDroppedDown, 
					UltraGridState.HeaderInEditMode, SpecialKeys.All, SpecialKeys.None) { SuppressKeyPressWhenHandled = DefaultableBoolean.True },

				// Tabbing should commit a header.
				//
				new GridKeyActionMapping(Keys.Tab, UltraGridAction.CommitHeader, 
					(UltraGridState) 0, 
					UltraGridState.HeaderInEditMode, SpecialKeys.AltCtrl, SpecialKeys.None),

				// Escape should cancel a header
				//
				new GridKeyActionMapping(Keys.Escape, UltraGridAction.CancelHeader,  
					(UltraGridState) 0, 
					UltraGridState.HeaderInEditMode, SpecialKeys.All, SpecialKeys.None)
            };

            // Adding in array order keeps entries that share a key in the order written, so the
            // Ctrl+Space DeactivateCell entry stays ahead of ActivateCell. With a bare Space, the
            // masks pick one of three entries. While a checkbox cell is in edit, ToggleCheckbox
            // needs InEdit and IsCheckbox and matches. With an active cell not in edit,
            // ToggleCellSel matches because it forbids only InEdit. With a row active and no cell,
            // ToggleRowSel matches. None of these three matches Ctrl+Space, because each forbids
            // every modifier. Instead DeactivateCell, which needs Cell, or ActivateCell, which
            // needs Row without Cell, takes Ctrl+Space.
            for (int i = 0; i < newObjs.Length; i++)
            {
                // Every element is newly constructed, so none is null, and nothing here clears the
                // collection first, so the defaults are added alongside anything already stored.
                // Entries for one key are told apart only by their masks. Take Right on an active
                // row with no active cell and no modifiers. If the row is not expandable, the
                // first NextRow entry matches. If it is expandable but collapsed, ExpandRow
                // matches, since it forbids only Cell and RowExpanded. Once it is expanded, the
                // second NextRow entry matches, since it needs Row, RowExpandable and RowExpanded
                // together. FirstRowInGrid forbids Row, so it matches only when no row is active.
                this.Add(newObjs[i]);
            }

		}

		/// <summary>
		/// Returns or sets the grid key action mapping at the specified index.
		/// </summary>
		public GridKeyActionMapping this[int index]
		{
			// The getter and the setter both verify before touching the list, so neither order of
			// first access skips the check.
			get
			{
				// The indexer, GetEnumerator and CopyTo each make this call before using the
				// underlying list.
				this.VerifyMappingsAreLoaded();
				// GetItem returns the stored object untyped and the cast narrows it, so any stored
				// item that is not a GridKeyActionMapping would throw InvalidCastException here.
				// This code does no range check on index of its own.
				return (GridKeyActionMapping)this.GetItem(index);
			}
			// The setter is typed as GridKeyActionMapping, so only that type or null can be
			// assigned through it.
			set
			{
				// The verification is repeated here because a write may be the first access to the
				// collection.
				this.VerifyMappingsAreLoaded();
				// This writes straight into the underlying List rather than going through Add. The
				// mapping at index is replaced in place and the count stays the same.
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Returns an <see cref="GridKeyActionMappings.GridKeyActionMappingEnumerator"/> that can iterate through the collection.
		/// </summary>
		/// <returns></returns>
		public GridKeyActionMappings.GridKeyActionMappingEnumerator GetEnumerator()
		{
			// Verification runs once, when the enumerator is created. The nested enumerator adds
			// only the typed Current property and makes no further check.
			this.VerifyMappingsAreLoaded();
			// Because this public method returns the typed enumerator, foreach binds to it by
			// pattern, and each element arrives already cast to GridKeyActionMapping without a
			// cast in the caller's loop.
			return new GridKeyActionMappings.GridKeyActionMappingEnumerator(this);
		}

		/// <summary>
		/// Copies this collection into a array.
		/// </summary>
		/// <param name="array">Destination array</param>
		/// <param name="index">Index to start copying</param>
		public void CopyTo(GridKeyActionMapping[] array, int index)
		{
			// This repeats the verification of the indexer and GetEnumerator, so copying reads the
			// list only after the check.
			this.VerifyMappingsAreLoaded();
			// Copying starts at index in the destination and needs room for every stored mapping
			// from there. With 10 mappings and index 2, the array must have a length of 12 or
			// more.
			base.CopyTo(array, index);
		}


		/// <summary>
		/// Returns the initialized <see cref="KeyActionMappingsBase.ActionStateMappingsCollection"/> object.
		/// </summary>
		/// <returns></returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each ActionStateMapping pairs an action with a pre-action state mask and an action
			// state mask. Both masks are widened to long so flags can be combined, as InEdit |
			// IsCheckbox is for ToggleCheckbox. Most entries repeat the masks of the matching key
			// entries, e.g. UndoCell with IsDroppedDown and InEdit. ExpandRow and CollapseRow each
			// appear twice, once with the RowExpanded and RowExpandable masks of the Right and
			// Left entries and once with GroupByRow, as in the Enter entries. EnterEditMode and
			// ExitEditMode have entries here but no default key entry. NextRegion and PrevRegion
			// carry 0 in both masks.
			return new ActionStateMappingsCollection(new ActionStateMapping[]
			{
				// ActionStateMapping ctor takes actionEnum, preactionstate, actionstate.
				new ActionStateMapping(UltraGridAction.NextCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.NextCellByTab,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.PrevCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.PrevCellByTab,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.AboveCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.BelowCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.FirstRowInBand,
					(long) 0,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.LastRowInBand,
					(long) 0,
					(long) UltraGridState.Row),

				new ActionStateMapping(UltraGridAction.FirstRowInGrid,
					(long) 0,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.LastRowInGrid,
					(long) 0,
					(long) UltraGridState.Row),

				new ActionStateMapping(UltraGridAction.ExpandRow,
					(long) UltraGridState.RowExpanded,
					(long) UltraGridState.RowExpandable),

				new ActionStateMapping(UltraGridAction.CollapseRow,
					(long) 0,
					(long) UltraGridState.RowExpanded),

				new ActionStateMapping(UltraGridAction.NextRow,
					(long) 0,
					(long) UltraGridState.Row),

				new ActionStateMapping(UltraGridAction.NextRowByTab,
					(long) UltraGridState.LastRowInGrid,
					(long) UltraGridState.Row ),
						
				new ActionStateMapping(UltraGridAction.PrevRow,
					(long) 0,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.PrevRowByTab,
					(long) UltraGridState.FirstRowInGrid,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.AboveRow,
					(long) 0,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.BelowRow,
					(long) 0,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.ToggleCheckbox,
					(long) 0,
					(long) UltraGridState.InEdit | (long)UltraGridState.IsCheckbox ),
						
				new ActionStateMapping(UltraGridAction.ToggleCellSel,
					(long) UltraGridState.InEdit,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.ToggleRowSel,
					(long) UltraGridState.Cell,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.DeactivateCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.ActivateCell,
					(long) UltraGridState.Cell,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.NextCellInBand,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.PrevCellInBand,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.FirstCellInRow,
					(long) UltraGridState.CellFirst,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.LastCellInRow,
					(long) UltraGridState.CellLast,
					(long) UltraGridState.Cell),
						
				// The pre-action state of 0 allows the app to do something like move focus to
				// another control when one is already in the first cell of a band and then hits Home
				new ActionStateMapping(UltraGridAction.FirstCellInBand,
					(long) 0,
					(long) UltraGridState.CellFirst),
						
				new ActionStateMapping(UltraGridAction.LastCellInBand,
					(long) 0,
					(long) UltraGridState.CellLast),
						
				new ActionStateMapping(UltraGridAction.FirstCellInGrid,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.LastCellInGrid,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.PageUpCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.PageDownCell,
					(long) 0,
					(long) UltraGridState.Cell),
						
				new ActionStateMapping(UltraGridAction.PageUpRow,
					(long) 0,
					(long) UltraGridState.Row),
						
				new ActionStateMapping(UltraGridAction.PageDownRow,
					(long) 0,
					(long) UltraGridState.Row),
						
                new ActionStateMapping(UltraGridAction.UndoCell,
                    (long)UltraGridState.IsDroppedDown,
                    (long)UltraGridState.InEdit),
						
				new ActionStateMapping(UltraGridAction.UndoRow,
					(long) UltraGridState.InEdit,
					(long) UltraGridState.Row | (long) UltraGridState.RowDirty ),
						
				new ActionStateMapping(UltraGridAction.ExpandRow,
					(long) UltraGridState.IsDroppedDown | (long) UltraGridState.RowExpanded,
					(long) UltraGridState.GroupByRow),
						
				new ActionStateMapping(UltraGridAction.CollapseRow,
					(long) UltraGridState.IsDroppedDown,
					(long) UltraGridState.RowExpanded | (long) UltraGridState.GroupByRow),
						
				new ActionStateMapping(UltraGridAction.ToggleDropdown,
					(long) 0,
					(long) UltraGridState.HasDropdown | (long) UltraGridState.InEdit
					),
						
				new ActionStateMapping(UltraGridAction.ToggleEditMode,
					(long) UltraGridState.SwapDroppedDown,
					(long) UltraGridState.Cell
					),
						
				new ActionStateMapping(UltraGridAction.EnterEditModeAndDropdown,
					(long) UltraGridState.InEdit,
					(long) UltraGridState.HasDropdown
					),
						
				new ActionStateMapping(UltraGridAction.NextRegion,
					(long) 0,
					(long) 0
					),
						
				new ActionStateMapping(UltraGridAction.PrevRegion,
					(long) 0,
					(long) 0
					),

				new ActionStateMapping(UltraGridAction.DeleteRows,
					(long) 0,
					(long) UltraGridState.Row
					),

				new ActionStateMapping(UltraGridAction.EnterEditMode,
					(long) 0,
					(long)  UltraGridState.Cell
					),

				new ActionStateMapping(UltraGridAction.ExitEditMode,
					(long) 0,
					(long)  UltraGridState.InEdit
					),

				new ActionStateMapping(UltraGridAction.CommitRow,
					(long) UltraGridState.IsDroppedDown,
					(long)  UltraGridState.RowDirty
					),

				new ActionStateMapping(UltraGridAction.Copy,
					(long) 0,
					(long) UltraGridState.CanCopy
					),

				new ActionStateMapping(UltraGridAction.Cut,
					(long) 0,
					(long)  UltraGridState.CanCut
					),
				
				new ActionStateMapping(UltraGridAction.Paste,
					(long) 0,
					(long)  UltraGridState.CanPaste
					),

				new ActionStateMapping(UltraGridAction.Redo,
					(long) 0,
					(long)  UltraGridState.CanRedo
					),

				new ActionStateMapping(UltraGridAction.Undo,
					(long) 0,
					(long)  UltraGridState.CanUndo
					),
				
				new ActionStateMapping(UltraGridAction.DeleteCells,
					(long) 0,
					(long)  UltraGridState.CanDeleteCells
					),
				new ActionStateMapping(UltraGridAction.CommitHeader,
					(long) 0,
					(long)  UltraGridState.HeaderInEditMode
					),
				new ActionStateMapping(UltraGridAction.CancelHeader,
					(long) 0,
					(long)  UltraGridState.HeaderInEditMode
					)
			});
		}
		
		/// <summary>
		/// Enumerator for the UltraWinGrid.GridKeyActionMapping collection
		/// </summary>
		public class GridKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor for the enumerator
			/// </summary>
			public GridKeyActionMappingEnumerator(GridKeyActionMappings mappings) : base(mappings)
			{
			}
    
			/// <summary>
			/// Gets the current UltraWinGrid.GridKeyActionMapping element in the collection
			/// </summary>
			public GridKeyActionMapping Current { get { return (GridKeyActionMapping)((System.Collections.IEnumerator)this).Current; } }
		}
	}

	#endregion  // GridKeyActionMappings
}
