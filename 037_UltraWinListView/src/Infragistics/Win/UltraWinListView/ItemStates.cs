using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The states of an item its appearance is resolved for.</summary>
	[Flags]
	public enum ItemStates
	{
		/// <summary>No state.</summary>
		None = 0x0,

		/// <summary>The item is selected (and the selection is shown).</summary>
		Selected = 0x1,

		/// <summary>The item is the active item.</summary>
		Active = 0x2,

		/// <summary>The mouse is over the item and hot tracking is on.</summary>
		HotTracked = 0x4,

		/// <summary>The item's text is being edited.</summary>
		InEditMode = 0x8,
	}

	/// <summary>The part of an item an appearance is resolved for.</summary>
	public enum ItemAppearanceResolutionContext
	{
		/// <summary>The area the item's text is shown in.</summary>
		TextArea,

		/// <summary>The item's image.</summary>
		Image,

		/// <summary>A sub-item's cell.</summary>
		SubItem,
	}

	/// <summary>How an item shows a tool tip.</summary>
	public enum ItemTipStyle
	{
		/// <summary>Resolved as Automatic.</summary>
		Default = 0,

		/// <summary>A tip shows the whole text of an item or sub-item whose text does not fit.</summary>
		Automatic = 1,

		/// <summary>No tips are shown.</summary>
		None = 2,
	}

	/// <summary>How many items can be selected.</summary>
	public enum SelectionType
	{
		/// <summary>Resolved as Extended.</summary>
		Default = 0,

		/// <summary>Items can't be selected.</summary>
		None = 1,

		/// <summary>One item at a time.</summary>
		Single = 2,

		/// <summary>Many items, with the control and shift keys.</summary>
		Extended = 3,
	}

	/// <summary>Sizes items are laid out with.</summary>
	internal static class ItemMetrics
	{
		/// <summary>The room left beside an item's check box.</summary>
		internal static readonly System.Drawing.Size checkBoxPadding = new System.Drawing.Size( 3, 3 );
	}

	/// <summary>What a lasso dragged from beside the items selects.</summary>
	public enum LassoSelectMode
	{
		/// <summary>Resolved as None.</summary>
		Default = 0,

		/// <summary>No lasso selection.</summary>
		None = 1,

		/// <summary>The lasso selects every item it touches.</summary>
		MultiItem = 2,
	}
}
