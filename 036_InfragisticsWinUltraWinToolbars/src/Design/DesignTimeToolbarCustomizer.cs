using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The customizer a customize dialog puts the toolbars manager in customize mode with: it is
	/// told of the toolbars and tools the user clicks, drags and adds, and shows a tool's
	/// context menu through its UI provider.
	/// </summary>
	internal abstract class DesignTimeToolbarCustomizerBase : IToolbarCustomizer, IDisposable
	{
		private readonly DesignTimeToolbarCustomizerUIProvider uiProvider;
		private ToolBase placeHolderTool;
		private ToolBase toolBeingEdited;
		private bool isDisposed;

		protected DesignTimeToolbarCustomizerBase( Func<DesignTimeToolbarCustomizerBase, DesignTimeToolbarCustomizerUIProvider> createUIProvider )
		{
			this.uiProvider = createUIProvider( this );
		}

		/// <summary>The provider that shows the customizer's menus.</summary>
		internal DesignTimeToolbarCustomizerUIProvider UIProvider
		{
			get { return this.uiProvider; }
		}

		/// <summary>The new-tool place holder being edited, or null.</summary>
		internal ToolBase PlaceHolderTool
		{
			get { return this.placeHolderTool; }
			set { this.placeHolderTool = value; }
		}

		/// <summary>The tool whose caption is being edited in place, or null.</summary>
		internal ToolBase ToolBeingEdited
		{
			get { return this.toolBeingEdited; }
			set { this.toolBeingEdited = value; }
		}

		public virtual bool ShouldDisplayToolbarList { get { return false; } }

		public virtual bool IsCustomizeDialogHandle( IntPtr handle ) { return false; }

		public virtual bool ShouldDisplayNewToolPlaceHolder( object toolsOwner ) { return false; }

		public virtual void OnNewToolAdded( IToolBaseDesignerInfo tool )
		{
			UltraToolbarsManager manager = this.ManagerBeingDesigned as UltraToolbarsManager;
			if ( null != manager )
				manager.DirtyToolbars();
		}

		public virtual void OnToolbarClicked( UltraToolbarBase toolbar ) { }

		public virtual void OnExistingToolsInserted( IToolsCollectionBaseDesignerInfo destination ) { }

		public virtual void OnNewCustomizeToolSelected( ToolBase tool, Point mousePoint ) { }

		public virtual void OnToolbarsManagerInitialized( UltraToolbarsManager manager ) { }

		public virtual void DragItemStart( DragItemType itemType ) { }

		public virtual void DragItemEnd( DragItemType itemType ) { }

		public virtual bool IsPointOverCustomizer( Point screenPt ) { return false; }

		public virtual bool IsPointInCurrentOpenSubForm( Point screenPt ) { return false; }

		/// <summary>Whether customizing takes mouse input now (not while disposed).</summary>
		public virtual bool IsEnabled
		{
			get { return !this.isDisposed; }
		}

		public abstract DialogResult ShowDialog( Form form );

		public virtual IWin32Window DialogOwner { get { return null; } }

		protected internal virtual bool IsDesignMode { get { return false; } }

		protected internal virtual Control DockWithinContainer { get { return null; } }

		protected internal abstract IUltraToolbarsManagerDesignerInfo ManagerBeingDesigned { get; }

		/// <summary>Shows the tool's context menu at the screen point.</summary>
		public virtual void DisplayToolContextMenu( ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{
			if ( null != tool && !this.isDisposed )
				this.uiProvider.ShowToolContextMenu( tool, pt, exclusionRect, dropdownPosition );
		}

		public virtual void Dispose()
		{
			if ( this.isDisposed )
				return;

			this.isDisposed = true;
			this.uiProvider.Dispose();
			IUltraToolbarsManagerDesignerInfo manager = this.ManagerBeingDesigned;
			if ( null != manager )
				manager.ExitCustomizeMode( this );
		}
	}

	/// <summary>
	/// Shows a customizer's tool context menu: Delete (removes the tool from its toolbar or menu)
	/// and Begin a Group (the separator before it), and tells of its drop down, close up and clicks.
	/// </summary>
	internal abstract class DesignTimeToolbarCustomizerUIProvider : IDisposable
	{
		private readonly DesignTimeToolbarCustomizerBase customizer;
		private ContextMenuStrip contextMenu;

		protected DesignTimeToolbarCustomizerUIProvider( DesignTimeToolbarCustomizerBase customizer )
		{
			this.customizer = customizer;
		}

		internal DesignTimeToolbarCustomizerBase Customizer
		{
			get { return this.customizer; }
		}

		/// <summary>The open context menu, or null.</summary>
		internal ContextMenuStrip ContextMenu
		{
			get { return this.contextMenu; }
		}

		public abstract void SetCapture( bool capture );

		internal void ShowToolContextMenu( ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{
			this.CloseContextMenu();

			ContextMenuStrip menu = new ContextMenuStrip();
			ToolStripMenuItem delete = new ToolStripMenuItem( Infragistics.Shared.SR.GetString( "CustomizeDialog_Delete" ) );
			delete.Click += delegate
			{
				this.OnToolContextMenuClick( this, new ToolClickEventArgs( tool ) );
				ToolsCollection owner = null != tool.ownerToolbar ? tool.ownerToolbar.Tools : null != tool.ownerMenu ? tool.ownerMenu.Tools : null;
				if ( null != owner )
					owner.Remove( tool );
			};
			ToolStripMenuItem group = new ToolStripMenuItem( "Begin a &Group" );
			group.Checked = tool.InstanceProps.IsFirstInGroup;
			group.Enabled = !tool.OwnerIsToolbarsManager;
			group.Click += delegate
			{
				this.OnToolContextMenuClick( this, new ToolClickEventArgs( tool ) );
				tool.InstanceProps.IsFirstInGroup = !tool.InstanceProps.IsFirstInGroup;
				UltraToolbarsManager manager = tool.ToolbarsManager;
				if ( null != manager )
					manager.DirtyToolbars();
			};
			delete.Enabled = !tool.OwnerIsToolbarsManager;
			menu.Items.Add( delete );
			menu.Items.Add( group );
			menu.Closed += delegate { this.OnToolContextMenuCloseup( this, new ToolDropdownEventArgs( tool ) ); };

			this.contextMenu = menu;
			this.OnToolContextMenuDropDown( this, new ToolDropdownEventArgs( tool ) );

			Point location = pt;
			if ( dropdownPosition == DropDownPosition.BelowExclusionRect && !exclusionRect.IsEmpty )
				location = new Point( exclusionRect.Left, exclusionRect.Bottom );
			else if ( dropdownPosition == DropDownPosition.RightOfExclusionRect && !exclusionRect.IsEmpty )
				location = new Point( exclusionRect.Right, exclusionRect.Top );
			menu.Show( location, dropdownPosition == DropDownPosition.AbsoluteAbove ? ToolStripDropDownDirection.AboveRight : ToolStripDropDownDirection.BelowRight );
		}

		internal void CloseContextMenu()
		{
			if ( null == this.contextMenu )
				return;

			ContextMenuStrip menu = this.contextMenu;
			this.contextMenu = null;
			menu.Close();
			menu.Dispose();
		}

		protected virtual void OnToolContextMenuDropDown( object sender, ToolDropdownEventArgs e ) { }

		protected virtual void OnToolContextMenuCloseup( object sender, ToolDropdownEventArgs e ) { }

		protected virtual void OnToolContextMenuClick( object sender, ToolClickEventArgs e ) { }

		public void Dispose()
		{
			this.CloseContextMenu();
		}
	}
}
