using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The states of the grid that its key action mappings test (<see cref="GridKeyActionMappings"/>).
	/// </summary>
	[Flags]
	public enum UltraGridState : long
	{
		/// <summary>There is an active row.</summary>
		Row = 0x1,
		/// <summary>There is an active cell.</summary>
		Cell = 0x2,
		/// <summary>The active cell is in edit mode.</summary>
		InEdit = 0x4,
		/// <summary>The active row can be expanded.</summary>
		RowExpandable = 0x8,
		/// <summary>The active row is expanded.</summary>
		RowExpanded = 0x10,
		/// <summary>The active row is the first row of the grid.</summary>
		FirstRowInGrid = 0x20,
		/// <summary>The active row is the last row of the grid.</summary>
		LastRowInGrid = 0x40,
		/// <summary>The active cell is the first cell of its row.</summary>
		CellFirst = 0x80,
		/// <summary>The active cell is the last cell of its row.</summary>
		CellLast = 0x100,
		/// <summary>The active cell shows a check box.</summary>
		IsCheckbox = 0x200,
		/// <summary>The active cell has a drop-down.</summary>
		HasDropdown = 0x400,
		/// <summary>The drop-down of the active cell is open.</summary>
		IsDroppedDown = 0x800,
		/// <summary>The active row has changes not yet committed.</summary>
		RowDirty = 0x1000,
		/// <summary>The active row is a group-by row.</summary>
		GroupByRow = 0x2000,
		/// <summary>A column swap drop-down is open.</summary>
		SwapDroppedDown = 0x4000,
		/// <summary>A filter drop-down is open.</summary>
		FilterDroppedDown = 0x8000,
		/// <summary>The active cell edits multiple lines.</summary>
		CellMultiline = 0x10000,
		/// <summary>The active row is the filter row.</summary>
		FilterRow = 0x20000,
		/// <summary>The active row is an add row.</summary>
		AddRow = 0x40000,
		/// <summary>The selected cells can be deleted.</summary>
		CanDeleteCells = 0x80000,
		/// <summary>The selection can be copied.</summary>
		CanCopy = 0x100000,
		/// <summary>The selection can be cut.</summary>
		CanCut = 0x200000,
		/// <summary>The clipboard can be pasted.</summary>
		CanPaste = 0x400000,
		/// <summary>There is an action to undo.</summary>
		CanUndo = 0x800000,
		/// <summary>There is an action to redo.</summary>
		CanRedo = 0x1000000,
		/// <summary>A header is in edit mode.</summary>
		HeaderInEditMode = 0x2000000,
	}
}
