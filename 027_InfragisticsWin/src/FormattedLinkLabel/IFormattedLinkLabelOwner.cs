using System.Drawing;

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
	}
}
