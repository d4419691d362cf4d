using System;

namespace Infragistics.Win.Printing
{
	/// <summary>The states of an <see cref="UltraPrintPreviewControl"/> its key mappings are matched against.</summary>
	[Flags]
	public enum UltraPrintPreviewControlStates : long
	{
		/// <summary>No state.</summary>
		None = 0,
		/// <summary>The preview has pages.</summary>
		Pages = 1,
		/// <summary>A page follows the current one.</summary>
		HasNextPage = 2,
		/// <summary>A page precedes the current one.</summary>
		HasPreviousPage = 4,
		/// <summary>An earlier view can be gone back to.</summary>
		ViewHistory = 8,
		/// <summary>A later view can be gone forward to.</summary>
		ViewFuture = 16,
		/// <summary>The mouse pans the view.</summary>
		MouseActionHand = 32
	}

	/// <summary>What an <see cref="UltraPrintPreviewControl"/> can be asked to do.</summary>
	public enum UltraPrintPreviewControlAction
	{
		ScrollUp,
		ScrollDown,
		ScrollLeft,
		ScrollRight,
		ScrollPageUp,
		ScrollPageDown,
		ScrollPageLeft,
		ScrollPageRight,
		ScrollToTop,
		ScrollToBottom,
		ScrollToLeft,
		ScrollToRight,
		ScrollToFirstPage,
		ScrollToLastPage,
		ScrollToNextPage,
		ScrollToPreviousPage,
		ZoomIn,
		ZoomOut,
		NextView,
		PreviousView,
		ClearViewHistory
	}

	/// <summary>The states of an <see cref="UltraPrintPreviewThumbnail"/> its key mappings are matched against.</summary>
	[Flags]
	public enum UltraPrintPreviewThumbnailStates : long
	{
		/// <summary>No state.</summary>
		None = 0,
		/// <summary>The preview has pages.</summary>
		Pages = 1,
		/// <summary>A page follows the current one.</summary>
		HasNextPage = 2,
		/// <summary>A page precedes the current one.</summary>
		HasPreviousPage = 4
	}

	/// <summary>What an <see cref="UltraPrintPreviewThumbnail"/> can be asked to do.</summary>
	public enum UltraPrintPreviewThumbnailAction
	{
		ScrollUp,
		ScrollDown,
		ScrollLeft,
		ScrollRight,
		ScrollPageUp,
		ScrollPageDown,
		ScrollPageLeft,
		ScrollPageRight,
		ScrollToTop,
		ScrollToBottom,
		ScrollToLeft,
		ScrollToRight,
		ScrollToFirstPage,
		ScrollToLastPage,
		ScrollToNextPage,
		ScrollToPreviousPage,
		ZoomIn,
		ZoomOut
	}
}
