namespace Infragistics.Undo
{
	/// <summary>
	/// A group of undo units that is opened and then committed, rolled back or cancelled as one;
	/// its parent (an <see cref="IUndoTransactionOwner"/>) is told as it opens and closes. Only
	/// what built code uses is written.
	/// </summary>
	public class UndoTransaction
	{
	}
}
