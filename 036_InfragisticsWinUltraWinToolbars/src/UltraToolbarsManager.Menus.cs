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
	/// (The toolbars themselves, the ribbon and the customizer are in UltraToolbarsManager.cs and
	/// .2.cs, still out of the build.)
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, ISupportInitialize
	{
		private ToolsCollection tools;
		private readonly Dictionary<Control, string> contextMenus = new Dictionary<Control, string>();
		private Control dockWithinContainer;
		private Type dockWithinContainerBaseType;
		private Color imageTransparentColor = Color.Transparent;
		private int showFullMenusDelay;
		private int designerFlags;

		/// <summary>Raised when a tool is clicked (or its shortcut pressed).</summary>
		public event ToolClickEventHandler ToolClick;

		/// <summary>Raised before a popup menu tool drops down; a handler can cancel it.</summary>
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;

		public UltraToolbarsManager()
		{
			this.tools = new ToolsCollection( this );
		}

		public UltraToolbarsManager( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The root tools, by key.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>The form or container the toolbars dock within; its keys reach the tools' shortcuts.</summary>
		public Control DockWithinContainer
		{
			get { return this.dockWithinContainer; }
			set
			{
				if ( this.dockWithinContainer == value )
					return;

				Form oldForm = this.dockWithinContainer as Form;
				if ( null != oldForm )
					oldForm.KeyDown -= this.OnContainerKeyDown;

				this.dockWithinContainer = value;

				Form form = value as Form;
				if ( null != form )
				{
					form.KeyPreview = true;
					form.KeyDown += this.OnContainerKeyDown;
				}
			}
		}

		/// <summary>The type the designer found the container to be.</summary>
		public Type DockWithinContainerBaseType
		{
			get { return this.dockWithinContainerBaseType; }
			set { this.dockWithinContainerBaseType = value; }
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

		/// <summary>
		/// Drops the popup menu tool down at the point of the control (raising BeforeToolDropdown
		/// first); the menu shown is returned, or null when a handler cancelled it.
		/// </summary>
		internal ContextMenuStrip ShowPopup( PopupMenuTool menu, Control control, Point location )
		{
			if ( !this.OnBeforeToolDropdown( menu ) )
				return null;

			ContextMenuStrip strip = new ContextMenuStrip();
			menu.FillMenu( strip.Items, this );
			strip.Closed += delegate { strip.BeginInvoke( new MethodInvoker( strip.Dispose ) ); };
			strip.Show( control, location );
			return strip;
		}

		/// <summary>A tool's shortcut pressed on the form clicks the enabled tool.</summary>
		private void OnContainerKeyDown( object sender, KeyEventArgs e )
		{
			if ( e.Handled || e.KeyData == Keys.None )
				return;

			foreach ( ToolBase tool in this.tools )
			{
				SharedProps props = tool.SharedProps;
				if ( props.Shortcut != Shortcut.None && (Keys)props.Shortcut == e.KeyData && props.Enabled )
				{
					this.OnToolClick( new ToolClickEventArgs( tool ) );
					e.Handled = true;
					e.SuppressKeyPress = true;
					return;
				}
			}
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
			if ( null != this.BeforeToolDropdown )
				this.BeforeToolDropdown( this, e );

			return !e.Cancel;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void ChangeControlsEnabledState()
		{
		}

		protected override void ChangeControlsVisibleState()
		{
		}

		protected override void DirtyChildElements()
		{
		}

		protected override void InvalidateControls()
		{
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
			}

			base.Dispose( disposing );
		}
	}

	/// <summary>
	/// The area along an edge of the form that holds the toolbars docked there; with no toolbar
	/// docked it takes no room.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraToolbarsDockArea : Control
	{
		private DockedPosition dockedPosition = DockedPosition.Top;
		private UltraToolbarsManager toolbarsManager;

		public UltraToolbarsDockArea()
		{
			this.Dock = DockStyle.Top;
		}

		/// <summary>The edge the area is docked at.</summary>
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				switch ( value )
				{
					case DockedPosition.Left: this.Dock = DockStyle.Left; break;
					case DockedPosition.Right: this.Dock = DockStyle.Right; break;
					case DockedPosition.Bottom: this.Dock = DockStyle.Bottom; break;
					default: this.Dock = DockStyle.Top; break;
				}
			}
		}

		/// <summary>The manager whose toolbars the area holds.</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set { this.toolbarsManager = value; }
		}
	}
}
