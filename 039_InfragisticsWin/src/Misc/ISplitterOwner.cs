using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The owner of a splitter, which a <see cref="SplitterButtonUIElement"/> asks for the
	/// splitter's state and look and tells when it is clicked.
	/// </summary>
	public interface ISplitterOwner
	{
		/// <summary>The side the splitter is docked to.</summary>
		DockStyle SplitterDock { get; }

		/// <summary>Whether the splitter's target is collapsed.</summary>
		bool Collapsed { get; }

		/// <summary>The style of the splitter's button.</summary>
		UIElementButtonStyle SplitterButtonStyle { get; }

		/// <summary>The UI role the splitter's button resolves its app styling through.</summary>
		Infragistics.Win.AppStyling.UIRole SplitterButtonElementUIRole { get; }

		/// <summary>Collapses the splitter's target, or restores it when collapsed.</summary>
		void Toggle();

		/// <summary>Resolves the appearance of the splitter's button in the given state.</summary>
		void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState );

		/// <summary>The smallest extent the splitter's target may be dragged to.</summary>
		int MinExtent { get; }

		/// <summary>The largest extent the splitter's target may be dragged to.</summary>
		int MaxExtent { get; }

		/// <summary>The colour of the bar shown while the splitter is dragged.</summary>
		Color DragIndicatorColor { get; }

		/// <summary>The opacity of the bar shown while the splitter is dragged.</summary>
		double DragIndicatorOpacity { get; }

		/// <summary>Returns the extent (width or height, by the dock) of the splitter's target.</summary>
		int GetTargetExtent();

		/// <summary>Sets the extent of the splitter's target.</summary>
		void SetTargetExtent( int extent );

		/// <summary>Called when a drag of the splitter begins.</summary>
		void OnSplitterDragStart( UltraSplitterUIElement.UltraSplitterUIElementDragStartInfo info );

		/// <summary>Called as the splitter is dragged; may change the proposed extent.</summary>
		void OnSplitterDragging( UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo info );

		/// <summary>Called when a drag of the splitter ends.</summary>
		void OnSplitterDragCompleted( UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo info );

		/// <summary>Called when a drag of the splitter is cancelled.</summary>
		void OnSplitterDragCancelled( UltraSplitterUIElement.UltraSplitterUIElementDragCancelledInfo info );
	}
}
