namespace Infragistics.Win
{
	/// <summary>
	/// The extended selection model in which pressing the mouse on a selected item starts a drag.
	/// </summary>
	public class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{
		/// <summary>
		/// Creates the strategy for the given selection manager.
		/// </summary>
		public SelectionStrategyExtendedAutoDrag( ISelectionManager selectionManager, bool autoDrag )
			: base( selectionManager, true )
		{
		}
	}
}
