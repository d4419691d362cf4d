namespace Infragistics.Win
{
	/// <summary>
	/// The extended selection model: several items may be selected, a click selects one item and
	/// makes it the pivot, and a shift-click extends the selection from the pivot.
	/// </summary>
	public class SelectionStrategyExtended : ISelectionStrategy
	{
		private ISelectionManager selectionManager;
		private bool autoDrag;

		/// <summary>
		/// Creates the strategy for the given selection manager.
		/// </summary>
		public SelectionStrategyExtended( ISelectionManager selectionManager, bool autoDrag )
		{
			this.selectionManager = selectionManager;
			this.autoDrag = autoDrag;
		}

		/// <summary>The selection manager the strategy selects through.</summary>
		protected ISelectionManager SelectionManager
		{
			get { return this.selectionManager; }
		}

		/// <summary>True when a drag starts as soon as the mouse moves over a selected item.</summary>
		protected bool AutoDrag
		{
			get { return this.autoDrag; }
		}

		/// <summary>Several items may be selected.</summary>
		public bool IsSingleSelect
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating if the implementation calls SetPivotItem on MouseUp.
		/// </summary>
		protected virtual bool SetPivotItemOnMouseUp
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating if the mouse up logic runs after a drag ends.
		/// </summary>
		protected virtual bool CallMouseUpAfterDragEnd
		{
			get { return true; }
		}
	}
}
