using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>A list of values an owner gives an editor: the editor shows a value as the text of its item.</summary>
	public interface IValueList
	{
		/// <summary>The index of the item last selected; -1 for none.</summary>
		int SelectedItemIndex { get; set; }

		/// <summary>Whether the list is dropped down.</summary>
		bool IsDroppedDown { get; }

		/// <summary>
		/// The text of the item whose data value is dataValue, null when no item has it. lastSelectedIndex is the
		/// item to try first (-1 for none); it is set to the index of the item found.
		/// </summary>
		string GetText( object dataValue, ref int lastSelectedIndex );

		/// <summary>The data value of the item whose text is text; index (tried first) is set to its index, -1 and null when none has it.</summary>
		object GetValue( string text, ref int index );

		/// <summary>Makes owner the editor the list is shown for.</summary>
		void Activate( IValueListOwner owner );

		/// <summary>Drops the list down under editRect (screen coordinates) with the item at index selected.</summary>
		bool DropDown( Rectangle editRect, int index, string text );

		/// <summary>Closes the drop-down.</summary>
		void CloseUp();

		/// <summary>The number of items.</summary>
		int ItemCount { get; }

		/// <summary>The text of the item at index; null when there is none.</summary>
		string GetText( int index );

		/// <summary>The data value of the item at index; null when there is none.</summary>
		object GetValue( int index );

		/// <summary>
		/// The data value of the item whose text is text or, when partial, the first item (from index
		/// startIndex) whose text starts with it; index is set to its index, -1 and null when none has it.
		/// </summary>
		object GetValue( string text, ref int index, int startIndex, bool partial );

		/// <summary>owner no longer uses the list (it closes if shown for owner).</summary>
		void DeActivate( IValueListOwner owner );
	}
}
