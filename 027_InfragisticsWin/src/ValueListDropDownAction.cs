using System;

namespace Infragistics.Win
{
	/// <summary>The actions a <see cref="ValueListDropDown"/> performs on a key.</summary>
	public enum ValueListDropDownAction
	{
		/// <summary>Selects the first item.</summary>
		SelectFirstItem,
		/// <summary>Selects the last item.</summary>
		SelectLastItem,
		/// <summary>Selects the item after the highlighted one.</summary>
		SelectNextItem,
		/// <summary>Selects the item before the highlighted one.</summary>
		SelectPreviousItem,
		/// <summary>Moves the selection a page up.</summary>
		PageUp,
		/// <summary>Moves the selection a page down.</summary>
		PageDown,
		/// <summary>Commits the selected item.</summary>
		CommitSelection,
		/// <summary>Closes the drop-down.</summary>
		CloseDropDown,
	}
}
