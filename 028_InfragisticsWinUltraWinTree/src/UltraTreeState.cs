using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The states of the tree that its key action mappings test (<see cref="TreeKeyActionMappings"/>).
	/// </summary>
	[Flags]
	public enum UltraTreeState : long
	{
		/// <summary>The active node is in edit mode.</summary>
		InEdit = 0x1,
		/// <summary>The active node can be expanded.</summary>
		NodeExpandable = 0x2,
		/// <summary>The active node is expanded.</summary>
		NodeExpanded = 0x4,
		/// <summary>The active node has child nodes.</summary>
		NodeHasChildren = 0x8,
		/// <summary>The active node is a child of another node.</summary>
		NodeChild = 0x10,
		/// <summary>The active node shows a check box.</summary>
		IsCheckbox = 0x20,
		/// <summary>The active node shows an option button.</summary>
		IsOptionButton = 0x40,
		/// <summary>No focus rectangle is drawn around the active node.</summary>
		NoFocusRect = 0x80,
		/// <summary>The selected nodes may be cut.</summary>
		AllowCut = 0x100,
		/// <summary>The selected nodes may be copied.</summary>
		AllowCopy = 0x200,
		/// <summary>Nodes may be pasted.</summary>
		AllowPaste = 0x400,
		/// <summary>The active cell is in edit mode.</summary>
		CellInEditMode = 0x800,
		/// <summary>The next node displays cells.</summary>
		NextNodeDisplaysCells = 0x1000,
		/// <summary>The previous node displays cells.</summary>
		PreviousNodeDisplaysCells = 0x2000,
		/// <summary>The active cell is in the first logical column.</summary>
		ActiveCellIsInFirstLogicalColumn = 0x4000,
		/// <summary>The active cell is in the last logical column.</summary>
		ActiveCellIsInLastLogicalColumn = 0x8000,
		/// <summary>The active cell is on the first logical row.</summary>
		ActiveCellIsOnFirstLogicalRow = 0x10000,
		/// <summary>The active cell is on the last logical row.</summary>
		ActiveCellIsOnLastLogicalRow = 0x20000,
		/// <summary>The first cell of the node is active.</summary>
		FirstCellActive = 0x40000,
		/// <summary>There is an active cell (the action state table also names it by its value, 524288).</summary>
		ActiveCell = 0x80000,
		/// <summary>The last cell of the node is active.</summary>
		LastCellActive = 0x100000,
		/// <summary>The active node has edits not yet committed.</summary>
		HasNodeChangesPending = 0x200000,
		/// <summary>The Tab key moves to the next control.</summary>
		TabKeyNavigatesToNextControl = 0x400000,
		/// <summary>The Tab key moves to the next cell.</summary>
		TabKeyNavigatesToNextCell = 0x800000,
		/// <summary>The first node is active.</summary>
		FirstNodeActive = 0x1000000,
		/// <summary>The last node is active.</summary>
		LastNodeActive = 0x2000000,
		/// <summary>The active node displays cells.</summary>
		ActiveNodeDisplaysCells = 0x4000000,
	}
}
