/*
 * Marks a history item as an undo or a redo entry, stored in a single byte.
 */
namespace Infragistics.Undo
{
	public enum UndoHistoryItemType : byte
	{
		/// <summary>
		/// With no explicit values, Undo is 0 and Redo is 1.
		/// </summary>
		Undo,
		Redo,
	} 
}
