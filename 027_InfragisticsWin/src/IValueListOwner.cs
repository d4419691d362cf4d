using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>What a <see cref="ValueList"/> asks of the editor that shows it as a drop-down.</summary>
	public interface IValueListOwner
	{
		/// <summary>The control the list drops down under.</summary>
		Control Control { get; }

		/// <summary>The control as an UltraControl, or null.</summary>
		IUltraControl UltraControl { get; }

		/// <summary>The style the owner's elements are drawn in.</summary>
		EmbeddableElementDisplayStyle DisplayStyle { get; }

		/// <summary>The look of the drop-down's scroll bar; null for the default.</summary>
		ScrollBarLook ScrollBarLook { get; }

		/// <summary>The view style of the drop-down's scroll bar.</summary>
		ScrollBarViewStyle ScrollBarViewStyle { get; }

		/// <summary>The image list the items' images come from, or null.</summary>
		ImageList ImageList { get; }

		/// <summary>Called when the drop-down closed.</summary>
		void OnCloseUp();

		/// <summary>Called when the list's selected item changed.</summary>
		void OnSelectedItemChanged();

		/// <summary>Called when the user committed an item (by click or Enter).</summary>
		void OnSelectionChangeCommitted();

		/// <summary>Resolves the appearance the list's items are drawn with.</summary>
		void ResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps );

		/// <summary>The control the text is edited in, or null.</summary>
		Control EditControl { get; }

		/// <summary>The size of the items' images.</summary>
		System.Drawing.Size SizeOfImages { get; }

		/// <summary>Whether only the list's items can be picked (no text is typed).</summary>
		bool IsDropDownList { get; }

		/// <summary>The value lists of the owner, or null.</summary>
		ValueListsCollection ValueLists { get; }

		/// <summary>Called when the drop-down list took the focus.</summary>
		void OnListGotFocus();
	}
}
