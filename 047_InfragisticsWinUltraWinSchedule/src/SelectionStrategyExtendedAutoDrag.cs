using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Defines a class that adds auto drag functionality to the extended KeyAction selection model.
	/// </summary>
	public class SelectionStrategyExtendedAutoDrag : Infragistics.Win.SelectionStrategyExtendedAutoDrag
	{
		/// <summary>
		/// Constructor for SelectionStrategyExtendedAutoDrag.
		/// </summary>
		public SelectionStrategyExtendedAutoDrag(ISelectionManager selectionManager) : base(selectionManager, false)
		{
		}

		/// <summary>
		/// Gets a value indicating if the implementation calls SetPivotItem on MouseUp.
		/// </summary>
		protected override bool SetPivotItemOnMouseUp
		{
			// As in the non-drag strategy, the pivot is not moved on release, so range selection
			// keeps its original anchor.
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating if the mouse up logic should be suppressed after a drag
		/// </summary>
		protected override bool CallMouseUpAfterDragEnd
		{
			// Returning false means the base mouse-up handling is not run after an auto drag ends.
			get { return false; }
		}
	}
}
