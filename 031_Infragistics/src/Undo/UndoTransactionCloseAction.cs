namespace Infragistics.Undo
{
	/// <summary>
	/// Selects how a transaction ends; passed to the owner's OnChildClosed for each closing child.
	/// </summary>
	internal enum UndoTransactionCloseAction
	{
		/// <summary>
		/// To commit
		/// </summary>
		Commit,

		/// <summary>
		/// To rollback
		/// </summary>
		Rollback,

		/// <summary>
		/// To cancel
		/// </summary>
		Cancel,
	} 
}
