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

	/// <summary>Handles <see cref="UltraFormattedLinkLabel.LinkClicked"/>.</summary>
	public delegate void LinkClickedEventHandler( object sender, LinkClickedEventArgs e );

	/// <summary>A clicked link: its reference, and whether the label opens it and marks it visited.</summary>
	public class LinkClickedEventArgs : EventArgs
	{
		private string linkRef;
		private bool openLink = true;
		private bool addToVisitedLinks = true;

		/// <summary>Creates the arguments.</summary>
		public LinkClickedEventArgs( string linkRef )
		{
			this.linkRef = linkRef;
		}

		/// <summary>The link's reference (its href).</summary>
		public string LinkRef { get { return this.linkRef; } }

		/// <summary>Whether the label opens the link (starts its reference).</summary>
		public bool OpenLink { get { return this.openLink; } set { this.openLink = value; } }

		/// <summary>Whether the link is marked visited.</summary>
		public bool AddToVisitedLinks { get { return this.addToVisitedLinks; } set { this.addToVisitedLinks = value; } }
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
			LinkClickedEventArgs e = new LinkClickedEventArgs( link.HRef );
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
