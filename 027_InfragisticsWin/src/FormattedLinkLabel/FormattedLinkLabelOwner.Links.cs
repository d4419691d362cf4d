using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	internal partial class FormattedLinkLabelOwner
	{
		/// <summary>Text shown by no element has no clickable links.</summary>
		public void OnLinkClicked( NodeAnchor node, MouseButtons mouseButtons )
		{
		}

		public bool IsLinkVisited( NodeAnchor node )
		{
			return false;
		}

		public bool IsEnabled
		{
			get { return true; }
		}

		/// <summary>
		/// False, in line with OnLinkClicked doing nothing and IsLinkVisited always returning
		/// false.
		/// </summary>
		public bool AreLinksSupported
		{
			get { return false; }
		}

		public GdiDrawStringFlags GdiDrawStringFlags
		{
			get { return GdiDrawStringFlags.None; }
		}

		public ImageCache ImageCache
		{
			// There is no image cache for this owner.
			get { return null; }
		}

		public DefaultableBoolean WrapText
		{
			get { return DefaultableBoolean.Default; }
		}

		public string BaseURL
		{
			get { return null; }
		}

		public bool ShouldIncludeSpaceAfterParagraph
		{
			get { return false; }
		}
	}
}
