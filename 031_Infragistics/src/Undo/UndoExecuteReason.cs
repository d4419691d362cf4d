namespace Infragistics.Undo
{
    /// <summary>
    /// Identifies the reason for calling 'execute' on the <see cref="UndoUnit"/>.
    /// </summary>
	public enum UndoExecuteReason
	{
        /// <summary>
        /// The <see cref="UndoUnit"/> is being executed as a result of an undo being performed.
        /// </summary>
		Undo,

        /// <summary>
        /// The <see cref="UndoUnit"/> is being executed as a result of an redo being performed.
        /// </summary>
		Redo,

        /// <summary>
        /// The <see cref="UndoUnit"/> is being executed as a result of an rollback being performed
        /// on a transaction that is being cancelled.
        /// </summary>
		Rollback,
	} 
}
