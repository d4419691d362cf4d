/*
 * A PictureBox that shows a validator's error image next to a watched control, sitting in that
 * control's parent. CreateInstance stores the control and validator and subscribes to the
 * control's visibility, size and location events. From then on the image's position and visibility
 * follow the control. SetImage shapes the box to the image's non-transparent pixels.
 * ShowErrorImageHelper and its wrappers put the box into, or take it out of, the control's parent.
 * Dispose releases the image region and removes the event subscriptions.
 */
#region Using Directives

using System;


using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinValidator;

#endregion  //Using Directives

namespace Infragistics.Win.Misc
{
    internal class ErrorImageControl : PictureBox
    {

        #region Private Constructor

        /// <summary>
        /// Being private, this constructor forces every instance through CreateInstance, so each
        /// one has its watched control, validator and event subscriptions set before use.
        /// </summary>
        private ErrorImageControl() { }

        #endregion  //Private Constructor

        #region Private Members

        private ImageRegion imageRegion;
        private Control control;
        /// <summary>
        /// Holds the parent the image is currently placed in, or null while it is detached;
        /// ToggleErrorImageVisibility does nothing while this is null.
        /// </summary>
        private Control containerControl;
        /// <summary>
        /// Updated by mouse enter and leave, and read by ToggleErrorImageVisibility so the image is
        /// not toggled away while the cursor is over it.
        /// </summary>
        private bool isMouseOver;
        private UltraValidator ultraValidator;
        private bool hasError = true;


        #endregion  //Private Members

        #region internal Methods

        #region CreateInstance

        internal static ErrorImageControl CreateInstance(Control control, UltraValidator ultraValidator)
        {
            ErrorImageControl errorImageControl = new ErrorImageControl();
            errorImageControl.control = control;
            errorImageControl.ultraValidator = ultraValidator;
            errorImageControl.HookControlEvents(true);
            return errorImageControl;
        }

        #endregion  //CreateInstance

        #region HookControlEvents

        /// <summary>
        /// Passing false removes the same handlers that true added. Delegates compare equal by
        /// target and method, so the new EventHandler instances still match the subscribed ones.
        /// With no watched control it does nothing.
        /// </summary>
        private void HookControlEvents(bool hook)
        {
            if (this.control == null)
                return;

            if (hook)
            {
                this.control.VisibleChanged += new EventHandler(this.OnControlVisibleChanged);
                this.control.SizeChanged += new EventHandler(this.OnControlBoundsChanged);
                this.control.LocationChanged += new EventHandler(this.OnControlBoundsChanged);            
            }
            else
            {
                this.control.VisibleChanged -= new EventHandler(this.OnControlVisibleChanged);
                this.control.SizeChanged -= new EventHandler(this.OnControlBoundsChanged);
                this.control.LocationChanged -= new EventHandler(this.OnControlBoundsChanged);   
            }
        }

        #endregion  //HookControlEvents

        #region SetImage

        /// <summary>
        /// Each region setting is assigned only when it differs from the current one. The control's
        /// Region is also replaced only when a different object comes back, which avoids needless
        /// reshaping and repainting.
        /// </summary>
        internal void SetImage(Image image, Size imageSize, Color transparentColor)
        {
            if (image != this.Image)
            {
                this.Image = image;
            }

            if (null == this.imageRegion)
                this.imageRegion = new ImageRegion( image, transparentColor, imageSize );
            else
            {
                if ( image != this.imageRegion.ShapeImage )
                    this.imageRegion.ShapeImage = image;

                if ( imageSize != this.imageRegion.ShapeSize )
                    this.imageRegion.ShapeSize = imageSize;

                if ( transparentColor != this.imageRegion.TransparentColor )
                    this.imageRegion.TransparentColor = transparentColor;
            }

            // Use the image region to set the ErrorImageControl
            // region. This way we get transparency to contain
            // an image with a transparent background
            Region region = this.imageRegion.Region;
            if (this.Region != region)
                this.Region = region;   
        }

        #endregion //SetImage

        #region SetParentSafe

        /// <summary>
        /// containerControl is cleared first, so it stays null if parenting throws. Any exception
        /// gives false, and passing null detaches the image and reports success.
        /// </summary>
        internal bool SetParentSafe(Control parent)
        {
            this.containerControl = null;

            try
            {  
                this.Parent = parent;            
                // use this to store the container control that 
                // the error image is currently parented to 
                this.containerControl = parent;
            }
            catch
            {                 
                return false;
            }

            return true;
        }

        #endregion //SetParentSafe 

        #endregion //internal Methods

        #region Base Class Override Methods

        #region Dispose

        /// <summary>
        /// Events are unhooked before the watched control is cleared, because HookControlEvents
        /// needs that reference to remove the handlers; reversing the order would leave them
        /// subscribed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.imageRegion != null)
            {
                this.imageRegion.Dispose();
                this.imageRegion = null;
            }

            this.HookControlEvents(false);
            this.control = null;
            this.containerControl = null;

            base.Dispose(disposing);
        }

        #endregion

        #region OnMouseEnter

        protected override void OnMouseEnter(EventArgs e)
        {
            // Need to know if the mouse is over this control, because
            // if it is we need to handle OnImageTextChanged in the
            // ToolTipBox.
            this.OnMouseEnterOrLeave(true);

            base.OnMouseEnter(e);
        }

        #endregion

        #region OnMouseLeave

        protected override void OnMouseLeave(EventArgs e)
        {
            // Need to know if the mouse is over this control, because
            // if it is we need to handle OnImageTextChanged in the
            // ToolTipBox.
            this.OnMouseEnterOrLeave(false);
 
            base.OnMouseLeave(e);
        }

        private void OnMouseEnterOrLeave(bool enter)
        {            
            this.isMouseOver = enter;
        }

        #endregion

        #region OnDoubleClick 

        /// <summary>
        /// Double-clicking the image moves selection to the watched control, unless that control is
        /// gone or being disposed.
        /// </summary>
        protected override void OnDoubleClick(System.EventArgs e)
        {
            if (this.IsControlAlive)
                this.control.Select();

            base.OnDoubleClick(e);
        }

        #endregion  // OnDoubleClick 

        #endregion //Base Class Override Methods
        #region internal Methods

        #region SetErrorImageVisibility

        /// <summary>
        /// Nothing changes while this box or the watched control is disposing or disposed, or while
        /// the watched control is hidden, so this cannot show or hide the image for a hidden
        /// control.
        /// </summary>
        internal void SetErrorImageVisibility(bool value)
        {
            if (this.IsDisposed || this.Disposing) 
                return;

            if (!this.IsControlVisible)
                return;

            this.SetVisibility(value);
        }

        #endregion  //SetErrorImageVisibility	

        #region DisplayErrors

        /// <summary>
        /// This only acts while the image is in a parent. With the mouse over the image it forces
        /// the image visible rather than flipping it, so repeated calls blink the image only when
        /// the cursor is elsewhere.
        /// </summary>
        internal void ToggleErrorImageVisibility()
        {
            if (this.IsDisposed || this.Disposing) 
                return;

            if (!this.IsControlVisible)
                return;

            if (this.containerControl != null)
            {  
                if (isMouseOver)
                    this.SetVisibility(true);
                else
                    this.Visible = !this.Visible;
            }
        }

        #endregion //DisplayErrors

        #region ShowErrorImage

        internal void ShowErrorImage()
        {
            this.ShowErrorImageHelper(true);
        }

        #endregion //ShowErrorImage

        #region HideErrorImage

        internal void HideErrorImage()
        {
            this.ShowErrorImageHelper(false);
        }

        #endregion //HideErrorImage

        #region ShowErrorImageHelper

        /// <summary>
        /// show false records that there is no error, detaches the image and returns true. show
        /// true reads the control's parent inside a try block, fails if there is none or parenting
        /// throws, and then copies the control's Visible state. The result is false only when there
        /// is no watched control or it cannot be parented.
        /// </summary>
        internal bool ShowErrorImageHelper(bool show)
        {
            if (this.control == null)
                return false;

            this.hasError = show;

            if (!(show))
            {  
                this.SetParentSafe(null);
                return true;
            }
            else
            {
                // Swallow exceptions.
                Control parent = null;
                try {parent = this.control.Parent;} catch {}
                if (parent == null)
                    return false;

                this.containerControl = parent;
                if (!this.SetParentSafe(parent))
                    return false;

                this.SetVisibility(this.control.Visible);           
            }

            return true;
        }

        #endregion //ShowErrorImageHelper

        #endregion //internal Methods

        #region Private Methods

        /// <summary>
        /// BringToFront keeps sibling controls in the shared parent from covering a visible image.
        /// </summary>
        private void SetVisibility(bool visible)
        {
            this.Visible = visible;
            if (visible)
                this.BringToFront();   
        }

        private void OnControlVisibleChanged(object sender, System.EventArgs e)
        {
            Control _control = sender as Control;

            if (this.control == null) return;

            bool visible = _control.Visible;
            this.SetVisibility(visible);
        }

        private bool IsControlAlive
        {
            get { return this.control != null && !this.control.Disposing && !this.control.IsDisposed; }
        }

        private bool IsControlVisible
        {
            get { return this.IsControlAlive && this.control.Visible; }
        }

        /// <summary>
        /// The sender's Bounds are in parent coordinates, and the image shares that parent, so the
        /// computed point can be used as Location directly.
        /// </summary>
        private void OnControlBoundsChanged(object sender, System.EventArgs e)
        {
            Control _control = sender as Control;

            if (this.control == null) return;

            Point location = ValidatorUtilities.GetErrorImageBounds(this.ultraValidator, _control.Bounds);
            this.Location = location;
        }

        #endregion //Private Methods

    } //ErrorImageControl
}
