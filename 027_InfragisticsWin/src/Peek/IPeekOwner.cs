using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Peek
{
	/// <summary>
	/// The item a <see cref="PeekControl"/> is shown for: it gives the peek's caption, caption buttons
	/// and content, where the peek drops down (next to its exclusion rect, at the preferred location),
	/// how long it stays open once the mouse has left, and the peek's appearance; it is told when the
	/// peek closes.
	/// </summary>
	public interface IPeekOwner
	{
		/// <summary>The control the peek drops down for.</summary>
		Control Owner { get; }

		/// <summary>The text of the peek's caption; null or empty for none.</summary>
		string Caption { get; }

		/// <summary>The control the peek shows below its caption.</summary>
		Control Content { get; }

		/// <summary>The buttons shown left of the caption text.</summary>
		PeekCaptionButtonsCollection CaptionButtonsLeft { get; }

		/// <summary>The buttons shown right of the caption text.</summary>
		PeekCaptionButtonsCollection CaptionButtonsRight { get; }

		/// <summary>The room around the caption.</summary>
		Padding CaptionMargin { get; }

		/// <summary>The room around the content.</summary>
		Padding ContentMargin { get; }

		/// <summary>The side of the item the peek drops down at.</summary>
		PeekLocation PreferredLocation { get; }

		/// <summary>The item's rectangle in screen coordinates; the peek does not cover it.</summary>
		Rectangle ExclusionRect { get; }

		/// <summary>The milliseconds the peek stays open once the mouse has left it and the item; zero or less keeps it open.</summary>
		int AutoHideDelay { get; }

		/// <summary>The style of the caption buttons.</summary>
		UIElementButtonStyle ButtonStyle { get; }

		/// <summary>Raised when the caption, buttons or content changed, so an open peek lays itself out again.</summary>
		event EventHandler UpdatePeek;

		/// <summary>Called when the peek has closed.</summary>
		void OnPeekClosed();

		/// <summary>Resolves the appearance of the peek.</summary>
		void ResolvePeekAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole );

		/// <summary>Resolves the appearance of the peek's caption.</summary>
		void ResolvePeekCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole );
	}

	/// <summary>The side of its item a peek drops down at.</summary>
	public enum PeekLocation
	{
		/// <summary>Above the item, centred on it.</summary>
		AboveItem,
		/// <summary>Below the item, centred on it.</summary>
		BelowItem,
		/// <summary>Left of the item, centred on it.</summary>
		LeftOfItem,
		/// <summary>Right of the item, centred on it.</summary>
		RightOfItem,
	}
}
