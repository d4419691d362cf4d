using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Defines an ISelectionStrategy object that implements the extended KeyAction selection model.
	/// </summary>
	public class SelectionStrategyExtended : Infragistics.Win.SelectionStrategyExtended
	{
		/// <summary>
		/// Constructor for SelectionStrategyExtended.
		/// </summary>
		public SelectionStrategyExtended(ISelectionManager selectionManager) : base(selectionManager, false)
		{
		}

		/// <summary>
		/// Gets a value indicating if the implementation calls SetPivotItem on MouseUp.
		/// </summary>
		protected override bool SetPivotItemOnMouseUp
		{
			// The pivot stays where mouse-down or keyboard actions put it, so a later shift-range
			// selection extends from that item rather than from the one released on.
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating if the mouse up logic should be suppressed after a drag
		/// </summary>
		protected override bool CallMouseUpAfterDragEnd
		{
			// Returning false means the base mouse-up handling is not run after a drag ends.
			get { return false; }
		}
	}
}
