using System;
using System.ComponentModel;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>When the links of a formatted link label are underlined.</summary>
	public enum UnderlineLink
	{
		/// <summary>As the link's own formatting says.</summary>
		Default = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>While the mouse is over the link.</summary>
		WhenHovered = 2,
		/// <summary>Never.</summary>
		Never = 3,
	}

	public partial class UltraFormattedLinkLabel
	{
		private UnderlineLink underlineLinks = UnderlineLink.Default;

		/// <summary>Raised when a link is clicked.</summary>
		public event LinkClickedEventHandler LinkClicked;

		/// <summary>When links are underlined.</summary>
		[DefaultValue( UnderlineLink.Default )]
		public UnderlineLink UnderlineLinks
		{
			get { return this.underlineLinks; }
			set
			{
				this.underlineLinks = value;
				this.ControlUIElement.DirtyChildElements();
			}
		}

		/// <summary>Raises LinkClicked; unless a handler says not to, the link's reference is started.</summary>
		internal void OnLinkClicked( NodeAnchor link )
		{
			LinkClickedEventArgs e = new LinkClickedEventArgs( link.HRef, link.GetText( true ), null, System.Windows.Forms.MouseButtons.Left );
			LinkClickedEventHandler handler = this.LinkClicked;
			if ( null != handler )
				handler( this, e );
			if ( e.OpenLink && !string.IsNullOrEmpty( e.LinkRef ) )
			{
				try
				{
					System.Diagnostics.Process.Start( e.LinkRef );
				}
				catch ( System.ComponentModel.Win32Exception )
				{
				}
			}
		}
	}
}
