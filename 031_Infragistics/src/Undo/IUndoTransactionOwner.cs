namespace Infragistics.Undo
{
	/// <summary>
	/// Implemented by whatever can parent an UndoTransaction, so it is notified as children open
	/// and close.
	/// </summary>
	internal interface IUndoTransactionOwner
	{
		/// <summary>
		/// The manager shared by the owner and its child transactions.
		/// </summary>
		UndoManager UndoManager { get;  }

		/// <summary>
		/// Notifies the parent that a child transaction is being opened.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If this method returns false, a <see cref="UndoException"/> is thrown.
		/// </para>
		/// </remarks>
		/// <returns>False if the operation is not allowed - in this case a <see cref="UndoException"/> is thrown.</returns>
		/// <param name="child">Child transaction that is being opened.</param>
		/// <seealso cref="UndoTransaction.Open"/>
		/// <see cref="UndoTransaction.Parent"/>
		/// <see cref="UndoException"/>
		bool OnChildOpened(UndoTransaction child);

		/// <summary>
		/// Notifies the parent that a child transaction is being closed.
		/// </summary>
		/// <remarks>
		/// This method is called right before a child transaction is closed - the IsOpen flag will already be reset.
		/// <para class="body">
		/// The parent transactions are reponsible for adding the children to its own UndoUnits collection and then merging
		/// them.
		/// </para>
		/// </remarks>
		/// <param name="child">Child transaction that is being closed.</param>
		/// <param name="closeAction">The close action for the child transaction.</param>
		/// <seealso cref="UndoTransaction.Commit()"/>
		void OnChildClosed(UndoTransaction child, UndoTransactionCloseAction closeAction);
	} 
}
