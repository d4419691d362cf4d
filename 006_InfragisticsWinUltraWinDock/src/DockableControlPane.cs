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

		/// <summary>The control shown in the pane.</summary>
		[Browsable( false )]
		public Control Control
		{
			get { return this.control; }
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

		/// <summary>The settings as they apply: a caption is shown unless the pane's settings say False.</summary>
		[Browsable( false )]
		public PaneSettings SettingsResolved
		{
			get
			{
				PaneSettings resolved = new PaneSettings();
				DefaultableBoolean showCaption = null != this.settings ? this.settings.ShowCaption : DefaultableBoolean.Default;
				resolved.ShowCaption = showCaption == DefaultableBoolean.False ? DefaultableBoolean.False : DefaultableBoolean.True;
				return resolved;
			}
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
		}

		/// <summary>Puts an unpinned pane back in its area.</summary>
		public void Pin()
		{
			if ( null != this.Manager )
				this.Manager.PinPane( this );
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
