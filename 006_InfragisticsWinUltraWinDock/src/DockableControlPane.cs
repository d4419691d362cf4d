using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A pane that shows one control under a caption with its text. It can be closed and shown
	/// again, unpinned to a tab at the side of the host and pinned back, floated and docked.
	/// </summary>
	public class DockableControlPane : DockablePaneBase
	{
		private Control control;
		private bool closed;
		private bool isUnpinned;
		private bool isUnpinning;
		private bool isPromotingToParentGroup;
		private DockableWindow dockableWindow;
		private PaneSettings settings;
		private System.Drawing.Rectangle originalControlBounds;
		private System.Drawing.Size size;
		private System.Drawing.Size minimumSize;
		private System.Drawing.Size maximumSize;
		private System.Drawing.Size flyoutSize = new System.Drawing.Size( -1, -1 );

		/// <summary>Initializes a pane for the control; its key and text are the control's name and text.</summary>
		public DockableControlPane( Control control )
		{
			this.control = control;

			if ( null != control )
			{
				this.Key = control.Name;
				this.Text = control.Text.Length > 0 ? control.Text : control.Name;
			}
		}

		/// <summary>Initializes a pane for the control with the key and text given.</summary>
		public DockableControlPane( string key, string text, Control control )
			: this( control )
		{
			this.Key = key;
			this.Text = text;
		}

		/// <summary>
		/// Initializes a pane with the id a form's designer code or a saved layout knows it by. The
		/// ids and indexes of the floating and docked groups it belongs to say where it goes; the
		/// designer code adds it to that group next, so they are not kept. Its control is set afterwards.
		/// </summary>
		public DockableControlPane( Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex )
			: this( (Control)null )
		{
			this.InternalId = id;
		}

		/// <summary>The control shown in the pane; a control set while the pane has its window moves into it.</summary>
		[Browsable( false )]
		public Control Control
		{
			get { return this.control; }
			set
			{
				if ( value == this.control )
					return;

				if ( null != this.control && null != this.dockableWindow && this.control.Parent == this.dockableWindow )
					this.dockableWindow.Controls.Remove( this.control );

				this.control = value;

				if ( null != value && null != this.dockableWindow && !this.dockableWindow.IsDisposed )
					this.dockableWindow.Controls.Add( value );
			}
		}

		/// <summary>The bounds the control had on its form before it was docked.</summary>
		public System.Drawing.Rectangle OriginalControlBounds
		{
			get { return this.originalControlBounds; }
			set { this.originalControlBounds = value; }
		}

		/// <summary>The size of the pane in its group.</summary>
		public System.Drawing.Size Size
		{
			get
			{
				if ( null != this.dockableWindow && !this.dockableWindow.IsDisposed && this.dockableWindow.Visible && this.dockableWindow.Width > 0 )
					return this.dockableWindow.Size;

				return this.size;
			}
			set { this.size = value; }
		}

		/// <summary>The smallest size of the pane: its area's extent keeps to it (0 leaves a dimension free).</summary>
		public System.Drawing.Size MinimumSize
		{
			get { return this.minimumSize; }
			set
			{
				this.minimumSize = value;
				if ( null != this.DockAreaPane )
					this.DockAreaPane.ApplyExtentLimits();
			}
		}

		/// <summary>The largest size of the pane: its area's extent keeps to it (0 leaves a dimension free).</summary>
		public System.Drawing.Size MaximumSize
		{
			get { return this.maximumSize; }
			set
			{
				this.maximumSize = value;
				if ( null != this.DockAreaPane )
					this.DockAreaPane.ApplyExtentLimits();
			}
		}

		/// <summary>The size of the unpinned pane when it slides out (-1 for its area's extent).</summary>
		public System.Drawing.Size FlyoutSize
		{
			get { return this.flyoutSize; }
			set { this.flyoutSize = value; }
		}

		/// <summary>True when the pane is closed (hidden); setting it closes or shows the pane.</summary>
		public bool Closed
		{
			get { return this.closed; }
			set
			{
				if ( value )
					this.Close();
				else
					this.Show();
			}
		}

		internal void SetClosed( bool closed )
		{
			if ( closed == this.closed )
				return;

			this.closed = closed;
			this.NotifyPropChange( PropertyIds.Closed );
		}

		/// <summary>True when the pane is pinned in its area, false when it is a tab at the side of the host.</summary>
		public bool Pinned
		{
			get { return !this.isUnpinned; }
			set
			{
				if ( value )
					this.Pin();
				else
					this.Unpin();
			}
		}

		/// <summary>True when the pane is unpinned.</summary>
		internal bool IsUnpinned
		{
			get { return this.isUnpinned; }
		}

		/// <summary>True while the pane is being moved to an unpinned tab area.</summary>
		internal bool IsUnpinning
		{
			get { return this.isUnpinning; }
		}

		internal void SetUnpinned( bool unpinned )
		{
			this.isUnpinned = unpinned;
		}

		internal void SetUnpinning( bool unpinning )
		{
			this.isUnpinning = unpinning;
		}

		/// <summary>True while the pane is being moved up into its parent's group; the tab areas leave it alone then.</summary>
		internal bool IsPromotingToParentGroup
		{
			get { return this.isPromotingToParentGroup; }
		}

		/// <summary>The tab of the pane: the pane is its own tab item.</summary>
		internal ITabItem Tab
		{
			get { return this; }
		}

		/// <summary>
		/// The pane is its own tab item, so it holds no tag linking it to a pinned tab manager; there
		/// is nothing to clear.
		/// </summary>
		internal void ResetTabItemTag()
		{
		}

		/// <summary>True when the pane is not closed.</summary>
		public override bool IsVisible
		{
			get { return !this.closed; }
		}

		/// <summary>True when the pane is floating.</summary>
		public bool IsFloating
		{
			get { return this.DockedLocation == DockedLocation.Floating && null != this.DockAreaPane; }
		}

		/// <summary>The window the pane is shown in.</summary>
		internal DockableWindow DockableWindow
		{
			get { return this.dockableWindow; }
			set { this.dockableWindow = value; }
		}

		/// <summary>The settings of the pane.</summary>
		public PaneSettings Settings
		{
			get
			{
				if ( null == this.settings )
				{
					this.settings = new PaneSettings();
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// The settings as they apply: each of the pane's settings left Default takes the manager's
		/// default pane settings, and what both leave Default is True (a caption, a close button,
		/// docking at either side).
		/// </summary>
		[Browsable( false )]
		public PaneSettings SettingsResolved
		{
			get
			{
				PaneSettings defaults = null != this.Manager && this.Manager.HasDefaultPaneSettings ? this.Manager.DefaultPaneSettings : null;
				PaneSettings resolved = new PaneSettings();
				resolved.ShowCaption = Resolve( null != this.settings ? this.settings.ShowCaption : DefaultableBoolean.Default, null != defaults ? defaults.ShowCaption : DefaultableBoolean.Default );
				resolved.AllowClose = Resolve( null != this.settings ? this.settings.AllowClose : DefaultableBoolean.Default, null != defaults ? defaults.AllowClose : DefaultableBoolean.Default );
				resolved.AllowDockLeft = Resolve( null != this.settings ? this.settings.AllowDockLeft : DefaultableBoolean.Default, null != defaults ? defaults.AllowDockLeft : DefaultableBoolean.Default );
				resolved.AllowDockRight = Resolve( null != this.settings ? this.settings.AllowDockRight : DefaultableBoolean.Default, null != defaults ? defaults.AllowDockRight : DefaultableBoolean.Default );
				return resolved;
			}
		}

		private static DefaultableBoolean Resolve( DefaultableBoolean own, DefaultableBoolean defaults )
		{
			if ( own != DefaultableBoolean.Default )
				return own;

			return defaults == DefaultableBoolean.False ? DefaultableBoolean.False : DefaultableBoolean.True;
		}

		/// <summary>True when the pane may be docked at the side given (its resolved settings allow it).</summary>
		internal bool CanDockAt( DockedLocation location )
		{
			PaneSettings resolved = this.SettingsResolved;
			if ( location == DockedLocation.DockedLeft )
				return resolved.AllowDockLeft != DefaultableBoolean.False;
			if ( location == DockedLocation.DockedRight )
				return resolved.AllowDockRight != DefaultableBoolean.False;

			return true;
		}

		/// <summary>
		/// True when the pane's caption shows a close button: the groups' close button location is
		/// not None, and its settings allow closing (or the manager shows disabled buttons).
		/// </summary>
		internal bool ShowsCloseButton
		{
			get
			{
				if ( null != this.Manager && this.Manager.DefaultGroupSettings.CloseButtonLocation == CloseButtonLocation.None )
					return false;

				return this.CanClose || null == this.Manager || this.Manager.ShowDisabledButtons;
			}
		}

		/// <summary>True when the pane's settings allow closing it from its caption.</summary>
		internal bool CanClose
		{
			get { return this.SettingsResolved.AllowClose != DefaultableBoolean.False; }
		}

		/// <summary>True once the pane's window was made.</summary>
		internal bool IsInitialized
		{
			get { return null != this.dockableWindow && !this.dockableWindow.IsDisposed; }
		}

		/// <summary>The element that draws the pane in its window, or null before there is one.</summary>
		internal PaneUIElement Element
		{
			get
			{
				if ( !this.IsInitialized )
					return null;

				UIElement root = this.dockableWindow.ControlElement;
				root.VerifyChildElements( false );
				return root.ChildElements.Count > 0 ? root.ChildElements[0] as PaneUIElement : null;
			}
		}

		/// <summary>
		/// True when the caption of the pane's floating window stands for the pane's own. Never
		/// here: a floating window keeps the pane's caption, from which the drag that docks the
		/// pane again starts.
		/// </summary>
		internal bool ContainsFloatingDockAreaCaption
		{
			get { return false; }
		}

		/// <summary>Closes (hides) the pane.</summary>
		public void Close()
		{
			if ( null != this.Manager )
				this.Manager.ClosePane( this );
			else
				this.SetClosed( true );
		}

		/// <summary>Shows the pane again where it was.</summary>
		public void Show()
		{
			if ( null != this.Manager )
				this.Manager.ShowPane( this );
			else
				this.SetClosed( false );
		}

		/// <summary>Moves the pane to a tab in the unpinned tab area of its side.</summary>
		public void Unpin()
		{
			if ( null != this.Manager )
				this.Manager.UnpinPane( this );
			else
				this.SetUnpinned( true );
		}

		/// <summary>Puts an unpinned pane back in its area.</summary>
		public void Pin()
		{
			if ( null != this.Manager )
				this.Manager.PinPane( this );
			else
				this.SetUnpinned( false );
		}

		/// <summary>Shows the pane (sliding an unpinned pane out) and gives its control the focus.</summary>
		public void Activate()
		{
			if ( null != this.Manager )
				this.Manager.ActivatePane( this );
		}

		/// <summary>Floats the pane in a window of its own.</summary>
		public void Float()
		{
			if ( null != this.Manager )
				this.Manager.FloatPane( this, Control.MousePosition );
		}

		/// <summary>Docks the pane to the side of the host given.</summary>
		public void Dock( DockedLocation location )
		{
			if ( null != this.Manager )
				this.Manager.DockPane( this, location );
		}
	}
}
