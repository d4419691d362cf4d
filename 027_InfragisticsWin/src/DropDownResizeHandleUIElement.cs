/*
 * Lets the user resize a drop-down form by dragging a grab handle placed at an edge or corner, and
 * draws that handle either from an appearance image or as painted squares. The drag comes in
 * through the adjustable-element base class. OnMouseDown resets the running deltas and
 * OnElementAdjustmentStart reads SystemInformation.DragFullWindows. OnNewDeltaX and OnNewDeltaY
 * then either resize the form at once through ApplyAdjustment or draw a dashed reversible frame,
 * which OnMouseUp erases. GetAdjustmentRange and the Supports* properties tell the base class
 * which borders move and how far, within the resolved minimum and maximum sizes. The form is found
 * as the parent of the hosting control, and the lookup is repeated on Initialize and before a
 * drag, since it may fail at construction.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIElementBehaviors;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>
	/// A UIElement that contains a drop down resize handle.
	/// </summary>
	[ComVisible(false)]
	public class DropDownResizeHandleUIElement : AdjustableUIElement
	{
		#region Instance Variables

		/// <summary>
		/// Decides which borders move, which cursor is shown, the preferred minimum size and where
		/// the handle is laid out; the default is the bottom-right corner.
		/// </summary>
		private GrabHandleLocation grabHandleLocation = GrabHandleLocation.BottomRight;

		/// <summary>
		/// The form being resized, or null until GetDropDownForm finds it as the parent of Control;
		/// while it is null, ApplyAdjustment does nothing and CanStartAdjustment refuses to start a
		/// drag.
		/// </summary>
		private DropDownManager.DropDownFormBase dropDownForm;

		/// <summary>
		/// Size.Empty here means no explicit limit; readers go through MinimumSizeResolved and
		/// MaximumSizeResolved instead of these fields.
		/// </summary>
		private Size minimumSize = Size.Empty;
		private Size maximumSize = Size.Empty;

		/// <summary>
		/// Outline of the form in its own client coordinates during a drag that is not live; it is
		/// seeded from the form's ClientRectangle at adjustment start and grown step by step by
		/// AdjustRectForResizeDirection.
		/// </summary>
		private Rectangle adjustBordersRectangle;
		/// <summary>
		/// A reversible frame is erased by drawing the same rectangle again, so the last frame
		/// drawn and whether it is still on screen are kept together with isLastDrawnRectVisible.
		/// </summary>
		private Rectangle lastDrawnRect;

		/// <summary>
		/// Hit area for starting a drag in the non-corner cases; it is set when the handle is drawn
		/// or laid out, and while it is Rectangle.Empty PointInAdjustableArea reports no hit.
		/// </summary>
		protected Rectangle grabHandleRect;

		/// <summary>
		/// The base class reports deltas cumulative from the drag start, so these hold the part
		/// already applied and each step is the difference; reported deltas 5 then 12 give steps of
		/// 5 and 7. OnMouseDown resets them to zero.
		/// </summary>
		private int  lastDeltaX;
		private int  lastDeltaY;

		private bool isLastDrawnRectVisible;
		/// <summary>
		/// Copied from SystemInformation.DragFullWindows when a drag starts: true resizes the form
		/// live on each delta, false only draws a frame until the mouse is released.
		/// </summary>
		private bool shouldResizeImmediately;

		// forced adjustment is used as an indicator
		// not to check the window control, as we always lose the
		// adjustment
		private bool forceAdjustment;
		/// <summary>
		/// Only takes effect with live resizing, where it makes ApplyAdjustment repaint the control
		/// and its parent window synchronously after each step.
		/// </summary>
		private bool forceUpdateOnAdjustment;

		/// <summary>
		/// Created on first use through ResizeHandleImageUIElement and reused; it shows the
		/// thumbnail when the appearance supplies an image.
		/// </summary>
		private ImageUIElement resizeHandleImageUIElement;

		// the image that is currently on the appearance
		// we will randomly getting the image from the appearance in the different method
		// so we need to have the current 'global' value so we could resolve again image on the appearence
		// after the some procedures such adjustments
		// 
		private Image currentGrabHandleImage;

		// current grab handle thumbnailimage size
		//
		private Image currentGrabHandleThumbImage;

		// whether the current thumbnail has already been flipped for the grip location
		//
		private bool isThumbImageFlipped;

		// Cache the role on this element, since we initially seed it with the "resize handle" role,
		// but then add "bottom border" or some such.
		Infragistics.Win.AppStyling.UIRoleCache roleCache;

		/// <summary>
		/// Copied from the resize-handle owner in InitAppearance; it picks the appearance defaults,
		/// the grab handle colors and the color table, and keeps its earlier value whenever no
		/// owner is found.
		/// </summary>
		private EmbeddableElementDisplayStyle dropDownResizeHandleDisplayStyle;

		#endregion Instance Variables

		#region Constructor
		/// <summary>
		/// The form lookup here finds nothing if the element has no control yet; Initialize and
		/// CanStartAdjustment repeat it.
		/// </summary>
		public DropDownResizeHandleUIElement( UIElement parent ) : base( parent, true, true )
		{
			this.GetDropDownForm();	
		}

		/// <summary>
		/// Proper way to initializae our recyclable UIElement class. Since using by object-pased application (and using recyclable UIElements)
		/// we cannot ensure that constructor is the right place to do some initializations. So, all initialization are going into this method.
		/// </summary>
		public virtual void Initialize()
		{   
			// we gonna keep checking the drop down form
			this.GetDropDownForm();
		}
		#endregion Constructor
		
		#region Properties

		#region Public Properties

		/// <summary>
		/// Read by ApplyAdjustment only when the drag is live; with a frame-only drag it has no
		/// effect.
		/// </summary>
		public bool ForceUpdateOnAdjustment
		{
			get { return this.forceUpdateOnAdjustment; }
			set { this.forceUpdateOnAdjustment = value; }
		}

		/// <summary>
		/// The setter only stores the value without relayout or invalidation; the new location is
		/// used on the next layout, paint, hit test or drag.
		/// </summary>
		public GrabHandleLocation GrabHandleLocation
		{
			get
			{
				return this.grabHandleLocation;
			}
			set
			{
				if ( this.grabHandleLocation != value )
				{
					this.grabHandleLocation = value;
				}
			}
		}

		public Size MaximumSize
		{
			get
			{
				return this.maximumSize;
			}
			set
			{
				if ( this.maximumSize != value )
				{
					this.maximumSize = value;
				}
			}
		}

		/// <summary>
		/// Size.IsEmpty is true only when both dimensions are zero, so an unset maximum becomes
		/// 32767 by 32767, while a size with just one zero dimension is returned as it is.
		/// </summary>
		public Size MaximumSizeResolved
		{
			get
			{
				if ( !this.MaximumSize.IsEmpty )
					return this.MaximumSize;
				else
					return new Size( 32767, 32767 );
			}
		}

		public Size MinimumSize
		{
			get
			{
				return this.minimumSize;
			}
			set
			{
				if ( this.minimumSize != value )
				{
					this.minimumSize = value;
				}
			}
		}

		/// <summary>
		/// The explicit minimum is used only when both its dimensions reach the preferred minimum;
		/// otherwise the whole preferred size wins. With a Bottom handle and MinimumSize 20x3,
		/// height 3 is below 5, so 8x5 is returned and the width of 20 is dropped.
		/// </summary>
		public Size MinimumSizeResolved
		{
			get
			{
				if ( this.minimumSize.Width >= this.PreferredMinimumSize.Width &&
					this.minimumSize.Height >= this.PreferredMinimumSize.Height )
					return this.minimumSize;
				else
					return this.PreferredMinimumSize;
			}
		}
		/// <summary>
		/// Smallest size that still holds the handle for its location: 8x5 for top or bottom, 5x8
		/// for left or right, 11x11 for corners, and Size.Empty for any other value.
		/// </summary>
		public Size PreferredMinimumSize
		{
			get
			{
				switch ( this.grabHandleLocation )
				{
					case GrabHandleLocation.Bottom:
					case GrabHandleLocation.Top:
						return new Size( 8, 5 );
					case GrabHandleLocation.Left:
					case GrabHandleLocation.Right: 
						return new Size( 5, 8 );
					case GrabHandleLocation.BottomLeft:
					case GrabHandleLocation.BottomRight:
					case GrabHandleLocation.TopLeft:
					case GrabHandleLocation.TopRight:
						return new Size( 11, 11 );
					default:
						return Size.Empty;
				}
			}
		}

		/// <summary>
		/// Created lazily with this element as parent; PositionChildElements sizes it and adds the
		/// same instance to ChildElements on each layout where an image is present.
		/// </summary>
		public ImageUIElement ResizeHandleImageUIElement
		{
			get
			{
				if ( resizeHandleImageUIElement == null )
                    this.resizeHandleImageUIElement = new ImageUIElement( this, null );

				return this.resizeHandleImageUIElement;
			}
		}

		#endregion Public Properties

		#region Protected Properties

		/// <summary>
		/// False only for side handles; corner handles and top or bottom handles all move a
		/// horizontal border.
		/// </summary>
		protected bool CanResizeVertically
		{
			get
			{
				if ( this.grabHandleLocation == GrabHandleLocation.Left ||
					this.grabHandleLocation == GrabHandleLocation.Right )
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// False only for top and bottom handles; corner and side handles all move a vertical
		/// border.
		/// </summary>
		protected bool CanResizeHorizontally
		{
			get
			{
				if ( this.grabHandleLocation == GrabHandleLocation.Top ||
					this.grabHandleLocation == GrabHandleLocation.Bottom )
					return false;
				else
					return true;
			}
		}
		/// <summary>
		/// Virtual so a derived element can supply other colors; DrawGrabHandle reads this pair
		/// only when the appearance has no ForeColor.
		/// </summary>
		protected virtual Color GrabHandleDarkColor
		{
			get
			{
				return this.ResolveGrabHandleDarkColor();
			}
		}

		protected virtual Color GrabHandleLightColor
		{
			get
			{
				return this.ResolveGrabHandleLightColor();
			}
		}

		/// <summary>
		/// True means the bottom edge moves while the form's top stays put; false means the top
		/// edge moves. This mapping does not change for right-to-left layout.
		/// </summary>
		protected bool IsAdjustmentFromBottomBorder
		{
			get 
			{ 
				return this.GrabHandleLocation == GrabHandleLocation.Bottom ||
					this.GrabHandleLocation == GrabHandleLocation.BottomLeft ||
					this.GrabHandleLocation == GrabHandleLocation.BottomRight;
			}
		}

		protected bool IsAdjustmentFromRightBorder
		{
			get
			{
				// Under right-to-left layout the mapping flips, so BottomLeft, Left and TopLeft
				// move the right edge; otherwise the right-named locations do.
				if ( this.RightToLeftResolved )
					return this.GrabHandleLocation == GrabHandleLocation.BottomLeft ||
						this.GrabHandleLocation == GrabHandleLocation.Left ||
						this.GrabHandleLocation == GrabHandleLocation.TopLeft;
				else
					return this.GrabHandleLocation == GrabHandleLocation.BottomRight ||
						this.GrabHandleLocation == GrabHandleLocation.Right ||
						this.GrabHandleLocation == GrabHandleLocation.TopRight;
			}
		}
		#endregion Protected Properties

		#region Private/Internal Properties

		/// <summary>
		/// For corner locations the hit area is a square as tall as DrawingRect at its left or
		/// right end: DrawingRect (0,0,200,12) with BottomRight gives (188,0,12,12). Every other
		/// location falls back to grabHandleRect.
		/// </summary>
		private Rectangle GrabRect
		{
			get
			{
				Rectangle rect = this.DrawingRect;
				switch ( this.grabHandleLocation )
				{
					case GrabHandleLocation.BottomLeft:
					case GrabHandleLocation.TopLeft:
						rect.Width = rect.Height;
						break;
					case GrabHandleLocation.BottomRight:
					case GrabHandleLocation.TopRight:
						rect.X = rect.Right - rect.Height;
						rect.Width = rect.Height;
						break;
					default:
						rect = this.grabHandleRect;
						break;
				}
				return rect;
			}
		}

		#endregion Private/Internal Properties

		#endregion Properties

		#region Methods

		#region Protected Methods

		#region Overrides

		protected override bool AdjustForControlPosition
		{
			get { return true; }
		}

		/// <summary>
		/// Resizes the form by delta, clamped to the resolved sizes. During a live drag it runs
		/// only when OnNewDeltaX or OnNewDeltaY set forceAdjustment, so only those per-step calls
		/// change the form in live mode.
		/// </summary>
		public override void ApplyAdjustment( Point delta )
		{
			if( this.dropDownForm == null || 
				( this.shouldResizeImmediately == true && this.forceAdjustment == false ) )
				return;

			Rectangle rect = this.dropDownForm.Bounds;
			Size minSize = this.MinimumSizeResolved;
			Size maxSize = this.MaximumSizeResolved;

			if( delta.X != 0 )
			{
				// Moving the right edge changes only the width: width 200 with delta -250 becomes
				// -50, is raised to a minimum of 11, then capped at the maximum.
				if ( this.IsAdjustmentFromRightBorder )
				{
					rect.Width += delta.X;
					rect.Width = Math.Max( rect.Width, minSize.Width );
					rect.Width = Math.Min( rect.Width, maxSize.Width );
				}
				else
				{
					// Moving the left edge shifts X by delta and shrinks the width by the same
					// amount, keeping the right edge fixed. If clamping is needed X is moved back
					// as well: X 100, width 200, delta 195 gives X 295, width 5; a minimum of 11
					// adds 6, giving X 289, width 11, and the right edge stays at 300.
					rect.X += delta.X;
					rect.Width -= delta.X;

					if ( rect.Width < minSize.Width )
					{
						int add = minSize.Width - rect.Width;
						rect.X -= add;
						rect.Width += add;
					}
					else if ( rect.Width > maxSize.Width )
					{
						int decrease = rect.Width - maxSize.Width;
						rect.X += decrease;
						rect.Width -= decrease;
					}
				}
			}

			if( delta.Y != 0 )
			{
				if ( this.IsAdjustmentFromBottomBorder )
				{
					rect.Height += delta.Y;
					rect.Height = Math.Max( rect.Height, minSize.Height );
					rect.Height = Math.Min( rect.Height, maxSize.Height );
				}
				else
				{
					// Same rule as the horizontal case for the top edge: Y and Height move in
					// opposite directions and the clamp corrections keep the bottom edge where it
					// was.
					rect.Y += delta.Y;
					rect.Height -= delta.Y;

					if ( rect.Height < minSize.Height )
					{
						int add = minSize.Height - rect.Height;
						rect.Y -= add;
						rect.Height += add;
					}
					else if ( rect.Height > maxSize.Height )
					{
						int decrease = rect.Height - maxSize.Height;
						rect.Y += decrease;
						rect.Height -= decrease;
					}
				}
			}

			// Child drop-downs opened from this form are closed before its bounds change.
			DropDownManager manager = DropDownManager.GetManagerFromDropDownForm(this.dropDownForm);
			if (null != manager)
				manager.CloseChildManagers();

			this.dropDownForm.Bounds = rect;

			// Notify the owner of the drop down how large we resized it. The drop down 
			// owner knows how to respond to the change, such as whether it should 
			// continue to associate the correct size with the appropriate adjustment boundaries.
			IDropDownResizeHandleOwner resizeHandleOwner = this.dropDownForm.GetDropDownResizeHandleOwner();
			// The owner receives the size after clamping, not the raw size the drag asked for.
			if (null != resizeHandleOwner)
				resizeHandleOwner.PreferredDropDownSize = new Size(rect.Width, rect.Height);

			// Live drag with forced updates repaints the child elements, the control and its
			// parent window synchronously. A frame-only drag that is not a forced call only marks
			// child elements dirty. A live drag without forced updates does nothing here;
			// OnElementAdjusted marks the child elements dirty instead.
			if ( this.forceUpdateOnAdjustment == true &&
				this.shouldResizeImmediately == true )
			{
				this.Parent.DirtyChildElements();
				this.Control.Update();
				
				Control windowControl = Utilities.GetParent(this.Control);
				if(windowControl != null)
					windowControl.Update();
			}
			else if ( this.forceAdjustment == false &&
				this.shouldResizeImmediately == false )
			{				
				this.Parent.DirtyChildElements();
			}
		}

		/// <summary>
		/// Returns false only when the form still cannot be found after a fresh lookup; the mouse
		/// arguments are not used.
		/// </summary>
		protected override bool CanStartAdjustment( System.Windows.Forms.MouseEventArgs e )
		{
			// If the drop down form is null - reslolve it again
			// Has to be here because of the dropdowns - editors that embed themselfs into their dropdowns, 
			// This drop down forms are linked only when the window control has right creation structure
			// right creation structure means - window control's parent has to be windiow control
			// otherwise they are unlinked and have to linked again when the drop down form becomes
			// [ dropdown of the editor ].[docked window control]
			//
			if ( this.dropDownForm is null )
			{
				this.GetDropDownForm();

				// if the drop down form is still null
				//
				if ( this.dropDownForm is null )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false because feedback during the drag comes from the live resize or from the
		/// frames drawn by InvertFrame.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get { return false; }
		}

		/// <summary>
		/// An image on the resolved appearance selects the thumbnail path; otherwise the handle is
		/// painted as squares, which also sets the hit rectangle.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.AppearanceData.Image != null )
				this.DrawGrabHandleImage( ref drawParams );
			else
			{
				this.DrawGrabHandle( ref drawParams );
			}
		}

		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
			// The before-resize event is raised ahead of the base call, and only when the hosting
			// control is a DropDownResizeControl.
			DropDownResizeControl resizeControl = this.Control as DropDownResizeControl;
			if ( resizeControl != null )
				resizeControl.FireBeforeDropDownResizeStart();

			base.OnElementAdjustmentStart( isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder );

			// The live or frame mode is fixed here for the whole drag. The next line reads
			// dropDownForm without a null check, relying on CanStartAdjustment having found it.
			this.shouldResizeImmediately = SystemInformation.DragFullWindows;
			this.adjustBordersRectangle = this.dropDownForm.ClientRectangle;
		}

		public override void OnElementAdjusted( Point delta )
		{
			// In a live drag the form has already been resized step by step, so only the child
			// elements need to be marked dirty before the base handles the end of the adjustment.
			if( this.shouldResizeImmediately == true )
				this.Parent.DirtyChildElements();

			base.OnElementAdjusted( delta );
		}

		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Starts each press with no applied delta, so the first step of a new drag is measured
			// from zero.
			this.lastDeltaX = 0;
			this.lastDeltaY = 0;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// Erases the frame left by a frame-only drag before the base finishes the adjustment;
			// this is done only for the left button.
			if( this.isLastDrawnRectVisible && e.Button == MouseButtons.Left )
				this.InvertFrame( this.lastDrawnRect );

			bool headingAreaAdjusterClicked = base.OnMouseUp( e );
			
			// The after-resize event fires only when the base reports that the adjustment took
			// place, and only for a DropDownResizeControl host.
			if ( headingAreaAdjusterClicked )
			{
				DropDownResizeControl resizeControl = this.Control as DropDownResizeControl;
				if ( resizeControl != null )
					resizeControl.FireAfterDropDownResize();
			}

			return headingAreaAdjusterClicked;
		}

		protected override void OnNewDeltaX( int newDeltaX )
		{			
			// The previous frame is erased first so that only one outline is on screen at a time.
			if( this.isLastDrawnRectVisible == true )
				this.InvertFrame( this.lastDrawnRect );

			if( this.shouldResizeImmediately == true )
			{
				// Only the change since the last step is applied, because ApplyAdjustment adds its
				// delta to the current bounds; forceAdjustment lets that call through the
				// live-mode guard and is cleared again at once.
				int internalDeltaX = newDeltaX - this.lastDeltaX;
				this.forceAdjustment = true;
				this.ApplyAdjustment( new Point( internalDeltaX, 0 ) );
				this.forceAdjustment = false;
			}
			else
			{
				// AdjustRectForResizeDirection subtracts lastDeltaX itself, so it has to run
				// before lastDeltaX is updated below.
				this.AdjustRectForResizeDirection( ref this.adjustBordersRectangle, newDeltaX, 0 );
				this.InvertFrame( this.adjustBordersRectangle );
			}

			this.lastDeltaX = newDeltaX;
		}

		/// <summary>
		/// Vertical counterpart of OnNewDeltaX, with the same erase, apply or outline, then record
		/// order.
		/// </summary>
		protected override void OnNewDeltaY( int newDeltaY )
		{
			if( this.isLastDrawnRectVisible == true )
				this.InvertFrame( this.lastDrawnRect );

			if( this.shouldResizeImmediately == true )
			{
				int internalDeltaY = newDeltaY - this.lastDeltaY;
				this.forceAdjustment = true;
				this.ApplyAdjustment( new Point( 0, internalDeltaY ) );
				this.forceAdjustment = false;
			}
			else
			{
				this.AdjustRectForResizeDirection( ref this.adjustBordersRectangle, 0, newDeltaY );
				this.InvertFrame( this.adjustBordersRectangle ); 
			}
			
			this.lastDeltaY = newDeltaY;
		}

		
		/// <summary>
		/// Fills the range only when the point lies in GrabRect; otherwise the caller gets a
		/// default range. Each bar has zero thickness and spans the parent rectangle along the
		/// moving edge. Limits are offsets from the current size: a form 150 high with minimum 11
		/// and maximum 32767 gives maxDeltaUp -139 and maxDeltaDown 32617.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();			
			Rectangle calendarRect = this.Parent.Rect;

			Size maxSize = this.MaximumSizeResolved;
			Rectangle grabRect = this.GrabRect;


			if ( grabRect.Contains( point ) )
			{
				if ( this.CanResizeVertically )
				{             
					range.upDownAdjustmentBar.Height = 0;
					range.upDownAdjustmentBar.Width = calendarRect.Width;

					if ( this.IsAdjustmentFromBottomBorder )
					{
						if ( maxSize.Height == 0 )
							range.maxDeltaDown = this.GetMaxVerticalDeltaFromPoint( point );
						else
							range.maxDeltaDown = maxSize.Height - this.dropDownForm.Height;

						range.maxDeltaUp = -(this.dropDownForm.Height - this.MinimumSizeResolved.Height);
						range.upDownAdjustmentBar.Offset( calendarRect.Left, calendarRect.Bottom );
					}
					else
					{
						// With the top edge moving, upward growth is negative and limited by the
						// maximum height, while downward movement shrinks the form and is limited
						// by the minimum height.
						if ( maxSize.Height == 0 )
							range.maxDeltaUp = this.GetMaxVerticalDeltaFromPoint( point );
						else
							range.maxDeltaUp = -(maxSize.Height - this.dropDownForm.Height);

						range.maxDeltaDown = this.dropDownForm.Height - this.MinimumSizeResolved.Height;						 
						range.upDownAdjustmentBar.Offset( calendarRect.Left, calendarRect.Top );
					}
				}

				// The same scheme applied to width: the moving edge grows toward its side up to
				// the maximum width and can shrink back only to the minimum width.
				if ( this.CanResizeHorizontally )
				{
					range.leftRightAdjustmentBar.Height = calendarRect.Height;
					range.leftRightAdjustmentBar.Width = 0;

					if ( this.IsAdjustmentFromRightBorder )
					{
						if ( this.MaximumSizeResolved.Width == 0 )
							range.maxDeltaRight = this.GetMaxHorizontalDeltaFromPoint( point );
						else
							range.maxDeltaRight = this.MaximumSizeResolved.Width - this.dropDownForm.Width;

						range.maxDeltaLeft = -( this.dropDownForm.Width - this.MinimumSizeResolved.Width );
						range.leftRightAdjustmentBar.Offset( calendarRect.Right, calendarRect.Top + 1 );
					}
					else
					{
						if ( this.MaximumSizeResolved.Width == 0 )
							range.maxDeltaLeft = this.GetMaxHorizontalDeltaFromPoint( point );
						else
							range.maxDeltaLeft = -( this.MaximumSizeResolved.Width - this.dropDownForm.Width );

						range.maxDeltaRight = this.dropDownForm.Width - this.MinimumSizeResolved.Width;
						range.leftRightAdjustmentBar.Offset( calendarRect.Left, calendarRect.Top + 1 );	
					}
				}
			}
		}

		/// <summary>
		/// Corner cursors swap diagonals when ParentIsRightToLeft is true; top and bottom handles
		/// get a vertical arrow, side handles a horizontal one, and an unknown location returns
		/// null.
		/// </summary>
		public override Cursor GetAdjustableCursor( Point point )
		{
			bool rightToLeft = this.ParentIsRightToLeft;

			switch ( this.grabHandleLocation )
			{
				case GrabHandleLocation.Bottom:
				case GrabHandleLocation.Top:
					return Cursors.SizeNS;
				case GrabHandleLocation.Left:
				case GrabHandleLocation.Right:
					return Cursors.SizeWE;
				case GrabHandleLocation.BottomRight:
				case GrabHandleLocation.TopLeft:
					if ( rightToLeft )
						return Cursors.SizeNESW;
					else
						return Cursors.SizeNWSE;
				case GrabHandleLocation.BottomLeft:
				case GrabHandleLocation.TopRight:
					if ( rightToLeft )
						return Cursors.SizeNWSE;
					else
						return Cursors.SizeNESW;
				default:
					return null;
			}
		}
		
		public override bool PointInAdjustableArea( Point point )
		{
			// No hit is possible until drawing or layout has set grabHandleRect.
			if ( this.grabHandleRect == Rectangle.Empty )
				return false;

			bool inGrabRect = this.GrabRect.Contains( point );
			
			// On a hit, the starting border flags read by the base class are set: left-side
			// locations mark the left border and all others, including Top and Bottom, the right;
			// bottom locations mark the bottom border and all others the top.
			if ( inGrabRect )
			{
				if ( this.SupportsLeftRightAdjustmentsFromLeftBorder )
					this.initialLeftRightAdjustmentPointInRightBorder = false;
				else
					this.initialLeftRightAdjustmentPointInRightBorder = true;

				if ( this.SupportsUpDownAdjustmentsFromBottomBorder )
					this.initialUpDownAdjustmentPointInBottomBorder = true;
				else
					this.initialUpDownAdjustmentPointInBottomBorder = false;
			}

			return inGrabRect;
		}

		/// <summary>
		/// These four Supports properties depend only on the location names and do not flip for
		/// right-to-left layout.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			get
			{
				if ( this.grabHandleLocation == GrabHandleLocation.Left ||
					this.grabHandleLocation == GrabHandleLocation.TopLeft ||
					this.grabHandleLocation == GrabHandleLocation.BottomLeft )
					return true;
				else
					return false;
			}
		}

		protected override bool SupportsLeftRightAdjustmentsFromRightBorder
		{
			get
			{
				if ( this.grabHandleLocation == GrabHandleLocation.Right ||
					this.grabHandleLocation == GrabHandleLocation.TopRight ||
					this.grabHandleLocation == GrabHandleLocation.BottomRight )
					return true;
				else
					return false;
			}
		}

		protected override bool SupportsUpDownAdjustmentsFromBottomBorder
		{
			get
			{
				if ( this.grabHandleLocation == GrabHandleLocation.Bottom ||
					this.grabHandleLocation == GrabHandleLocation.BottomLeft ||
					this.grabHandleLocation == GrabHandleLocation.BottomRight )
					return true;
				else
					return false;
			}
		}

		protected override bool SupportsUpDownAdjustmentsFromTopBorder
		{
			get
			{
				if ( this.grabHandleLocation == GrabHandleLocation.Top ||
					this.grabHandleLocation == GrabHandleLocation.TopRight ||
					this.grabHandleLocation == GrabHandleLocation.TopLeft )
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Order matters: the form's resize-handle owner resolves first, so its values take
		/// precedence; the base then fills what is left; the image thumbnail is refreshed only when
		/// Image was requested; and style defaults fill whatever is still requested.
		/// </summary>
		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			bool shouldResolveImage = false;

			if ( ( requestedProps & AppearancePropFlags.Image ) == AppearancePropFlags.Image )
				shouldResolveImage = true;

			IDropDownResizeHandleOwner resizeHandleOwner = null;
			if(null != this.dropDownForm)
				resizeHandleOwner = this.dropDownForm.GetDropDownResizeHandleOwner();

			if( resizeHandleOwner != null )
			{
				this.dropDownResizeHandleDisplayStyle = resizeHandleOwner.DisplayStyle;
				resizeHandleOwner.ResolveDropDownResizeHandleAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance( ref appearance, ref requestedProps );

			if ( shouldResolveImage == true )
				this.ManageGrabHandleImage( appearance );

			// apply the defaults
			this.ResolveAppearanceDefaults( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Each default is written only while its property is still requested, and its flag is then
		/// toggled off with XOR to mark the request as met. Display styles without a case here get
		/// no defaults.
		/// </summary>
		private void ResolveAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			MicrosoftColorTable colorTable = this.GetColorTableFromDisplayStyle();

			switch( this.dropDownResizeHandleDisplayStyle )
			{
				case EmbeddableElementDisplayStyle.Default:

					// background color
					//
					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BackColor, requestedProps ) )
					{
						appearance.BackColor = SystemColors.ControlLight;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					// background color 2
					//
					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BackColor2, requestedProps ) )
					{
						appearance.BackColor2 = SystemColors.ControlLightLight;
						requestedProps ^= AppearancePropFlags.BackColor2;
					}
						
					// background gradient style
					//
					if ( StyleUtils.ShouldPropBeResolved( AppearancePropFlags.BackGradientStyle, requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop20;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					break;

				case EmbeddableElementDisplayStyle.Office2000:
				case EmbeddableElementDisplayStyle.Standard: 

					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BackColor, requestedProps ) )
					{
						appearance.BackColor = SystemColors.ControlLight;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BorderColor, requestedProps ) )
					{
						appearance.BorderColor = SystemColors.ControlDark;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;

				case EmbeddableElementDisplayStyle.OfficeXP:

					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BackColor, requestedProps ) )
					{
                        appearance.BackColor = SystemColors.ControlLight;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BorderColor, requestedProps ) )
					{
						appearance.BorderColor = SystemColors.GrayText;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;

				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
				case EmbeddableElementDisplayStyle.ScenicRibbon:
				case EmbeddableElementDisplayStyle.Office2010:
				case EmbeddableElementDisplayStyle.Office2013:
					// These styles take their colors from GetColorTableFromDisplayStyle, while the
					// cases above use fixed system colors.
					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BackColor, requestedProps ) )
					{
						appearance.BackColor = colorTable.DropDownResizeAreaHandleBackGradientLight;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BackColor2, requestedProps ) )
					{
						appearance.BackColor2 = colorTable.DropDownResizeAreaHandleBackGradientDark;
						requestedProps ^= AppearancePropFlags.BackColor2;
					}
						
					if ( StyleUtils.ShouldPropBeResolved( AppearancePropFlags.BackGradientStyle, requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop20;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ( StyleUtils.ShouldPropBeResolved( Infragistics.Win.AppearancePropFlags.BorderColor, requestedProps ) )
					{
						appearance.BorderColor = colorTable.DropDownResizeAreaHandleBorderColor;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					break;
			}
		}
		#endregion Overrides

		protected override void PositionChildElements()	
		{
			// Only the image is resolved here, to decide whether the handle is shown as an image
			// child element.
			base.PositionChildElements();
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance( ref appearance, ref requestedProps );

			if( appearance.Image != null )
			{
				Rectangle rect = this.rectValue;
				int left, top, middleX, middleY, right, bottom;
				left = rect.X;
				top = rect.Y;
				middleX = rect.X + rect.Width / 2;
				middleY = rect.Y + rect.Height / 2;
				right = rect.X + rect.Width;
				bottom = rect.Y + rect.Height;

				// The handle is a square of this size placed in the element's top row. With rect
				// (0,0,200,14) and size 14, BottomRight gives (186,0,14,14) and Bottom gives
				// (93,0,14,14).
				int size = DropDownManager.GetDropdownResizeHandleHeight( this.Control );

				// Left and Right have no case, so for them the image element and grabHandleRect
				// keep whatever values they had before.
				switch ( grabHandleLocation )
				{
					case GrabHandleLocation.Bottom: 
						this.ResizeHandleImageUIElement.Rect = new Rectangle( middleX - size / 2, top, size, size );
						this.grabHandleRect = new Rectangle( middleX - size / 2, top, size, size );

						break;
					case GrabHandleLocation.BottomRight:
						this.ResizeHandleImageUIElement.Rect = new Rectangle( right - size, top, size, size );
						this.grabHandleRect = new Rectangle( right - size, top, size, size );
						break;
					case GrabHandleLocation.BottomLeft:
						this.ResizeHandleImageUIElement.Rect = new Rectangle( left, top, size, size );
						this.grabHandleRect = new Rectangle( left, top, size, size );
						break;
					case GrabHandleLocation.Top:
						this.ResizeHandleImageUIElement.Rect = new Rectangle( middleX - size / 2, top, size, size );
						this.grabHandleRect = new Rectangle( middleX - size / 2, top, size, size );
						break;
					case GrabHandleLocation.TopLeft:
						this.ResizeHandleImageUIElement.Rect = new Rectangle( left, top, size, size );
						this.grabHandleRect = new Rectangle( left, top, size, size );
						break;
					case GrabHandleLocation.TopRight:
						this.ResizeHandleImageUIElement.Rect = new Rectangle( right - size, top, size, size );
						this.grabHandleRect = new Rectangle( right - size, top, size, size );
						break;
				}
				
				this.ChildElements.Add( this.ResizeHandleImageUIElement );
			}
		}

		#endregion Protected Methods

		#region Role

		/// <summary>
		/// The role is created once under the name "DropDownResizeHandle" and then served from the
		/// cache.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get 
			{				
				if ( this.roleCache.IsEmpty )
				{
					// By default, use the ResizeHandle role                
					this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache( this, "DropDownResizeHandle" );
				}

				return this.roleCache.Role;
			} 
		}


		#endregion //Role

		#region Private Methods

		/// <summary>
		/// Always reports a solid border, whatever the appearance asks for.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return Infragistics.Win.UIElementBorderStyle.Solid;
			}
		}

        /// <summary>
        /// Keeps one thumbnail per source image and shares it with the drop-down manager. A removed
        /// image disposes the thumbnail and clears the manager's copy only when both fields are
        /// set. The same image, judged by Equals, keeps the thumbnail and its flip state. A new
        /// image disposes the old thumbnail, makes a size-by-size copy, resets the flip flag and
        /// hands it to the manager when one exists.
        /// </summary>
        private void ManageGrabHandleImage( AppearanceData appearance )
		{
			DropDownManager manager = DropDownManager.GetManagerFromDropDownForm( this.dropDownForm );

			// if the image is null
			// the size has to be set to 15
			// no point in keeping it dependening on image size
			//
			if ( appearance.Image == null )
			{
				// The manager is updated only when one is found for the form.
				if ( currentGrabHandleImage != null && currentGrabHandleThumbImage != null )
				{
					currentGrabHandleThumbImage.Dispose();
					currentGrabHandleThumbImage = null;
					if ( manager != null )
						manager.DropDownHandleThumbImage = null;
					currentGrabHandleImage = null;
				}

				return;
			}

			// if the current and new images are the same
			// no point in changing it
			//
			if ( currentGrabHandleImage != null &&
				 currentGrabHandleImage.Equals( (Image)appearance.Image ) )
				return;

			if ( currentGrabHandleThumbImage != null )
				currentGrabHandleThumbImage.Dispose();

			// The size comes from the manager found for the form, or from the static overload
			// using Control when there is none.
			int size = manager != null ? manager.GetDropdownResizeHandleHeight() : DropDownManager.GetDropdownResizeHandleHeight( this.Control );
			currentGrabHandleImage = (Image)appearance.Image;
			currentGrabHandleThumbImage = currentGrabHandleImage.GetThumbnailImage( size, size, null, System.IntPtr.Zero );
			this.isThumbImageFlipped = false;

			if ( manager != null )
				manager.DropDownHandleThumbImage = currentGrabHandleThumbImage;
		}

		/// <summary>
		/// The shared thumbnail is rotated or flipped in place once, on the first draw after it is made.
		/// </summary>
		private void DrawGrabHandleImage( ref UIElementDrawParams drawParams )
		{
			// The thumbnail is handed to the child element on every draw, but flipped only once,
			// because RotateFlip changes the image in place and repeating it would flip it again.
			this.ResizeHandleImageUIElement.Image = this.currentGrabHandleThumbImage;

			if ( this.isThumbImageFlipped )
				return;
			this.isThumbImageFlipped = true;

			// BottomLeft mirrors horizontally, Top and TopRight vertically, and TopLeft rotates 90
			// degrees with a vertical flip; all other locations leave the thumbnail as it was
			// made.
			switch( this.grabHandleLocation )
			{
				case GrabHandleLocation.BottomLeft:   
					this.ResizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.RotateNoneFlipX );
					break;
				case GrabHandleLocation.Top: 
					this.resizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.RotateNoneFlipY );
					break;
				case GrabHandleLocation.TopRight: 
					this.ResizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.RotateNoneFlipY );
					break;
				case GrabHandleLocation.TopLeft:  
					this.ResizeHandleImageUIElement.Image.RotateFlip( RotateFlipType.Rotate90FlipY );
					break;
			}
		}

		/// <summary>
		/// Maps the display style to a shared color table; the styles that use system colors,
		/// WindowsVista and any unlisted value all use WindowsVistaColorTable.Colors.
		/// </summary>
		internal MicrosoftColorTable GetColorTableFromDisplayStyle()
		{
			MicrosoftColorTable colorTable = null;

			switch(this.dropDownResizeHandleDisplayStyle)
			{
				case EmbeddableElementDisplayStyle.Default:
				case EmbeddableElementDisplayStyle.Office2000:
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Standard:
				case EmbeddableElementDisplayStyle.WindowsVista:
					colorTable = WindowsVistaColorTable.Colors;
					break;

				case EmbeddableElementDisplayStyle.Office2003:
					colorTable = Office2003ColorTable.Colors;
					break;

				case EmbeddableElementDisplayStyle.Office2007:
					colorTable = Office2007ColorTable.Colors;
					break;

                case EmbeddableElementDisplayStyle.Office2010:
                    colorTable = Office2010ColorTable.Colors;
                    break;

				case EmbeddableElementDisplayStyle.ScenicRibbon:
					colorTable = ScenicRibbonColorTable.Colors;
					break;

				case EmbeddableElementDisplayStyle.VisualStudio2005:
					colorTable = VisualStudio2005ColorTable.Colors;
					break;

                case EmbeddableElementDisplayStyle.Office2013:
                    colorTable = Office2013ColorTable.Colors;
                    break;

				default:
					colorTable = WindowsVistaColorTable.Colors;
					break;
			}

			return colorTable;
		}

		/// <summary>
		/// Gets the calendar when all parents are linked
		/// if the calendar is not available when constructor is called
		/// parent is not assigned in the internal element structure
		/// </summary>
		protected void GetDropDownForm()
		{
			// With no control the previous form is kept; otherwise the field is overwritten, and
			// it becomes null when the parent is not a DropDownFormBase.
			if(this.Control == null)
				return;

			this.dropDownForm = Utilities.GetParent( this.Control ) as DropDownManager.DropDownFormBase;
		}


		//
		// get the max vertical delta from the point passed (point in coordinates of control)
		//
		protected int GetMaxVerticalDeltaFromPoint( Point point )
		{
			// Among screens whose horizontal span contains the point's X, keeps the lowest when
			// the bottom edge moves and the highest otherwise. If none matches, the rectangle
			// stays empty and the result is computed from zero bounds.
			Point pointInScreenCoordinates = this.Control.PointToScreen( point );
			int xInScreenCoordinates = pointInScreenCoordinates.X;
			
			Rectangle screenRect = Rectangle.Empty;
			foreach( Screen screen in Screen.AllScreens )
			{
				Rectangle screenBounds = screen.Bounds;

				if ( screenBounds.Left <= xInScreenCoordinates &&
					screenBounds.Right >= xInScreenCoordinates )
				{
					if ( screenRect == Rectangle.Empty )
						screenRect = screenBounds;
					else if ( ( this.IsAdjustmentFromBottomBorder && screenBounds.Top > screenRect.Top ) ||
						( !this.IsAdjustmentFromBottomBorder && screenBounds.Top < screenRect.Top ) )
						screenRect = screenBounds;
				}
			}


			// Bottom edge: the distance to the screen's bottom, so a screen bottom of 1080 with
			// the point at Y 900 gives 180.
			if( this.IsAdjustmentFromBottomBorder )			
				return screenRect.Bottom - pointInScreenCoordinates.Y;
			else
			{
				int dWindowAside;
				// Top edge gives a negative limit: a screen top of -1080 with Y -500 gives -580,
				// and a screen top of 0 with Y 300 gives -300.
				if ( screenRect.Top < 0 )
					dWindowAside = screenRect.Top - pointInScreenCoordinates.Y;
				else
					dWindowAside = -( screenRect.Top + pointInScreenCoordinates.Y );
				return dWindowAside;
			}
		}

		//
		// get the max horizontal delta from the point passed (point in coordinates of control)
		//
		protected int GetMaxHorizontalDeltaFromPoint( Point point )
		{
			// Horizontal counterpart: among screens whose vertical span holds the point, the
			// rightmost wins when the right edge moves and the leftmost otherwise, and the
			// distance is measured to that screen's right or left side in the same way.
			Point pointInScreenCoordinates = this.Control.PointToScreen( point );
			int yInScreenCoordinates = pointInScreenCoordinates.Y;
			
			Rectangle screenRect = Rectangle.Empty;
			
			foreach( Screen screen in Screen.AllScreens )
			{
				Rectangle screenBounds = screen.Bounds;
				
				if ( screenBounds.Top <= yInScreenCoordinates &&
					screenBounds.Bottom >= yInScreenCoordinates )
				{
					if ( screenRect == Rectangle.Empty )
						screenRect = screenBounds;
					else if ( ( this.IsAdjustmentFromRightBorder && screenBounds.Left > screenRect.Left ) ||
						( !this.IsAdjustmentFromRightBorder && screenBounds.Left < screenRect.Left ) )
						screenRect = screenBounds;
				}
			}

			if( this.IsAdjustmentFromRightBorder )			
				return screenRect.Right - pointInScreenCoordinates.X;
			else
			{
				int dWindowAside;
				if ( screenRect.Left < 0 )
					dWindowAside = screenRect.Left - pointInScreenCoordinates.X;
				else
					dWindowAside = -(screenRect.Left + pointInScreenCoordinates.X);
				return dWindowAside;
			}

		}

		/// <summary>
		/// Draws a dashed reversible frame on screen from a rectangle in the form's client
		/// coordinates. Redrawing the same rectangle toggles its visibility flag; a new rectangle
		/// is marked visible without erasing the old one, so callers erase lastDrawnRect first.
		/// </summary>
		protected void InvertFrame( Rectangle rect )
		{		
			ControlPaint.DrawReversibleFrame( this.dropDownForm.RectangleToScreen( rect ),
											  Color.Black,
											  FrameStyle.Dashed );

			if( this.lastDrawnRect == rect )
				this.isLastDrawnRectVisible = !this.isLastDrawnRectVisible;
			else
			{
				this.lastDrawnRect = rect;
				this.isLastDrawnRectVisible = true;
			}
		}

		/// <summary>
		/// Takes cumulative deltas and applies only the change since lastDeltaX or lastDeltaY. A
		/// right or bottom edge just grows; a left or top edge moves and shrinks by the same amount
		/// so the opposite edge stays put. An axis with a zero delta is left alone.
		/// </summary>
		protected void AdjustRectForResizeDirection( ref Rectangle rect, int deltaX, int deltaY )
		{
			if( deltaX != 0 )
			{
				int internalDeltaX = deltaX - this.lastDeltaX;
				
				if ( this.IsAdjustmentFromRightBorder )
					rect.Width += internalDeltaX;
				else
				{
					rect.Offset( internalDeltaX, 0 );
					rect.Width -= internalDeltaX;
				}
			}
			
			if( deltaY != 0 )
			{
				int internalDeltaY = deltaY - this.lastDeltaY;

				if ( this.IsAdjustmentFromBottomBorder )
					rect.Height += internalDeltaY;
				else
				{
					rect.Offset( 0, internalDeltaY );
					rect.Height -= internalDeltaY;
				}
			}
		}


		#region GrabHandle

		/// <summary>
		/// System colors for the styles that use them, the color table's dark square for the table
		/// styles, and Color.Empty for any other value.
		/// </summary>
		protected Color ResolveGrabHandleDarkColor()
		{
			Color returnValue;

			switch( this.dropDownResizeHandleDisplayStyle )
			{
				case EmbeddableElementDisplayStyle.Default:

					returnValue = SystemColors.ControlDark;
					break;

				case EmbeddableElementDisplayStyle.Office2000:
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Standard: 

					returnValue = SystemColors.ControlDark;
					break;

				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
				case EmbeddableElementDisplayStyle.ScenicRibbon:
				case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:

					returnValue = this.GetColorTableFromDisplayStyle().DropdownResizeGrabHandleDarkSquare;
					break;

				default:

					returnValue = Color.Empty;
					break;

			}

			return returnValue;
		}

		/// <summary>
		/// The system-color styles get ControlDark here too, so in those styles both squares share
		/// one color.
		/// </summary>
		protected Color ResolveGrabHandleLightColor()
		{
			Color returnValue;

			switch( this.dropDownResizeHandleDisplayStyle )
			{
				case EmbeddableElementDisplayStyle.Default:
				case EmbeddableElementDisplayStyle.Office2000:
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Standard: 

					returnValue = SystemColors.ControlDark;
					break;

				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
				case EmbeddableElementDisplayStyle.ScenicRibbon:
				case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:

					returnValue = this.GetColorTableFromDisplayStyle().DropdownResizeGrabHandleLightSquare;
					break;

				default:

					returnValue = Color.Empty;
					break;

			}

			return returnValue;
		}


		// for ApplicationStyling
		protected void DrawGrabHandle( ref UIElementDrawParams drawParams )
		{
			Color darkColor, lightColor;
			// A ForeColor on the appearance overrides both colors, with the light one derived from
			// it by ControlPaint.Light.
			if ( !drawParams.AppearanceData.ForeColor.IsEmpty )
			{
				darkColor = drawParams.AppearanceData.ForeColor;
				lightColor = System.Windows.Forms.ControlPaint.Light( darkColor );
			}
			else
			{
				darkColor = this.GrabHandleDarkColor;
				lightColor = this.GrabHandleLightColor;
			}

			Rectangle rect;
			// The helper paints the handle and returns where it drew it; storing that as
			// grabHandleRect makes the hit area follow the painted handle.
			ScaledImageDrawingHelper.DrawDropDownGrabHandle( ref drawParams, this.grabHandleLocation, darkColor, lightColor, out rect );

			this.grabHandleRect = rect;      
		}

		#endregion GrabHandle

		#endregion Private Methods

		#endregion Methods
	}
}
