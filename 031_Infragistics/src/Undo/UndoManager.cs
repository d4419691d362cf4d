namespace Infragistics.Undo
{
	/// <summary>
	/// The manager of undo and redo history that an <see cref="IUndoTransactionOwner"/> and its
	/// child transactions share. Only what built code uses is written.
	/// </summary>
	public class UndoManager
	{
	}
}
