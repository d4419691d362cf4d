namespace Infragistics.Win
{
	/// <summary>A list of values an owner gives an editor: the editor shows a value as the text of its item.</summary>
	public interface IValueList
	{
		/// <summary>The index of the item last selected; -1 for none.</summary>
		int SelectedItemIndex { get; }

		/// <summary>
		/// The text of the item whose data value is dataValue, null when no item has it. lastSelectedIndex is the
		/// item to try first (-1 for none); it is set to the index of the item found.
		/// </summary>
		string GetText( object dataValue, ref int lastSelectedIndex );
	}
}
