using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The ribbon's file menu button and the 2010 application menu (the back stage) it opens.</summary>
	public partial class Ribbon
	{
		private FileMenuStyle fileMenuStyle = FileMenuStyle.ApplicationMenu;
		private ApplicationMenu2010 applicationMenu2010;
		private string fileMenuButtonCaption;
		private RibbonTabManager tabManager;
		private RibbonItem itemWithFocus;

		/// <summary>Which application menu the file menu button opens (the 2010 one shows a button in the tab row).</summary>
		public FileMenuStyle FileMenuStyle
		{
			get { return this.fileMenuStyle; }
			set
			{
				if ( this.fileMenuStyle == value )
					return;

				this.fileMenuStyle = value;
				this.manager.DirtyToolbars();
			}
		}

		/// <summary>The 2010 application menu (the back stage).</summary>
		public ApplicationMenu2010 ApplicationMenu2010
		{
			get
			{
				if ( null == this.applicationMenu2010 )
					this.applicationMenu2010 = new ApplicationMenu2010( this );

				return this.applicationMenu2010;
			}
		}

		/// <summary>The application menu the file menu button opens, or null.</summary>
		internal ApplicationMenuBase ActiveApplicationMenu
		{
			get { return this.fileMenuStyle == FileMenuStyle.ApplicationMenu2010 ? this.ApplicationMenu2010 : null; }
		}

		/// <summary>The caption of the file menu button (null: "File").</summary>
		public string FileMenuButtonCaption
		{
			get { return this.fileMenuButtonCaption; }
			set
			{
				this.fileMenuButtonCaption = value;
				this.manager.DirtyToolbars();
			}
		}

		internal string FileMenuButtonCaptionResolved
		{
			get { return this.fileMenuButtonCaption ?? "File"; }
		}

		/// <summary>The ribbon here is never minimized, so no tab's groups drop down from it.</summary>
		internal bool IsAutoHidePopupOpen
		{
			get { return false; }
		}

		internal MenuAgentBase AutoHideMenuAgent
		{
			get { return null; }
		}

		internal RibbonTabManager TabManager
		{
			get
			{
				if ( null == this.tabManager )
					this.tabManager = new RibbonTabManager( this );

				return this.tabManager;
			}
		}

		/// <summary>The item of the ribbon with the keyboard focus, or null.</summary>
		internal RibbonItem ItemWithFocus
		{
			get { return this.itemWithFocus; }
		}

		internal void SetItemWithFocus( RibbonItem item )
		{
			this.itemWithFocus = item;
			this.manager.DirtyToolbars();
		}

		/// <summary>The control the ribbon shows in (the manager's top dock area).</summary>
		internal Control RibbonContainer
		{
			get { return this.IsShown ? this.manager.GetDockArea( DockedPosition.Top ) : null; }
		}

		/// <summary>The ribbon's element, or null while it does not show.</summary>
		internal RibbonUIElement UIElement
		{
			get
			{
				IUltraControlElement container = this.RibbonContainer as IUltraControlElement;
				UIElement main = null != container ? container.MainUIElement : null;
				return null != main ? (RibbonUIElement)main.GetDescendant( typeof( RibbonUIElement ) ) : null;
			}
		}

		/// <summary>The ribbon's element of the type, or null.</summary>
		internal UIElement GetRibbonElement( Type type )
		{
			RibbonUIElement element = this.UIElement;
			return null != element ? element.GetDescendant( type ) : null;
		}
	}

	/// <summary>The file menu button in the ribbon's tab row: a click opens the 2010 application menu.</summary>
	public class ApplicationMenu2010ButtonUIElement : UIElement
	{
		private readonly Ribbon ribbon;

		public ApplicationMenu2010ButtonUIElement( UIElement parent, Ribbon ribbon ) : base( parent )
		{
			this.ribbon = ribbon;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.ChildElements;
			this.childElementsCollection = null;
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( old, typeof( TextUIElement ), true ) ?? new TextUIElement( this, string.Empty );
			text.Text = ToolUIElement.StripMnemonic( this.ribbon.FileMenuButtonCaptionResolved );
			Rectangle rect = this.Rect;
			rect.Inflate( -6, -2 );
			text.Rect = rect;
			this.ChildElements.Add( text );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.ribbon.ApplicationMenu2010.DropDown( this.Rect );
			return true;
		}
	}
}
