#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region FloatingToolbarWindowBase

	/// <summary>
	/// An form that is used to hold a <see cref="UltraToolbar"/> that floating within the parent container.
	/// </summary>
	[System.ComponentModel.Designer("Infragistics.Win.UltraWinToolbars.Design.FloatingToolbarWindowBaseDesigner, Infragistics.Win.UltraWinToolbars.DesignTools.Server, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	public class FloatingToolbarWindowBase : System.Windows.Forms.Form, Infragistics.Win.IUltraControlElement, Infragistics.Win.IOwnedForm, Infragistics.Win.UltraWinDock.IDockingAreaEx, Infragistics.Win.UltraWinDock.IDockingArea
	{
		#region Const Variables

		/// <summary>
		/// Opacity never fades below this floor, so a faded toolbar stays visible enough to find
		/// with the mouse.
		/// </summary>
		internal const double MINIMUM_OPACITY = .31;
		/// <summary>
		/// The fade out step is much smaller than the fade in step, so at the 50 ms timer interval
		/// fading out takes about 35 ticks (1.0 to .31) while fading back in takes about 3.
		/// </summary>
		internal const double FADE_OUT_DELTA = .02;
		internal const double FADE_IN_DELTA = .23;

		#endregion Const Variables

		#region Private Variables

		private System.ComponentModel.Container components;
		private UltraToolbar toolbar;
		private UltraToolbarsDockArea dockArea;
		private System.Windows.Forms.Timer fadeTimer;

		private FloatingToolbarUIElement element;

		/// <summary>
		/// Set and cleared by the control element enter and leave callbacks; picks the fade
		/// direction on each timer tick.
		/// </summary>
		private bool isMouseOver = false;
		/// <summary>
		/// Set while this window is the one being dragged, so the first fade request after the drag
		/// restores full opacity.
		/// </summary>
		private bool isDraggingTranslucent = false;

		/// <summary>
		/// Tick count of the last mouse down, used to detect a second press within the system
		/// double click time.
		/// </summary>
		private int lastMouseDownTickCount;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Throws when the toolbar or its ToolbarsManager is null, since nearly every member reads
		/// the manager through the toolbar.
		/// </summary>
		internal FloatingToolbarWindowBase(UltraToolbar toolbar)
		{
			if (null == toolbar)
				throw new System.NullReferenceException(SR.GetString("LE_V2_Exception_4"));

			// verify we have a ToolbarsManager off the toolbar
			//
			if (null == toolbar.ToolbarsManager)
				throw new System.NullReferenceException(SR.GetString("LE_V2_Exception_5"));

			this.SuspendLayout();

			// initialize the private members
			//
			this.components = new Container();
			this.toolbar = toolbar;
			// use the floating caption font
			// instead of the font off the form
			//
			this.Font			= UltraToolbarsManager.FloatingCaptionFont;

			// the window itself is never selectable
			//
			if (toolbar.ToolbarsManager != null &&
				toolbar.ToolbarsManager.IsDesignMode)
			{
				this.SetStyle(ControlStyles.Selectable, false);
			}
			else
			{
				this.SetStyle(ControlStyles.Selectable, false);
			}

			this.SetStyle(ControlStyles.ContainerControl, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// initialize the control
			//
			this.ControlBox			= false;
			this.FormBorderStyle	= System.Windows.Forms.FormBorderStyle.None;
			this.HelpButton			= false;
			this.MaximizeBox		= false;
			this.MinimizeBox		= false;
			this.ShowInTaskbar		= false;
			this.TopLevel			= true;
			this.Visible			= false;

			// With this base class IsFullTrust is false, so the minimum size is set here; the full
			// trust window enforces it through WM_GETMINMAXINFO instead.
			if (!this.IsFullTrust || Utilities.IsInDesignToolsServer)
			{
				this.MinimumSize		= toolbar.GetMinimumFloatingSize();
			}

			// use a helper to ensure the window size has settle
			// based on alignment, style and state of the toolbar 
			//
			this.SetWindowSize();

			// initialize the location
			//
			this.Location			= this.toolbar.ToolbarsManager.GetFloatingWindowLocation(this.toolbar);
			// Manual start position keeps the location computed by the manager instead of letting
			// Windows place the form.
			this.StartPosition		= System.Windows.Forms.FormStartPosition.Manual;

			dockArea				= new UltraToolbarsDockArea(DockedPosition.Floating);

			// temporarily suspend layout
			//
			dockArea.SuspendLayout();

			// configure the dockArea
			//
			dockArea.Name = "DockArea";
			dockArea.ToolbarsManager = this.toolbar.ToolbarsManager;
			// Padding must be set before the dock area is added so the dock area lays out inside
			// the caption and border margins.
			this.SetDockPadding();

			// add the dockarea first so it docks last
			//
			this.Controls.Add(dockArea);

			Form visibleParent = toolbar.ToolbarsManager.FindForm();
			if (visibleParent != null)
			{
				// An MDI child's window is not a suitable owner, so the MDI parent owns the
				// floating window when there is one.
				Form mdiParent = ToolbarsManagerUtilities.GetMdiParent(visibleParent);

				if (mdiParent != null)
					this.Owner = mdiParent;
				else
					this.Owner = visibleParent;
			}

			// If the owner of this form is TopMost, we must be too, otherwise there are
			// problems drawing the owner.
			//
			Form owner = ToolbarsManagerUtilities.GetOwner(this);
			if (owner != null && owner.TopMost)
				this.TopMost = true;

			// With no hosting form the container may sit in a WPF window; ownership and topmost
			// state then come from that window.
			if (visibleParent == null)
			{
				Control dockTarget = this.toolbar.ToolbarsManager.DockWithinContainer;

				if (WPFInteropUtilities.SetWindowAsOwner(dockTarget, this))
					this.TopMost = WPFInteropUtilities.IsControlOnTopMostWindow(dockTarget);
			} 

			// resume layout now
			//
			dockArea.ResumeLayout(false);
			this.ResumeLayout(false);

			// Creating a window can change whether the manager's fade timer should run, so it is
			// checked after the window is set up.
			this.toolbar.ToolbarsManager.CheckFloatingToolbarFadeTimerState();

		}

		#endregion Constructor

		#region Base Class Overrides

		#region Dispose

		/// <summary>
		/// Releases the resources used by the form.
		/// </summary>
		/// <param name="disposing">True when called from Dispose rather than the finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			// The fade timer is created lazily, so it may be null here; unhooking the handler
			// first stops a tick landing on a disposed form.
			if (disposing)
			{
				if (this.fadeTimer != null)
				{
					this.fadeTimer.Enabled = false;
					this.fadeTimer.Tick -= new EventHandler( this.OnFadeTimer );
					this.fadeTimer.Dispose();
					this.fadeTimer = null;
				}

				if (this.components != null)
					this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse button is pressed over the form.
		/// </summary>
		/// <param name="e">A standard MouseEventArgs object</param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// TickCount wraps about every 49.7 days, but the subtraction below still gives the
			// right short interval across the wrap.
			int tickCount = System.Environment.TickCount;

			// a second click on the caption within the double click time while customizing
			// is handled as a double click
			//
			if (this.toolbar.ToolbarsManager.Customizing &&
				tickCount - this.lastMouseDownTickCount <= SystemInformation.DoubleClickTime)
			{
				FloatingToolbarCaptionAreaUIElement captionElement = this.UIElement.GetDescendant(typeof(FloatingToolbarCaptionAreaUIElement)) as FloatingToolbarCaptionAreaUIElement;

				// Only a second press inside the caption counts; a double press elsewhere falls
				// through as an ordinary mouse down.
				if (captionElement != null && captionElement.Contains(new Point(e.X, e.Y)))
				{
					captionElement.ProcessDoubleClick();
					// Returning before the tick count is stored means a third quick click starts a
					// new pair instead of making another double click.
					return;
				}
			}

			this.lastMouseDownTickCount = tickCount;

			// When customizing handles the press, the window is not raised and the base event is
			// not raised.
			if (this.toolbar.ToolbarsManager.Customizing &&
				this.toolbar.ToolbarsManager.ProcessToolbarMouseDownWhileCustomizing(this.UIElement, e))
				return;

			this.MakeTopWindow();

			base.OnMouseDown(e);
		}

		#endregion OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the form.
		/// </summary>
		/// <param name="e">An standard EventArgs object</param>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
		}

		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the form.
		/// </summary>
		/// <param name="e">An standard EventArgs object</param>
		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		#endregion OnMouseLeave

		#region OnPaint

		/// <summary>
		/// Draws the floating toolbar element.
		/// </summary>
		/// <param name="pe">A standard PaintEventArgs object</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// Drawing is skipped while the manager is updating to avoid painting a half updated
			// toolbar.
			if (this.UIElement != null && !this.toolbar.ToolbarsManager.IsUpdating)
			{
				// When the form double buffers, the element is told not to double buffer itself
				// again.
				this.UIElement.Draw(pe.Graphics, pe.ClipRectangle, !this.GetStyle(ControlStyles.OptimizedDoubleBuffer), this.toolbar.ToolbarsManager.AlphaBlendMode);
			}

			base.OnPaint(pe);
		}

		#endregion OnPaint

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the form.
		/// </summary>
		/// <returns>A new <see cref="FloatingToolbarWindowAccessibleObject"/></returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new FloatingToolbarWindowAccessibleObject(this);
		}

		#endregion CreateAccessibilityInstance

		#endregion Base Class Overrides

		#region Properties

		#region Cursor

		/// <summary>
		/// Gets or sets the cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor { get {
			// The element's current cursor, such as a resize cursor over an edge, overrides the
			// form's own cursor.
			if (this.UIElement != null)
			{
				Cursor cursor = this.UIElement.CurrentCursor;
				if (null != cursor)
					return cursor;
			}
			return
			base.Cursor;
		} }

		#endregion Cursor

		#region DockArea

		internal UltraToolbarsDockArea DockArea { get {
			return this.dockArea;
		} }

		#endregion DockArea

		#region IsFullTrust
        /// <summary>
        /// Gets a boolean value indicating if the library is running in full trust.
        /// </summary>
		protected virtual bool IsFullTrust { get { return false; } }
		#endregion IsFullTrust

		#region Toolbar

		/// <summary>
		/// Returns the <see cref="UltraToolbar"/> hosted within this form.
		/// </summary>
		public UltraToolbar Toolbar { get {
			return this.toolbar; } }

		#endregion Toolbar

		#region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> associated with this form's toolbar.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get {
			return this.toolbar.ToolbarsManager; } }

		#endregion ToolbarsManager

		#region UIElement

		/// <summary>
		/// Returns the root element associated with the <see cref="ToolbarsManager"/>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FloatingToolbarUIElement UIElement { get {
			// Created on first use and kept for the life of the form.
			if (null == element)
				element = new FloatingToolbarUIElement(this);

			return this.element;
		} }

		#endregion UIElement

		#endregion Properties

		#region Methods

		#region Private Methods

		#region OnFadeTimer

		/// <summary>
		/// Each tick moves opacity one step toward full or toward the floor and stops the timer
		/// once that bound is reached, so it does not tick while idle.
		/// </summary>
		private void OnFadeTimer(object sender, System.EventArgs e)
		{

			if (this.isMouseOver)
			{
				this.Opacity = System.Math.Min(1, this.Opacity + FADE_IN_DELTA);
				fadeTimer.Enabled = (this.Opacity < 1);
			}
			else
			{
				this.Opacity = System.Math.Max(MINIMUM_OPACITY, this.Opacity - FADE_OUT_DELTA);
				fadeTimer.Enabled = (this.Opacity > MINIMUM_OPACITY);
			}
		}

		#endregion OnFadeTimer

		#region OnActivated

        /// <summary>
        /// Called when the control is activated.
        /// </summary>
        /// <param name="e">An standard EventArgs object</param>		
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			if (this.Toolbar is UltraTaskPaneToolbar && ((UltraTaskPaneToolbar)this.Toolbar).WasEnterInvokedForContentControl)
			{
				this.ToolbarsManager.OnTaskPaneContentControlEnter(this.Toolbar as UltraTaskPaneToolbar);
			}
		}
		#endregion OnActivated

		#region OnDeactivate

        /// <summary>
        /// Called when the control is de-activated.
        /// </summary>
        /// <param name="e">An standard EventArgs object</param>
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);

			// If the Toolbar is a Task Pane, the header toolbar probably needs repainting.
			if (this.Toolbar is UltraTaskPaneToolbar)
				this.ToolbarsManager.InvalidateToolbar(((UltraTaskPaneToolbar)this.Toolbar).HeaderToolbar); 

			// a tool which has capture, but no open dropdown, should lose capture
			// If the active window is this form or one it owns, return
			//
			Form activeForm = ToolbarsManagerUtilities.ActiveForm;
			// Focus staying in this form or a form it owns, such as a dropdown, does not count as
			// leaving the toolbar.
			if (activeForm != null)
				if (activeForm.Owner == this || activeForm == this)
					return;

			// Capture held by a tool on this toolbar is released, edit mode ended and the active
			// tool cleared so nothing stays captured after focus leaves.
			if (this.toolbar != null &&
				this.toolbar.ToolbarsManager != null &&
				this.toolbar == this.toolbar.ToolbarsManager.ToolbarWithCapture)
			{
				this.toolbar.ToolbarsManager.PerformExitEditModeTasks();
				this.toolbar.ToolbarsManager.ToolOwnerWithCapture = null;
				this.toolbar.ToolbarsManager.InternalSetActiveTool( null, false, true );
			}

			this.toolbar.ToolbarsManager.CheckActiveForm();

		}
		#endregion OnDeactivate

		#region SetDockPadding

		/// <summary>
		/// Top padding is the caption height plus 2, or 2 with no caption; sides are 3 and bottom
		/// 2. With a 14 pixel caption the top padding is 16.
		/// </summary>
		private void SetDockPadding()
		{
			if (this.toolbar.ShowFloatingWindowCaption)
			{
				// use the RAD caption area height
				//
				this.DockPadding.Top	= this.ToolbarsManager.FloatingToolbarCaptionHeight + 2;
			}
			else
			{
				// use 2 pixels
				//
				this.DockPadding.Top	= 2;
			}

			this.DockPadding.Bottom = 2;
			this.DockPadding.Left	= 3;
			this.DockPadding.Right	= 3;

			// The net change of these four lines is zero; both padding values stay as set above.
			this.DockPadding.Top	+= 1;
			this.DockPadding.Bottom += 1;
			this.DockPadding.Top	-= 1;
			this.DockPadding.Bottom -= 1;
		}

		#endregion SetDockPadding

		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Also resizes the window, since dirtied elements can change the toolbar's floating size.
		/// </summary>
		internal void DirtyChildElements()
		{
			// dirty child elements for the toolbar
			//
			this.UIElement.DirtyChildElements();

			// dirty child elements for the dockarea
			//
			this.DockArea.DirtyChildElements();

			// ensure window size is correct
			//
			this.SetWindowSize();
		}

		/// <summary>
		/// These forward calls skip this class's overrides, so no double click check, customize
		/// handling or raising happens for forwarded events.
		/// </summary>
		internal void ForwardMouseDownMessage(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		internal void ForwardMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
		}

		internal void ForwardMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		internal void ForwardMouseMoveMessage(System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		internal void ForwardMouseUpMessage(System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		internal void MakeTopWindow()
		{
			// Inside the design tools server the window is a child control, so z order among
			// siblings is enough.
			if (Utilities.IsInDesignToolsServer)
			{
				this.BringToFront(); 
			}
			else if (this.IsFullTrust == false)
			{
				// non-FullTrust
				//
				this.TopMost = true;
				this.TopMost = false;
			}
			else 
			{
				// _FullTrust
				try
				{
					// Same topmost toggle through SetWindowPos with no activation, so the floating
					// window does not steal focus; falls back to the TopMost property if the
					// native call throws.
					NativeWindowMethods.SetWindowPosApi( this.Handle, (IntPtr)NativeWindowMethods.HWND_TOPMOST, this.Location.X, this.Location.Y, 0, 0, NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE );
					NativeWindowMethods.SetWindowPosApi( this.Handle, (IntPtr)NativeWindowMethods.HWND_NOTOPMOST, this.Location.X, this.Location.Y, 0, 0, NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE );
				}
				catch ( Exception )
				{
					this.TopMost = true;
					this.TopMost = false;
				}
			}
		}

		internal void OnControlElementMouseEnter()
		{
			this.isMouseOver = true;

			// Starting the fade on enter brings a faded window back to full opacity.
			this.OnFloatingToolbarFadeTimer();
		}

		internal void OnControlElementMouseLeave()
		{
			this.isMouseOver = false;
		}

		internal void OnFloatingToolbarFadeTimer()
		{
			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;

			// Full opacity is forced when fading is turned off, the manager's timer is stopped, or
			// a tool dropdown is open so the open tool is not faded.
			if (manager.FloatingToolbarFadeDelay < 1 || !manager.FloatingToolbarFadeTimer.Enabled || this.toolbar.IsAnyToolOpen)
			{
				this.Opacity = 1;
				return;
			}

			if (manager.ToolBeingEdited != null)
			{
				if (manager.ToolBeingEdited.OwnerInternal == this.toolbar)
				{
					this.Opacity = 1;
					return;
				}
			}

			// The dragged window turns translucent at once rather than fading.
			if (manager.FloatingWindowBeingDragged == this)
			{
				this.isDraggingTranslucent = true;

				this.Opacity = MINIMUM_OPACITY;

				return;
			}

			// The first request after a drag ends jumps back to full opacity instead of fading in
			// from the floor.
			if (this.isDraggingTranslucent)
			{
				this.isDraggingTranslucent = false;

				this.Opacity = 1;

				return;
			}

			if (this.fadeTimer == null)
			{
				this.fadeTimer = Utilities.CreateTimer();
				this.fadeTimer.Tick += new EventHandler( this.OnFadeTimer );
				this.fadeTimer.Interval = 50;
			}

			// The timer only runs when opacity still has room to move in the current direction.
			if (this.isMouseOver)
				this.fadeTimer.Enabled = (this.Opacity < 1);
			else
				this.fadeTimer.Enabled = (this.Opacity > MINIMUM_OPACITY);

		}

		internal void SetWindowSize()
		{
			// if we are merging, don't do anything
			if (this.ToolbarsManager != null && this.ToolbarsManager.IsMergingMdiChild)
				return;

			if (this.toolbar.DockedPosition == DockedPosition.Floating && this.toolbar.VisibleResolved)
			{
				// The calculated size is the toolbar's client size; caption and border space are
				// added below. For example 100 by 24 with a 14 pixel caption becomes 106 by 44 for
				// a plain toolbar, or 104 by 42 for a task pane toolbar.
				Size calculatedSize	= this.toolbar.CalculateFloatingWindowSize();

				// update the internal floating size
				//
				this.toolbar.InternalSetFloatingSize(calculatedSize);

				// now update the size of the form so it accomodates the height
				// of the floating caption area if one is present and the client area
				//
				if (this.toolbar.ShowFloatingWindowCaption)
					calculatedSize.Height += this.ToolbarsManager.FloatingToolbarCaptionHeight;

				// add space for left and right borders
				//
				calculatedSize.Width += 4;

				// Task pane toolbars do not get the extra 2 pixels each way that other toolbars
				// get.
				if (!(this.toolbar is UltraTaskPaneToolbar))
				{
					calculatedSize.Width += 2;
					calculatedSize.Height += 2;
				}

				// add space for top and bottom borders
				//
				calculatedSize.Height += 4;

				// don't sent the size if the size didn't change
				//
				if (calculatedSize != this.Size)
				{
					// update the dockpadding to match the new caption height
					//
					this.SetDockPadding();
					// Padding is refreshed before the resize so the layout triggered by the new
					// size uses the current caption height.
					this.Size = calculatedSize;
				}
			}
		}

		internal void ShowNoActivate()
		{
			UltraToolbarsManager tbMgr = this.ToolbarsManager;
			
			if (Utilities.IsInDesignToolsServer)
			{
				// In the designer the window becomes a child of the dock container and is added
				// with its dock area to the nested container, only on the first show.
				if (this.Parent == null)
				{

					this.TopLevel			= false;
					this.Parent = tbMgr.DockWithinContainer;

					Design.DesignerUtilities.AddToNestedContainer(tbMgr.DockWithinContainer, this);
					Design.DesignerUtilities.AddToNestedContainer(this, this.DockArea);

				}
				else
					this.BringToFront();
				
				this.Visible = true;

				if (tbMgr != null)
					tbMgr.OnFloatingToolbarWindowShown(this);

			}
			else if (this.IsFullTrust == false)
			{
				// non-FullTrust
				//
				this.Visible = true;
				if (tbMgr != null)
					tbMgr.OnFloatingToolbarWindowShown(this);
			}
			else
			{
				// Full Trust
				//
				try
				{
					// Moves the window without sizing or activating, then shows it with SW_SHOWNA
					// so focus stays in the owner.
					NativeWindowMethods.SetWindowPosApi( this.Handle, (IntPtr)0, this.Location.X, this.Location.Y, 0, 0, NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE );
					NativeWindowMethods.ShowWindowApi( this.Handle , NativeWindowMethods.SW_SHOWNA);
				}
				catch (Exception)
				{
					this.Visible = true;
				}
				if (tbMgr != null)
					tbMgr.OnFloatingToolbarWindowShown(this);
			}
		}

		#endregion Internal Methods

		#endregion Methods

		#region IUltraControlElement Members

		Infragistics.Win.ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.UIElement; }
		}

		#endregion

		#region IOwnedForm Members

		/// <summary>
		/// The owner reported through this interface is the manager's dock container, not the
		/// form's Owner.
		/// </summary>
		Control IOwnedForm.Owner
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManager;
				if (tbMgr != null)
					return tbMgr.DockWithinContainer;

				return null;
			}
		}

		#endregion

		#region IDockingArea Members

		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			// Fixed priority reported to the docking framework for this floating area.
			get { return 1000; }
		}
		#endregion

		#region IDockingAreaEx Members

		Infragistics.Win.UltraWinDock.DockingAreaPosition Infragistics.Win.UltraWinDock.IDockingAreaEx.Position
		{
			get { return UltraWinDock.DockingAreaPosition.Floating; }
		}
		#endregion

        /// <summary>
        /// The accessible object for the floating toolbar window.
        /// </summary>
		protected class FloatingToolbarWindowAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private FloatingToolbarWindowBase floatingToolbarWindow;

            /// <summary>
            /// Initializes a new instance of <see cref="FloatingToolbarWindowAccessibleObject"/>
            /// </summary>
            /// <param name="floatingToolbarWindow">The floating toolbar window this object represents.</param>
			public FloatingToolbarWindowAccessibleObject( FloatingToolbarWindowBase floatingToolbarWindow ) : base( floatingToolbarWindow )
			{
				this.floatingToolbarWindow = floatingToolbarWindow;
			}

            /// <summary>
            /// Indicates the accessible child corresponding to the specified index.
            /// </summary>
			public override AccessibleObject GetChild( int index )
			{
				// Children in order: the quick customize tool if present, then the close button if
				// present, then the dock area, which is always last. GetChildCount must match this
				// order.
				switch ( index )
				{
					case 0:
					{
						UIElement element = this.GetQuickCustomizeToolUIElement();

						if ( element != null )
							return element.AccessibilityInstance;

						element = this.GetFloatingToolbarCloseButtonUIElement();

						if ( element != null )
							return element.AccessibilityInstance;

						return this.floatingToolbarWindow.DockArea.AccessibilityObject;
					}
					case 1:
					{
						if ( this.HasQuickCustomizeToolUIElement )
						{
							UIElement element = this.GetFloatingToolbarCloseButtonUIElement();

							if ( element != null )
								return element.AccessibilityInstance;

							return this.floatingToolbarWindow.DockArea.AccessibilityObject;
						}

						if ( this.HasFloatingToolbarCloseButtonUIElement )
							return this.floatingToolbarWindow.DockArea.AccessibilityObject;

						break;
					}
					case 2:
					{
						if ( this.HasFloatingToolbarCloseButtonUIElement && this.HasQuickCustomizeToolUIElement )
							return this.floatingToolbarWindow.DockArea.AccessibilityObject;

						break;
					}
				}

				return null;
			}

            /// <summary>
            /// The count of child accessible objects.
            /// </summary>
			public override int GetChildCount()
			{
				// The dock area is always counted; each optional button adds one, so the count is
				// 1 to 3.
				int count = 1;

				if ( this.HasFloatingToolbarCloseButtonUIElement )
					count++;

				if ( this.HasQuickCustomizeToolUIElement )
					count++;

				return count;
			}
			
            /// <summary>
            /// Indicates the currently focused child.
            /// </summary>
			public override AccessibleObject GetFocused()
			{
				return this.GetFocusedChildControl();
			}
			
            /// <summary>
            /// Indicates the currently selected child.
            /// </summary>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

            /// <summary>
            /// Returns the child object at the given screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
			public override AccessibleObject HitTest( int x, int y )
			{
				UIElement element = this.floatingToolbarWindow.UIElement;

				if ( element != null )
				{
					Point clientPoint = new Point( x, y );
					clientPoint = this.FloatingToolbarWindow.PointToClient( clientPoint );

					UIElement elementAtPoint = element.ElementFromPoint( clientPoint );

					// A point over the quick customize tool or any of its descendants maps to the
					// tool's own accessible object rather than the element.
					if ( elementAtPoint is QuickCustomizeToolUIElement )
						return this.FloatingToolbarWindow.Toolbar.QuickCustomizeTool.AccessibilityObject;
					else if ( elementAtPoint != null )
					{
						elementAtPoint = elementAtPoint.GetAncestor( typeof( QuickCustomizeToolUIElement ) );

						if ( elementAtPoint != null )
							return this.FloatingToolbarWindow.Toolbar.QuickCustomizeTool.AccessibilityObject;
					}
				}

				AccessibleObject accessibleObject = base.HitTest( x, y );

				// Child controls found by the base test win; only when the base returns this
				// object is the element tree searched.
				if ( accessibleObject != this )
					return accessibleObject;

				if ( element == null )
					return null;

				return element.HitTest( x, y );
			}

            /// <summary>
            /// The name associated with the toolbar.
            /// </summary>
			public override string Name
			{
				get
				{
					// The name comes from, in order: an explicit accessible name, the toolbar's
					// AccessibleName, then the toolbar text.
					string name = base.Name;

					if ( name != null && name.Length > 0 )
						return name;

					name = this.floatingToolbarWindow.Toolbar.AccessibleName;

					if ( name != null && name.Length > 0 )
						return name;

					return this.FloatingToolbarWindow.Toolbar.Text;
				}
				set
				{
					base.Name = value;
				}
			}

            /// <summary>
            /// Allows for navigation to related controls.
            /// </summary>
            /// <param name="navdir">The navigation direction.</param>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				return base.Navigate( navdir );
			}

            /// <summary>
            /// The role of the fake accessible form object
            /// </summary>
			public override AccessibleRole Role
			{
				get
				{
					AccessibleRole role = this.floatingToolbarWindow.AccessibleRole;

					// A default role is reported as ToolBar; any role set on the form is used
					// through the base.
					if ( role == AccessibleRole.Default )
						return AccessibleRole.ToolBar;

					return base.Role;
				}
			}

            /// <summary>
            /// The state of the control
            /// </summary>
			public override AccessibleStates State
			{
				get
				{
					// A disabled window is reported as unavailable, never as invisible or
					// focusable.
					AccessibleStates states = AccessibleStates.Moveable;

					if ( !this.floatingToolbarWindow.Enabled )
						states |= AccessibleStates.Unavailable;
					else if ( this.floatingToolbarWindow.Visible )
					{
						states |= AccessibleStates.Focusable;

						if ( this.floatingToolbarWindow.ContainsFocus )
							states |= AccessibleStates.Focused;
					}
					else
						states |= AccessibleStates.Invisible;

					if ( this.Bounds.IsEmpty )
						states |= AccessibleStates.Offscreen;

					return states;
				}
			}

			private UIElement GetQuickCustomizeToolUIElement()
			{
				UIElement element = this.floatingToolbarWindow.UIElement;

				if ( element == null )
					return null;

				return element.GetDescendant( typeof( QuickCustomizeToolUIElement ) );
			}

			private UIElement GetFloatingToolbarCloseButtonUIElement()
			{
				UIElement element = this.floatingToolbarWindow.UIElement;

				if ( element == null )
					return null;

				return element.GetDescendant( typeof( FloatingToolbarCloseButtonUIElement ) );
			}

            /// <summary>
            /// Returns the associated floating toolbar window.
            /// </summary>
			public FloatingToolbarWindowBase FloatingToolbarWindow
			{
				get { return this.floatingToolbarWindow; }
			}

			private bool HasQuickCustomizeToolUIElement
			{
				get { return this.GetQuickCustomizeToolUIElement() != null; }
			}

			private bool HasFloatingToolbarCloseButtonUIElement
			{
				get { return this.GetFloatingToolbarCloseButtonUIElement() != null; }
			}
		}
	}

	#endregion FloatingToolbarWindowBase
}
