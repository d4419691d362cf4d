#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
	#region ControlContainerEditorHost
	
	/// <summary>
	/// The host control placed in the owner while editing. Its two hidden tab-stop controls catch
	/// focus leaving the embedded control in either direction.
	/// </summary>
	class ControlContainerEditorHost 
		: ContainerControl
		, IDisposable
	{
		#region Private Var

		private const int WM_LBUTTONDOWN = 0x0201;

		private ControlContainerEditor owningEditor;
		
		// Added controlTabNext and controlTabPrevious so that Tab and Shift+Tab reach the
		// editor even when the embedded control doesn't handle the tab key itself.
		// 
		internal Control controlTabNext = null, 
			controlTabPrevious = null;

		#endregion Private Var		

		#region Constructor

		/// <summary>
		/// Initializes an instance of a ControlContainerEditorHost editor.
		/// </summary>
		/// <param name="owningEditor">The owning editor.</param>
		public ControlContainerEditorHost( ControlContainerEditor owningEditor )		
		{
			this.owningEditor = owningEditor;

			// The host itself must never take focus through tabbing. Only its children and the
			// sentinels take part.
			this.TabStop = false;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region OnCreateControl

		/// <summary>
		/// Overridden. Raises handle created event.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl( );

			// Set after base.OnCreateControl. The BackColor override always reports Transparent,
			// and this style allows that.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			
			#region tabNext control

			this.controlTabNext = new Control( );
			// The sentinel with the highest TabIndex is entered when Tab moves past the last child
			// control.
			this.controlTabNext.TabIndex = int.MaxValue;
			this.controlTabNext.Enter += new EventHandler( this.controlTab_Enter );						
			this.Controls.Add( this.controlTabNext );

			#endregion // tabNext control

			#region tabPrevious control

			this.controlTabPrevious = new Control( );
			// TabIndex 0 makes this sentinel the target of Shift+Tab moving before the first child
			// control.
			this.controlTabPrevious.TabIndex = 0;
			this.controlTabPrevious.Enter += new EventHandler( this.controlTab_Enter );
			this.Controls.Add( this.controlTabPrevious );

			#endregion // tabPrevious control
		}
		#endregion OnCreateControl

		#region BackColor

		/// <summary>
		/// Gets or sets the background color of the control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Color BackColor 
		{
			get
			{
				// The focus rectangle will be drawn over a transparent backcolor.
				return Color.Transparent;
			}
			set 
			{
				// Assigning BackColor always throws NotSupportedException, including when the
				// value is Color.Transparent.
				throw new NotSupportedException();
			}
		}
		#endregion BackColor

		#region OnLeave

		/// <summary>
		/// Overridden. Called when the control loses focus.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected override void OnLeave( EventArgs e )
		{
			ControlContainerEditor editor = this.OwningEditor;
			// A leave that happens while the editor is already exiting edit mode is not reported
			// back to the owner again.
			if ( !editor.IsExitingEditMode)
			{
				EmbeddableUIElementBase element = this.OwningEditor.ElementBeingEdited;

				// Make sure the element being edited is not null
				//
				if ( null != element )
					element.Owner.OnLeaveEditor( editor );
			}
		}

		#endregion OnLeave

		#endregion Base Class Overrides

		#region Properties

		#region OwningEditor

		/// <summary>
		/// Returns the control's owning editor
		/// </summary>
		public ControlContainerEditor OwningEditor
		{
			get
			{
				return this.owningEditor;
			}
		}

		#endregion OwningEditor		

		#region IsFullTrust

		internal virtual bool IsFullTrust
		{
			get 
			{
				// The base host reports false. controlTab_Enter then translates sentinel focus
				// into Tab key events; the UI-permission subclass handles those keys in
				// ProcessDialogKey instead.
				return false;
			}
		}

		#endregion IsFullTrust

		#endregion

		#region Methods
        
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{						
			if ( disposing ) 
			{								
				if ( null != this.controlTabNext )
				{
					this.controlTabNext.Enter -= new EventHandler( this.controlTab_Enter );
					this.controlTabNext.Dispose( );
				}

				if ( null != this.controlTabNext )
				{
					this.controlTabPrevious.Enter -= new EventHandler( this.controlTab_Enter );
					this.controlTabPrevious.Dispose( );
				}
			}

			base.Dispose( disposing );	
		}

		#endregion // Dispose

		#region GetLowestLevelChildControl

		private static Control GetLowestLevelChildControl( Control parentControl, ref Point point )
		{
			// Invisible children are skipped. The recursion ends at the deepest visible control
			// under the point, and point ends up in that control's client coordinates.
			Control childControl = parentControl.GetChildAtPoint( point, GetChildAtPointSkip.Invisible );
			if ( null == childControl )
				return parentControl;

			// Goes through screen coordinates because the parent and child client spaces differ.
			// For example, a child at (10, 20) in its parent maps parent point (15, 25) to child
			// point (5, 5).
			Point screenPoint = parentControl.PointToScreen( point );
			point = childControl.PointToClient( screenPoint );
				
			return ControlContainerEditorHost.GetLowestLevelChildControl( childControl, ref point );
		}

		#endregion // GetLowestLevelChildControl

		#region RaiseEditorKeyDownEvent

		internal KeyEventArgs RaiseEditorKeyDownEvent( Keys keyData )
		{
			// Use the CreateKeyEventArgs method to create the KeyEventArgs if partial trust.
			// 
			KeyEventArgs keyArgs = EmbeddableTextBoxWithUIPermissions.CreateKeyEventArgs( keyData );
			
			this.OwningEditor.RaiseKeyDownEvent( keyArgs );
			return keyArgs;
		}

		#endregion // RaiseEditorKeyDownEvent

		#region SimulateLButtonDown

		private bool inSimulateMouseDown = false;

		/// <summary>
		/// Simulates a left mouse button down on the editing control at the current
		/// mouse position.
		/// </summary>
		/// <remarks>
		/// <p><i>We must simulate the mouse down in order 
		/// to get the desired behavior of focusing and selecting (for certain
		/// editors that show a text cursor) the text in a single click.</i></p>
		/// </remarks>
		internal void SimulateLButtonDown( )
		{
			// The previous flag value is restored in finally, so nested calls keep the outer
			// state.
			bool origInSimulateMouseDown = this.inSimulateMouseDown;
			this.inSimulateMouseDown = true;

			try
			{
				Control owningControl = this.OwningEditor.EditingControl;
				if ( null == owningControl )
					return;

				Control underlyingControl = owningControl;

				// The message is sent only when the left button is actually down at this moment.
				if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Left)
				{
					// Use the position of the mouse to determine the correct subcontrol.
					Point point = System.Windows.Forms.Control.MousePosition;

					// The hit-test through child controls runs only while an element is being
					// edited. Otherwise the point stays in screen coordinates and goes to the
					// editing control itself.
					if ( null != this.OwningEditor.ElementBeingEdited )
					{
						point = underlyingControl.PointToClient( point );
						underlyingControl = ControlContainerEditorHost.GetLowestLevelChildControl( underlyingControl , ref point );
					}

					// make sure the control is up-to-date before sending the message
					owningControl.Update();

					// The lParam carries the point in the target control's client coordinates, as
					// WM_LBUTTONDOWN expects.
					long lparam = EmbeddableTextBoxWithUIPermissions.ConvertPointToLParam( point );
					NativeWindowMethods.SendMessageApi( underlyingControl.Handle, WM_LBUTTONDOWN, IntPtr.Zero, new IntPtr(lparam) );
				}
			}
			catch
			{
				// This can throw an exception.
				//
			}
			finally
			{
				this.inSimulateMouseDown = origInSimulateMouseDown;
			}
		}

		#endregion // SimulateLButtonDown

		#region controlTab_Enter

		private void controlTab_Enter( object sender, EventArgs e )
		{
			// Under full trust, ProcessDialogKey already raises Tab or Shift+Tab for the
			// sentinels. Skipping them here keeps the key from being raised twice.
			if ( ! this.IsFullTrust )
			{
				if ( sender == this.controlTabNext )
					this.RaiseEditorKeyDownEvent( Keys.Tab );
				else if ( sender == this.controlTabPrevious )
					this.RaiseEditorKeyDownEvent( Keys.Tab | Keys.Shift );
			}
		}

		#endregion // controlTab_Enter

		#region IDisposable

		/// <summary>
		/// IDispose Interface.
		/// </summary>
		void IDisposable.Dispose( )
		{			
			// NOTE: We are calling the base not ourself.
			//
			base.Dispose( );
		}

		#endregion

		#region SetBoundsCore

		/// <summary>
		/// Overridden. Performs the work of setting the specified bounds of the control.
		/// </summary>
		/// <param name="x">The new <see cref="P:System.Windows.Forms.Control.Left"></see> property value of the control. </param>
		/// <param name="y">The new <see cref="P:System.Windows.Forms.Control.Top"></see> property value of the control. </param>
		/// <param name="width">The new <see cref="P:System.Windows.Forms.Control.Width"></see> property value of the control. </param>
		/// <param name="height">The new <see cref="P:System.Windows.Forms.Control.Height"></see> property value of the control. </param>
		/// <param name="specified">A bitwise combination of the <see cref="T:System.Windows.Forms.BoundsSpecified"></see> values. </param>
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore

		#endregion
	}

	#endregion // ControlContainerEditorHost

    #region ControlContainerEditorHostWithUIPermissions
	
	[UIPermission( SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows )]
	[UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
	class ControlContainerEditorHostWithUIPermissions : ControlContainerEditorHost
	{
		#region Constructor

		/// <summary>
		/// Initializes an instance of a ControlContainerEditorHostWithUIPermissions class.
		/// </summary>
		/// <param name="owningEditor">The owning editor.</param>
		public ControlContainerEditorHostWithUIPermissions( ControlContainerEditor owningEditor )
			: base( owningEditor )
		{
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region IsFullTrust

		internal override bool IsFullTrust
		{
			get 
			{
				return true;
			}
		}

		#endregion IsFullTrust

		#region ProcessDialogKey

		/// <summary>
		/// Overridden. Processes a dialog box key.
		/// </summary>
		/// <param name="keyData">The key to process</param>
		/// <returns>True if the key was processed by the control; otherwise, false.</returns>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			KeyEventArgs ea;
			
			// Give the editor a chance to handle the escape key first.
			if ( keyData == Keys.Escape )
			{
				// Escape goes to the editor before the base processing. If the editor handles it,
				// the dialog-key chain never sees it.
				ea = this.RaiseEditorKeyDownEvent( keyData );

				if ( ea.Handled )
					return true;
			}
			
			// If the embedded control is a container, give the controls in it a chance
			// to handle the key. If the key is tab or shift+tab, and it isn't handled,
			// let the editor exit.
			//
			if ( base.ProcessDialogKey( keyData ) )
			{
				KeyEventArgs keyArgs = null;

				if ( controlTabNext.Focused )
				{
					// Reset wasOnBeforeExitModeCancelled to false before we raise key down event otherwise
					// pressing Tab while the editor is dropped down was first closing the drop down and then
					// leaving the cell.
					// 
					this.OwningEditor.wasOnBeforeExitModeCancelled = false;

					keyArgs = this.RaiseEditorKeyDownEvent( Keys.Tab );
				}
				else if ( controlTabPrevious.Focused )
				{
					// Reset wasOnBeforeExitModeCancelled to false before we raise key down event otherwise
					// pressing Shift+Tab while the editor is dropped down was first closing the drop down 
					// and then leaving the cell.
					// 
					this.OwningEditor.wasOnBeforeExitModeCancelled = false;

					keyArgs = this.RaiseEditorKeyDownEvent( Keys.Tab | Keys.Shift );
				}

				// If exiting edit mode was cancelled, the tab is treated as handled, so focus does
				// not leave the cell.
				if ( null != keyArgs && this.OwningEditor.wasOnBeforeExitModeCancelled )
					keyArgs.Handled = true;

				// Unhandled Tab is passed to base processing a second time, moving focus on from
				// the sentinel.
				if ( null != keyArgs && ! keyArgs.Handled )
					return base.ProcessDialogKey( keyData );

				// Only give focus to editing control if the controlTabNext or controlTabPrevious had the
				// focus before the key was handled.
				// 
				if ( controlTabNext.Focused || controlTabPrevious.Focused )
					this.OwningEditor.EditingControl.Focus();
				
				return true;
			}

			// This control processes the keys before the editing control, so the key down
			// event is raised on the editor regardless.
			// 
			if ( keyData == Keys.Escape )
				return false;

			KeyEventArgs keyDownEventArgs = this.RaiseEditorKeyDownEvent( keyData );

			return keyDownEventArgs.Handled;
		}

		#endregion // ProcessDialogKey

		#endregion // Base Class Overrides
	}

    #endregion //ControlContainerEditorHostWithUIPermissions
}
