using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Win.UltraWinTabControl;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinToolbars;
using Design = Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region ToolbarCustomizerBase


	/// <summary>
	/// The defaults here are neutral. Queries answer false or null, IsEnabled answers true, and
	/// notifications do nothing. managerBeingDesigned is set only between OnEnterCustomizeMode and
	/// OnExitCustomizeMode.
	/// </summary>
	internal abstract class ToolbarCustomizerBase : IToolbarCustomizer, IToolAddedNotification, IDisposable
	{
		#region Private Variables

		private UltraToolbarsManager managerBeingDesigned;
		private bool isDisposed;
		#endregion // Private Variables
        
		public virtual void CloseToolContextMenus()
		{
			// InternalManager is null in this class, so this call only acts in subclasses that
			// supply a provider.
			if ( null != this.InternalManager )
				this.InternalManager.CloseToolContextMenus();
		}

        public virtual void DisplayNewToolContextMenu(Design.INewToolPlaceHolderToolDesignerInfo placeHolder, System.Drawing.Point screenPt)
        { 
        }

		public void DisplayToolContextMenu(Design.IToolBaseDesignerInfo tool, System.Drawing.Point pt)
        {
			// Shows the menu with no exclusion area, opening to the bottom right of the point.
			this.DisplayToolContextMenu(tool, pt, Rectangle.Empty, DropDownPosition.BottomRight);
        }

		public virtual void DisplayToolContextMenu(IToolBaseDesignerInfo tool, System.Drawing.Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition)
        {
        }

		#region DisplayToolbarList
		// MD 1/24/05 - BR01766
		// A new Toolbar List should be displayed only if we are in the "Add" phase 
		// not in the "remove" phase, or inserting existing tools.
		//
		public virtual void DisplayToolbarList(System.Drawing.Point screenPt)
        {
        }
		#endregion //DisplayToolbarList

		#region IsCustomizeDialogHandle
		// MD 1/3/05 - BR00501
		//
		public virtual bool IsCustomizeDialogHandle(IntPtr handle)
		{
			return false;
		}
		#endregion //IsCustomizeDialogHandle

		#region IsEnabled
		// The empty implementation of IsEnabled needs to return true
		// so the call will get passed up the inheritance tree  
		//
		public virtual bool IsEnabled
        {
            get { return true; }
        }
		#endregion //IsEnabled

		#region IsPointInCurrentOpenSubForm
		// MD 12/17/04 - UWT1039
		// Added IsPointInCurrentOpenSubForm so we could know if the mouse is over a
		// subform shown by the designer
		//
		public virtual bool IsPointInCurrentOpenSubForm(Point screenPt)
		{
			return false;
		}
		#endregion //IsPointInCurrentOpenSubForm

		#region IsPointOverCustomizer
		public virtual bool IsPointOverCustomizer(Point screenPt)
		{
			return false;
		}
		#endregion //IsPointOverCustomizer

		#region IsPointOverPopupMenu
		public virtual bool IsPointOverPopupMenu(System.Drawing.Point screenPt)
		{
			// MD 12/17/04 - UWT1039
			// Check for the popup menu being displayed by the UM too
			//
			return this.InternalManager != null && this.InternalManager.IsPointOverPopupMenu(screenPt);
		}
		#endregion //IsPointOverPopupMenu

		#region OnExistingToolsInserted
		// The empty implementation of OnExistingToolsInserted is needed 
		// so the call will get passed up the inheritance tree
		//
		public virtual void OnExistingToolsInserted(IToolsCollectionBaseDesignerInfo destination)
		{				
		}
		#endregion //OnExistingToolsInserted

		#region On<designertype>Clicked

		// SSP 3/15/06 BR10647
		// Added OnApplicationMenuButtonClicked method.
		// 
		public virtual void OnApplicationMenuButtonClicked()
		{
		}

		public virtual void OnContextualTabGroupClicked(ContextualTabGroup group)
		{
		}

		public virtual void OnGalleryFilterClicked(Design.GalleryToolItemGroupFilter filter)
		{
		}

		public virtual void OnGalleryGroupClicked(Design.GalleryToolItemGroup group)
		{
		}

		public virtual void OnGalleryItemClicked(Design.GalleryToolItem item)
		{
		}
		#endregion //On<designertype>Clicked
		
		#region OnNewCustomizeToolSelected
		// The empty implementation of OnNewCustomizeToolSelected is needed 
		// so the call will get passed up the inheritance tree
		//
		public virtual void OnNewCustomizeToolSelected(ToolBase tool, System.Drawing.Point mousePoint)
		{
		}
		#endregion //OnNewCustomizeToolSelected

		#region IToolAddedNotification implementation

		public virtual void OnNewToolAdded( Design.IToolBaseDesignerInfo tool )
		{
		}
		#endregion //IToolAddedNotification implementation

		#region OnRibbonGroupClicked
		public virtual void OnRibbonGroupClicked(RibbonGroup group)
		{
		}
		#endregion //OnRibbonGroupClicked

		#region OnTabClicked
		public virtual void OnTabClicked(RibbonTab tab)
		{
		}
		#endregion //OnTabClicked

		#region OnToolbarClicked
		// The empty implementation of OnToolbarClicked needs to get
		// the call passed up the inheritance tree
		//
		public virtual void OnToolbarClicked(UltraToolbarBase toolbar)
		{
		}
		#endregion //OnToolbarClicked
		
		#region OnToolbarsManagerInitialized
		// The empty Initialize needs to get passed up the inheritance tree
		//
		public virtual void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
		{			
		}
		#endregion //OnToolbarsManagerInitialized

		#region SelectedObject
		// The empty SelectedObject property needs to return null
		// so the call gets passed up the inheritance tree
		//
		public virtual object SelectedObject
		{
			get { return null; }
		}
  		#endregion //SelectedObject

		#region ShouldDisplayInsertionPoint

		// The empty ShouldDisplayInsertionPoint method needs to pass false
		// so the call gets passed up the inheritance tree
		//
		public virtual bool ShouldDisplayInsertionPoint(ToolBase tool, UIElement toolElement)
		{
			return false;
		}
		#endregion //ShouldDisplayInsertionPoint


		#region ShouldDisplayRibbonAddButtons
		public virtual bool ShouldDisplayRibbonAddButtons
		{
		    // Unlike the other ShouldDisplay members, this one defaults to true.
		    get { return true; }
		}
		#endregion //ShouldDisplayRibbonAddButtons

		#region ShouldDisplayToolbarList
		// MD 1/24/05 - BR01766
		// A new Toolbar List should be displayed only if we are in the "Add" phase 
		// not in the "remove" phase, or inserting existing tools.
		// Now, we should never display the Toolbar List because that is done elsewhere.
		//
        public virtual bool ShouldDisplayToolbarList
        {
            get { return false; }
		} 
		#endregion //ShouldDisplayToolbarList

		#region ShouldDisplayDesignerButtons
		public virtual bool ShouldDisplayDesignerButtons
		{
			get { return false; }
		}
		#endregion //ShouldDisplayDesignerButtons

		#region ShouldDisplayNewToolPlaceHolder
		public virtual bool ShouldDisplayNewToolPlaceHolder( object toolsOwner )
		{
			return false;
		}
		#endregion //ShouldDisplayNewToolPlaceHolder

		#region Event Handlers

		/// <summary>
		/// the customize dialog needs to call this method when it 
		/// enters customize mode
		/// </summary>
		public virtual void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
		{
			// SSP 1/8/04
			// Added the System permission check.
			//
			SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try 
			{
				if ( Utilities.CanAssert )
					perm.Assert( );

				// The assignment sits after the assert inside the try. If the assert throws, the
				// manager stays null and no keyboard hook is attached.
				this.managerBeingDesigned = managerBeingDesigned;
			
				// KeyHook is a static event. OnExitCustomizeMode removes the handler using a
				// delegate for the same method on the same instance, which compares equal.
				KeyboardHookManager.KeyHook += new KeyHookEventHandler( this.OnKeyboardHookCallback );
			}
			catch ( System.Security.SecurityException )
			{
                // Ignore the exception
			}
		}

		/// <summary>
		/// the customize dialog needs to call this method when it 
		/// exits customize mode
		/// </summary>
		public virtual void OnExitCustomizeMode()
		{
			// SSP 1/8/04
			// Added the System permission check.
			//
			SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try 
			{
				if ( Utilities.CanAssert )
					perm.Assert( );

				// The manager is cleared before the hook is removed. ShouldProcessKeyHookMessage
				// rejects keys while the manager is null, so a key arriving in between is ignored.
				this.managerBeingDesigned = null;

				KeyboardHookManager.KeyHook -= new KeyHookEventHandler( this.OnKeyboardHookCallback );
			}
			catch ( System.Security.SecurityException ) 
			{
                // Ignore the exception
			}
		}

		#endregion //Event Handlers

		#region CustomizeDialogBase

		#region DragItemStart

		/// <summary>
		/// This method is called when a drag operation is started for tools or toolbars
		/// </summary>
		/// <param name="itemType">is the type of drag operation occuring</param>
		public virtual void DragItemStart(DragItemType itemType)
		{
			// MD 12/17/04 - UWT1039
			// When a drag begins from the customizer, we should close all tool context menus because they 
			// are not necessary anymore. Also, this has the side effect of hiding all designer toolip menus.
			//
			this.CloseToolContextMenus();

			// Only toolbar drags close all popups. ManagerBeingDesigned must be non-null here.
			if ( DragItemType.Toolbar == itemType )
				this.ManagerBeingDesigned.PopupManager.CloseAllPopups( );
		}
		#endregion //DragItemStart

		#region DragItemEnd

		/// <summary>
		/// This method is called when a drag operation is ended for tools or toolbars
		/// </summary>
		/// <param name="itemType">is the type of drag operation ending</param>
		public virtual void DragItemEnd(DragItemType itemType)
		{
		}
		#endregion //DragItemEnd

		/// <summary>
		/// Returns a boolean indicating if Toolbars should expand to display tools.
		/// </summary>
		public virtual bool ExpandToolbarsToDisplayAllTools
		{
			get 
			{
				return false;
			}
		}

		#region DialogOwner
		public virtual IWin32Window DialogOwner
		{
			get
			{
				// Valid only while customizing, because ManagerBeingDesigned is null outside
				// customize mode.
				return this.ManagerBeingDesigned.DockWithinContainer;
			} 
		}
		#endregion //DialogOwner

		#region AllowToolCustomization
		public virtual bool AllowToolCustomization
		{
			get 
            { 
				return true; 
            }
		}
		#endregion //AllowToolCustomization

		//	BF 10.04.05	NAS 5.3 Vertical Tabs
		#region SetCapture
		public abstract void SetCapture(bool capture);
		#endregion //SetCapture

		#region ShowDialog
		public abstract DialogResult ShowDialog(Form form);
		#endregion //ShowDialog

		#endregion //CustomizeDialogBase

		#region ManagerBeingDesigned

		/// <summary>
		/// the embedded customizer needs access to designer info implementation
		/// </summary>
		protected internal virtual IUltraToolbarsManagerDesignerInfo ManagerBeingDesigned
		{
			get 
			{ 
				return this.managerBeingDesigned;
			}
		}
		#endregion //ManagerBeingDesigned

		#region IsDisposed
	
		/// <summary>
		/// Determines if the another component has disposed this customizer.
		/// </summary>
		protected internal bool IsDisposed
		{
			// Set at the start of Dispose and never reset.
			get { return this.isDisposed; }
		}
	
		#endregion //IsDisposed

		#region InternalManager

		/// <summary>
		/// returns a reference to an object implementing the IToolbarCustomizerUIProvider
		/// interface.  This property is overridden by subclasses
		/// </summary>
		protected virtual IToolbarCustomizerUIProvider InternalManager
		{
			get 
			{ 
				return null;
			}
		}
		#endregion //InternalManager

		#region Protected Methods

		#region ShouldProcessKeyHookMessage
		
		/// <summary>
		/// Determines if the customizer should process the KeyHookEventArgs
		/// </summary>
		/// <param name="e">Event args for keyboard hooking</param>
		/// <returns>True if the customizer should process the key</returns>
		protected virtual bool ShouldProcessKeyHookMessage(KeyHookEventArgs e)
		{
			// Only process the event when it has not been handled
			//
			if ( e.Handled )
				return false;

			// SSP 1/27/06 BR09420
			// Return immediately if IsEnabled is false.
			// 
			if ( ! this.IsEnabled )
				return false;

			// SSP 11/9/05 BR07525
			// If the code hook is evoked from another thread then don't process the
			// message.
			// 
			if ( HookCode.HC_ACTION != e.HookCode )
				return false;

			// SSP 1/9/04
			// The manager being designed could be null (Perf Profiling revealed that).
			//
			if ( null == this.ManagerBeingDesigned )
				return false;

			// The hook sees keys regardless of target, so the focused window decides whether the
			// customizer reacts.
			IntPtr theFocusHandle = NativeWindowMethods.GetFocusApi( );

			// make sure the message wasn't sent elsewhere
			Control c = Control.FromHandle( theFocusHandle );
			// Focus may sit on a native child window that is not itself a Control. In that case
			// the owning control is used.
			if ( null == c )
				c = Control.FromChildHandle( theFocusHandle );
			// A focused control owned by another thread is left alone.
			if ( null != c && c.InvokeRequired )
				return false;
			// The walk checks the focused control and every ancestor. A TextBox anywhere in that
			// chain means the key belongs to text entry.
			while ( null != c )
			{
				// if the message was sent elsewhere, like to a textbox
				// then don't process it
				// bn 8/4/03
				if ( c is TextBox )
					return false;
				c = c.Parent;
			}

			// Reached also when focus is on no known control at all.
			return true;
		}
		#endregion //ShouldProcessKeyHookMessage

		#region OnKeyboardHookCallback
		
		/// <summary>
		/// Method is called when the customize dialog is in customize mode and a key is pressed, changed or release
		/// </summary>
		/// <param name="sender">the object sending the event</param>
		/// <param name="e">KeyHookEventArgs is the event data</param>
		protected virtual void OnKeyboardHookCallback(object sender, KeyHookEventArgs e)
		{
			if ( !ShouldProcessKeyHookMessage(e) )
				return;

			if (KeyEventType.KeyDown == e.EventType)
			{
				switch (e.KeyData)
				{
					case Keys.Escape:
					{
						// Escape first cancels any tool drag and then lets the provider close its
						// menus. The key is marked handled even when there is no provider.
						if (this.ManagerBeingDesigned.ToolBeingDragged != null)
							this.ManagerBeingDesigned.DragToolCancelled();

						if (this.InternalManager != null)
							this.InternalManager.ProcessEscapeKey(true, false);

						e.Handled = true;
						return;
					}
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
					case Keys.Enter:
					{
						if (this.InternalManager != null)
						{
							// Arrow and Enter keys are marked handled only when the provider
							// consumed them. Otherwise they pass on unhandled.
							if (this.InternalManager.ProcessNavigationKey(e.KeyCode, true, false))
							{
								e.Handled = true;
								return;
							}
						}
						break;
					}
                    // SSP 1/27/05 - Bug fix - BR02203
                    // Added code to stop the drag when the ctrl key is pressed while dragging toolbar etc..
                    // as missing the really fast ctrl key intercept 
                    // that occurs when the MouseDown event is called and then ctrl is pressed down twice 
                    // within 20 pixels.
                    //
                    case Keys.ControlKey:
                    {
                        if ( null != this.ManagerBeingDesigned.ToolbarBeingDragged
                            || null != this.ManagerBeingDesigned.ToolBeingDragged )
                        {
                            // Ctrl press and release during a tool or toolbar drag both reset the
                            // cursor to its current position. Outside a drag, Ctrl is ignored.
                            ToolbarsManagerUtilities.SetCursorPosition( Cursor.Position );
                        }
                        break;
                    }
				}
			}
			else if (KeyEventType.KeyUp == e.EventType)
			{
				Keys keyData = e.KeyData;
				switch (keyData)
				{
                    // SSP 1/27/05 - Bug fix - BR02203
                    // Added code to stop the drag when the ctrl key is pressed while dragging toolbar etc..
                    // as missing the really fast ctrl key intercept 
                    // that occurs when the MouseDown event is called and then ctrl is pressed down twice 
                    // within 20 pixels.
                    //
					case Keys.ControlKey:
                    {
                        if ( null != this.ManagerBeingDesigned.ToolbarBeingDragged
                            || null != this.ManagerBeingDesigned.ToolBeingDragged )
                        {
                            ToolbarsManagerUtilities.SetCursorPosition( Cursor.Position );
                        }
                        break;
                    }
				}
			}
		}
		#endregion //OnKeyboardHookCallback

        #endregion //Protected Methods

        #region IDisposable Members

        /// <summary>
		/// Releases resources held by the customizer
		/// </summary>
		public virtual void Dispose()
		{
			// Set first so that derived classes see IsDisposed during the exit below. For example,
			// DockWithinContainer then returns null instead of creating a new form.
			this.isDisposed = true;
			// Exits only when this instance is the manager's active customize dialog, so another
			// customizer's session is left untouched.
			if ( this.ManagerBeingDesigned != null && this.ManagerBeingDesigned.Customizing && this.ManagerBeingDesigned.CustomizeDialog == this )
				this.ManagerBeingDesigned.ExitCustomizeMode( this );
		}
		#endregion //IDisposable Members
	}
	#endregion //ToolbarCustomizerBase
}
