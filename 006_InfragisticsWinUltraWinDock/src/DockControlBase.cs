using System.Windows.Forms;
using System;
using System.Reflection;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.UltraWinDock.Behaviors;
using System.Drawing.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinDock
{
	#region DockControlBase Class

	/// <summary>
	/// The <see cref="ContainerControl"/> that acts as a base for <see cref="UltraDockManager"/> child controls.
	/// </summary>
	public abstract class DockControlBase : ManagedContainerControlBase, IReceiveMouseMessage, IReceiveKeyMessage, ISupportTouchMetrics
	{
		#region Private Member Vars

		/// <summary>
		/// Set only by PotentialStartDrag and cleared by EndDrag or when focusing fails; IsInDrag
		/// and all key, mouse and focus forwarding read it.
		/// </summary>
		private DragManager dragManager = null;
		/// <summary>
		/// True only when StartDrag actually obtained mouse capture, so EndDrag releases capture
		/// only if it was taken.
		/// </summary>
		private bool dragStarted = false;
		/// <summary>
		/// Result of the queued DelayVerifyChildElements call; while it is not completed,
		/// WaitToVerifyChildElements queues no second call.
		/// </summary>
		private IAsyncResult pendingVerifyChildElements = null;

		internal bool skipDestroyComponent = false;
		internal bool suspendOnFontChanged;

		#region Touch

		private ITouchProvider touchProvider;
		/// <summary>
		/// Starts at -1 so no real list version matches it before the first registration notice.
		/// </summary>
		private int touchProviderListVersion = -1;

		#endregion //Touch

		#endregion // Private Member Vars

		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new <see cref="DockControlBase"/>.
		/// </summary>
		protected DockControlBase()
		{
			// Not selectable by default; the style is turned on only for the length of a drag so
			// that keys such as Escape reach this control.
			this.SetStyle( ControlStyles.Selectable, false );
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// Same as the two-argument overload with pane selection on focus allowed.
		/// </summary>
		internal bool PotentialStartDrag( DragManager dragManager )
		{
			return PotentialStartDrag( dragManager, false );
		}

		/// <summary>
		/// Stores the drag manager and takes focus so key messages reach this control during the
		/// drag. Returns false and clears the stored manager if focusing throws. In design mode it
		/// returns true without changing styles or focus.
		/// </summary>
		internal bool PotentialStartDrag( DragManager dragManager, bool preventPaneSelectionOnFocus )
		{
			// The dock manager flag is changed only for this call and is restored in the finally
			// block, including on early return and on failure.
			bool preventSelection = DockManager.PreventPaneSelectionOnFocus;

			try
			{
				DockManager.PreventPaneSelectionOnFocus = preventPaneSelectionOnFocus;
				this.dragManager = dragManager;

				if ( DockManager.IsDesignMode )
					return true;

				// Set the ControlStyles.Selectable on the DockControlBase so that 
				// it can have focus for key messages to be routed to it
				this.SetStyle( ControlStyles.Selectable, true );

				// Remove focus from other controls
				//
				if ( Utilities.IsClr1 )
					Utilities.SetActiveControl( this, null );

				// Needs the Selectable style set just above; without it the control cannot take
				// focus.
				Utilities.FocusControl(this);

				return true;
			}
			catch
			{
				this.dragManager = null;
				return false;
			}
			finally
			{
				DockManager.PreventPaneSelectionOnFocus = preventSelection;
			}
		}

		/// <summary>
		/// Capture is queued with BeginInvoke so it runs after the current message finishes.
		/// InternalCapture checks IsInDrag again because the drag may have ended by then.
		/// </summary>
		internal void DelayedMouseCapture()
		{
			this.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.InternalCapture ) );
		}

		private void InternalCapture()
		{
			if ( this.IsInDrag )
				this.ControlUIElement.CaptureMouseForElement( this.ControlUIElement );
		}

		/// <summary>
		/// Returns whether capture really took effect, read back from Capture, rather than trusting
		/// the capture call.
		/// </summary>
		internal bool StartDrag()
		{
			try
			{
				this.ControlUIElement.CaptureMouseForElement( this.ControlUIElement );

				this.dragStarted = this.Capture;

				return this.dragStarted;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Exceptions are swallowed so ending a drag never throws. The Selectable style is reset
		/// outside design mode only, matching PotentialStartDrag, which sets it only outside design
		/// mode.
		/// </summary>
		internal void EndDrag()
		{
			try
			{
				this.dragManager = null;

				if ( dragStarted )
					this.ControlUIElement.TerminateCapture();
				// Cleared even when no capture was taken, so a later EndDrag does not release
				// capture a second time.
				dragStarted = false;

				if ( false == DockManager.IsDesignMode )
					this.SetStyle( ControlStyles.Selectable, false );
			}
			catch
			{
			}
		}

		#endregion // Methods

		#region Properties

		/// <summary>
		/// Indicates whether the control has a control ui element.
		/// </summary>
		protected internal abstract bool HasControlUIElement
		{
			get;
		}

		internal bool IsInDrag
		{
			get
			{
				DragManager dm = this.DragManager;
				// Only this control's own drag manager counts; a drag run by the dock manager is
				// checked by IsDockManagerInDrag.
				return dm != null && ( dm.IsDragPending || dm.IsDragging );
			}
		}

		private bool IsDockManagerInDrag
		{
			get
			{
				// Owner may be something other than an UltraDockManager, or null, so both cases
				// yield "not in drag".
				DragManager dm = DockManager == null ? null : DockManager.DragManager;
				return dm != null && ( dm.IsDragPending || dm.IsDragging );
			}
		}

		private UltraDockManager DockManager
		{
			get { return this.Owner as UltraDockManager; }
		}

		private DragManager DragManager
		{
			get { return this.dragManager; }
		}

		internal ControlUIElementBase ControlElement
		{
			get{ return ControlUIElement; }
		}

		internal bool IsVerifyChildElementsPending
		{
			get
			{
				// A handle that completed, or no handle at all, counts as "not pending".
				return pendingVerifyChildElements != null && !pendingVerifyChildElements.IsCompleted;
			}
		}

		#endregion // Properties

		#region Overrides

		#region KeyDown/KeyUp Optimization

		/// <summary>
		/// Raises the <see cref="Control.KeyDown"/> event.
		/// </summary>
		/// <param name="e">Current event arguments.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// if we're in drag, see if the key sequence is something 
			// the drag manager handles.
			if ( this.IsInDrag )
				this.DragManager.KeyDown( e );

			// If the drag manager marked the key handled, the base handler and its KeyDown event
			// are skipped.
			if ( e.Handled )
				return;

			base.OnKeyDown (e);
		}

		/// <summary>
		/// Raises the <see cref="Control.KeyUp"/> event.
		/// </summary>
		/// <param name="e">Current event arguments.</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			// if we're in drag, see if the key sequence is something 
			// the drag manager handles.
			if ( this.IsInDrag )
				this.DragManager.KeyUp( e );
			
			if ( e.Handled )
				return;

			base.OnKeyUp (e);
		}

		#endregion //KeyDown/KeyUp Optimization

		/// <summary>
		/// Raises the <see cref="Control.LostFocus"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnLostFocus(EventArgs e)
		{
			// DockManager is dereferenced here without a null check; IsInDrag being true assumes
			// an owner is set.
			if ( this.IsInDrag && !DockManager.IsDesignMode )
				this.DragManager.LostFocus( e );

			base.OnLostFocus (e);
		}

		/// <summary>
		/// Raises the <see cref="Control.MouseDown"/> event.
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if ( this.IsInDrag )
				this.DragManager.MouseDown( e );

			// Allow the event to be processed as normal and then
			// cancel a pending drag if the left button is not down.
			//
			base.OnMouseDown (e);

			DragManager dm = this.DragManager;

			// A mouse-down without the left button cancels a pending drag. This runs after the
			// base handler so handlers of the event still see the drag state.
			if (dm != null && dm.IsDragPending && (Control.MouseButtons & MouseButtons.Left) == 0)
				dm.CancelDrag(this.Focused);
		}

		/// <summary>
		/// Raises the <see cref="Control.MouseMove"/> event.
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove (e);

			if ( this.IsInDrag )
			{
				this.DragManager.MouseMove( e );
			}
			else if ( this.IsDockManagerInDrag )
			{
				// Mouse moves over this control are forwarded to the dock manager's drag while
				// that drag is in progress.
				DockManager.DragManager.MouseMove( e );
			}
		}

		/// <summary>
		/// Raises the <see cref="Control.MouseUp"/> event.
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if ( this.IsInDrag )
				this.dragManager.MouseUp( e );
		}

		/// <summary>
		/// A drag in progress forces the control visible, so hiding it during a drag is ignored.
		/// The fill pane is checked only when the requested value differs from the visibility
		/// before the call.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			// Indicates if the visible property has changed.
			bool changed = !(value == this.Visible);

			if ( this.IsInDrag )
				base.SetVisibleCore( true );
			else
				base.SetVisibleCore( value );

            if (changed && null != DockManager)
                DockManager.VerifyFillPane(false);
		}

		/// <summary>
		/// Raises the <see cref="Control.GotFocus"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			// Don't forward to the dock manager and don't send the focus back to the dock manager.
			// The sub window should just keep the focus it got as the result of a mouse down.
			//

			base.OnGotFocus (e);
		}

		/// <summary>
		/// Raises the <see cref="Control.Click"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			if ( this.IsInDrag )
				this.DragManager.Click();

			base.OnClick (e);
		}

		/// <summary>
		/// Raises the <see cref="Control.DoubleClick"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnDoubleClick(EventArgs e)
		{
			// forward the event to the base class 
			base.OnDoubleClick (e);
		}

		/// <summary>
		/// Processes a tab key.
		/// </summary>
		/// <param name="forward">>True if the focus should move forward.</param>
		/// <returns></returns>
		protected override bool ProcessTabKey(bool forward)
		{
			// Always false, so this control does not move focus on Tab.
			return false;
		}

		/// <summary>
		/// Allows a control to pre-process the Mnemonic keys of the control
		/// </summary>
		/// <param name="charCode">The character code of the given key</param>
		/// <returns>True if the Dock Manager has processed the given key</returns>
		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char charCode)
		{
			// Without a dock manager owner, mnemonics fall back to the base ContainerControl
			// handling.
			if ( this.DockManager != null )
				return this.DockManager.ProcessMnemonic(charCode, this);
			else
				return base.ProcessMnemonic (charCode);
		}

		#region Drag and drop

		// We just want to be able to know when something is being dragged over 
		// the element so that we can show drop indicators.
		//

		/// <summary>
		/// Called when a drag and drop operation changes the location.
		/// </summary>
		/// <param name="drgevent">Drag and drop operation state.</param>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			// Only reports the drag-and-drop step to the dock manager so it can show drop
			// indicators; the event args are passed through as they are.
			if ( this.DockManager != null )
				this.DockManager.ProcessDragDropAction( this, drgevent, DragDropAction.DragOver );

			base.OnDragOver (drgevent);
		}

		/// <summary>
		/// Called when a drag and drop operation enters the vicinity of the current element.
		/// </summary>
		/// <param name="drgevent">Drag and drop operation state.</param>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			if ( this.DockManager != null )
				this.DockManager.ProcessDragDropAction( this, drgevent, DragDropAction.DragEnter );

			base.OnDragEnter (drgevent);
		}

		/// <summary>
		/// Called when a drag and drop operation ends.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnDragLeave(EventArgs e)
		{
			// DragLeave has no DragEventArgs, so null is passed.
			if ( this.DockManager != null )
				this.DockManager.ProcessDragDropAction( this, null, DragDropAction.DragLeave );

			base.OnDragLeave (e);
		}

		/// <summary>
		/// Called when a drag and drop operation occurs.
		/// </summary>
		/// <param name="drgevent">Drag and drop operation state.</param>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if ( this.DockManager != null )
				this.DockManager.ProcessDragDropAction( this, drgevent, DragDropAction.DragDrop );

			base.OnDragDrop (drgevent);
		}

		#endregion //Drag and drop

		/// <summary>
		/// <see cref="Control.OnResize"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

            // The handle may not be created yet. If we post an invoke while the control is being disposed the 
            // handle may become destroyed before the invoked call is execute. That would result in the invoke
            // stalling and thus the Disposed of the control to stall.
            //
            if ( this.Created && this.IsHandleCreated && !this.Disposing && !this.IsDisposed)
                this.WaitToVerifyChildElements();
		}

		/// <summary>
		/// Method that is invoked when the verification of the child elements should occur.
		/// </summary>
		private void DelayVerifyChildElements()
		{
            // This can occur after the child element is disposed - which is effectively right
            // after the control is disposed. So check for the disposing prior to doing the verify.
            //
            if ( this.Disposing || this.IsDisposed )
                return;

            if (!this.IsHandleCreated)
                return;

			// We need to verify that we have child elements. Otherwise we will implicitly
			// create a UI element for this container.
			//
			if ( !this.HasChildren )
				return;

			// Rebuilding is skipped while hidden. The elements stay dirty, so the next layout or
			// resize schedules them again.
			if ( null != this.ControlUIElement && this.ControlUIElement.ChildElementsDirty )
			{
				if ( this.Visible )
                    this.ControlUIElement.VerifyChildElements();
			}
		}

		/// <summary>
		/// Called when the container control performs its layout.
		/// </summary>
		/// <param name="e">Information concerning the Layout operation.</param>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );

			// We needed to handle this in case we're in the visible changed 
			// where our bounds are set before our visible property is actually
			// updated.
			//
			// We can have a call on this thread after the control is disposed/not created.
			//
            if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
			{
				// The element rect is assigned only when it differs, to avoid re-laying out the
				// element for nothing.
				if ( this.ControlUIElement.Rect != this.ClientRectangle )
					this.ControlUIElement.Rect = this.ClientRectangle;

				this.WaitToVerifyChildElements();
			}
		}

		internal void WaitToVerifyChildElements()
		{
			// At most one verification is queued at a time. Repeated resize or add/remove events
			// fold into the pending call.
			if ( this.IsVerifyChildElementsPending )
				return;

            // The handle may not be created yet. If we post an invoke while the control is being disposed the 
            // handle may become destroyed before the invoked call is execute. That would result in the invoke
            // stalling and thus the Disposed of the control to stall.
            //
            if (false == this.IsDisposed && false == this.Disposing && this.HasChildren && this.IsHandleCreated)
			{
				// Nothing is queued while the dock manager suspends layout or when there is no
				// dock manager owner.
				if ( null != this.DockManager && !this.DockManager.IsLayoutSuspended )
					this.pendingVerifyChildElements = this.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.DelayVerifyChildElements ) );
			}
		}

		/// <summary>
		/// Called when a control is added
		/// </summary>
		/// <param name="e"></param>
		protected override void OnControlAdded( ControlEventArgs e )
		{
			base.OnControlAdded (e);

			// We can have a call on this thread after the control is disposed/not created.
			//
            if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
			{
				this.ControlUIElement.DirtyChildElements( false );
				this.WaitToVerifyChildElements();
			}

			// The handler is added even when the element is not dirtied above. OnControlRemoved
			// removes it, so each added control holds exactly one subscription.
			e.Control.VisibleChanged += new EventHandler( this.OnChildControlVisibleChanged );
		}

		/// <summary>
		/// Called when a control is removed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnControlRemoved( ControlEventArgs e )
		{
			base.OnControlRemoved (e);

			e.Control.VisibleChanged -= new EventHandler(this.OnChildControlVisibleChanged);

			// We can have a call on this thread after the control is disposed/not created.
			//
            if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
            {
				this.ControlUIElement.DirtyChildElements( false );
				this.WaitToVerifyChildElements();
			}
		}

		/// <summary>
		/// Invoked when the visible state of a child control has changed.
		/// </summary>
		/// <param name="sender">The originating component.</param>
		/// <param name="e">Event arguments</param>
		private void OnChildControlVisibleChanged( object sender, EventArgs e )
		{
			// We can have a call on this thread after the control is disposed/not created.
			//
            if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
            {
				this.ControlUIElement.DirtyChildElements( false );
				this.WaitToVerifyChildElements();
			}
		}

		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the <see cref="Keys"/> values.</param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// During a drag operation, the ESCape key has special meaning
			if (((keyData & Keys.Escape) == Keys.Escape) && 
				this.IsInDrag )
			{
				// tell the manager to handle it as an input key so that pressing ESC
				// won't put up a message box warning
				return true;
			}

			// Checks the Escape bits with a mask, so Escape combined with modifier keys also
			// counts as an input key during a drag.
			return base.IsInputKey(keyData);
		}

		internal void SetContainerControlState( bool setOn )
		{
			this.SetStyle(ControlStyles.ContainerControl, setOn);
		}

		/// <summary>
		/// <see cref="Control.OnFontChanged"/>
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			// Setting suspendOnFontChanged skips the whole base handling, including the
			// FontChanged event and font propagation to children.
			if ( !this.suspendOnFontChanged )
				base.OnFontChanged( e );
		}

		/// <summary>
		/// <see cref="Control.OwnerChanged"/>
		/// </summary>
		protected override void OwnerChanged()
		{
			// make sure to reset this flag anytime our owner changes
			if ( null != this.DockManager && this.DockManager.IsDesignMode )
				this.SetStyle(ControlStyles.ContainerControl, true);
			else
				this.SetStyle(ControlStyles.ContainerControl, false);

			// UpdateStyles is needed so the new ContainerControl style takes effect on an existing
			// window.
			this.UpdateStyles();

			base.OwnerChanged();
		}
		#endregion // Overrides

		#region IReceive...Message Members

		void IReceiveMouseMessage.MouseDown( MouseEventArgs e )
		{
			this.OnMouseDown( e );
		}

		void IReceiveMouseMessage.MouseMove( MouseEventArgs e )
		{
			this.OnMouseMove( e );
		}

		void IReceiveMouseMessage.MouseUp( MouseEventArgs e )
		{
			this.OnMouseUp( e );
		}

		void IReceiveMouseMessage.DoubleClick( MouseEventArgs e )
		{
			this.OnDoubleClick(EventArgs.Empty);
		}

		void IReceiveKeyMessage.KeyDown( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		void IReceiveKeyMessage.KeyUp( KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		internal void DestroyComponent()
		{
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

			// Assumes a designer host is available; outside a design surface the service is null
			// and this line throws.
			host.DestroyComponent( this );
		}
		#endregion //IReceive...Message Members

		#region Touch

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				UltraDockManager manager = this.DockManager;
				// Off when there is no dock manager owner.
				return manager == null ? false : manager.AreTouchMetricsEnabled;
			}
		}

		internal int AdjustForTouchMode( int extent )
		{
			return this.AdjustForTouchMode( extent, 0 );
		}

		internal int AdjustForTouchMode( int extent, int padding )
		{
            return this.AdjustForTouchMode( extent, true, padding );
		}


		/// <summary>
		/// Without a control element the extent is returned plus the padding, with no touch
		/// scaling. For example, 20 with padding 4 gives 24.
		/// </summary>
		internal int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0)
		{
			if ( this.ControlUIElement != null )
                return this.ControlUIElement.AdjustForTouchMode( extent, adjustByWidth, padding );

            // Not reached by calls with one or two ints, which go to the overloads above.
            return extent + padding; 
		}

		internal Size AdjustForTouchMode( Size size )
		{
			if ( this.ControlUIElement != null )
				return this.ControlUIElement.AdjustForTouchMode( size );

			return size;
		}

		void ISupportTouchMetrics.OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			this.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		void ISupportTouchMetrics.OnTouchProviderStateChange( bool invalidate )
		{
			this.OnTouchProviderStateChange( invalidate );
		}

		/// <summary>
		/// Called when [touch provider registration changed].
		/// </summary>
		/// <param name="touchProvider">The touch provider.</param>
		/// <param name="touchProviderListVersion">The touch provider list version.</param>
		protected internal virtual void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			this.touchProvider = touchProvider;
			this.touchProviderListVersion = touchProviderListVersion;

			UltraDockManager manager = this.DockManager;
			// Assumes a dock manager owner; there is no null check here, unlike
			// AreTouchMetricsEnabled.
			manager.OnTouchModeChanged();
		}

		/// <summary>
		/// Called when [touch provider state change].
		/// </summary>
		/// <param name="invalidate">if set to <c>true</c> [invalidate].</param>
		protected internal virtual void OnTouchProviderStateChange( bool invalidate )
		{
			this.DockManager.OnTouchModeChanged( );
		}

		#endregion //Touch
	}

	#endregion // DockControlBase Class
}
