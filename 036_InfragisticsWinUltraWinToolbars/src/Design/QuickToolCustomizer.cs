using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region QuickToolCustomizer


	/// <summary>
	/// Implements rapid tool customizer
	/// </summary>
	internal class QuickToolCustomizer : ToolbarCustomizerBase
	{
		/// <summary>
		/// Created on first use by DockWithinContainer and released in Dispose. It is null before
		/// first use and again after disposal.
		/// </summary>
		private Control dockWithinContainer;

		#region DockWithinContainer
		
		/// <summary>
		/// Dialog owner implementation
		/// </summary>
		private Control DockWithinContainer
		{
			get
			{
				// After disposal the getter returns null instead of creating a new form, so
				// SetCapture does nothing once the customizer is disposed.
				if ( null == this.dockWithinContainer && ! this.IsDisposed )
				{
					// The form is never shown here. It only serves as a mouse capture target, and
					// its mouse events are forwarded to the manager being designed.
					this.dockWithinContainer = new Form( );
					this.dockWithinContainer.MouseDown += new MouseEventHandler( this.OnDockWithinContainerMouseDown );
					this.dockWithinContainer.MouseUp += new MouseEventHandler( this.OnDockWithinContainerMouseUp );
					this.dockWithinContainer.MouseMove += new MouseEventHandler( this.OnDockWithinContainerMouseMove );
				}

				return this.dockWithinContainer;
			}
		}
		#endregion //DockWithinContainer

		public override void SetCapture(bool capture)
		{
			Control container = this.DockWithinContainer;
			if (container != null)
				ToolbarsManagerUtilities.SetControlCapture(container, capture);
		}

		public override void Dispose()
		{
			// The handlers are detached before the form is disposed, so the form keeps no
			// reference back to this customizer.
			if ( null != this.dockWithinContainer )
			{
				this.dockWithinContainer.MouseDown -= new MouseEventHandler( this.OnDockWithinContainerMouseDown );
				this.dockWithinContainer.MouseUp -= new MouseEventHandler( this.OnDockWithinContainerMouseUp );
				this.dockWithinContainer.MouseMove -= new MouseEventHandler( this.OnDockWithinContainerMouseMove );

				this.dockWithinContainer.Dispose( );
				this.dockWithinContainer = null;
			}

			// base.Dispose sets IsDisposed before it exits customize mode, so a capture request
			// made during that exit gets null rather than a new form.
			base.Dispose( );
		}

		#region DragItem(Start|End)

		
		/// <summary>
		/// Notifies the customizer when a drag ends
		/// </summary>
		/// <param name="itemType">Specifies the type of item being dragged - a tool or toolbar</param>
		public override void DragItemEnd(DragItemType itemType)
		{
			base.DragItemEnd (itemType);

			// A quick customize session lasts for a single drag. It ends when the drag ends, but
			// only if this customizer is still the manager's active customize dialog.
			if ( null != this.ManagerBeingDesigned && this.ManagerBeingDesigned.Customizing && this.ManagerBeingDesigned.CustomizeDialog == this )
				this.ManagerBeingDesigned.ExitCustomizeMode( this );
		}
		#endregion //DragItemEnd
		
		#region Event handlers
		
		public override void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
		{
			base.OnEnterCustomizeMode(managerBeingDesigned);

			// SSP 1/8/04
			// Added the System permission check.
			//
			SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try 
			{
				if ( Utilities.CanAssert )
					perm.Assert( );

				// ActivationChanged is a static event, so OnExitCustomizeMode must remove this
				// handler. If the assert throws, the subscription is skipped without notice.
				DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler( this.OnActivationChanged );
			}
			catch ( System.Security.SecurityException )
			{
				// Ignore the exception
			}

		}
		
		public override void OnExitCustomizeMode()
		{
			base.OnExitCustomizeMode();

			// SSP 1/8/04
			// Added the System permission check.
			//
			SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try 
			{
				if ( Utilities.CanAssert )
					perm.Assert( );

				DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler( this.OnActivationChanged );
			}
			catch ( System.Security.SecurityException )
			{
                // Ignore the exception
			}
		}
		#endregion //Event handlers

		#region ShowDialog

		/// <summary>
		/// Opens the dialog
		/// </summary>
		/// <returns>Returns a DialogResult</returns>
		public override DialogResult ShowDialog(Form form)
		{
			return DesignerUtilities.ShowDialog(ManagerBeingDesigned, form, false);
		}
		#endregion //ShowDialog

		#region OnDockWithinContainerMouseDown

		/// <summary>
		/// Redirects MouseDown to the manager being designed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDockWithinContainerMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseDown( e );
		}
		#endregion //OnDockWithinContainerMouseDown

		#region OnDockWithinContainerMouseUp

		/// <summary>
		/// Redirects MouseUp to the manager being designed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDockWithinContainerMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseUp( e );
		}
		#endregion //OnDockWithinContainerMouseUp

		#region OnDockWithinContainerMouseMove
		
		/// <summary>
		/// Redirects MouseMove do the manager being designed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDockWithinContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseMove( e );
		}
		#endregion //OnDockWithinContainerMouseMove

		#region EnterQuickCustomizeMode

		

		/// <summary>
		/// Returns true only when a drag actually began for this tool. A null tool, a tool with no
		/// manager, a special tool, or an owner that forbids customizing returns false before any
		/// manager state changes.
		/// </summary>
		internal bool EnterQuickCustomizeMode(ToolBase tool)
		{
			if (tool == null)
				return false;

			// SSP 5/16/05
			// Programmatically, adding tools to the applciation menu was broken. In previous builds these
			// tools were in Quick Tool collection which is no longer done.
			// Made the manager a local variable to optimize.
			
			UltraToolbarsManager toolsManager = tool.ToolbarsManager;
			if (toolsManager == null)
				return false;
            
			// not allowed for special tools
			if (tool.IsSpecialTool)
                return false;

			// not allowed when customization is not allowed
			//
			if (tool.OwnerIsRibbonGroup && !toolsManager.CanCustomizerAffectRibbon)
				return false;
			// Application menu area tools are governed by the same ribbon switch as ribbon group
			// tools.
			if (tool.OwnerIsApplicationMenuArea && !toolsManager.CanCustomizerAffectRibbon)
				return false;
			if (tool.OwnerIsToolbarInternal && !tool.OwningToolbarInternal.AllowCustomizeResolved)
				return false;

			// SSP 1/8/04
			// Added the System permission check.
			//
			try
			{
				// Without unmanaged code permission, this returns false before customize mode is
				// entered.
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				ToolbarsManagerUtilities.VerifyPermission( perm );
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}

			// Customize mode is entered with this customizer before the tool is set and the drag
			// begins. OnDragToolBegin may decline, which the comparison below detects.
			toolsManager.EnterCustomizeMode(this);
			toolsManager.ToolBeingCustomized = tool;
			toolsManager.OnDragToolBegin(tool);

			return toolsManager.ToolBeingDragged == tool;
		}

		#endregion //EnterQuickCustomizeMode

		#region OnActivationChanged

		private void OnActivationChanged(object sender, Infragistics.Win.DropDownManager.ActivationChangedEventArgs e)
		{
			// Any deactivation ends the quick customize session. Other activation changes are
			// ignored.
			if (e.Type==Infragistics.Win.DropDownManager.ActivationChangeType.Deactivate)
			{
				if (null != this.ManagerBeingDesigned)
					this.ManagerBeingDesigned.ExitCustomizeMode( this );
			}
		}
		#endregion // OnActivationChanged
	}
	#endregion //QuickToolCustomizer
}
