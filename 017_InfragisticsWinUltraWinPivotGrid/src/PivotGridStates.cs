using System;

namespace Infragistics.Win.UltraWinPivotGrid
{
	/// <summary>The states of a row or column header; the values are those of the pivot grid's UI states.</summary>
	[Flags]
	public enum HeaderStates
	{
		/// <summary>No special state.</summary>
		Normal = 0,
		/// <summary>The header is pressed.</summary>
		Pressed = 0x1,
		/// <summary>The mouse is over the header.</summary>
		HotTracking = 0x4,
		/// <summary>The header is selected.</summary>
		Selected = 0x10,
		/// <summary>The header is active.</summary>
		Active = 0x20,
		/// <summary>The header's member is expanded.</summary>
		Expanded = 0x40,
		/// <summary>Something is dragged over the header.</summary>
		DragOver = 0x100,
		/// <summary>A cell under the header is selected.</summary>
		HasSelectedCell = 0x200,
	}

	/// <summary>The states of a data cell; the values are those of the pivot grid's UI states.</summary>
	[Flags]
	public enum CellStates
	{
		/// <summary>No special state.</summary>
		Normal = 0,
		/// <summary>The mouse is over the cell.</summary>
		HotTracking = 0x4,
		/// <summary>The cell is selected.</summary>
		Selected = 0x10,
		/// <summary>The cell is active.</summary>
		Active = 0x20,
	}

	/// <summary>The states of a drop area; the values are those of the pivot grid's UI states.</summary>
	[Flags]
	public enum DropAreaStates
	{
		/// <summary>No special state.</summary>
		Normal = 0,
		/// <summary>The mouse is over the area.</summary>
		HotTracking = 0x4,
		/// <summary>The area's items are being updated.</summary>
		Updating = 0x80,
		/// <summary>Something is dragged over the area.</summary>
		DragOver = 0x100,
	}
}
