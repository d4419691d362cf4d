using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinForm;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The manager's tools and the menus it shows: its root <see cref="Tools"/>, popup menus
	/// shown as a control's context menu (<see cref="SetContextMenuUltra"/>), the shortcuts of
	/// its tools on the form it docks within, and the ToolClick and BeforeToolDropdown events.
	/// (The toolbars and dock areas are in UltraToolbarsManager.Toolbars.cs.)
	/// </summary>
	public partial class UltraToolbarsManager
	{
		private ToolsCollection tools;
		private Control popupSourceControl;
		private readonly Dictionary<Control, string> contextMenus = new Dictionary<Control, string>();
		private ContextMenuStrip activePopup;
		private Color imageTransparentColor = Color.Transparent;
		private int showFullMenusDelay;
		private int designerFlags;

		/// <summary>Raised when a tool is clicked (or its shortcut pressed).</summary>
		public event ToolClickEventHandler ToolClick;

		/// <summary>Raised before a popup menu tool drops down; a handler can cancel it.</summary>
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;

		public UltraToolbarsManager()
		{
			this.tools = new RootToolsCollection( this );
			this.toolbars = new UltraToolbarsCollection( this );
			this.dockAreas = new UltraToolbarsDockArea[ 4 ];
		}

		public UltraToolbarsManager( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The root tools, by key.</summary>
		public RootToolsCollection Tools
		{
			get { return (RootToolsCollection)this.tools; }
		}

		/// <summary>The colour drawn transparent in the tools' images.</summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; }
		}

		/// <summary>How long (ms) a menu shows only its recently used tools; menus here show all their tools.</summary>
		public int ShowFullMenusDelay
		{
			get { return this.showFullMenusDelay; }
			set { this.showFullMenusDelay = value; }
		}

		/// <summary>Flags the designer keeps.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int DesignerFlags
		{
			get { return this.designerFlags; }
			set { this.designerFlags = value; }
		}

		/// <summary>
		/// Shows the popup menu tool with the key when the control is clicked with the right
		/// mouse button (null or empty: no menu).
		/// </summary>
		public void SetContextMenuUltra( Control control, string popupMenuToolKey )
		{
			if ( null == control )
				throw new ArgumentNullException( "control" );

			if ( !this.contextMenus.ContainsKey( control ) )
				control.MouseUp += this.OnContextMenuControlMouseUp;

			if ( string.IsNullOrEmpty( popupMenuToolKey ) )
			{
				this.contextMenus.Remove( control );
				control.MouseUp -= this.OnContextMenuControlMouseUp;
			}
			else
				this.contextMenus[ control ] = popupMenuToolKey;
		}

		/// <summary>The key of the popup menu tool shown as the control's context menu, or null.</summary>
		public string GetContextMenuUltra( Control control )
		{
			string key;
			return null != control && this.contextMenus.TryGetValue( control, out key ) ? key : null;
		}

		private void OnContextMenuControlMouseUp( object sender, MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Right )
				return;

			Control control = (Control)sender;
			PopupMenuTool menu = this.tools[ this.GetContextMenuUltra( control ) ?? string.Empty ] as PopupMenuTool;
			if ( null != menu )
				this.ShowPopup( menu, control, e.Location );
		}

		/// <summary>Drops the popup menu tool with the key down at the mouse, over the container.</summary>
		public void ShowPopup( string popupMenuToolKey )
		{
			PopupMenuTool menu = this.tools[ popupMenuToolKey ] as PopupMenuTool;
			if ( null == menu )
				throw new ArgumentException( "The toolbars manager has no popup menu tool with the key '" + popupMenuToolKey + "'.", "popupMenuToolKey" );

			Control control = this.DockWithinContainer;
			Point location = null != control ? control.PointToClient( Control.MousePosition ) : Control.MousePosition;
			this.ShowPopup( menu, control, location );
		}

		/// <summary>
		/// Drops the popup menu tool down at the point of the control (raising BeforeToolDropdown
		/// first); the menu shown is returned, or null when a handler cancelled it.
		/// </summary>
		internal ContextMenuStrip ShowPopup( PopupMenuTool menu, Control control, Point location )
		{
			this.popupSourceControl = control;
			bool dropDown = this.OnBeforeToolDropdown( menu );
			this.popupSourceControl = null;
			if ( !dropDown )
				return null;

			ContextMenuStrip strip = new ContextMenuStrip();
			menu.FillMenu( strip.Items, this );
			this.InitializeMenu( strip );
			strip.Tag = menu;
			this.activePopup = strip;
			strip.Closed += delegate
			{
				if ( this.activePopup == strip )
					this.activePopup = null;
				menu.OnAfterToolCloseup();
				Utilities.ReleaseKeyboardCapture( strip );
				strip.BeginInvoke( new MethodInvoker( strip.Dispose ) );
			};
			if ( null != control )
				strip.Show( control, location );
			else
				strip.Show( location );
			return strip;
		}

		/// <summary>The menu dropped down, or null.</summary>
		internal ContextMenuStrip ActivePopup
		{
			get { return this.activePopup; }
		}

		/// <summary>A tool's shortcut pressed on the form clicks the enabled tool; true when one did.</summary>
		internal bool ProcessShortcut( Keys keyData )
		{
			if ( keyData == Keys.None )
				return false;

			foreach ( ToolBase tool in this.tools )
			{
				SharedProps props = tool.SharedProps;
				if ( props.Shortcut != Shortcut.None && (Keys)props.Shortcut == keyData && props.Enabled )
				{
					tool.PerformClick();
					return true;
				}
			}

			return false;
		}

		/// <summary>Raises ToolClick for an enabled tool.</summary>
		internal void OnToolClick( ToolClickEventArgs e )
		{
			if ( !e.Tool.SharedProps.Enabled )
				return;

			if ( null != this.ToolClick )
				this.ToolClick( this, e );
		}

		/// <summary>Raises BeforeToolDropdown; false when a handler cancelled the drop-down.</summary>
		internal bool OnBeforeToolDropdown( ToolBase tool )
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs( tool );
			e.SourceControl = this.popupSourceControl;
			if ( null != this.BeforeToolDropdown )
				this.BeforeToolDropdown( this, e );

			return !e.Cancel;
		}

		protected override ComponentRole CreateComponentRole()
		{
			return new ComponentRole( this, "UltraToolbarsManager" );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DockWithinContainer = null;
				foreach ( Control control in new List<Control>( this.contextMenus.Keys ) )
					control.MouseUp -= this.OnContextMenuControlMouseUp;
				this.contextMenus.Clear();
				this.isDisposed = true;
			}

			base.Dispose( disposing );
		}
	}
}
