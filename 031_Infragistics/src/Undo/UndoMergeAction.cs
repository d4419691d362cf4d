namespace Infragistics.Undo
{
    /// <summary>
    /// Identifies the result of a merge operation.
    /// </summary>
	public enum UndoMergeAction
	{
        /// <summary>
        /// The two <see cref="UndoUnit"/>s were not merged - both units will be added to the undo/redo stack.
        /// </summary>
		NotMerged,

        /// <summary>
        /// The two <see cref="UndoUnit"/>s were merged as one - the units will become one unit on the undo/redo stack.
        /// </summary>
		Merged,

        /// <summary>
        /// The two <see cref="UndoUnit"/>s were merged as one - the units will become one unit on the undo/redo stack.
        /// As a result of the merge operation, a unit of work was undone so the first unit should be removed from the stack.
        /// </summary>
		MergedRemoveUnit
	} 
}
