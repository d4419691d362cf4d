using System;
using System.Windows.Forms;
using Infragistics.Win.Design;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Classed used to encapsulate the logic for managing the process of splitting.
	/// </summary>
    internal class SplitDragManager : IDisposable
	{
		#region Nested type : SplitInfo

		/// <summary>
		/// Nested class used to encapsulate information about the proposed and current 
		/// sizes of the splitter's target element.
		/// </summary>
		private class SplitInfo
		{
			#region Member Variables
			
			/// <summary>
			/// The extent the target had when the move was calculated, before any clamping or
			/// change by a Dragging handler.
			/// </summary>
			private int orignalExtent;
			private int newExtent;
			/// <summary>
			/// The mouse movement along the split axis, in the direction of the pointer, after
			/// clamping to the min/max extents.
			/// </summary>
			private int offset;
			private int minExtent;
			private int maxExtent;

			#endregion //Member Variables

			#region Constructor
			/// <summary>
			/// Initializes an instance of <see cref="SplitInfo"/>
			/// </summary>
			internal SplitInfo( int orignalExtent, int newExtent, int offset, int minExtent, int maxExtent )
			{				
				this.orignalExtent = orignalExtent;
				this.newExtent	   = newExtent;
				this.offset		   = offset;
				this.minExtent	   = minExtent;
				this.maxExtent	   = maxExtent;
			}

			#endregion //Constructor

			#region Properties
			/// <summary>
			/// Returns or sets the minimum extent.
			/// </summary>
			public int MinExtent
			{
				get{ return this.minExtent;}
				set{ this.minExtent = value;}
			}
			/// <summary>
			/// Returns or sets the max extent.
			/// </summary>
			public int MaxExtent
			{
				get{ return this.maxExtent;}
				set{ this.maxExtent = value;}
			}
			/// <summary>
			/// Returns or sets the new extent.
			/// </summary>
			public int NewExtent
			{
				get{ return this.newExtent;}
				set{ this.newExtent = value;}
			}
			/// <summary>
			/// Returns or sets the offset.
			/// </summary>
			public int Offset
			{
				get{ return this.offset;}
				set{ this.offset = value;}
			}
			/// <summary>
			/// Returns or sets the orignal extent.
			/// </summary>
			public int OrignalExtent
			{
				get{ return this.orignalExtent;}
				set{ this.orignalExtent = value;}
			}
			#endregion // Properties
		}

		#endregion Nested type : SplitInfo

		#region Nested type : UltraSplitterMessageFilter

		/// <summary>
		/// Message filter class used to handle odd cases where an application may take focus in the 
		/// middle of a drag operation, ex: when an assert dialog comes up.
		/// </summary>
		private class UltraSplitterMessageFilter : IMessageFilter
		{
			private const int WM_KEYFIRST = 0x0100;
			private const int WM_KEYLAST = 0x0109;
			private const int WM_KEYDOWN = 0x0100;

			private SplitDragManager splitDragManager;

			/// <summary>
			/// Initializes an instance of <see cref="UltraSplitterMessageFilter"/>
			/// </summary>
			internal UltraSplitterMessageFilter( SplitDragManager splitDragManager )
			{
				this.splitDragManager = splitDragManager;
			}

			/// <summary>
			/// Used to filter out message during a drag operation to allow things like pressing escape to cancel a drag.
			/// </summary>
			[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			bool IMessageFilter.PreFilterMessage(ref Message m)
			{
				// Only keyboard messages in the WM_KEYFIRST..WM_KEYLAST range are touched;
				// returning false for everything else lets mouse and paint messages through, so
				// the drag can still track the mouse.
				if ( m.Msg < WM_KEYFIRST || m.Msg > WM_KEYLAST )
					return false;
				// if escape has been pressed cancel the drag.
				if ( m.Msg == WM_KEYDOWN && (int)(long)m.WParam == 27 )
					this.splitDragManager.DragCancel();
                // Every keyboard message is swallowed while the filter is installed, so no other
                // key reaches the application during a drag. Escape (virtual key 27) on key-down
                // also cancels it.
                return true;
            }
        }
        #endregion Nested type : UltraSplitterMessageFilter

        #region Member Variables

        private UltraSplitterUIElement ultraSplitterUIElement;

        /// <summary>
        /// The point where the drag began, in control coordinates. Every move is measured against
        /// it, not against the previous move.
        /// </summary>
        private Point mouseOffsetInControlCoords;
        private bool vertical;
        /// <summary>
        /// The splitter's bounds in screen coordinates, taken once at drag start. Each move offsets
        /// a copy of it, so the preview never drifts from accumulated deltas.
        /// </summary>
        private Rectangle splitterRectOnScreen;
        private SplitInfo splitInfo;
        /// <summary>
        /// Its being non-null is what IsDragging reports, so it must be set to null when a drag
        /// ends or is cancelled.
        /// </summary>
        private DragDropIndicatorManager dragDropIndicatorManager;
        private Bitmap dragPreviewBitmap;
        private UltraSplitterMessageFilter ultraSplitterMessageFilter;

        #endregion //Member Variables

        #region Constructors

        /// <summary>
        /// Initializes an instance of <see cref="SplitDragManager"/>
        /// </summary>
        internal SplitDragManager(UltraSplitterUIElement ultraSplitterUIElement )
        {
            this.ultraSplitterUIElement = ultraSplitterUIElement;
        }

        #endregion // Constructors

        #region Properties

        #region Public Properties

        /// <summary>
        /// Returns true if the ultra splitter is dragging, false otherwise.
        /// </summary>
        public bool IsDragging { get { return this.dragDropIndicatorManager != null; } }

        #endregion // Public Properties

        #region Private Properties

        private ISplitterOwner SplitterOwner { get { return this.ultraSplitterUIElement.SplitterOwner; } }

        #endregion // Private Properties

        #endregion //Properties

        #region Methods
        #region Private Methods

        /// <summary>
        /// Example with the splitter docked Right: original extent 200 and a mouse offset of +30
        /// (moved right) reverse to -30 and give 170.
        /// </summary>
        private int CalculateNewExtent(int originalExtent, int offset)
        {
            // if the splitter is on the right or the bottom then we need to alter the behavior of the offset.
            offset = this.ReverseOffSetIfNeccessary(offset);
            return originalExtent + offset;
        }

        private SplitInfo CalculateSplitInfo( ref Point pointInControlCoords )
        {
            // determine the offset, (the amount we have moved).
            int offset;
            // A vertical splitter moves horizontally, so only the X delta counts; a horizontal one
            // uses only Y.
            if (this.vertical)
                offset = pointInControlCoords.X - this.mouseOffsetInControlCoords.X;
            else
                offset = pointInControlCoords.Y - this.mouseOffsetInControlCoords.Y;

            int originalTargetExtent = this.SplitterOwner.GetTargetExtent();
            // calculate the new target extent by figuring out the direction the splitter is pointing and moving.
            int newTargetExtent = this.CalculateNewExtent(originalTargetExtent, offset);
            // ok we need to constrain this check to make sure we don't get too small or too big.
            DockStyle splitterDock = this.ultraSplitterUIElement.SplitterOwner.SplitterDock;
            int offsetAdjustment = 0;

            // determine the min and max extents
            int minExtent = this.SplitterOwner.MinExtent;
            int maxExtent = this.SplitterOwner.MaxExtent;
            // Clamp to [min, max]. Example: extent 100, offset -80 gives 20; with a min of 50 the
            // adjustment is +30.
            if (newTargetExtent < minExtent)
                offsetAdjustment = minExtent - newTargetExtent;
            else if (newTargetExtent > maxExtent)
                offsetAdjustment = maxExtent - newTargetExtent;

            // if we are outside of the authorized ranges than adjust the offset and target extent accordingly.
            if (offsetAdjustment != 0)
            {
                // if the splitter is on the right or the bottom then we need to alter the behavior of the offset.
                offsetAdjustment = this.ReverseOffSetIfNeccessary(offsetAdjustment);
                offset += offsetAdjustment;
                // Recomputed from the corrected offset, so it lands exactly on the min or max
                // bound.
                newTargetExtent = this.CalculateNewExtent(originalTargetExtent, offset);
            }
            // return an instance of SplitInfo.
            return new SplitInfo(originalTargetExtent, newTargetExtent, offset, minExtent, maxExtent);
        }

        /// <summary>
        /// Creates the drag preview image.
        /// </summary>
        private Bitmap CreateDragPreviewImage()
        {
            // first get rid of the old image;
            this.DisposeDragPreviewImage();
            // create the drag preview image.
            this.dragPreviewBitmap = new Bitmap(this.ultraSplitterUIElement.Rect.Size.Width, this.ultraSplitterUIElement.Rect.Size.Height);
            // The preview is a solid block of DragIndicatorColor the size of the splitter element;
            // the indicator manager shows it with DragIndicatorOpacity.
            using (Graphics graphics = Graphics.FromImage(this.dragPreviewBitmap))
                graphics.Clear( this.SplitterOwner.DragIndicatorColor);

            return this.dragPreviewBitmap;
        }

        /// <summary>
        /// Disposes the dragPreviewBitmap
        /// </summary>
        private void DisposeDragPreviewImage()
        {
            // The field is not cleared after Dispose. A later Dispose call on the same bitmap is a
            // no-op for Bitmap.
            if (this.dragPreviewBitmap != null)
                this.dragPreviewBitmap.Dispose();
        }

        /// <summary>
        /// Disposes then clears out the dragDropIndicatorManager
        /// </summary>
        private void DisposeDragDropIndicatorManager()
        {
            if ( this.dragDropIndicatorManager != null )
            {
                // The indicator is hidden before disposal so the preview does not stay on screen.
                this.dragDropIndicatorManager.HideDragIndicator();
                this.dragDropIndicatorManager.Dispose();
                this.dragDropIndicatorManager = null;

            }
        }

        /// <summary>
        /// Disposes any resources that are only relevant during a drag operation.
        /// </summary>
        private void DisposeDragResources()
        {
            // The filter is removed first so that no further Escape key reaches DragCancel while
            // the other drag resources are being released.
            this.DisposeMessageFilter();
            this.DisposeDragDropIndicatorManager();
            this.DisposeDragPreviewImage();
        }

        /// <summary>
        /// Disposes and removes the message filter.
        /// </summary>
        private void DisposeMessageFilter()
        {
            if (this.ultraSplitterMessageFilter != null)
            {
                Infragistics.Win.Utilities.RemoveMessageFilter(this.ultraSplitterMessageFilter);
                this.ultraSplitterMessageFilter = null;
            }
        }
        private Orientation SplitterOrientation
        {
            get
            {
                return this.ultraSplitterUIElement.IsVertical ? Orientation.Vertical : Orientation.Horizontal;
            }
        }

        /// <summary>
        /// We need to reverse the offset if the splitter is on the right or the bottom since the mouse will move in 
        /// the opposite direction.  I.e. if we move left, the magnitude of the secondary dock pane will increase. 
        /// </summary>
        /// <param name="offset">The distance moved, this will be reversed if the splitter is on the 
        /// right or the bottom.</param>
        private int ReverseOffSetIfNeccessary(int offset)
        {
            DockStyle splitterDock = this.ultraSplitterUIElement.SplitterOwner.SplitterDock;
            // For Right or Bottom docks the target lies before the bar in the mouse direction, so
            // moving toward it (negative) makes it grow.
            return (splitterDock == DockStyle.Right || splitterDock == DockStyle.Bottom) ? -offset : offset;
        }

        #endregion // Private Methods

        #region Internal Methods

        /// <summary>
        /// This method is called by the ultraSplitterMessageFilter when the user presses the esc key to cancel a split.
        /// </summary>
        public void DragCancel()
        {
            // The target extent is never set here, so a cancel leaves the panel at its size from
            // before the drag.
            this.DisposeDragResources();

            this.SplitterOwner.OnSplitterDragCancelled(new UltraSplitterUIElement.UltraSplitterUIElementDragCancelledInfo(this.SplitterOrientation));
        }
        
        public void DragEnd(Point pointInControlCoords)
        {
            // set the new size.
            this.SplitterOwner.SetTargetExtent(this.splitInfo.NewExtent);
            // dispose of resources that were needed only while dragging the splitter.
            this.DisposeDragResources();

            // The completed info carries the original extent, not the new one; the new size has
            // already been applied through SetTargetExtent.
            UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo dragCompletedEventArgs = new UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo(
                                                                                                        this.SplitterOrientation, 
                                                                                                        pointInControlCoords,
                                                                                                        this.splitInfo.OrignalExtent,
                                                                                                        this.splitInfo.MinExtent,
                                                                                                        this.splitInfo.MaxExtent);
            
            this.SplitterOwner.OnSplitterDragCompleted(dragCompletedEventArgs);
        }

        public void DragMove( Point pointInControlCoords )
        {
            // record the  original rect before determining a new offset and split 
            // extent based on the new point in screen coordintes. 
            Rectangle newRect = this.splitterRectOnScreen;

            // calculate the split info
            this.splitInfo = this.CalculateSplitInfo(ref pointInControlCoords);
            
            // The owner's Dragging handler may change NewTargetExtent; the value read back after
            // the event replaces the clamped one, and the preview follows it.
            UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo dragEventArgs = new UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo(
                                                                                            this.SplitterOrientation, 
                                                                                            pointInControlCoords,
                                                                                            this.splitInfo.OrignalExtent,
                                                                                            this.splitInfo.NewExtent,
                                                                                            this.splitInfo.MinExtent,
                                                                                            this.splitInfo.MaxExtent);

            // raise the dragging event, in case the developer wants to alter the spilit.
            this.SplitterOwner.OnSplitterDragging(dragEventArgs);
            // get the new target extent.
            this.splitInfo.NewExtent = dragEventArgs.NewTargetExtent;            
            // calculate the movement of the splitter.
            int extentOffset = dragEventArgs.NewTargetExtent - dragEventArgs.OriginalTargetExtent;                                                                                                            

            // ok now we need to move the position of the orig rect so we can supply the new position to the drag and drop manager
            extentOffset = this.ReverseOffSetIfNeccessary(extentOffset);

            if ( this.vertical )
                newRect.Offset(extentOffset, 0);
            else
                newRect.Offset(0, extentOffset);
                    
            // move the drag preview to its new location.
            this.dragDropIndicatorManager.ShowDragIndicator( newRect.Location );
        }

        public bool DragStart(Point mouseOffsetInControlCoords)
        {
            // It is stored before CalculateSplitInfo, which measures against it; the first
            // calculation below therefore gets a zero offset.
            this.mouseOffsetInControlCoords = mouseOffsetInControlCoords;

            // replacement variables to help with the drag operation.
            this.splitterRectOnScreen = this.ultraSplitterUIElement.Control.RectangleToScreen(this.ultraSplitterUIElement.Rect);
            this.vertical = this.ultraSplitterUIElement.IsVertical;
            // set up the drag drop manager.
            this.dragDropIndicatorManager = new DragDropIndicatorManager(Point.Empty, new UIElement[] { this.ultraSplitterUIElement }, this.vertical ? Orientation.Vertical : Orientation.Horizontal, this.ultraSplitterUIElement.Control, this.SplitterOwner.DragIndicatorOpacity);
            // create a drag preview image
            Bitmap dragPreview = this.CreateDragPreviewImage();
            // initialize the drag and drop manager with the drag image.
            this.dragDropIndicatorManager.InitializeDragIndicator(dragPreview);

            // create and add the message filter.
            this.ultraSplitterMessageFilter = new UltraSplitterMessageFilter(this);
            // The filter is installed before the DragStart notification, so Escape works even if a
            // handler opens a dialog.
            Infragistics.Win.Utilities.AddMessageFilter(this.ultraSplitterMessageFilter);

            // notify listeners that the drag has begun
            this.SplitterOwner.OnSplitterDragStart(new UltraSplitterUIElement.UltraSplitterUIElementDragStartInfo(this.SplitterOrientation));

            // With a zero offset this produces the current extent, clamped to min/max, so a
            // DragEnd with no moves still has a valid splitInfo.
            this.splitInfo = this.CalculateSplitInfo(ref mouseOffsetInControlCoords);

            return true;
        }

        #endregion // Internal Methods

        #region Public Methods

        /// <summary>
        /// Implements IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            this.DisposeDragResources();
        }

        #endregion // Public Methods

        #endregion // Methods
	}
}
