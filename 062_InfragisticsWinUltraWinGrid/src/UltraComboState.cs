using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The states of the combo that its key action mappings test (<see cref="ComboKeyActionMappings"/>).
	/// </summary>
	/// <remarks>
	/// The combo sets its state under the names HasActiveRow, DroppedDown and Editable
	/// (UltraCombo.CurrentState) while the mapping table reads them as Row, IsDroppedDown and HasEdit:
	/// each pair names the same bit.
	/// </remarks>
	[Flags]
	public enum UltraComboState : long
	{
		/// <summary>There is an active row.</summary>
		Row = 0x1,
		/// <summary>There is an active row (the name UltraCombo.CurrentState sets).</summary>
		HasActiveRow = Row,
		/// <summary>The drop-down is open.</summary>
		IsDroppedDown = 0x2,
		/// <summary>The drop-down is open (the name UltraCombo.CurrentState sets).</summary>
		DroppedDown = IsDroppedDown,
		/// <summary>The combo has an editable text portion.</summary>
		HasEdit = 0x4,
		/// <summary>The combo has an editable text portion (the name UltraCombo.CurrentState sets).</summary>
		Editable = HasEdit,
		/// <summary>The value comes from the checked items of the list.</summary>
		ValueProvidedByCheckedItemList = 0x8,
		/// <summary>The drop-down is open in suggest mode.</summary>
		IsDroppedDownInSuggestMode = 0x10,
	}
}
