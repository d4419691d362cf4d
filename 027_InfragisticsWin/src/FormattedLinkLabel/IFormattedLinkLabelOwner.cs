using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// What shows or measures formatted text: it resolves the appearance the text's nodes leave
	/// unresolved and gives the font the text starts from.
	/// </summary>
	internal interface IFormattedLinkLabelOwner
	{
		/// <summary>Merges the owner's appearance into appData for the properties still requested in info.</summary>
		void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info );

		/// <summary>The font the text starts from.</summary>
		Font BaseFont { get; }

		/// <summary>Acts on a click on the link.</summary>
		void OnLinkClicked( NodeAnchor node, MouseButtons mouseButtons );

		/// <summary>True when the link has been visited.</summary>
		bool IsLinkVisited( NodeAnchor node );

		bool IsEnabled { get; }

		/// <summary>True when links can be clicked.</summary>
		bool AreLinksSupported { get; }

		/// <summary>How the text is drawn and measured (GDI, GDI+ ...).</summary>
		GdiDrawStringFlags GdiDrawStringFlags { get; }

		/// <summary>The images of the text by source.</summary>
		ImageCache ImageCache { get; }

		/// <summary>Whether the text wraps to the owner's width.</summary>
		DefaultableBoolean WrapText { get; }

		/// <summary>The URL relative links are resolved against.</summary>
		string BaseURL { get; }

		/// <summary>Whether a paragraph leaves space after it.</summary>
		bool ShouldIncludeSpaceAfterParagraph { get; }
	}
}
