using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms.Layout;
using Infragistics.Win;
using Infragistics.Win.UltraWinForm;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// A docking area that can be associated with an UltraFormManager.	
	/// </summary>
	/// 
	
	#region UltraFormDockArea
	[ToolboxItem( false ) ]    
	[Designer("Infragistics.Win.UltraWinForm.Design.UltraFormDockAreaDesigner, Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	public class UltraFormDockArea : UltraControlBase, Infragistics.Win.UltraWinDock.IDockingArea, IUltraControl, ISupportGlass
	{
		#region Delegates

		private delegate void AccessibilityNotifyClientsDelegate( AccessibleEvents accEvent, int childID );

		#endregion // Delegates
		
		#region Member Variables
        
		private UltraFormDockAreaUIElement mainElement;
		private UltraFormManager formManager;
		private DockedPosition dockedPosition = DockedPosition.None;
        private bool isPopupArea;
		private AccessibleObject accessibleObject;
		private AccessibleObject lastFocusedAccessibleObject;
		private AccessibleEvents accessiblePendingEventId = AccessibleEvents.HelpChange;
		private int accessiblePendingChildId = -2;
		private Size requestedDockAreaSize = new Size(-1, -1);
        private object subclasser;
		private bool isUpdatingDockAreaSize;
		private DefaultableBoolean isOutermostDockArea = DefaultableBoolean.Default;

		private int initialResizeAreaExtent = 0;
		private Region transparentRegion = null;

		// SSP 8/6/07 BR24764
		// 
		private Bitmap cachedPaint = null;

		private Rectangle? newBounds = null;

		// JJD 10/05/07 - BR27258
		// 
		private bool isControlContainerHostForPopupMenu = false;

		// MRS 10/19/2007 - BR27269
		private Control parentForHiddenContainedControls = null;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of UltraFormDockArea.	
		/// </summary>
		public UltraFormDockArea()
		{
			this.InitControlStyles();
		}

		// SSP 2/12/02
		// Added an overload constructor that accepts a DockedPosition.
		//
		/// <summary>
		/// Initializes a new instance of UltraFormDockArea.	
		/// </summary>
		/// <param name="dockedPosition">A DockedPosition value that specifies the position of the docked area.</param>
		public UltraFormDockArea( DockedPosition dockedPosition )
		{
			this.InitControlStyles();
			this.Initialize( dockedPosition );
		}

        /// <summary>
        /// Initializes a new instance of UltraFormDockArea.	
        /// </summary>
        /// <param name="dockStyle">A DockStyle value.</param>
        internal UltraFormDockArea( DockStyle dockStyle ) : this( dockStyle, false ){ }

		// JJD 10/05/07 - BR27258
		// Added an overload constructor that accepts a DockStyle and a bool
		// indicating whether to treat this popuparea as a container host for a
		// popup menu
		//
        /// <summary>
        /// Initializes a new instance of UltraFormDockArea.	
        /// </summary>
        /// <param name="dockStyle">A DockStyle value.</param>
		/// <param name="isControlContainerHostForPopupMenu">Indicates whether the area hosts the controls of a popup menu.</param>
		internal UltraFormDockArea( DockStyle dockStyle, bool isControlContainerHostForPopupMenu )
        {
            this.InitControlStyles();
            this.dockedPosition = DockedPosition.None;
			this.isControlContainerHostForPopupMenu = isControlContainerHostForPopupMenu;
            base.Dock = dockStyle;
            this.isPopupArea = true;
        }

		#endregion // Constructor

		#region OverridenProperties

		#region AccessibilityInstance
		/// <summary>
		/// Invoked when the control class creates a new instance of the 
		/// default AccessibleObject class from the base CreateAccessibilityInstance method.
		/// </summary>
		/// <returns>A new instance of AccessibleObject for this dock area.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			// With no form manager the return is null, and the accessible object is kept so that
			// focus notifications can query it.
			if (this.formManager == null)
				return null;

			this.accessibleObject = formManager.CreateAccessibilityInstance(this);
			return this.accessibleObject;
		}
		#endregion AccessibilityInstance

		#region Dispose
		/// <summary>
		/// Releases the resources used by the dock area.
		/// </summary>
		/// <param name="disposing">True to release managed resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Only managed resources are released here: the cached bitmap and the glass region.
			if ( disposing )
			{
				this.ClearCachedPaint( );
				this.ClearTransparentRegion( );
			}

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Dock
		/// <summary>
        /// Gets or sets which control borders are docked to its parent control and determines how a control is resized with its parent.
		/// </summary>
		/// <exception cref="NotSupportedException"></exception>
		[ 
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public new DockStyle Dock
		{
			get { return base.Dock; }
            // Docking comes only from DockedPosition or the constructor; a direct set throws.
            set { throw new NotSupportedException( SR.GetString("LE_V2_Exception_89") ); }
		}
		#endregion Dock

		#region Font
		/// <summary>
		/// Gets the font of the text displayed by the control.
		/// </summary>
		[ 
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			// Font is driven by the form manager's MenuFont, so a set is ignored.
			set
			{
			}
		}
		#endregion Font
		
		#region OnCreateControl
		/// <summary>
		/// Called when the control is first created
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

            this.CreateSubclasser();
		}
		#endregion OnCreateControl

		#region OnLocationChanged
		/// <summary>
		/// Called when the location of the control changes
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLocationChanged(EventArgs e)
		{
			// The outermost state depends on position, so the cache is cleared before the base
			// raises the event. When the answer flips on a rounded form, all elements are dirtied
			// later through BeginInvoke, outside the current layout pass.
			DefaultableBoolean wasOutermost = this.isOutermostDockArea;

			this.isOutermostDockArea = DefaultableBoolean.Default;

			base.OnLocationChanged (e); 

			if (wasOutermost != DefaultableBoolean.Default &&
				this.IsOutermostDockArea != ( wasOutermost == DefaultableBoolean.True ) &&
				this.IsHandleCreated &&
				// JJD 10/05/07 - BR27258
				// Skip the call when we are disposing
				//
				!this.Disposing &&
				// JJD 9/12/07 - BR26617
				// Check for Intialized, not FormStyle
				//
                this.formManager != null && this.formManager.Initialized && this.formManager.IsFormRounded )
            {
				this.BeginInvoke( new MethodInvoker( this.formManager.DirtyAllElements ) );
            }
		}
		#endregion OnLocationChanged

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse down the control
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
        }
     
		#endregion OnMouseDown

		#region OnPaint
		/// <summary>
		/// Called when the control is being painted.
		/// </summary>
		/// <param name="pe">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// SSP 8/6/07 BR24764
			// Not storing a cached image between invalidations and repaints messes up the win98 appearance of the 
			// caption area for outlook bars because the cached value is the one borrowed from the main form in the 
			// WM_PRINT message handler and its understanding of what the paint area rectangle is messes things up.
			// 
			// ----------------------------------------------------------------------------------------------------
			if ( null != this.cachedPaint )
			{
				pe.Graphics.DrawImageUnscaled( this.cachedPaint, Point.Empty );

				this.ClearCachedPaint( );

				this.Invalidate( );
				return;
			}
			// ----------------------------------------------------------------------------------------------------

			this.SetDockAreaColorProps();
            
			base.OnPaint (pe);					
		}
		#endregion OnPaint

		#region OnResize
		/// <summary>
		/// Called when the control is resized.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{

			base.OnResize (e);

			// SSP 5/23/05 BR03943
			// Added support for transparent control and parents.
			// 
			
			ISupportGlass iSupportGlass = this as ISupportGlass;
			iSupportGlass.UpdateTransparentRegion( );
			if ( iSupportGlass.HasTransparentRegion )
				this.Invalidate( iSupportGlass.TransparentRegion );
			
			// JJD 7/5/06 BR13369/BR13540
			// update in particular if we are inside a non-client paint message handler
			if (this.formManager != null && this.formManager.IsInResize && this.formManager.IsFormRounded)
				this.Update();
		}
		#endregion OnResize
		
		#region SetBoundsCore
		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		/// <param name="x">The suggested x-coordinate of the control.</param>
		/// <param name="y">The suggested y-coordinate of the control.</param>
		/// <param name="width">The suggested width of the control.</param>
		/// <param name="height">The suggested height of the control.</param>
		/// <param name="specified"></param>
		protected override void SetBoundsCore( int x, int y, int width,int height, BoundsSpecified specified )
		{
			// Keeps the incoming bounds visible to ClientAreaRect while the base call runs, so
			// layout code that reads it during this call sees the proposed size rather than the
			// current ClientRectangle; the finally restores the outer value so nested calls unwind
			// correctly.
			Rectangle? oldVal = this.newBounds;

			try
			{
				this.newBounds = new System.Drawing.Rectangle( x, y, width, height );

				// Only size changes are corrected; a pure location move keeps the caller's width
				// and height. A zero mask is treated as a full change.
				if ( ( specified & ( BoundsSpecified.Width | BoundsSpecified.Height ) ) != 0 || 
					specified == 0 )
				{
					Size newSize = new Size( width, height );
					this.RefreshDockAreaSize( ref newSize );

					// The dock area fixes its own extent, so a bottom or right area is shifted to
					// keep its far edge where the caller put it. Example: a bottom area asked for
					// y=500, height=20 but needing 30 moves to y=490.
					if( this.DockedPosition == DockedPosition.Bottom )
						y -= newSize.Height - height;
					else if( this.DockedPosition == DockedPosition.Right )
						x -= newSize.Width - width;

					width = newSize.Width;
					height = newSize.Height;
				}

				base.SetBoundsCore(x, y, width, height, specified);
			}
			finally
			{
				this.newBounds = oldVal;
			}
		}
		#endregion SetBoundsCore
		
		#region TabIndex

		/// <summary>
		/// Gets or sets the tab order of the control within its parent control.
		/// </summary>
		/// <remarks>
		/// <para class="body">The dock area does not support setting this property.</para>
		/// </remarks>
		/// <exception cref="NotSupportedException"></exception>
		[ 
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public new int TabIndex 
		{
			get	{ return base.TabIndex; }
			set	{ throw new NotSupportedException( SR.GetString("LE_V2_Exception_90") ); }
		}

		/// <summary>
		/// Indicates whether the property should be persisted
		/// </summary>
		/// <returns>Returns an <see cref="System.Boolean">Boolean</see>.</returns>
		protected bool ShouldSerializeTabIndex()
		{
			return false;
		}

		#endregion // TabIndex

		#region TabStop

		/// <summary>
		/// Gets or sets a value indicating that the user can give the control input focus by using the TAB key.
		/// </summary>
		/// <exception cref="NotSupportedException"></exception>
		[ 
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public new bool TabStop 
		{
			get	{ return false; }
			set	{ throw new NotSupportedException( SR.GetString("LE_V2_Exception_91") );}
		}

		/// <summary>
		/// Indicates whether the property should be persisted
		/// </summary>
		/// <returns>Returns an <see cref="System.Boolean">Boolean</see>.</returns>
		protected bool ShouldSerializeTabStop()
		{
			return false;
		}

		#endregion // TabStop

		#endregion OverridenProperties

		#region UIElement Related

		#region ControlElement
		/// <summary>
		/// Protected property returning the UIElement for the dock area.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created lazily and only once a form manager is set; until then it stays null.
				if ( this.mainElement == null )
				{
					if ( this.formManager != null )
						this.mainElement = new UltraFormDockAreaUIElement( this, this.isPopupArea );			
				}

				return this.mainElement;
			}
		}
		#endregion ControlElement

		#endregion UIElement Related

		#region UltraFormDockArea Extended Properties

		#region FormManager

		/// <summary>
		/// Gets the object used to style the UltraFormDockArea.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Every <see cref="UltraFormDockArea"/> must be associated with appropriate UltraFormManager.
		/// </para>
		/// </remarks>
		[ 
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public UltraFormManager FormManager
		{
			get
			{
				return this.formManager;
			}
			set
			{
				// A dock area may belong to only one manager. Setting the same manager again or
				// clearing to null is allowed.
				if ( null != value  
					&& null != this.formManager
					&& this.formManager != value )
				{
					throw new NotSupportedException( SR.GetString("LE_V2_Exception_92") );
				}

				this.formManager = value;

				if ( this.formManager != null )
				{
					// MRS 3/4/05 
					// Set the color props before calling DockAreaInitialized
					this.SetDockAreaColorProps();

					this.formManager.DockAreaInitialized( this );

					this.RefreshDockAreaSize( );
				}
				else if ( this.mainElement != null )
				{
					this.mainElement.Dispose();
					this.mainElement = null;
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted
		/// </summary>
		/// <returns>Returns a <b>Boolean</b> indicating whether the property should be persisted.</returns>
		protected bool ShouldSerializeFormManager()
		{
			return this.formManager != null;
		}
		#endregion FormManager

        #region DockedLocation
        // SSP 2/12/02
        // Changed the DockedLocation property to not only initialize the control, but also
        // set and internal docked position field.
        /// <summary>
        /// Gets or sets the position of the docked area.
        /// </summary>
		[ 
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			EditorBrowsable(EditorBrowsableState.Never)
		]
        public DockedPosition DockedPosition
        {
            get
            {
                return this.dockedPosition;
            }
            set
            {
                this.dockedPosition = value;
                // Initialize throws for None, so this setter only takes the four edges.
                this.Initialize( this.dockedPosition );
            }
        }

		/// <summary>
		/// Indicates whether the property should be persisted
		/// </summary>
		/// <returns>Returns a <b>Boolean</b> indicating whether the property should be persisted.</returns>
		protected bool ShouldSerializeDockedLocation()
		{
			// SSP 5/3/02
			// Since this dock area is locked to the four sides of the parent form, let us always serialize
			// the property no matter what.
			//
			return true;
		}
		
        #endregion DockedLocation

		#region InitialResizeAreaExtent

		/// <summary>
		/// Property used to cache and restore the resize area
		/// </summary>
		[DefaultValue( 0 )]
		[ Browsable(false) ]
		public int InitialResizeAreaExtent
		{
			get{ return this.initialResizeAreaExtent;}
			set{ this.initialResizeAreaExtent = value;}
		}

		#endregion // InitialResizeAreaExtent

		#region IsVertical

		/// <summary>
		/// Indicates if the area is a vertically docked area
		/// </summary>
		public bool IsVertical
		{
			get 
			{ 
				return this.DockedPosition == DockedPosition.Left 
					|| this.DockedPosition == DockedPosition.Right;
			}
		}

		#endregion // IsVertical

		#region UIRole - NAS 9.1 - App Styling

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.AppStyling.UIRole"/> object used to style the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraFormManager formManager = this.FormManager;

				if (null == formManager)
					return null;

                // JJD 8/20/07 - BR25680
                // Use our 'dockedPosition' member instead of the DockStyle
                //
				UltraFormStyleUtils.Role role;
				// The role follows dockedPosition, not the Dock style, so popup areas with
				// position None take the generic role.
				switch (this.dockedPosition)
				{
					case DockedPosition.None:
						role = UltraFormStyleUtils.Role.UltraFormDockArea;
						break;
					case DockedPosition.Left:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaLeft;
						break;
					case DockedPosition.Right:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaRight;
						break;
					case DockedPosition.Top:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaTop;
						break;
					case DockedPosition.Bottom:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaBottom;
						break;
					default:
						role = UltraFormStyleUtils.Role.UltraFormDockArea;
						break;
				}

				return UltraFormStyleUtils.GetRole(formManager, role);
							}
		}
		#endregion //UIRole


		#endregion // UltraFormDockArea Extended Properties

		#region Subclassed Window
		
		// Subclasses the dock area's window so that mouse activation and
		// non-client hit testing can be adjusted for rounded forms.
		//
		[SuppressUnmanagedCodeSecurity]
		[ComVisible( false ) ]
		[System.Security.SecurityCritical]
		private class DockAreaSubClasser : ControlNativeWindow
		{
			private const int MA_NOACTIVATE = 3;

			private UltraFormDockArea dockArea;
			private bool active;

			internal DockAreaSubClasser( UltraFormDockArea dockArea ) : base( dockArea )
			{
				this.dockArea = dockArea;
			}

			public override void	Activate()
			{
				this.active = true;
				base.Activate();
			}

			public override void Deactivate()
			{
				this.active = false;
				base.Deactivate();
			}

			[SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true )]
			protected override void WndProc( ref Message m )
			{
                // Hooks apply only while the subclasser is active; otherwise every message goes
                // straight to the default handling.
                if ( this.active )
                {
                    switch ( m.Msg )
                    {
                        case NativeWindowMethods.WM_MOUSEACTIVATE:
                        {
							// Don't activate the window when the form is already active
							if ( this.dockArea.formManager != null && this.dockArea.formManager.IsFormActiveInternal )
							{
								m.Result = new IntPtr( MA_NOACTIVATE );
								return;
							}
                            break;
                        }

                        case NativeWindowMethods.WM_NCHITTEST:
                        {
                            // The default hit test runs first and its result stays unless a
                            // non-client area of a rounded form is found below.
                            base.WndProc( ref m );
                            if ( this.dockArea.formManager != null 
								&& this.dockArea.dockedPosition != DockedPosition.None
								&& this.dockArea.formManager.IsFormRounded )
                            {
                                Point pt = this.dockArea.PointToClient( FormManagerUtilities.PointFromLParam( m.LParam ) );

                                UIElement elem = ((Infragistics.Win.IUltraControlElement)this.dockArea).MainUIElement.ElementFromPoint( pt, true );

                                if ( elem != null )
                                {
                                    int hit = elem.GetNonClientHitTestCode( pt );

                                    // change the return value to HTTRANSPARENT if its not the client
                                    // however, don't send the real value back
                                    if ( hit != NativeWindowMethods.HTCLIENT )
                                    {
                                        // JJD 3/30/06 - BR05300
                                        // If this is a caption area (including its fixed buttons) or a side
                                        // border area (and the FormWindowState is Normal or Minimized since
                                        // it that state and any child dock areas will have the priority.
                                        //
                                        Form parentForm = this.dockArea.formManager.Form;
                                        if (  hit == NativeWindowMethods.HTCAPTION ||
											  hit == NativeWindowMethods.HTSYSMENU || 
											 (parentForm != null && parentForm.WindowState == FormWindowState.Normal ) )
                                        {
                                            this.dockArea.formManager.LastNCHitTestCode = hit;
                                            m.Result = new IntPtr( NativeWindowMethods.HTTRANSPARENT );
                                        }
                                    }
                                }
                            }

                            // The base was already called above, so returning here keeps the
                            // message from being processed twice.
                            return;
                        }
					}
				}

				base.WndProc( ref m );
            }
        }
        
		#endregion // Subclassed Window


	
		#region Private/Internal Methods 

		#region ClearCachedPaint

		private void ClearCachedPaint( )
		{
			if ( null != this.cachedPaint )
			{
				this.cachedPaint.Dispose( );
				this.cachedPaint = null;
			}
		}

		#endregion // ClearCachedPaint

		#region ClearTransparentRegion

		private void ClearTransparentRegion( )
		{
			if ( null != this.transparentRegion )
				this.transparentRegion.Dispose( );
			this.transparentRegion = null;
		}

		#endregion // ClearTransparentRegion

		#region CreateSubclasser

		private void CreateSubclasser()
		{
			// If we are alreday hooked up, just return.
			//
			if ( this.subclasser != null )
				return;

			// If we are disposing, then return.
			if ( this.IsDisposed || this.Disposing )
				return;

			// If this is not in a created state, then just return.
			//
			if ( false == this.IsHandleCreated )
				return;

			// We can not create a subclasser in design mode.
			// 
			if ( this.DesignMode )
				return;

			// Added try/catch around to catch SecurityExceptions.
			// 
			try
			{       
				PermissionSet ps = new PermissionSet( null );

                ps.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                ps.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));

                // SSP 7/9/07 BR24789
				// Call the Utilities.CanAssert property instead of a try-catch clause.
				//
				if ( Utilities.CanAssert )
					ps.Assert( );
			
				this.CreateSubClasserHelper();

				PermissionSet.RevertAssert( );
			}
			catch
			{
			}
		}

		private void CreateSubClasserHelper()
		{
			// Create the subclasser
			//
			this.subclasser = new DockAreaSubClasser( this );
		}

		#endregion // CreateSubclasser

		#region InitControlStyles
		private void InitControlStyles()
		{
			// In the constructors formManager is still null, so this branch is skipped there.
			if ( null != this.formManager )
			{
				base.Font = this.formManager.MenuFont;
			}

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ContainerControl, true );
			// Double buffering is off so cached paint and glass drawing go straight to the
			// surface.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
			// The docked extent is chosen by RefreshDockAreaSize, not by user scaling.
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );

			base.TabStop = false;

			this.SetDockAreaColorProps();

			if ( false == this.DesignMode )
			{
                // MRS 11/11/04 
                if (this.isPopupArea)
                    this.AccessibleRole = AccessibleRole.MenuPopup;
                else
				    this.AccessibleRole = AccessibleRole.Grouping;
			}
		}

		#endregion // InitControlStyles

        #region GetParentForHiddenContainedControls

        // MRS 10/19/2007 - BR27269
        internal Control GetParentForHiddenContainedControls(bool shouldCreate)
        {
            // The non-short-circuit & is used, but both sides are plain reads, so the result is
            // the same as with &&.
            if (this.parentForHiddenContainedControls == null &
                shouldCreate)
            {
                // A hidden, off-screen child that holds contained controls while they are not
                // shown, so they stay inside this area's control tree.
                this.parentForHiddenContainedControls = new Control();
                this.parentForHiddenContainedControls.Location = new Point(-10000, -10000);
                this.parentForHiddenContainedControls.Visible = false;
                this.parentForHiddenContainedControls.Parent = this;
            }

            return this.parentForHiddenContainedControls;
        }

        #endregion //GetParentForHiddenContainedControls

		#endregion // Private/Internal Methods 			

		#region Internal/Public Methods 

		#region Accessibility Notification, etc...


        internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            // MRS 7/13/06 - BR10486
            if (this.IsDisposed || this.Disposing || false == this.IsHandleCreated)
                return;

            this.AccessibilityNotifyClientsDelayed(accEvent, childID);
        }

		private void AccessibilityNotifyClientsDelayed( AccessibleEvents accEvent, int childID )
		{
			// MRS 7/13/06 - BR10486
			if ( this.IsDisposed || this.Disposing || false == this.IsHandleCreated )
				return;


			// A notification that matches the pending event and child clears the pending marker.
			// HelpChange with child -2 serves as the "nothing pending" pair.
			if ( accEvent == this.accessiblePendingEventId &&
				childID == this.accessiblePendingChildId )
			{
				this.accessiblePendingEventId = AccessibleEvents.HelpChange;
				this.accessiblePendingChildId = -2;

			}

			// AccessibleEvents.Focus
			//
			if ( accEvent == AccessibleEvents.Focus )
			{
				AccessibleObject focused = null;
				if ( null != this.accessibleObject )
					focused = this.accessibleObject.GetFocused();

				if ( null != this.lastFocusedAccessibleObject &&
					this.lastFocusedAccessibleObject == focused )
					return;

				this.lastFocusedAccessibleObject = focused;
			}
	

			this.AccessibilityNotifyClients (accEvent, childID);
		}
		#endregion Accessibility Notification, etc...

        #region AdjustClientRect

		/// <summary>
		/// Adjust the specified client rect such if the form is rounded and we are in
		/// certain docked positions we need to do appropriate 'non-client' calculations.
		/// For example if we know we will be including a resize area we need to clip that
		/// out of the calculations.
		/// </summary>
		/// <param name="clientBounds">The control's client rect</param>
		internal void AdjustClientRect( ref Rectangle clientBounds )
		{
            UltraFormManager formManager = this.FormManager;

			if ( formManager == null )
				return;

			// JJD 7/25/06 - BR13959
			// We have to account for a resize area in nearly all
			// cases except for some situtations involving right to left
			// docking.
			switch ( this.DockedPosition )
			{
				case DockedPosition.Top:
				case DockedPosition.Bottom:
					// both Top and Bottom areas can have a resize area on either side
					UltraFormDockArea.RemoveResizeBordersFromRect( ref clientBounds, formManager, true, true );
					break;
				case DockedPosition.Left:
					// only a Left dock area can have a resize area on the left side
					UltraFormDockArea.RemoveResizeBordersFromRect( ref clientBounds, formManager, true, false );
					break;
				case DockedPosition.Right:
					// only a Right dock area can have a resize area on the right side
					UltraFormDockArea.RemoveResizeBordersFromRect( ref clientBounds, formManager, false, true );
					break;
			}
		}
		#endregion AdjustClientRect        
        
        #region CachePaint

		internal void CachePaint() 
		{
			// Before we Cache this control's bits, check to see if this is the DWM canvas.  Can't do this to the DWM canvas, because our caching mechanism will actually display a snapshot back that won't contain the glass area and may contain any number of undesirable results.  
			// Linked issues: BR27410, BR27478, BR27668

            //JJD 2/23/07 - BR26372
            // Check to make sure our handle is created since we may
            // have been called when our control's bounds have been
            // changed but the handle isn't created yet
            //
            if ( !this.IsHandleCreated )
                return;

            // FormManager is dereferenced without a check, so it must be set before this is
            // called.
            Form formManagerForm = this.FormManager.Form;

            if (formManagerForm != null &&
                formManagerForm.IsHandleCreated)
			{
				try
				{
					// Bitmaps are not cached while the form has this extended style bit set; with
					// DWM glass a snapshot would not include the glass area.
					const int AlphaBlendFlag =	0x02000000;

					if ( ( ( int )NativeWindowMethods.GetWindowLong( formManagerForm.Handle, NativeWindowMethods.GWL_EXSTYLE ) & AlphaBlendFlag ) == AlphaBlendFlag )
						return;
				}
				catch (SecurityException)
				{
					// SSP 5/7/07 BR22696
					// Added try-catch because when this is run in partial security environment, this throws a 
					// SecurityException. Added a similar try-catch in IsDWMCompositionEnabledResolved property.
					// 
				}
			}

			// A Bitmap cannot have a zero size, so empty areas are never cached. The bitmap is
			// owned here and disposed by ClearCachedPaint.
			if ( this.Size.Width > 0 && this.Size.Height > 0 )
			{
				Bitmap bitmap = new Bitmap(this.Size.Width, this.Size.Height);
				
				// SSP 5/23/07
				// Since the hwnd is not 32bpp any more, the transparency cannot be passed onto it via UpdateLayeredWindow
				// API, so an opaque image is drawn.
				// 
                Utilities.DrawControlToBitmap( this, bitmap, this.ClientRectangle );    


				this.cachedPaint = bitmap;
			}
		}

		#endregion CachePaint

        // MRS 10/19/2007 - BR27269
        #region ClearParentForHiddenContainedControls
        internal void ClearParentForHiddenContainedControls()
        {
            // Callers must empty this holder before releasing it; the reference is only dropped,
            // not disposed.
            Debug.Assert(this.parentForHiddenContainedControls == null || this.parentForHiddenContainedControls.Controls.Count == 0,
                "There are still controls contained in the parentForHiddenContainedControls.");

            this.parentForHiddenContainedControls = null;
        }
        #endregion //ClearParentForHiddenContainedControls

		#region DirtyChildElements

        internal void DirtyChildElements()
        {
            // Cannot dirty if we are on the way out
            if ( this.IsDisposed || this.Disposing )
                return;

			this.ClearCachedPaint( );
            this.RefreshDockAreaSize();
            this.SetDockAreaColorProps();

            // Cached paint, size and colours are refreshed first so the child elements rebuild
            // against current values.
            this.ControlUIElement.DirtyChildElements();
        }
		#endregion DirtyChildElements

		#region Initialize
		internal void Initialize( DockedPosition dockedPosition )
		{
			this.dockedPosition = dockedPosition;
			switch ( dockedPosition )
			{
				case DockedPosition.Top:
					base.Dock = DockStyle.Top;
					break;
				case DockedPosition.Bottom:
					base.Dock = DockStyle.Bottom;
					break;
				case DockedPosition.Left:
					base.Dock = DockStyle.Left;
					break;
				case DockedPosition.Right:
					base.Dock = DockStyle.Right;
					break;
				// Only the four edges are allowed; None or any other value throws, and
				// dockedPosition has already been set by then.
				default:
					// SSP 5/3/02
					// The DockedPosition on the contained dock areas is locked on all four sides,
					// so any other position is not supported.
					// 
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_93"),
						SR.GetString("LE_V2_Exception_94") );
			}
		}
		#endregion Initialize

		#region InvalidateNonClientAreas
		/// <summary>
		/// Invalidates the non-client area of the area by dispatching call to FormManagerUtilities
		/// try to avoid using this method, it is used internally by the framework
		/// </summary>
        internal void InvalidateNonClientAreas()
        {
            if (this.mainElement != null)
                this.mainElement.InvalidateResizeAreas();

            if (this.IsUltraFormAreaVisibleInDockArea)
            {
                this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
            }
        }
		#endregion InvalidateNonClientAreas

		#region RefreshDockAreaSize
        internal void RefreshDockAreaSize()
        {
            Size size = this.Size;
            this.RefreshDockAreaSize( ref size );

			// Saves and restores the flag rather than clearing it, so a nested call cannot switch
			// off the guard of an outer call.
			bool wasUpdatingDockAreaSize = this.isUpdatingDockAreaSize;
			try
			{
				this.isUpdatingDockAreaSize = true;
				this.Size = size;
			}
			finally
			{
				this.isUpdatingDockAreaSize = wasUpdatingDockAreaSize;
			}
        }

        internal void RefreshDockAreaSize( ref Size currentSize )
        {
            // MRS 5/4/05 - This is for BR03870
            // MBS 5/3/05 - BR03750
            // The dock area's MainUIElement's RefreshParentExtent actually does a
            // lot of things. First it gives us our desired extent. It also
            // sets the desired extent of the formstyle settings element, and
            // it also gets into a crazy loop and causes the dock area size
            // to be refreshed. Because of that, if this control is already
            // disposed, we need to skip the rest of the code. Otherwise
            // we will end up throwing an error while we try to work with
            // disposed objects.
            if ( this.IsDisposed || this.Disposing)
                return;

            UltraFormManager formManager = this.FormManager;

			if ( formManager != null )
			{
                // JJD 1/27/06 - BR09587
				// Skip the refresh if we are in the middle of initializing the 
                // form manager since otherwise we will cause recursion.
				//
				if ( formManager.Initializing )
					return;

				// MBS 4/15/05
				// During form resize, processing bounds changes can yield some funky results
				// to our extent calculations.  If the form is minimized, 
				// just return for now and the extent will still be set on the 
				// element and we'll get the correct sizes when restored.
				if ( formManager.FormWindowState == FormWindowState.Minimized )
					return;

			}

            // MRS 10/11/04 - BR02155
            // At design time we have to keep the size smaller, otherwise it
            // may overlap the controls contained on the form. 
            System.ComponentModel.Design.IDesignerHost host = this.GetService( typeof(IDesignerHost) ) as IDesignerHost;
            // While the designer loads, the area stays at its serialized size so it does not cover
            // the form's other controls.
            if (host != null && host.Loading)
                return;

			// MRS 4/4/2006 - BR11032
			// If we called RefreshDockAreaSize ourselves in the SetBoundsCore,
			// and the size is the same as the size we requested, skip the rest of
			// the calculations.
			if (this.isUpdatingDockAreaSize &&
				 currentSize == this.requestedDockAreaSize )
			{
				return;
			}

			if ( this.formManager != null )
			{
				base.Font = this.formManager.MenuFont;
			}

			// SSP 7/15/04 BR05018
			// Added IsVertical property on the dock area.
			//
			bool isVertical = this.IsVertical;
                
            try
            {
                // JJD 12/08/06 - BR16867
                // we need to set this flag back to default here when we have
                // to force a recalc of this property in the OnResize. We set it
                // back at the end of the routine to avoid thhe overhead of
                // this property getting dirtied too often
                //
				// JJD 3/11/07
				// We need to reset it here too because it can be cached when
				// we are the outermost and if our size change resets us then
				// we could get the wrong extent back because of the cached
				// flag above
                //
                this.isOutermostDockArea = DefaultableBoolean.Default;

                // SSP 10/12/07 BR27181
                // Wrap the control this method with a common cacheing of values for the duration that the following methods
                // are being called. Changing the low levle TextUtilities method to do the advanced caching will have a 
                // performance penalty.
                //
                DrawUtility.BeginGraphicsCaching();

                // MRS NAS 7.2 - Custom Caption Area
                if (this.IsUltraFormAreaVisibleInDockArea)
                    formManager.FormStyleSettings.OnCaptionContainerResized();

                int extent = 0;

				if ( this.IsUltraFormAreaVisibleInDockArea )
				{
                    // MRS NAS 7.2 - Custom Caption Area
					extent += formManager.FormStyleSettings.Metrics.UltraFormAreaAreaHeight;
				}

                if (this.IsMdiParentMenuBarInDockArea)
                    extent += this.MdiChildMenuBarHeight;

					// The resize border extent is kept in initialResizeAreaExtent so that, once
					// this area stops holding the resize area, it can still add back the width it
					// last had while it is the outermost area.
					int tempExtent = 0;

					if ( this.ContainsResizingArea )
					{
						if ( isVertical )
							tempExtent = formManager.RoundedFormBorderWidth;
						else
						{
							// JM 8-1-02 BR01031
							// If it's at the bottom, but contains the resizing area then yes...add an offset that height.
							// All this to support an UltraFormManager docked a resizeable form top/bottom over another docked
							// UltraFormManager
							//
							if ( this.DockedPosition == DockedPosition.Bottom && formManager.ShouldIncludeResizeArea( DockedPosition.Bottom ))
								tempExtent = formManager.RoundedFormBorderWidth;
						}
					}
                    else
                    {
                        // MRS 2/26/2007 - BR20116
                        // Only the outermost dock area gets the resize area extent, otherwise
                        // 'inside' dock areas get too big for their text.
                        if (formManager == null ||
                            this.initialResizeAreaExtent != 0 &&
                            formManager.IsFormRounded &&
                            formManager.ShouldIncludeResizeArea(this.DockedPosition) && 
                            this.IsOutermostDockArea)
                        {
                            // MRS 2/15/2007 - BR19657
                            // If we are the outermost dock area and we contain
                            // the resize area, add the resize area size back
							tempExtent = this.InitialResizeAreaExtent;
                        }
                    }

				// Always overwritten, so a zero here means the next call adds no resize extent in
				// the non-resizing branch.
				this.initialResizeAreaExtent = tempExtent;

				extent += tempExtent;
				
				// Store what we did request so we can skip degenerate re-entrant calls
				this.requestedDockAreaSize = isVertical ? new Size(extent, currentSize.Height) : new Size(currentSize.Width, extent);

				// MRS 10/18/04 - BR02155
				// The Width and Height properties on the currentSize struct are readonly, so we 
				// have to set the Width/Height seperately.
				if (isVertical)
					currentSize.Width = extent;
				else
					currentSize.Height = extent;
            }
            finally
            {
                DrawUtility.EndGraphicsCaching();
            }
        }

        // JJD 12/08/06 - BR16867
        // Tweaked to handle rounded rectangles
        //
		private static void RemoveResizeBordersFromRect( ref Rectangle clientBounds, UltraFormManager formManager, bool checkLeft, bool checkRight )
		{
            if (checkLeft)
            {
                // only bother to check if the left dock area contains the resize area
                // and get the dock area
                UltraFormDockArea dockArea = formManager.GetValidDockArea(DockedPosition.Left);

                if (dockArea != null && dockArea.ContainsResizingArea)
                {
                    // The left border moves the origin and narrows the rectangle; the right border
                    // only narrows it. Example: width 400 with border 4 on each side gives X=4,
                    // width 392.
                    clientBounds.X += formManager.RoundedFormBorderWidth;
                    clientBounds.Width -= formManager.RoundedFormBorderWidth;
                }
            }

            if (checkRight)
            {
                // only bother to check if the right dock area contains the resize area
                // and get the dock area
                UltraFormDockArea dockArea = formManager.GetValidDockArea(DockedPosition.Right);

                if (dockArea != null && dockArea.ContainsResizingArea)
                {
                    clientBounds.Width -= formManager.RoundedFormBorderWidth;
                }
            }
		}

		#endregion // RefreshDockAreaSize

		#region SetDockAreaColorProps
		
		internal void SetDockAreaColorProps()
		{
			UltraFormManager formManager = this.formManager;

			if ( formManager == null )
				return;

			AppearanceData appData = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

			formManager.ResolveDockAreaAppearance( this, ref appData, ref requestedProps );

            // MRS NAS 7.2 - Custom Caption Area
			Color backcolor = appData.BackColor;

            // If the back color is translucent and we have a transparent
            // region, use the opaque version of the color.
            if (backcolor.A < 255)
            {
                if ( ((ISupportGlass)this).HasTransparentRegion )
                {
                    backcolor = Color.FromArgb(backcolor.R, backcolor.G, backcolor.B);
                }
            }

            this.BackColor = backcolor;

			this.ForeColor = appData.ForeColor;

            this.AlphaBlendMode = formManager.AlphaBlendMode;


		}
		#endregion SetDockAreaColorProps

		#endregion //Internal/Public Methods 

		#region IDockingArea Members

		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				// Top and bottom rank above left and right (560 against 530), so horizontal strips
				// outrank vertical ones when the outermost area is decided.
				switch ( this.dockedPosition )
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
						return 560;
						
					default:
						return 530;

				}
			}
		}

		#endregion

		#region UltraFormDockArea Related Properties

		#region ClientAreaRect

		/// <summary>
		/// Returns the client rect of the dock area with the resize borders removed.
		/// </summary>
		internal Rectangle ClientAreaRect
		{
			get
			{
				// During SetBoundsCore the pending bounds are used, because ClientRectangle still
				// holds the old size.
				Rectangle clientRect = new Rectangle( Point.Empty, this.newBounds.HasValue ? this.newBounds.Value.Size : this.ClientRectangle.Size );
				this.AdjustClientRect( ref clientRect );
				return clientRect;
			}
		}

		#endregion ClientAreaRect

		#region IsOutermostDockArea

		// JJD 10/03/07 - BR20171 & BR26925 
		// Added IsOutermostDockArea property.
		/// <summary>
		/// Indicates whether the dockArea is the outermost docked area. This may not be true
		/// if the form contains another docking area with a higher priority that is docked
		/// in the same position (i.e. top).
		/// </summary>
		internal bool IsOutermostDockArea
		{
			get
			{
				// Cached until cleared by a location change or RefreshDockAreaSize; the early
				// false returns are not cached.
				if ( this.isOutermostDockArea == DefaultableBoolean.Default )
				{
					// see if our dockstyle is set
					if ( this.dockedPosition == DockedPosition.None )
						return false;

					// if we don't have a formmanager then we can't be the outermore
					if ( this.formManager == null || !this.formManager.Initialized )
						return false;

					// get the form and make sure it and us aren't being disposed
					Control formControl = this.formManager.Form;
					if ( formControl == null || formControl.IsDisposed || this.IsDisposed )
						return false;

					int thisPriority = ((Infragistics.Win.UltraWinDock.IDockingArea)this).PriorityLevel;

					DockStyle dockStyle = this.Dock;
					
					bool isOutermost = true;

					// check that there isn't a scrollable control that isn't using
					// its dockpadding (int combination with a host of other conditions)
					// to keep the dockarea offset from the outer dockarea
					//
					// NOTE: This logic won't work if the scrollable control docks the 
					//		 dockarea it contains at a position other than None!
					//
					if ( formControl is ScrollableControl )
					{
						ScrollableControl outerControl = (ScrollableControl)formControl;
						
						switch ( dockStyle )
						{
							case DockStyle.Left:
								// Dock padding over 2 on this side means the area is set in from
								// the form edge, so it is not the outermost one.
								if ( outerControl.DockPadding.Left > 2 )
									isOutermost = false;
								break;
							case DockStyle.Right:
								if ( outerControl.DockPadding.Right > 2 )
									isOutermost = false;
								break;
							case DockStyle.Top:
								if ( outerControl.DockPadding.Top > 2 )
									isOutermost = false;
								break;
							case DockStyle.Bottom:
								if ( outerControl.DockPadding.Bottom > 2 )
									isOutermost = false;
								break;
						}
					}

					if ( isOutermost )
					{
						for( int i = 0, count = formControl.Controls.Count; i < count; i++ )
						{
							Control control = formControl.Controls[i];

							// make sure the control is visible
							if ( control == null || !control.Visible )
								continue;

							// make sure the control is docked in the same position as this area
							if ( control.Dock != dockStyle )
								continue;

							// make sure the form's PriorityLevel is greater than 
							// our priority level
							int controlPriority = Infragistics.Win.UltraWinDock.DockingAreaManager.GetPriorityLevel( control );
							
							// Another visible control on the same side with a higher priority
							// makes this area an inner one.
							if ( controlPriority <= thisPriority )
								continue;

							isOutermost = false;
							break;
						}   
					}

					// cache the isOutermost value
					this.isOutermostDockArea = isOutermost ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return this.isOutermostDockArea == DefaultableBoolean.True;
			}
		}
		#endregion IsOutermostDockArea

		#region ContainsResizingArea

		/// <summary>
		/// Indicates if this dock area includes the ability to 
		/// size the form
		/// </summary>
		internal bool ContainsResizingArea
		{
			get
			{
                //    JM 01-10-02  Added additional test to see if resizing of the form is enabled.  You can have it
                //     enabled at design-time and disabled at runtime.
                if (this.formManager == null ||
                    !this.formManager.IsFormRounded ||
                    !this.FormManager.ShouldIncludeResizeArea(this.DockedPosition))
                    return false;

                // Only the four edges can hold a resize area, and only the outermost area holds
                // it.
                switch (this.dockedPosition)
                {
                    case DockedPosition.Top:
                    case DockedPosition.Bottom:
                    case DockedPosition.Left:
                    case DockedPosition.Right:

                        return this.IsOutermostDockArea;
                }
                return false;
            }
        }
		#endregion ContainsResizingArea

		#region IsDesignMode 
		internal bool IsDesignMode 
        {
			get
			{ 
				return this.DesignMode;
			} 
		}
		#endregion IsDesignMode 

		#region ControlElement

		internal ControlUIElementBase ControlElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion ControlElement

        #region IsUltraFormAreaVisibleInDockArea
        // JJD 9/2/04 NA 2004 vol2
        /// <summary>
        /// Indicates whether the caption area (and close etc. buttons) will be
        /// visible. Internally by nearly all UIElements in the caption area to
        /// decide whether they are visble or not
        /// </summary>
        internal bool IsUltraFormAreaVisibleInDockArea
        {
            get
            {
                return this.formManager != null &&
                    this.DockedPosition == DockedPosition.Top &&
                    this.formManager.IsFormRounded;
            }
        }
        #endregion IsUltraFormAreaVisibleInDockArea

        #region MdiChildMenuBarHeight

        // JJD 12/14/04 - A2004 Vol 2
        // Added property
        /// <summary>
        /// Returns the height of the mdi child menu bar
        /// (aka the mdi child menu icon area)
        /// </summary>
		internal int MdiChildMenuBarHeight
		{
			get
			{
				// SSP 8/28/08 BR32729
				if ( null != this.FormManager )
					return this.FormManager.MdiChildMenuBarHeight;
				
				// Used only when there is no manager.
				return 14;
			}
		}

		#endregion MdiChildMenuBarHeight

        #region IsMdiParentMenuBarInDockArea

        // JJD 7/13/07 - BR24914
        // Added a flag to make the logic a little easier to follow.
        //
        internal bool IsMdiParentMenuBarInDockArea
        {
            get
            {
                bool retVal = this.formManager != null &&
                              this.dockedPosition == DockedPosition.Top &&
                              this.formManager.IsFormRounded &&
                              this.formManager.ActiveMdiChildForm != null &&
                              !this.formManager.ActiveMdiChildForm.IsDisposed &&
                              !this.formManager.ActiveMdiChildForm.Disposing &&
                              this.formManager.ActiveMdiChildForm.WindowState == FormWindowState.Maximized;
                
                if ( retVal )
                    retVal = !Utilities.HasVisibleMenuStrip(this.formManager.Form);
                
                return retVal;
            }
        }
        #endregion IsMdiParentMenuBarInDockArea 

        #endregion UltraFormDockArea Properties


		#region ISupportGlass Members

		bool ISupportGlass.HasTransparentRegion 
		{ 
			get
			{
				return null != this.transparentRegion;
			} 
		}

		Region ISupportGlass.TransparentRegion 
		{ 
			get
			{
				return this.transparentRegion;
			} 
		}

		void ISupportGlass.UpdateTransparentRegion( )
		{
			UltraFormManager formManager = this.FormManager;
			FormStyleSettings fss = null != formManager ? formManager.FormStyleSettings : null;

			// The region is cleared whenever glass does not apply, so HasTransparentRegion is true
			// only under DWM composition.
			if ( this.DesignMode || !NativeWindowMethods.IsDWMCompositionEnabled 
				|| null == formManager 
				// SSP 5/7/07 BR22696
                // For consistency, use IsGlassSupportedResolved instead since that's what's used elsewhere.
				// 
				|| !fss.IsGlassSupportedResolved 
				|| null == formManager.Form 
				|| null == this.ControlElement
				|| null == formManager.Form )
			{
				this.ClearTransparentRegion( );
				return;
			}

			Rectangle region = Rectangle.Empty;
			
			// SSP 9/5/07 BR25081
			// Only the top dock area gets the custom glass area.
			// 
			Infragistics.Win.UltraWinToolbars.FormDisplayStyle formDisplayStyle = fss.FormDisplayStyleResolved;
			// Only the top area gets the glass region, sized to the caption height.
			if ( FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( formDisplayStyle ) && DockStyle.Top == this.Dock )
			{
				int height = fss.Metrics.CaptionAreaHeight;
				region = new Rectangle( this.ControlUIElement.Control.Bounds.X, this.ControlUIElement.Control.Bounds.Y, this.ControlUIElement.Control.Bounds.Width, height );
			}

			if ( Rectangle.Empty != region )
			{
				this.transparentRegion = new Region( region );
			}
			else 
			{
				this.ClearTransparentRegion( );
			}
		}

		#endregion // ISupportGlass Members
	}
	#endregion // UltraFormDockArea
}
