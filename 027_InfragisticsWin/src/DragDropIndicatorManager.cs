using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using UIElementsCollection = System.Collections.ObjectModel.ReadOnlyCollection<Infragistics.Win.UIElement>;
namespace Infragistics.Win
{
    /// <summary>
    /// Used to manage the Drag and Drop Indicators.
    /// </summary>
    /// <seealso cref="DropIndicatorControl"/>
    /// <seealso cref="DragIndicatorControl"/>
    public class DragDropIndicatorManager : Shared.DisposableObject
    {
        #region Enumerations

        /// <summary>
        /// Specifies the size of the drop indicator's arrow.
        /// </summary>
        public enum ArrowSize
        {
            /// <summary>
            /// The drop indicator will display a small indicator.
            /// </summary>
            Small = 0,
            /// <summary>
            /// The drop indicator will display a large indicator.
            /// </summary>
            Large = 1
        }

        /// <summary>
        /// Specifies the shape of the drop indicator.
        /// </summary>
        public enum IndicatorShape
        {
            /// <summary>
            /// The drop indicator will be paint as a pair of opposing arrows that indicate a dock position.
            /// </summary>
            Arrows = 0,

            /// <summary>
            /// The drop indicator will be paint as a rectangle.
            /// </summary>
            Rectangle = 1,

            /// <summary>
            /// The drop indicator will be paint using custom images specified on DragDropIndicatorSettings.
            /// </summary>
            CustomImage = 2
        }

        internal enum DropIndicatorSide
        {
            Bottom,
            Left,
            Right,
            Top
        }

        #endregion Enumerations

        #region Inner Classes

        private sealed class IndicatorForm : Form
        {
            internal IndicatorForm()
            {
                this.ControlBox = false;
                this.ShowInTaskbar = false;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.HelpButton = false;
                this.FormBorderStyle = FormBorderStyle.None;

                // Making the form non-selectable and without standard click handling stops the
                // indicator from taking focus or raising click events.
                this.SetStyle(ControlStyles.Selectable, false);
                this.SetStyle(ControlStyles.StandardClick, false);
                this.SetStyle(ControlStyles.UserMouse, true);
                // The form is opaque and user-painted, so its background is not erased before
                // painting and it does not flicker while it moves.
                this.SetStyle(ControlStyles.Opaque, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            }

            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    // The base handler fills MINMAXINFO first. The minimum tracking size is then
                    // lowered to 1x1 so that very small indicators are not enlarged to the system
                    // minimum window size.
                    case NativeWindowMethods.WM_GETMINMAXINFO:
                        {
                            base.WndProc(ref m);
                            NativeWindowMethods.MINMAXINFO minmax = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));
                            minmax.ptMinTrackSize = new NativeWindowMethods.POINT(1,1);
                            Marshal.StructureToPtr(minmax, m.LParam, true);
                            m.Result = IntPtr.Zero;
                            return;
                        }

                    // Returning -1 (HTTRANSPARENT) sends mouse input to the window underneath, so
                    // the indicator never intercepts the drag it is showing.
                    case NativeWindowMethods.WM_NCHITTEST:
                        // let the mouse pass through to the window underneath
                        m.Result = new IntPtr(-1);
                        return;
                }

                base.WndProc(ref m);
            }

            /// <summary>
            /// Shows the window with SWP_NOACTIVATE and SW_SHOWNA so focus stays on the control
            /// being dragged from. When the form is already visible at the same bounds, the call
            /// does nothing.
            /// </summary>
            internal void Show(Rectangle rect, IntPtr insertAfter)
            {
                if (this.Visible && rect == this.Bounds)
                    return;

                // SWP_NOSIZE is used when only the position changes, which avoids an unnecessary
                // resize and repaint.
                if (rect.Size != this.Size)
                {
                    NativeWindowMethods.SetWindowPos(this.Handle,
                        insertAfter,
                        rect.X,
                        rect.Y,
                        rect.Width, 
                        rect.Height,
                        NativeWindowMethods.SWP_NOACTIVATE);
                }
                else
                {
                    NativeWindowMethods.SetWindowPos(this.Handle,
                        insertAfter,
                        rect.X,
                        rect.Y,
                        0, 0,
                        NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOSIZE);
                }

                NativeWindowMethods.ShowWindow(this.Handle, NativeWindowMethods.SW_SHOWNA);
            }
        }
        #endregion Inner Classes

        #region Constants
        internal const string AppStyle_DropIndicatorColor = "DropIndicatorColor";
        internal const string AppStyle_TopArrowIndicatorImage = "TopArrowImage";
        internal const string AppStyle_BottomArrowIndicatorImage = "BottomArrowImage";
        internal const string AppStyle_LeftArrowIndicatorImage = "LeftArrowImage";
        internal const string AppStyle_RightArrowIndicatorImage = "RightArrowImage";
        #endregion Constants

        #region Member Variables

        private DragIndicatorControl dragIndicator;
        private DropIndicatorControl dropIndicator;
        private Control indicatorParent;
        private Point offset = Point.Empty;
        private Form dropIndicatorForm;
        private Form dragIndicatorForm;
        private Control dropSource;
        private Orientation indicatorOrientation = Orientation.Vertical;
        private bool hasDropSourceChanged = true;
        private ArrowSize dropIndicatorArrowSize;
        private IndicatorShape dropIndicatorShape;
        private double dragIndicatorOpacity = 1.0d;

        /// <summary>
        /// App style object
        /// </summary>
        private AppStyling.ComponentRole componentRole;

        #endregion Member Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropIndicatorManager"/> class.
        /// </summary>
        /// <param name="indicatorOrientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        public DragDropIndicatorManager(Orientation indicatorOrientation, Control dropSource) : this(Point.Empty, new UIElement[0], indicatorOrientation, dropSource)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropIndicatorManager"/> class.
        /// </summary>
        /// <param name="indicatorOrientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        /// <param name="dropSource">The control the drag is originating from</param>
        /// <param name="dragIndicatorOpacity">The drag indicator opacity (1.0 = fully opaque)</param>
        public DragDropIndicatorManager(Orientation indicatorOrientation, Control dropSource, double dragIndicatorOpacity) : this(Point.Empty, new UIElement[0], indicatorOrientation, dropSource)
        {
            this.dragIndicatorOpacity = dragIndicatorOpacity; 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropIndicatorManager"/> class.
        /// </summary>
        /// <param name="offset">Offset applied to the drag indicator.</param>
        /// <param name="element">The element that will be displayed as the drag indicator.</param>
        /// <param name="indicatorOrientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        /// <param name="dropSource">The control the drag is originating from</param>
        public DragDropIndicatorManager(Point offset, UIElement element, Orientation indicatorOrientation, Control dropSource) : this(offset, new UIElement[] { element }, indicatorOrientation, dropSource)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropIndicatorManager"/> class.
        /// </summary>
        /// <param name="offset">Offset applied to the drag indicator.</param>
        /// <param name="elements">An array that contains the elements that will be displayed as the drag indicator.</param>
        /// <param name="indicatorOrientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        /// <param name="dropSource">The control the drag is originating from</param> 
        public DragDropIndicatorManager(Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource):this(offset, elements, indicatorOrientation, dropSource, 1.0d)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropIndicatorManager"/> class.
        /// </summary>
        /// <param name="offset">Offset applied to the drag indicator.</param>
        /// <param name="elements">An array that contains the elements that will be displayed as the drag indicator.</param>
        /// <param name="indicatorOrientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        /// <param name="dropSource">The control the drag is originating from</param> 
        /// <param name="dragIndicatorOpacity">The drag indicator opacity (1.0 = fully opaque)</param>
        public DragDropIndicatorManager(Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource, double dragIndicatorOpacity) : this(offset, elements, indicatorOrientation, dropSource, (AppStyling.ComponentRole)null)
        {
            // An app styling role from the drop source takes precedence. The role of the first
            // element is used only when the source supplies none.
            if (dropSource is AppStyling.ISupportAppStyling)
                componentRole = ((AppStyling.ISupportAppStyling)dropSource).ComponentRole;
            // Reached after the chained constructor has already created the drag indicator, but
            // before any drop indicator exists. The role found here therefore reaches
            // CreateDropIndicatorControl, which runs lazily.
            if (componentRole == null && elements != null && elements.Length > 0)
                componentRole = elements[0].GetComponentRole();

            this.dragIndicatorOpacity = dragIndicatorOpacity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropIndicatorManager"/> class.
        /// </summary>
        /// <param name="offset">Offset applied to the drag indicator.</param>
        /// <param name="elements">An array that contains the elements that will be displayed as the drag indicator.</param>
        /// <param name="indicatorOrientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        /// <param name="dropSource">The control the drag is originating from</param>
        /// <param name="componentRole">Returns the component role of the control that can be used to get the apperance of the indicators</param>
        public DragDropIndicatorManager(Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource, AppStyling.ComponentRole componentRole)
        {
            this.offset = offset;
            this.InitializeDragIndicator(elements);
            this.indicatorOrientation = indicatorOrientation;
            this.dropSource = dropSource;
            this.componentRole = componentRole;
        }

        /// <summary>
        /// Gets/Sets the offset applied to the drag indicator.
        /// </summary>
        public Point DragIndicatorOffset
        {
            get { return this.offset; }
            set
            {
                if (this.offset == value)
                    return;

                this.offset = value;
            }
        }

        /// <summary>
        /// Gets/Sets the orientation of the drop indicator, either vertical or horizontal.
        /// </summary>
        public Orientation DropIndicatorOrientation
        {
            get { return this.indicatorOrientation; }
            set
            {
                if (value == this.indicatorOrientation)
                    return;

                this.indicatorOrientation = value;
            }
        }

        /// <summary>
        /// Gets/Sets the control the drag originated from.
        /// </summary>
        public Control DropSource
        {
            get { return this.dropSource; }
            set
            {
                if (value == this.dropSource)
                    return;

                this.dropSource = value;
                // Clearing the cached parent and raising the flag make the next VerifyParent look
                // up the new source's root container again.
                this.indicatorParent = null;
                this.hasDropSourceChanged = true;
            }
        }


        /// <summary>
        /// Gets/Sets the size of the drop indicator's arrow.
        /// </summary>
        public ArrowSize DropIndicatorArrowSize
        {
            get { return this.dropIndicatorArrowSize; }
            set
            {
                if (this.dropIndicatorArrowSize == value)
                    return;

                this.dropIndicatorArrowSize = value;
            }
        }

        /// <summary>
        /// Gets/Sets the shape of the drop indicator.
        /// </summary>
        public IndicatorShape DropIndicatorShape
        {
            get { return this.dropIndicatorShape; }
            set
            {
                if (this.dropIndicatorShape == value)
                    return;

                this.dropIndicatorShape = value;
            }
        }

        #region Protected Properties

        /// <summary>
        /// Gets the instance of <see cref="DragIndicatorControl"/> control that is displayed when dragging occurs
        /// </summary>
        protected DragIndicatorControl DragIndicator
        {
            get
            {
                if (this.dragIndicator == null)
                {
                    this.dragIndicator = this.CreateDragIndicatorControl();
                    this.dragIndicator.Visible = false;
                }

                return this.dragIndicator;
            }
        }

        /// <summary>
        /// Gets the instance of <see cref="DropIndicatorControl"/> control  that is displayed when dragging occurs.
        /// </summary>
        protected DropIndicatorControl DropIndicator
        {
            get
            {
                if (this.dropIndicator == null)
                {
                    this.dropIndicator = this.CreateDropIndicatorControl();
                    this.dropIndicator.Visible = false;
                }

                return this.dropIndicator;
            }
        }

        #endregion Protected Properties

        #region Public Properties

        /// <summary>
        /// Returns true if the drag indicator is visible.
        /// </summary>
        public bool IsDragIndicatorVisible
        {
            get
            {
                if (this.dragIndicator == null)
                    return false;

                if (this.dragIndicatorForm != null)
                    return this.dragIndicatorForm.Visible;

                return this.dragIndicator.Visible;
            }
        }

        /// <summary>
        /// Returns true if the drop indicator is visible.
        /// </summary>
        public bool IsDropIndicatorVisible
        {
            get
            {
                if (this.dropIndicator == null)
                    return false;

                if (this.dropIndicatorForm != null)
                    return this.dropIndicatorForm.Visible;

                return this.dropIndicator.Visible;
            }
        }

        /// <summary>
        /// Returns the current bounding rectangle of the drag indicator.
        /// </summary>
        public Rectangle DragIndicatorRectangle
        {
            get
            {
                if (this.IsDragIndicatorVisible == false)
                    return Rectangle.Empty;

                // it is in it's own form
                if (null != this.dragIndicatorForm)
                    return this.dragIndicatorForm.Bounds;

                if (null == this.indicatorParent || this.indicatorParent.Disposing || this.indicatorParent.IsDisposed)
                    return Rectangle.Empty;

                return this.indicatorParent.RectangleToScreen(this.dragIndicator.Bounds);
            }
        }

        /// <summary>
        /// Returns the current bounding rectangle of the drop indicator.
        /// </summary>
        public Rectangle DropIndicatorRectangle
        {
            get
            {
                if (this.IsDropIndicatorVisible == false)
                    return Rectangle.Empty;

                // it is in it's own form
                if (null != this.dropIndicatorForm)
                    return this.dropIndicatorForm.Bounds;

                if (null == this.indicatorParent || this.indicatorParent.Disposing || this.indicatorParent.IsDisposed)
					return Rectangle.Empty;

                return this.indicatorParent.RectangleToScreen(this.dropIndicator.Bounds);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the drop indicator uses a custom image .
        /// </summary>
        internal bool IsDropIndicatorUsingCustomImages
        {
            get
            {
                if (this.dropIndicator == null || !this.dropIndicator.HasDragDropIndicatorSettings)
                    return false;

                return this.dropIndicator.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet;
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Creates the DropIndicatorControl
        /// </summary>
        /// <returns>A <see cref="DropIndicatorControl"/> to use as the drop indicator</returns>
        protected virtual DropIndicatorControl CreateDropIndicatorControl()
        {
            return new DropIndicatorControl(this.componentRole);
        }

        /// <summary>
        /// Creates the DragIndicatorControl
        /// </summary>
        /// <returns>A <see cref="DragIndicatorControl"/> to use as the drag indicator</returns>
        protected virtual DragIndicatorControl CreateDragIndicatorControl()
        {
            return new DragIndicatorControl();
        }

        /// <summary>
        /// Returns null when asserting UnmanagedCode throws a SecurityException. Callers must then
        /// host the indicator inside the source's container instead.
        /// </summary>
        private static Form CreateForm()
        {
            try
            {
                SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                
                if (Utilities.CanAssert)
                    securityPermission.Assert();

                return CreateIndicatorForm();
            }
            catch (SecurityException)
            {
                return null;
            }
        }

        private static Form CreateIndicatorForm()
        {
            return new IndicatorForm();
        }

        /// <summary>
        /// Prefers the containing Form. If there is none, or FindForm throws a SecurityException,
        /// it climbs Parent to the outermost control. Returns null only for a null source.
        /// </summary>
        private static Control GetRootParentControl(Control sourceControl)
        {
            if (sourceControl == null)
                return null;

            Control rootParent = null;

            try
            {
                rootParent = sourceControl.FindForm();
            }
            catch (SecurityException)
            {
            }

            if (rootParent == null)
            {
                rootParent = sourceControl;
                
                try
                {
                    while (rootParent.Parent != null)
                    {
                        rootParent = rootParent.Parent;
                    }
                }
                catch (SecurityException)
                {
                }
            }

            return rootParent;
        }

        /// <summary>
        /// Hides the drag indicator.
        /// </summary>
        public void HideDragIndicator()
        {
            if (this.dragIndicatorForm != null)
                this.dragIndicatorForm.Visible = false;
            else if (this.dragIndicator != null)
                this.dragIndicator.Visible = false;
        }

        /// <summary>
        /// Hides the drop indicator.
        /// </summary>
        public void HideDropIndicator()
        {
            if (this.dropIndicatorForm != null)
                this.dropIndicatorForm.Visible = false;
            else if (this.dropIndicator != null)
                this.dropIndicator.Visible = false;
        }

        /// <summary>
        /// Initializes the drag indicator with a single element
        /// </summary>
        /// <param name="element">The element to use to display as the drag indicator.</param>
        public void InitializeDragIndicator(UIElement element)
        {
            // A null element does not create the drag indicator. It only clears an indicator that
            // already exists.
            if (element == null && this.dragIndicator == null)
                return;

            this.DragIndicator.Initialize(element);
        }

        /// <summary>
        /// Initializes the drag indicator with an array of elements 
        /// </summary>
        /// <param name="elements">An array that contains the elements that will be used to display the drag indicator.</param>
        /// <remarks>
        /// <para><seealso cref="Infragistics.Win.DragIndicatorControl.Initialize(Infragistics.Win.UIElement[])"/></para>
        /// </remarks>
        public void InitializeDragIndicator(UIElement[] elements)
        {
            // A null or empty array does not create the drag indicator. It only clears an
            // indicator that already exists.
            if ((elements == null ||
                        elements.Length == 0) &&
                        this.dragIndicator == null)
                return;

            this.DragIndicator.Initialize(elements);
        }

        /// <summary>
        /// Initializes the drag indicator with an image
        /// </summary>
        /// <param name="image">The image to use</param>
        public void InitializeDragIndicator(Image image)
        {
            this.InitializeDragIndicator(image, null);
        }

        /// <summary>
        /// Initializes the drag indicator with an image and its corresponding region 
        /// </summary>
        /// <param name="image">The image to use</param>
        /// <param name="imageRegion">The region of the image that should get displayed</param>
        public void InitializeDragIndicator(Image image, Region imageRegion)
        {
            // Nothing is created when both the image and the region are null and no drag indicator
            // exists yet.
            if (null == image && null == imageRegion && null == this.dragIndicator)
                return;

            this.DragIndicator.Initialize(image, imageRegion);
        }

        /// <summary>
        /// Initializes the <see cref="DropIndicatorControl"/> with a brush.
        /// </summary>
        /// <param name="brush">The brush used to paint the drop indicator.</param>
        /// <remarks>
        /// <para><seealso cref="Infragistics.Win.DropIndicatorControl.Brush"/></para>
        /// </remarks>
        public void InitializeDropIndicator(Brush brush)
        {
            this.DropIndicator.Brush = brush;
        }

        /// <summary>
        /// Initializes the <see cref="DropIndicatorControl"/> with app style drop indicator settings.
        /// </summary>
        public void InitializeDropIndicator(DragDropIndicatorSettings dragDropIndicatorSettings)
        {
            this.DropIndicator.DragDropIndicatorSettings = dragDropIndicatorSettings;

            // Setting any custom image switches the shape to CustomImage on both the control and
            // the manager. This keeps ShowDropIndicator from seeing a difference and putting the
            // shape back.
            if (this.DropIndicator.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet)
            {
                this.DropIndicator.DropIndicatorShape = this.dropIndicatorShape = IndicatorShape.CustomImage;
            }
        }

        private bool IsInSeparateForm(Control indicatorControl)
        {
            if (indicatorControl == this.dragIndicator)
                return this.dragIndicatorForm != null;

            return this.dropIndicatorForm != null;
        }

        /// <summary>
        /// Disposes of any resources used by the object.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.dropIndicatorForm != null)
            {
                this.dropIndicatorForm.Dispose();
                this.dropIndicatorForm = null;
            }

            // The form is disposed before the indicator control, because disposing the form can
            // already dispose the child control parented into it. The IsDisposed and Disposing
            // checks guard against that.
            if (this.dropIndicator != null)
            {
                // Check to see if it has already been disposed. This 
                // happens if the drop indicator was parented into
                // a form that was disposed
                if (this.dropIndicator.IsDisposed == false &&
                    this.dropIndicator.Disposing == false)
                    this.dropIndicator.Dispose();
                this.dropIndicator = null;
            }

            if (this.dragIndicatorForm != null)
            {
                this.dragIndicatorForm.Dispose();
                this.dragIndicatorForm = null;
            }

            if (this.dragIndicator != null)
            {
                // Check to see if it has already been disposed. This 
                // happens if the drag indicator was parented into
                // a form that was disposed
                if (this.dragIndicator.IsDisposed == false &&
                    this.dragIndicator.Disposing == false)
                    this.dragIndicator.Dispose();
                this.dragIndicator = null;
            }

            this.dropSource = null;
            this.indicatorParent = null;
        }

        /// <summary>
        /// Shows the drag indicator using the default mouse location
        /// </summary>
        public void ShowDragIndicator()
        {
            this.ShowDragIndicator(Control.MousePosition);
        }

        /// <summary>
        /// Shows the drag indicator at the specified mouse location.
        /// </summary>
        /// <param name="mouseLocation">The mouse location at which to show the drag indicator</param>
        public void ShowDragIndicator(Point mouseLocation)
        {
            this.VerifyParent(this.DragIndicator, this.dragIndicatorOpacity);

            Point location = mouseLocation;

            // get the mouseLocation in client coordinates.
            if (this.indicatorParent != null)
                location = this.indicatorParent.PointToClient(location);

            // The offset is applied after the conversion to client coordinates. For example, a
            // mouse at (300,200) over a parent whose client origin is at (100,50) with an offset
            // of (10,10) gives (210,160).
            location.Offset(this.offset.X, this.offset.Y);

            if (null != this.dragIndicatorForm)
            {
                if (false == this.dragIndicatorForm.Visible)
                {
                    this.ShowForm(this.dragIndicatorForm, new Rectangle(location, this.dragIndicator.Size));
                    this.dragIndicatorForm.Visible = true;
                }
                else if (this.dragIndicatorForm.Location != location)
                {
                    this.dragIndicatorForm.Location = location;
                }

                // clone the region so a disposed original does not affect the form
                if (this.dragIndicatorForm.Region == null && this.dragIndicator.Region != null)
                {
                    Region region = this.dragIndicator.Region.Clone();
                    this.dragIndicatorForm.Region = region;
                }
            }
            else
            {
                if (this.dragIndicator.Location != location)
                    this.dragIndicator.Location = location;
            }

            if (this.dragIndicator.Visible == false)
                this.dragIndicator.Visible = true;
        }

        /// <summary>
        /// Shows the drop indicator at the specified location
        /// </summary>
        /// <param name="dropRect">The bounding rectangle of the UIElement on which the drop indicator should appear.</param>
        /// <param name="alignment">Specifies the alignment of the drop indicator relative to the specified rect.</param>
        public void ShowDropIndicator(Rectangle dropRect, IndicatorAlignment alignment)
        {
            this.VerifyParent(this.DropIndicator, 1);

            // Any change in orientation, size, arrow size or shape rebuilds the indicator. The
            // form is hidden first, so the following branch re-shows it through ShowForm with the
            // new size and z-order.
            bool propChange = this.DropIndicatorOrientation != this.DropIndicator.Orientation ||
                this.DropIndicator.ItemSize != dropRect.Size ||
                this.DropIndicator.DropIndicatorArrowSize != this.DropIndicatorArrowSize ||
                this.DropIndicator.DropIndicatorShape != this.DropIndicatorShape;

            if (propChange)
            {
                if (null != this.dropIndicatorForm)
                    this.dropIndicatorForm.Visible = false;

                this.DropIndicator.DropIndicatorArrowSize = this.DropIndicatorArrowSize;
                this.DropIndicator.DropIndicatorShape = this.DropIndicatorShape;
                this.DropIndicator.Orientation = this.DropIndicatorOrientation;
                this.DropIndicator.ItemSize = dropRect.Size;
            }

            // GetDropIndicatorLocation returns screen coordinates, and they are converted only
            // when the indicator is hosted in a container. An indicator in its own form already
            // sits in screen space because it has no indicatorParent.
            Point location = this.DropIndicator.GetDropIndicatorLocation(dropRect, alignment);

            // get the location in client coordinates.
            if (null != this.indicatorParent)
                location = this.indicatorParent.PointToClient(location);

            if (null != this.dropIndicatorForm)
            {
                if (false == this.dropIndicatorForm.Visible)
                {
                    this.ShowForm(this.dropIndicatorForm, new Rectangle(location, this.dropIndicator.Size));
                    // the form may not have been made visible if this
                    // context didn't allow it (e.g. no parent window
                    // handle is available
                    if (this.dropIndicatorForm.Visible == false)
                        this.dropIndicatorForm.Visible = true;
                }
                else
                {
                    Rectangle newBounds = new Rectangle(location, this.dropIndicator.Size);

                    if (newBounds != this.dropIndicatorForm.Bounds)
                        this.dropIndicatorForm.Bounds = newBounds;
                }

                // Need to clone the region so if the original becomes disposed we don't get
                // ArgumentException thrown.
                if (propChange || (this.dropIndicatorForm.Region == null && this.dropIndicator.Region != null))
                    if (null != this.dropIndicator.Region)
                    {
                        // we need Unrestricted for this
                        try
                        {
                            UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

                            if (Utilities.CanAssert)
                                uiPermission.Assert();

                            Region region = this.dropIndicator.Region.Clone();
                            this.dropIndicatorForm.Region = region;

                            // RevertAssert is reached only when Clone and the region assignment
                            // succeed. If either throws a SecurityException, the catch handles it
                            // and the region is left unchanged.
                            CodeAccessPermission.RevertAssert();
                        }
                        catch (SecurityException)
                        {
                        }
                    }
            }
            else
            {
                if (this.dropIndicator.Location != location)
                    this.dropIndicator.Location = location;
            }

            if (this.dropIndicator.Visible == false)
                this.dropIndicator.Visible = true;
        }

        /// <summary>
        /// Shows the drop indicator at the specified location
        /// </summary>
        /// <param name="dropRect">The bounding rectangle of the UIElement on which the drop indicator should appear.</param>
        /// <param name="alignment">Specifies the alignment of the drop indicator relative to the specified rect.</param>
        /// <param name="orientation">Specifies the orientation of the drop indicator, either vertical or horizontal.</param>
        public void ShowDropIndicator(Rectangle dropRect, IndicatorAlignment alignment, Orientation orientation)
        {
            this.DropIndicatorOrientation = orientation;
            this.ShowDropIndicator(dropRect, alignment);
        }

        private void ShowForm(Form form, Rectangle rect)
        {
            try
            {
                SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Utilities.CanAssert)
                    securityPermission.Assert();

                this.ShowFormUnsafe(form, rect);
            }
            catch (SecurityException)
            {
                // When unmanaged calls are denied, only the bounds are set. Visibility is then
                // left to the caller, which checks Visible afterwards.
                if (form != null &&
                    form.IsDisposed == false &&
                    form.Disposing == false)
                    form.Bounds = rect;
            }
        }

        private void ShowFormUnsafe(Form form, Rectangle rect)
        {
            IndicatorForm indicatorForm = form as IndicatorForm;

            if (indicatorForm == null)
                return;

            // The drop form is placed directly beneath the drag form whenever the drag form is
            // visible, so the drag image is never hidden behind the drop marker. In every other
            // case it goes to the topmost band.
            if (indicatorForm == this.dragIndicatorForm ||
                this.dragIndicatorForm == null ||
                this.dragIndicatorForm.IsHandleCreated == false ||
                this.dragIndicatorForm.Visible == false)
                indicatorForm.Show(rect, NativeWindowMethods.HWND_TOPMOST);
            else
                indicatorForm.Show(rect, this.dragIndicatorForm.Handle);
        }

        /// <summary>
        /// Chooses the indicator's host once per drop source: its own topmost form when the control
        /// has no parent and a form can be created, otherwise the drop source's root container. A
        /// control already in a separate form is never reparented, even after the drop source
        /// changes.
        /// </summary>
        private void VerifyParent(Control indicatorControl, double opacity)
        {
            Control parent = Utilities.GetParent(indicatorControl);

            // When the drop source is unchanged, a control already in its own form or already
            // parented to the cached root needs no work; this check runs on every mouse move.
            if (this.hasDropSourceChanged == false)
            {
                if (this.IsInSeparateForm(indicatorControl) ||
                    (null != this.indicatorParent && parent == this.indicatorParent))
                    return;
            }

            if (this.IsInSeparateForm(indicatorControl))
                return;

            // A parentless control gets a click-through topmost form of its own. If CreateForm
            // returns null because unmanaged code is denied, it falls through and is parented into
            // the root container instead.
            if (null == parent)
            {
                Form form = CreateForm();

                if (null != form)
                {
                    // Opacity is set on the form, not the control, so the drag indicator's
                    // translucency applies only when it is hosted in its own form.
                    // ShowDropIndicator always passes 1, keeping the drop marker opaque.
                    form.Opacity = opacity;
                    indicatorControl.Parent = form;

                    // The form takes the indicator's current size here; ShowForm later sizes it to
                    // the rectangle passed in.
                    form.Size = indicatorControl.Size;

                    if (indicatorControl == this.dragIndicator)
                        this.dragIndicatorForm = form;
                    else
                        this.dropIndicatorForm = form;

                    return;
                }
            }

            if (this.indicatorParent == null)
                this.indicatorParent = GetRootParentControl(this.dropSource);

            // Assigning Parent again is skipped when the control is already inside the root
            // container, which avoids re-parenting work on every call.
            if (null == parent ||
                Utilities.GetParent(this.indicatorParent) != this.indicatorParent)
                indicatorControl.Parent = this.indicatorParent;

            // Bringing the control to the front keeps it above the container's other children,
            // which would otherwise paint over it.
            indicatorControl.BringToFront();
            // The flag is cleared only on the container path. A control placed in its own form
            // returns early and leaves the flag set, but IsInSeparateForm then short-circuits
            // later calls.
            this.hasDropSourceChanged = false;
        }
    }
}
