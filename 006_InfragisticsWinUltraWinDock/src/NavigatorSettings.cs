using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The settings of the dock manager's navigator dialog: its style and the appearances of its
	/// areas.
	/// </summary>
	public class NavigatorSettings : SubObjectBase
	{
		private NavigatorStyle navigatorStyle = NavigatorStyle.Default;
		private Appearance appearance;
		private Appearance headerAreaAppearance;
		private Appearance footerAreaAppearance;
		private Appearance itemDescriptionAreaAppearance;

		/// <summary>The look of the dialog.</summary>
		[DefaultValue( NavigatorStyle.Default )]
		public NavigatorStyle NavigatorStyle
		{
			get { return this.navigatorStyle; }
			set { this.navigatorStyle = value; }
		}

		/// <summary>The style used: Default is <see cref="Infragistics.Win.UltraWinDock.NavigatorStyle.VisualStudio2005"/>.</summary>
		[Browsable( false )]
		public NavigatorStyle NavigatorStyleResolved
		{
			get { return this.navigatorStyle == NavigatorStyle.Default ? NavigatorStyle.VisualStudio2005 : this.navigatorStyle; }
		}

		/// <summary>True for the styles with rounded areas and a preview.</summary>
		internal bool IsVisualStudio2008StyleDialog
		{
			get { return this.NavigatorStyleResolved == NavigatorStyle.XPVista || this.NavigatorStyleResolved == NavigatorStyle.AeroGlass; }
		}

		/// <summary>The appearance of the whole dialog.</summary>
		public Appearance Appearance
		{
			get { return GetAppearance( ref this.appearance ); }
		}

		/// <summary>The appearance of the header area.</summary>
		public Appearance HeaderAreaAppearance
		{
			get { return GetAppearance( ref this.headerAreaAppearance ); }
		}

		/// <summary>The appearance of the footer area.</summary>
		public Appearance FooterAreaAppearance
		{
			get { return GetAppearance( ref this.footerAreaAppearance ); }
		}

		/// <summary>The appearance of the areas describing the item picked (header and footer).</summary>
		public Appearance ItemDescriptionAreaAppearance
		{
			get { return GetAppearance( ref this.itemDescriptionAreaAppearance ); }
		}

		/// <summary>True once <see cref="Appearance"/> was asked for.</summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>True once <see cref="HeaderAreaAppearance"/> was asked for.</summary>
		[Browsable( false )]
		public bool HasHeaderAreaAppearance
		{
			get { return null != this.headerAreaAppearance; }
		}

		/// <summary>True once <see cref="FooterAreaAppearance"/> was asked for.</summary>
		[Browsable( false )]
		public bool HasFooterAreaAppearance
		{
			get { return null != this.footerAreaAppearance; }
		}

		/// <summary>True once <see cref="ItemDescriptionAreaAppearance"/> was asked for.</summary>
		[Browsable( false )]
		public bool HasItemDescriptionAreaAppearance
		{
			get { return null != this.itemDescriptionAreaAppearance; }
		}

		private static Appearance GetAppearance( ref Appearance appearance )
		{
			if ( null == appearance )
				appearance = new Appearance();

			return appearance;
		}
	}

	/// <summary>
	/// The texts describing an item of the navigator (a pane or an MDI child).
	/// </summary>
	public class NavigatorItemDescriptionInfo
	{
		private string headerText = string.Empty;
		private string bodyText = string.Empty;
		private string bodyText2 = string.Empty;

		/// <summary>The header text: the item's name.</summary>
		public string HeaderText
		{
			get { return this.headerText; }
			set { this.headerText = null == value ? string.Empty : value; }
		}

		/// <summary>The text under the header.</summary>
		public string BodyText
		{
			get { return this.bodyText; }
			set { this.bodyText = null == value ? string.Empty : value; }
		}

		/// <summary>The text in the footer.</summary>
		public string BodyText2
		{
			get { return this.bodyText2; }
			set { this.bodyText2 = null == value ? string.Empty : value; }
		}
	}

	/// <summary>
	/// Arguments of the InitializeNavigatorItemDescription event: the texts the navigator shows for
	/// a pane (or MDI child), which a handler may change.
	/// </summary>
	public class InitializeNavigatorItemDescriptionEventArgs : EventArgs
	{
		private DockableControlPane pane;
		private System.Windows.Forms.Form mdiChild;
		private NavigatorItemDescriptionInfo info;

		/// <summary>Initializes the arguments for a pane or an MDI child.</summary>
		public InitializeNavigatorItemDescriptionEventArgs( DockableControlPane pane, System.Windows.Forms.Form mdiChild, NavigatorItemDescriptionInfo info )
		{
			this.pane = pane;
			this.mdiChild = mdiChild;
			this.info = info;
		}

		/// <summary>The pane described, or null.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>The MDI child described, or null.</summary>
		public System.Windows.Forms.Form MdiChild
		{
			get { return this.mdiChild; }
		}

		/// <summary>The header text.</summary>
		public string HeaderText
		{
			get { return this.info.HeaderText; }
			set { this.info.HeaderText = value; }
		}

		/// <summary>The text under the header.</summary>
		public string BodyText
		{
			get { return this.info.BodyText; }
			set { this.info.BodyText = value; }
		}

		/// <summary>The footer text.</summary>
		public string BodyText2
		{
			get { return this.info.BodyText2; }
			set { this.info.BodyText2 = value; }
		}
	}

	/// <summary>Handles the InitializeNavigatorItemDescription event.</summary>
	public delegate void InitializeNavigatorItemDescriptionHandler( object sender, InitializeNavigatorItemDescriptionEventArgs e );
}
