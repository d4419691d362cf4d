using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Peek.UIElements;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Peek
{
    /// <summary>
    /// Represents a control that shows a caption and the content of a peek owner in a drop-down next to an item.
    /// </summary>
    /// <remarks>
    /// <para class="body">A Peek is a mechanism for showing additional content for a UI element. The peek is transient - it is shown
    /// as a drop-down and is closed when the drop-down closes or when its auto hide delay elapses.</para>
    /// <para class="body">You associate your UI element with a <see cref="PeekControl"/> using an <i>owner</i> object, which must
    /// implement the <see cref="IPeekOwner"/> interface. To show the peek, pass the owner to the <see cref="ShowPeek(IPeekOwner)"/>
    /// method of the <see cref="PeekControl"/> instance.</para>
    /// <para class="body">The owner provides the content via the <see cref="IPeekOwner.Content"/> property. Optionally, you can show a
    /// caption by setting the <see cref="IPeekOwner.Caption"/> property of the owner object. You can also add buttons to the caption
    /// through the <see cref="IPeekOwner.CaptionButtonsRight"/> and <see cref="IPeekOwner.CaptionButtonsLeft"/> properties of the owner object.
    /// The buttons are shown in the caption to the left or right of the caption text, depending on whether it is a left or right button.</para>
    /// </remarks>
    [ToolboxItem(false)]
    public class PeekControl : EditorButtonControlBase, IUltraControl, IProvidesEmbeddableEditor
    {
        #region Constants

            private const int TAILDSIZE = 11;
            private const float SHORTEXTENT = 16f;

        #endregion // Constants

        #region Private Members

            private ControlUIElementBase mainElement;

            private IPeekOwner peekOwner;

            private Control hookedContent;

            private System.Drawing.Drawing2D.GraphicsPath renderPath;

            private System.Drawing.Region formRegion;

            private DropDownPosition actualDropDownPosition;

            private System.Drawing.Rectangle contentRect;

            private System.Drawing.Rectangle captionRect;

            // Cache the editor so that hot tracking of the caption buttons is preserved.
            private PeekCaptionEditor editor = null;
            private PeekEditorOwner editorOwner = null;

            private System.Windows.Forms.Timer pollingTimer = null;
            private System.Windows.Forms.Timer closeUpTimer = null;
            private System.Windows.Forms.Form form = null;

            // Used to correctly reposition the drop-down when it is already shown.
            private System.Drawing.Rectangle actualDropRect;
            private System.Drawing.Rectangle requestedRect;

            // Role names and component role that can be specified in the constructor.
            private string peekRoleName;
            private string captionRoleName;
            private ComponentRole componentRole;

            private PeekLocation lastPeekLocation;

            private System.Windows.Forms.Panel contentPanel;

            private List<Rectangle> autoHideRects = new List<Rectangle>();

        #endregion //Private Members

        #region Constructor

        /// <summary>
        ///  Creates a new instance of the <see cref="PeekControl"/> class.
        /// </summary>
        public PeekControl()
        {
        }

        /// <summary>
        /// Intended only for internal use. Constructs an instance of a PeekControl with the specified role names.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PeekControl( ComponentRole componentRole, string peekRoleName, string captionRoleName )
        {
            this.componentRole = componentRole;
            this.peekRoleName = peekRoleName;
            this.captionRoleName = captionRoleName;
        }

        #endregion Constructor

        #region ControlUIElement

        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.mainElement == null)
                    this.mainElement = new PeekUIElement(this);

                return this.mainElement;
            }
        }

        #endregion ControlUIElement

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates a new instance of the object that will provide accessibility information for this control.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new PeekControlAccessibleObject(this);
        }

        #endregion CreateAccessibilityInstance

        #region CreateComponentRole

		/// <summary>
        /// Creates an object that is used to provide the <see cref="ComponentRole"/> for this component.
        /// </summary>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> A <see cref="ComponentRole"/> is associated with a design-time UI that allows the user to specify property overrides. The role will
		/// expose properties that will be targeted at various pseudoclasses that may be related to a <see cref="UIElement"/> with which the <b>Role</b>
		/// is associated as well as a <see cref="PropertyCategory"/> with which the properties are associated.  The <see cref="ComponentRole"/> also
		/// contains a collection of <see cref="SubObjectRole"/> objects that each represent a psuedo-object within the component.  Each of these <b>SubObjectRoles</b>
		/// will have a two-letter key, a display name, and a collection of <see cref="StyleClassRole"/> objects of their own.
		/// </para>
		/// </remarks>
		/// <seealso cref="SubObjectRole"/>
		/// <seealso cref="StyleClassRole"/>	
		/// <seealso cref="ResetRole"/>
		/// <seealso cref="AppStyling.Role"/>
		/// <seealso cref="ComponentRole.ClearRoleOverride()"/>
		/// <seealso cref="ComponentRole.DefaultStyleSets"/>
		/// <seealso cref="UIElement.Role"/>
		/// <seealso cref="AppStyling.UltraControlRole"/>
        protected override ComponentRole CreateComponentRole()
        {
            // A role passed to the internal constructor is shared instead of creating a new
            // PeekControlRole.
            if ( this.componentRole != null )
                return this.componentRole;

            return new PeekControlRole(this);
        }

        #endregion // CreateComponentRole

        #region CreateParams

        // Overrode CreateParams, so we can remove the WS_CLIPCHILDREN style.
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style &= ~0x02000000;
                return cp;
            }
        }

        #endregion // CreateParams

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                UnhookEvents();

                if (this.renderPath != null)
                {
                    this.renderPath.Dispose();
                    this.renderPath = null;
                }

                if (this.formRegion != null)
                {
                    // The host form's region is cleared before the region object is disposed, so
                    // the form is not left referring to a disposed region.
                    Form form = base.FindForm();
                    if (form != null)
                        form.Region = null;

                    this.formRegion.Dispose();
                    this.formRegion = null;
                }

                if ( null != this.editor )
                {
                    this.editor.Dispose( );
                    this.editor = null;
                }

                if ( null != this.contentPanel )
                {
                    // The content controls are removed before the panel is disposed, so disposing
                    // the panel does not dispose the owner's content.
                    this.contentPanel.Controls.Clear( );
                    this.contentPanel.Dispose( );
                    this.contentPanel = null;
                }
            }

            base.Dispose( disposing );
        }

        #endregion // Dispose

        #region Text

        [DefaultValue( null )]
        public override string Text
        {
            get
            {
                // While an owner is set, the text shown is the owner's caption, and text assigned
                // through the setter is hidden.
                return null != this.peekOwner ? this.peekOwner.Caption : base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion // Text

        #region Overrides

        #region Internal/External Editor

        #region InternalEditor

        protected override EmbeddableEditorButtonBase InternalEditor
        {
            get { return this.Editor; }
        }

        #endregion // InternalEditor

        #region HasInternalEditor

        protected override bool HasInternalEditor
        {
            get { return this.editor != null; }
        }

        #endregion // HasInternalEditor

        #region ExternalEditor

        protected override EmbeddableEditorButtonBase ExternalEditor
        {
            get { return null; }
        }

        #endregion // ExternalEditor

        #region HasExternalEditor

        protected override bool HasExternalEditor
        {
            get { return false; }
        }

        #endregion // HasExternalEditor

        #region EditorOwner

        protected override EmbeddableEditorOwnerBase EditorOwner
        {
            get { return this.EditorOwnerInternal; }
        }

        #endregion // EditorOwner

        #endregion // Internal/External Editor

        #region Event Processing

        #region OnClick

        protected override void OnClick(EventArgs e)
		{    
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.Click, e );
			base.OnClick(e);
		}

		#endregion //OnClick

		#region OnDoubleClick

		protected override void OnDoubleClick(EventArgs e)
		{	
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.DoubleClick, e );
			base.OnDoubleClick(e);
		}

		#endregion //OnDoubleClick

		#region OnFontChanged

		protected override void OnFontChanged(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.FontChanged, e );
			base.OnFontChanged(e);
		}

		#endregion //OnFontChanged

        #region OnGotFocus
		protected override void OnGotFocus(EventArgs e)
		{	
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.GotFocus, e );
			base.OnGotFocus(e);
		}

		#endregion //OnGotFocus

		#region OnLostFocus

		protected override void OnLostFocus(EventArgs e)
		{			
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.LostFocus, e );
			base.OnLostFocus(e);
		}

		#endregion //OnLostFocus

        #region OnMouseDown

        protected override void OnMouseDown(MouseEventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseDown, e );
			base.OnMouseDown(e);
		}

		#endregion //OnMouseDown

		#region OnMouseEnter

		protected override void OnMouseEnter(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseEnter, e );
			base.OnMouseEnter(e);
		}

		#endregion //OnMouseEnter

		#region OnMouseHover

		protected override void OnMouseHover(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseHover, e );
			base.OnMouseHover(e);
		}

		#endregion //OnMouseHover

		#region OnMouseLeave

		protected override void OnMouseLeave(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseLeave, e );
			base.OnMouseLeave(e);
		}

		#endregion //OnMouseLeave

		#region OnMouseMove

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseMove, e );
			base.OnMouseMove(e);
		}

		#endregion //OnMouseMove

		#region OnMouseUp

		protected override void OnMouseUp(MouseEventArgs e)
		{	
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseUp, e );
			base.OnMouseUp(e);
		}

		#endregion //OnMouseUp

		#region OnResize

		protected override void OnResize(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.Resize, e );
			base.OnResize(e);
		}

        #endregion //OnResize

		#region OnVisibleChanged

        protected override void OnVisibleChanged(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.VisibleChanged, e );
			base.OnVisibleChanged(e);
		}

		#endregion //OnVisibleChanged

		#endregion // Event Processing

        #endregion // Overrides

        #region Properties

            #region Private/Internal

                #region ActualCaptionButtonsLeft

        /// <summary>
        /// Provides access to the caption buttons that are shown along the left edge of the caption area.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public EditorButtonsCollection ActualCaptionButtonsLeft
        {
            get
            {
                return this.Editor.ButtonsLeftInternal;
            }
        }

                #endregion // ActualCaptionButtonsLeft

                #region ActualCaptionButtonsRight

        /// <summary>
        /// Provides access to the caption buttons that are shown along the right edge of the caption area.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public EditorButtonsCollection ActualCaptionButtonsRight
        {
            get
            {
                return this.Editor.ButtonsRightInternal;
            }
        }

                #endregion // ActualCaptionButtonsRight

                #region CaptionRect

        internal System.Drawing.Rectangle CaptionRect
        {
            get
            {
                return this.captionRect;
            }
        }

                #endregion // CaptionRect

                #region ContentPanel

        /// <summary>
        /// Initialized in the <see cref="ContentPanel"/> property.
        /// </summary>
        internal System.Windows.Forms.Panel ContentPanel
        {
            get
            {
                if (null == this.contentPanel)
                {
                    this.contentPanel = new System.Windows.Forms.Panel();
                    this.contentPanel.BackColor = System.Drawing.Color.Transparent;
                    this.contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    this.contentPanel.Padding = System.Windows.Forms.Padding.Empty;
                    this.contentPanel.Margin = System.Windows.Forms.Padding.Empty;

                    // Created on first access and added as a child, so the owner's content can be
                    // hosted inside the content rect.
                    this.Controls.Add(this.contentPanel);
                }

                return this.contentPanel;
            }
        }

                #endregion // ContentPanel

                #region ContentRect

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        internal System.Drawing.Rectangle ContentRect
        {
            get { return this.contentRect; }
            set 
            {
                this.contentRect = value;

                // Keep the content panel in sync with the content rect.
                this.ContentPanel.Bounds = this.contentRect;
            }
        }

                #endregion // ContentRect
                
				#region Editor

        /// <summary>
        /// Gets the editor that serves as the source of formatting for the label.
        /// </summary>
        internal PeekCaptionEditor Editor
        {
            get
            {
                if ( null == this.editor )
                {
                    // The editor is created once and reused, so hot tracking on the caption
                    // buttons survives relayouts.
                    this.editor = new PeekCaptionEditor( this.EditorOwner );
                    this.OnEditorCreated( this.editor, true );
                }

                return this.editor;
            }
        }

				#endregion // Editor

		        #region EditorOwnerInternal

        internal PeekEditorOwner EditorOwnerInternal
        {
            get
            {
                if ( null == this.editorOwner )
                    this.editorOwner = new PeekEditorOwner( this );

                return this.editorOwner;
            }
        }

		        #endregion // EditorOwnerInternal

				#region PeekOwner 

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IPeekOwner PeekOwner
        {
            get
            {
                return this.peekOwner;
            }
            set
            {
                if ( this.peekOwner != value )
                {
                    this.OnPeekOwnerChanging( value );
                    this.peekOwner = value;
                    this.OnPeekOwnerChanged( );
                }
            }
        }

				#endregion // PeekOwner
			
                #region PeekCaptionUIRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> for the peek caption.
        /// </summary>
        internal UIRole PeekCaptionUIRole
        {
            get 
            {
                // Without a caption role name from the constructor, the default "PeekCaption" role
                // is used; the same rule applies to the peek role.
                return ComponentRole.GetRole( string.IsNullOrEmpty( this.captionRoleName ) ? "PeekCaption" : this.captionRoleName );
            }
        }

                #endregion // PeekCaptionUIRole

                #region PeekUIRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> for the peek control.
        /// </summary>
        internal UIRole PeekUIRole
        {
            get 
            {
                return ComponentRole.GetRole( string.IsNullOrEmpty( this.peekRoleName ) ? "PeekControl" : this.peekRoleName );
            }
        }

                #endregion // PeekUIRole

                #region RenderPath

        /// <summary>
        /// Initialized in the <see cref="RenderPath"/> property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal System.Drawing.Drawing2D.GraphicsPath RenderPath
        {
            get { return this.renderPath; }
            private set
            {
                // The previous path is disposed only after the new one has been stored, so
                // painting never sees a disposed path. Assigning null disposes the old path
                // without invalidating.
                GraphicsPath oldVal = this.renderPath;
                this.renderPath = value;

                if (this.renderPath != null)
                    this.Invalidate();

                if (oldVal != null)
                {
                    oldVal.Dispose();
                    oldVal = null;
                }
            }
        }

                #endregion // RenderPath

            #endregion // Private/Internal

        #endregion // Properties

        #region Methods

            #region Private/Internal

                #region CalculateCaptionSize

        private Size CalculateCaptionSize()
        {
            bool bti = this.InitializeEditorButtons( );

            Size captionSize = this.Editor.GetSize( this.EditorOwner, this, false, true, true );
            // The caption row is at least as tall as a small system icon, so the caption buttons
            // fit even when the text is short or empty.
            captionSize.Height = Math.Max( captionSize.Height, SystemInformation.SmallIconSize.Height );

            return captionSize;
        }

                #endregion // CalculateCaptionSize

                #region CreateRegionPathAndRects

        /// <summary>
        /// Requires a non-null PeekOwner. It lays out the caption and content rects, builds the
        /// outline path with its tail, and applies the matching window region.
        /// </summary>
        private void CreateRegionPathAndRects()
        {
            IPeekOwner peekOwner = this.PeekOwner;

            // Initialize captionRect and contentRect.
            Size captionSize = this.CalculateCaptionSize();

            Rectangle bounds = this.ClientRectangle;
            
            switch ( peekOwner.PreferredLocation )
            {
                case PeekLocation.AboveItem:
                case PeekLocation.BelowItem:
                    // The control's size holds 2 * TAILDSIZE of extra room along the tail axis
                    // (see UpdateSize). Moving the origin by one TAILDSIZE and shrinking by two
                    // leaves one TAILDSIZE on each side for the tail.
                    bounds.Y += PeekControl.TAILDSIZE;
                    bounds.Height -= 2 * PeekControl.TAILDSIZE;
                    break;
                case PeekLocation.LeftOfItem:
                case PeekLocation.RightOfItem:
                    bounds.X += PeekControl.TAILDSIZE;
                    bounds.Width -= 2 * PeekControl.TAILDSIZE;
                    break;
            }

            // Size of the tail that is drawn by the path below.
            const int TAILDSIZE = 10;

            // Calculate the caption and content rect to which we add the margins.
            bool ownerHasCaption = OwnerHasCaption( this.peekOwner );
            
            // The caption margin is counted only when a caption row is shown; otherwise it would
            // leave an empty gap above the content.
            Padding captionMargin = ownerHasCaption ? peekOwner.CaptionMargin : Padding.Empty;
            Padding contentMargin = peekOwner.ContentMargin;
                        		
			int y = bounds.Top;
			if ( ownerHasCaption )
			{
				this.captionRect = new Rectangle( 
        			bounds.X + captionMargin.Left,
					bounds.Y + captionMargin.Top,
					bounds.Width - captionMargin.Horizontal,
					captionSize.Height );

				y = captionRect.Bottom;
			}
			else
				this.captionRect = Rectangle.Empty;

            // Without a caption, y is bounds.Top and captionMargin is Padding.Empty, so the
            // content starts directly at its own top margin. The height is whatever remains down
            // to bounds.Bottom.
            this.ContentRect = new Rectangle(
                bounds.X + contentMargin.Left,
                y + captionMargin.Bottom + contentMargin.Top,
                bounds.Width - contentMargin.Horizontal,
                bounds.Bottom - ( y + captionMargin.Bottom + contentMargin.Vertical ) );

            // Shrink the rect by one pixel so that the path does not extend past the area
            // that gets invalidated.
            // ------------------------------------------------------------------------------------------
            PeekLocation peekLocation = peekOwner.PreferredLocation;
            switch ( peekLocation )
            {
                case PeekLocation.AboveItem:
                case PeekLocation.BelowItem:
                    bounds.Width -= 1;
                    break;
                case PeekLocation.LeftOfItem:
                case PeekLocation.RightOfItem:
                    bounds.Height -= 1;
                    break;
            }
            // ------------------------------------------------------------------------------------------

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            
            // The tail sticks out of the bounds towards the exclusion rect.
            // ------------------------------------------------------------------------------------------
            float[] segmentLengths = GetSegmentLengths( this.actualDropDownPosition, peekOwner.ExclusionRect, this.actualDropRect );
            // The switch uses the position returned by the drop-down manager, not the preferred
            // location, because the manager may flip the drop-down to the other side when it does
            // not fit on screen. The tail points whichever way the drop-down actually ended up.
            switch ( this.actualDropDownPosition )
            {
                case DropDownPosition.BelowExclusionRect:
                    path.AddLines( new PointF[]{
                        bounds.Location,
                        new PointF( bounds.Left + segmentLengths[0], bounds.Top ),
                        new PointF( bounds.Left + segmentLengths[0] + TAILDSIZE, bounds.Top - TAILDSIZE ),
                        new PointF( bounds.Right - segmentLengths[1], bounds.Top ),
                        new PointF( bounds.Right, bounds.Top ),
                        new PointF( bounds.Right, bounds.Bottom ),
                        new PointF( bounds.Left, bounds.Bottom ),
                        bounds.Location
                    } );
                    break;
                case DropDownPosition.LeftOfExclusionRect:
                    path.AddLines( new PointF[]{
                        bounds.Location,
                        new PointF( bounds.Right, bounds.Top ),
                        new PointF( bounds.Right, bounds.Top + segmentLengths[0] ),
                        new PointF( bounds.Right + TAILDSIZE, bounds.Top + segmentLengths[0] + TAILDSIZE ),
                        new PointF( bounds.Right, bounds.Bottom - segmentLengths[1] ),
                        new PointF( bounds.Right, bounds.Bottom ),
                        new PointF( bounds.Left, bounds.Bottom ),
                        bounds.Location
                    } );
                    break;
                case DropDownPosition.RightOfExclusionRect:
                    path.AddLines( new PointF[]{
                        bounds.Location,
                        new PointF( bounds.Right, bounds.Top ),
                        new PointF( bounds.Right, bounds.Bottom ),
                        new PointF( bounds.Left, bounds.Bottom ),
                        new PointF( bounds.Left, bounds.Bottom - segmentLengths[1] ),
                        new PointF( bounds.Left - TAILDSIZE, bounds.Bottom - segmentLengths[1] - TAILDSIZE ),
                        new PointF( bounds.Left, bounds.Top + segmentLengths[0] ),
                        bounds.Location
                    } );
                    break;
                default: // above
                    path.AddLines( new PointF[]{
                        bounds.Location,
                        new PointF( bounds.Right, bounds.Top ),
                        new PointF( bounds.Right, bounds.Bottom ),
                        new PointF( bounds.Right - segmentLengths[1], bounds.Bottom ),
                        new PointF( bounds.Right - segmentLengths[1] - TAILDSIZE, bounds.Bottom + TAILDSIZE ),
                        new PointF( bounds.Left + segmentLengths[0], bounds.Bottom ),
                        new PointF( bounds.Left, bounds.Bottom ),
                        bounds.Location
                    } );
                    break;
            }
            // ------------------------------------------------------------------------------------------
            path.CloseFigure();
            path.Flatten( );

            RenderPath = path;
            

            // Set the window region from a widened copy of the path.
            // ----------------------------------------------------------------------
            List<PointF> points = new List<PointF>( );
            List<byte> types = new List<byte>( );
            using ( System.Drawing.Drawing2D.GraphicsPath p = (GraphicsPath)path.Clone( ) )
            {
                // Widen the path as the region generated from a path appears to be
                // extending beyond the edges. Widening the path pulls it back in to
                // looking right. We will close it and stop at the last point.
                p.Widen( Pens.Black );
                p.CloseAllFigures( );
                for ( int i = 0, count = p.PointCount; i < count; i++ )
                {
                    points.Add( p.PathPoints[i] );
                    byte type = p.PathTypes[i];
                    types.Add( type );
                    // A path point type of 0x81 is a line point with the close-subpath flag set,
                    // so the loop copies only the first closed figure of the widened outline and
                    // drops any later figures that Widen produced.
                    if ( 0x81 == type ) // If at the last point(the closing point), stop
                        break;
                }
            }
           
			// The region is rebuilt from the copied points and types, so it holds only the first
			// figure; a region made straight from the widened path would include every figure.
			using ( GraphicsPath p = new GraphicsPath( points.ToArray( ), types.ToArray( ) ) )
            {
                // In case of a dropped down control, the drop-down form gets the same region
                // as this control.
                System.Drawing.Region region = new System.Drawing.Region( p );
                System.Drawing.Region oldRegion;
                Form dropDownForm = this.FindForm( );
                // Only the drop-down form takes the shape; when the control sits on any other
                // form, that form's region is left alone.
                if ( null != dropDownForm && dropDownForm is DropDownManager.DropDownForm )
                {
                    oldRegion = dropDownForm.Region;
                    // The same region object is handed to the drop-down form and then to this
                    // control. Each old region is disposed only after the new one has replaced it,
                    // so the window never points at a disposed region.
                    dropDownForm.Region = region;
                    if ( null != oldRegion )
                        oldRegion.Dispose( );
                }

                oldRegion = this.Region;
                this.Region = region;
                if ( null != oldRegion )
                    oldRegion.Dispose( );
            }
            // ----------------------------------------------------------------------
        }

                #endregion // CreateRegionPathAndRects

                #region GetSegmentLengths

        //
        // This function returns 2 segment lengths. One being the length of the segment from the
        // corner to where the tail begins and the other from the end of the tail to the
        // corner.
        // 
        private static float[] GetSegmentLengths( DropDownPosition dropDownPosition, Rectangle exclusionRect, Rectangle actualDropRect )
        {
            float tailRadius = 10;
            // Width / 2 is integer division, so an odd width rounds the centre down before it is
            // converted to float.
            float exColumCenter = exclusionRect.X + exclusionRect.Width / 2;
            float exRowCenter = exclusionRect.Y + exclusionRect.Height / 2;

            switch ( dropDownPosition )
            {
                case DropDownPosition.LeftOfExclusionRect:
                case DropDownPosition.RightOfExclusionRect:
                    return new float[]{
                        exRowCenter - tailRadius - actualDropRect.Y,
                        actualDropRect.Bottom - ( exRowCenter + tailRadius + 1 )
                    };
                default: // above or below
                    return new float[]{
                        exColumCenter - tailRadius - actualDropRect.X,
                        actualDropRect.Right - ( exColumCenter + tailRadius + 1 )
                    };
            }
        }

                #endregion // GetSegmentLengths

                #region OwnerHasCaption

        internal static bool OwnerHasCaption( IPeekOwner peekOwner )
        {
            if ( null == peekOwner )
                return false;

            // A caption row is shown when there is text or at least one visible caption button on
            // either side.
            if ( !string.IsNullOrEmpty( peekOwner.Caption ) )
                return true;

            PeekCaptionButtonsCollection buttons = peekOwner.CaptionButtonsRight;
            if ( null != buttons && buttons.HasVisibleButtons( ) )
                return true;

            buttons = peekOwner.CaptionButtonsLeft;
            if ( null != buttons && buttons.HasVisibleButtons( ) )
                return true;

            return false;
        }

                #endregion // OwnerHasCaption

                #region HidePeek

        /// <summary>
        /// Closes the peek if it is shown.
        /// </summary>
        public void HidePeek()
        {
            // Closing goes through the drop-down manager using the owner control, which raises
            // OnPeekClosed and stops the auto hide timers.
            if ( null != this.peekOwner )
                DropDownManager.CloseDropDown( this.peekOwner.Owner );
        }

                #endregion // HidePeek

                #region HookEvents

        private void HookEvents()
        {
            this.UnhookEvents();

            if ( null != this.peekOwner )
            {
                this.peekOwner.UpdatePeek += this.OnPeekOwnerUpdatePeek;

                if (this.peekOwner.Content != null)
                {
                    // The content instance is kept so that the SizeChanged handler can be removed
                    // from that same control later, even after the owner's Content has changed.
                    this.hookedContent = this.peekOwner.Content;
                    this.hookedContent.SizeChanged += new EventHandler(OnContentSizeChanged);
                }
            }
        }

                #endregion // HookEvents

                #region InitializeEditorButtons

        private bool InitializeEditorButtons()
        {
            PeekCaptionEditor cEditor = this.Editor;

            bool retVal = false;

            // Remove owner buttons from any other editor that owns them and add the
            // ones that have no editor to this editor.
            //
            PeekCaptionButtonsCollection ownerButtons = this.peekOwner.CaptionButtonsLeft;
            // A button can belong to only one editor. Buttons still attached to another peek's
            // editor are detached first, so the following null check then adopts them into this
            // editor.
            foreach ( EditorButtonBase button in ownerButtons )
            {
                if ( null != button.Editor && button.Editor != cEditor )
                    ((PeekCaptionEditor)button.Editor).EditorButtonRemoved( button );

                if ( null == button.Editor )
                    cEditor.OnEditorButtonItemAdded( ownerButtons, new EditorButtonEventArgs( button, null ) );

                // The result is true when either collection has any button at all, visible or not.
                retVal = true;
            }


            ownerButtons = this.peekOwner.CaptionButtonsRight;
            foreach ( EditorButtonBase button in ownerButtons )
            {
                if ( null != button.Editor && button.Editor != cEditor )
                    ((PeekCaptionEditor)button.Editor).EditorButtonRemoved( button );

                if ( null == button.Editor )
                    cEditor.OnEditorButtonItemAdded( ownerButtons, new EditorButtonEventArgs( button, null ) );

                retVal = true;
            }

            return retVal;
        }

                #endregion // InitializeEditorButtons

                #region OnCloseUpTimerTick

        private void OnCloseUpTimerTick( System.Object sender, EventArgs args )
        {
            this.HidePeek( );
        }

                #endregion // OnCloseUpTimerTick

                #region OnContentSizeChanged

        private void OnContentSizeChanged( object sender, EventArgs e )
        {
            this.UpdateSize();
        }

                #endregion // OnContentSizeChanged

            #region OnParentChanged

        protected override void OnParentChanged(EventArgs e)
        {
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.ParentChanged, e );
			base.OnParentChanged(e);

            // The region is rebuilt when the control is placed into the drop-down form, so that
            // form picks up the shaped region.
            if (this.Parent != null)
                this.CreateRegionPathAndRects();
        }

            #endregion // OnParentChanged

                #region OnPeekClosed

        private void OnPeekClosed( object sender, EventArgs args )
        {
            // The timers are stopped before the owner is notified, so a pending tick cannot call
            // HidePeek after the peek has closed.
            this.RemoveAutoHideHook( );

            // Assumes the owner is still set when the drop-down closes.
            this.PeekOwner.OnPeekClosed( );
        }

                #endregion // OnPeekClosed

                #region OnPeekOwnerChanged

        protected virtual void OnPeekOwnerChanged()
        {
            // HookEvents unhooks first, so calling it again never leaves a handler attached twice.
            this.HookEvents();
            this.UpdateSize();
        }

                #endregion // OnPeekOwnerChanged

                #region OnPeekOwnerChanging

        protected virtual void OnPeekOwnerChanging( IPeekOwner newOwner )
        {
            // Any caption edit in progress is ended before the old owner is released, so it is not
            // applied against the new owner's buttons.
            this.Editor.ExitEditMode( true, false );
            this.UnhookEvents();
        }

                #endregion // OnPeekOwnerChanging

                #region OnPeekOwnerUpdatePeek

        private void OnPeekOwnerUpdatePeek( object sender, EventArgs e )
        {
            // An owner update may change the caption or buttons, so edit mode is ended before the
            // caption is resized and the control and its children are repainted.
            this.Editor.ExitEditMode( true, false );
            this.UpdateSize( );
            this.Invalidate( true );
        }

                #endregion // OnPeekOwnerUpdatePeek

                #region OnSizeChanged

        // Only recalculate when the control is resized, not moved.
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // With no owner there is nothing to lay out, because CreateRegionPathAndRects reads
            // the owner's settings.
            if(this.peekOwner!=null)
                this.UpdateUI();
        }

                #endregion // OnSizeChanged

                #region ResolveAppearance

        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole)
        {
            if (this.peekOwner != null)
                this.peekOwner.ResolvePeekAppearance(ref appearance, ref requestedProps, uiRole);

            this.ResolveAppearanceDefaults(ref appearance, ref requestedProps);
        }

        private void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            AppearancePropFlags requestedFlag = AppearancePropFlags.BackColor;
            // A default is applied only when the property was requested and nobody has set it;
            // clearing the flag tells later resolvers that it has been filled.
            if (requestedProps.HasFlag(requestedFlag) && !appearance.HasPropertyBeenSet(requestedFlag))
            {
                appearance.BackColor = Color.White;
                requestedProps &= ~requestedFlag;
            }

            requestedFlag = AppearancePropFlags.ForeColor;
            if (requestedProps.HasFlag(requestedFlag) && !appearance.HasPropertyBeenSet(requestedFlag))
            {
                appearance.ForeColor = Color.Black;
                requestedProps &= ~requestedFlag;
            }

            requestedFlag = AppearancePropFlags.BorderColor;
            if (requestedProps.HasFlag(requestedFlag) && !appearance.HasPropertyBeenSet(requestedFlag))
            {
                appearance.BorderColor = Color.Black;
                requestedProps &= ~requestedFlag;
            }
        }

                #endregion // ResolveAppearance
                
                #region ResolveCaptionAppearance

        internal void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole)
        {
            if (this.peekOwner != null)
            {
                // Resolve the appearance of the caption
                this.peekOwner.ResolvePeekCaptionAppearance(ref appearance, ref requestedProps, uiRole);
                
                // Fill in whatever else we missed with the peek appearance
                this.peekOwner.ResolvePeekAppearance(ref appearance, ref requestedProps, uiRole);
            }

            this.ResolveCaptionAppearanceDefaults(ref appearance, ref requestedProps);
        }

        private void ResolveCaptionAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            AppearancePropFlags requestedFlag = AppearancePropFlags.BackColor;
            if (requestedProps.HasFlag(requestedFlag) && !appearance.HasPropertyBeenSet(requestedFlag))
            {
                appearance.BackColor = Color.White;
                requestedProps &= ~requestedFlag;
            }

            requestedFlag = AppearancePropFlags.ForeColor;
            if (requestedProps.HasFlag(requestedFlag) && !appearance.HasPropertyBeenSet(requestedFlag))
            {
                appearance.ForeColor = Color.Black;
                requestedProps &= ~requestedFlag;
            }

            requestedFlag = AppearancePropFlags.BorderColor;
            if (requestedProps.HasFlag(requestedFlag) && !appearance.HasPropertyBeenSet(requestedFlag))
            {
                // The caption border defaults to transparent, so only the outer peek border is
                // visible around the caption by default.
                appearance.BorderColor = Color.Transparent;
                requestedProps &= ~requestedFlag;
            }
        }

                #endregion // ResolveCaptionAppearance
                
                #region CalculateActualDropRect

        private DropDownPosition CalculateActualDropRect( Rectangle exclusionRect )
        {
            // When the preferred location changes after the peek is displayed, the size needs to be
            // recalculated because the positioning depends on the size of the drop-down.
            if ( this.peekOwner.PreferredLocation != this.lastPeekLocation )
                this.UpdateSize( );

            Size baseSize = this.PreferredSize;

            DropDownPosition dropDownPosition = DropDownPosition.AboveExclusionRect;
            DropDownRepositionInfo repositionInfo = new DropDownRepositionInfo( );
            repositionInfo.GrabHandleLocation = GrabHandleLocation.None;
            repositionInfo.LeaveRoomForShadows = false;
            repositionInfo.MinimumSize = baseSize;
            // The minimum size is the full preferred size, so the manager moves the drop-down to
            // fit on screen rather than shrinking it.
            repositionInfo.SplitMonitorAction = SplitMonitorAction.ShiftToMonitorWithExclusionRect;

            this.requestedRect = new Rectangle( exclusionRect.Location, baseSize );
            switch ( this.peekOwner.PreferredLocation )
            {
                case PeekLocation.AboveItem:
                    dropDownPosition = DropDownPosition.AboveExclusionRect;
                    // Centres the drop-down horizontally over the item. For example, a 40-wide
                    // item with a 200-wide peek gives X += (40 - 200) / 2 = -80. The result may be
                    // negative, which the drop-down manager then adjusts.
                    requestedRect.X += ( exclusionRect.Width - baseSize.Width ) / 2;
                    break;
                case PeekLocation.BelowItem:
                    dropDownPosition = DropDownPosition.BelowExclusionRect;
                    requestedRect.X += ( exclusionRect.Width - baseSize.Width ) / 2;
                    // Above and left keep the exclusion rect's top-left as the requested location,
                    // because the manager positions the drop-down against the exclusion rect for
                    // those directions.
                    requestedRect.Y = exclusionRect.Bottom;
                    break;
                case PeekLocation.LeftOfItem:
                    dropDownPosition = DropDownPosition.LeftOfExclusionRect;
                    requestedRect.Y += ( exclusionRect.Height - baseSize.Height ) / 2;
                    break;
                case PeekLocation.RightOfItem:
                    dropDownPosition = DropDownPosition.RightOfExclusionRect;
                    requestedRect.X = exclusionRect.Right;
                    requestedRect.Y += ( exclusionRect.Height - baseSize.Height ) / 2;
                    break;
            }

            // The manager may change the position because of screen space; the returned position,
            // not the requested one, drives the tail direction.
            this.actualDropRect = DropDownManager.CalculateDropRect( exclusionRect, requestedRect, this.peekOwner.Owner,
                false, dropDownPosition, repositionInfo, out dropDownPosition );

            return dropDownPosition;
        }

                #endregion // CalculateActualDropRect

                #region ShowHelper

        private void ShowHelper( bool alreadyShown = false )
        {
            IPeekOwner peekOwner = this.PeekOwner;

            // Update the button editors from the caption button collections.
            // ----------------------------------------------------------------------
            this.InitializeEditorButtons( );

            // Assign a name for the control. This name will show up in the element inspector.
            //
            string parentName = string.Empty;
            Control ownerControl = peekOwner.Owner;
            if ( ownerControl != null )
            {
                if ( !string.IsNullOrEmpty( ownerControl.Name ) )
                    parentName = ownerControl.Name;
                else
                    parentName = ownerControl.GetType( ).Name;
            }

            this.Name = string.Format( "{0}_Peek", parentName );
            // ----------------------------------------------------------------------

            System.Drawing.Rectangle exclusionRect = peekOwner.ExclusionRect;

            this.actualDropDownPosition = this.CalculateActualDropRect( exclusionRect );
            
            // When the peek is already showing, only its bounds are updated; calling DropDown
            // again would open a second drop-down and register the close handler again.
            if ( alreadyShown )
            {
                DropDownManager.ResetDropDownPositionAndSize( peekOwner.Owner,
                                                              new Rectangle( this.requestedRect.Location, this.PreferredSize ),
                                                              exclusionRect,
                                                              true );
            }
            else
            {
                DropDownManager.DropDown( peekOwner.Owner,
                                          this,
                                          peekOwner.Owner, // messageFilterOwner
                                          new EventHandler( this.OnPeekClosed ), exclusionRect,
                                          this.Size,
                                          this.requestedRect.Location,
                                          false, true, true, true,
                                          this.actualDropDownPosition );
            }
            
            // Start the auto hide delay.
            this.AddAutoHideHook( );
        }

                #endregion // ShowHelper
				
				#region ShowPeek

        /// <summary>
        /// Shows the peek on top of the specified user interface element.
        /// </summary>
        /// <remarks>
        /// <para class="body">The peek will adjust to the size of the content.</para>
        /// <para class="body">When the peek is closed, the
        /// <see cref="PeekControl"/> calls the <see cref="IPeekOwner.OnPeekClosed"/> method of the <see cref="IPeekOwner"/>
        /// instance so you can do any necessary cleanup.</para>
        /// </remarks>
        public void ShowPeek()
        {
            this.ShowPeek( this.PeekOwner );
        }

        public void ShowPeek( IPeekOwner peekOwner )
        {
            // A null owner is rejected before PeekOwner is assigned, so the current owner is left
            // unchanged.
            if ( null == peekOwner )
                throw new System.NullReferenceException( "PeekOwner cannot be null" );

            this.PeekOwner = peekOwner;

            this.ShowHelper( false );
        }
					
				#endregion //ShowPeek

				#region UpdateUI

        // Separates the UI logic from the size logic.
        private void UpdateUI()
        {
            // Only relayout once the drop-down rect has been calculated.
            if ( !this.actualDropRect.IsEmpty )
            {
                // If the size changed, relayout the element
                this.CreateRegionPathAndRects();
                // Child elements are dirtied so the UI elements re-lay out against the new caption
                // and content rects.
                this.ControlUIElement.DirtyChildElements();
            }
        }

				#endregion //UpdateUI

                #region UpdateSize

        private void UpdateSize( )
        {
            // Size is computed only once content has been hooked; with no content the control
            // keeps its current size.
            if ( null != this.hookedContent )
            {
                // Records the location this size was computed for; CalculateActualDropRect
                // compares against it to decide whether to resize.
                this.lastPeekLocation = this.peekOwner.PreferredLocation;

                Padding captionMargin = this.peekOwner.CaptionMargin;
                Padding contentMargin = this.peekOwner.ContentMargin;

                // Take the caption size into account when calculating the size.
                Size captionSize = this.CalculateCaptionSize( );
                Size contentSize = this.hookedContent.Size;
                Size size = Size.Empty;

                if ( OwnerHasCaption( this.peekOwner ) )
                {
                    // With a caption, the width is the wider of the caption row and the content
                    // row, each including its own margins, and the heights are stacked. For
                    // example, a caption of 120x16 and content of 200x100 with 4-pixel margins all
                    // round give 208 x 132 before the tail room is added.
                    size.Width = Math.Max( captionSize.Width + captionMargin.Horizontal, contentSize.Width + contentMargin.Horizontal );
                    size.Height = captionSize.Height + contentSize.Height + captionMargin.Vertical + contentMargin.Vertical;
                }
                else
                {
                    size = new Size( contentSize.Width + contentMargin.Horizontal, contentSize.Height + contentMargin.Vertical );
                }


                // Expand the size for the tails.
                switch ( this.peekOwner.PreferredLocation )
                {
                    case PeekLocation.AboveItem:
                    case PeekLocation.BelowItem:
                        size.Height += 2 * PeekControl.TAILDSIZE;
                        break;
                    case PeekLocation.LeftOfItem:
                    case PeekLocation.RightOfItem:
                        size.Width += 2 * PeekControl.TAILDSIZE;
                        break;
                }


                Size oldSize = this.Size;
                this.Size = size;

                // A size change while the control is hosted as a drop-down means its screen rect
                // and tail must be recalculated. This calls ShowHelper with alreadyShown true,
                // which calls back into CalculateActualDropRect; that only resizes again when the
                // location has changed since lastPeekLocation was set above.
                if ( oldSize != size && DropDownManager.IsDropDownControl( this ) )
                    this.ShowHelper( true );
            }
        }

                #endregion // UpdateSize

                #region AddAutoHideHook

        private void AddAutoHideHook()
        {
            // A delay of zero or less disables auto hide, so no timers are created and the peek
            // stays until its drop-down closes.
            if (this.peekOwner.AutoHideDelay > 0)
            {
                // The peek stays open while the mouse is over the item or the drop-down.
                this.autoHideRects.Clear();
                this.autoHideRects.Add(this.peekOwner.ExclusionRect);
                this.autoHideRects.Add(DropDownManager.GetDropDownScreenRect(this.peekOwner.Owner));

                // Timers are created once per show and torn down in RemoveAutoHideHook when the
                // peek closes. A repeated call during a reposition keeps the existing timers, so
                // the interval read here is the delay in effect when the peek opened.
                if (null == this.closeUpTimer)
                {
                    this.closeUpTimer = new Timer();
                    this.closeUpTimer.Interval = this.peekOwner.AutoHideDelay;
                    this.closeUpTimer.Tick += new EventHandler(OnCloseUpTimerTick);
                }

                if (null == this.pollingTimer)
                {
                    this.pollingTimer = new Timer();
                    // Polls every 100 ms; the close-up timer's own interval supplies the actual
                    // hide delay.
                    this.pollingTimer.Interval = 100;
                    this.pollingTimer.Tick += new EventHandler(OnPollingTimerTick);
                    // Only the polling timer is started here. The close-up timer is enabled by the
                    // poll whenever the form is inactive and the mouse is outside the item and the
                    // drop-down, so leaving and re-entering restarts the countdown.
                    this.pollingTimer.Enabled = true;
                }
            }
        }

                #endregion // AddAutoHideHook
                
                #region OnPollingTimerTick

        private void OnPollingTimerTick( object sender, EventArgs args )
        {
            // While the peek should stay open, the close-up timer is disabled, which resets its
            // countdown when it is re-enabled.
            this.closeUpTimer.Enabled = !GetTimerState();
        }

                #endregion // OnPollingTimerTick

                #region RemoveAutoHideHook

        private void RemoveAutoHideHook()
        {
            if (null != this.pollingTimer)
            {
                this.pollingTimer.Enabled = false;
                this.pollingTimer.Tick -= new EventHandler(OnPollingTimerTick);
                this.pollingTimer = null;
            }

            if (null != this.closeUpTimer)
            {
                this.closeUpTimer.Enabled = false;
                this.closeUpTimer.Tick -= new EventHandler(OnCloseUpTimerTick);
                this.closeUpTimer = null;
            }

            this.form = null;
        }

                #endregion // RemoveAutoHideHook

                #region GetTimerState

        private bool GetTimerState()
        {
            // The form is looked up lazily and cached until RemoveAutoHideHook clears it.
            if (null == this.form)
                this.form = Utilities.FindForm(this);

            // An active hosting form keeps the peek open regardless of where the mouse is.
            if (null != this.form && Utilities.IsFormActive(this.form))
                return true;

            // Control.MousePosition is in screen coordinates, matching the exclusion rect and the
            // drop-down screen rect stored in autoHideRects.
            Point msg = Control.MousePosition;

            foreach (Rectangle rect in this.autoHideRects)
            {
                if (rect.Contains(msg))
                    return true;
            }

            return false;
        }

                #endregion // GetTimerState

                #region UnhookEvents

        private void UnhookEvents()
        {
            if ( this.peekOwner != null )
                this.peekOwner.UpdatePeek -= this.OnPeekOwnerUpdatePeek;

            if (null != this.hookedContent)
            {
                this.hookedContent.SizeChanged -= new EventHandler(OnContentSizeChanged);
                this.hookedContent = null;
            }
        }

                #endregion // UnhookEvents

            #endregion // Private/Internal

        #endregion // Methods

        #region Interfaces

        #region IProvidesEmbeddableEditor Members

        EmbeddableEditorBase IProvidesEmbeddableEditor.Editor { get { return this.Editor; } }

        #endregion
        #endregion // Interfaces

        #region PeekEditorOwner class

        internal class PeekEditorOwner : EmbeddableEditorOwnerBase
        {
            PeekControl peekControl;

            public PeekEditorOwner( PeekControl peekControl )
            {
                if ( null == peekControl )
                    throw new ArgumentNullException( "peekControl" );

                this.peekControl = peekControl;
            }

            public override bool DesignMode
            {
                get { return this.peekControl.DesignMode; }
            }

            
            // Used by the PeekCaptionEditor overrides.
            #region ButtonsLeft

            internal EditorButtonsCollection ButtonsLeft
            {
                get
                {
                    IPeekOwner peekOwner = this.peekControl.PeekOwner;
                    return null != peekOwner ? peekOwner.CaptionButtonsLeft : null;
                }
            }

                #endregion // ButtonsLeft

            #region ButtonsRight

            internal EditorButtonsCollection ButtonsRight
            {
                get
                {
                    IPeekOwner peekOwner = this.peekControl.PeekOwner;
                    return null != peekOwner ? peekOwner.CaptionButtonsRight : null;
                }
            }

            #endregion // ButtonsRight

            public override Control GetControl( object ownerContext )
            {
                return this.peekControl;
            }

            public override EmbeddableEditorBase GetEditor( object ownerContext )
            {
                return this.peekControl.Editor;
            }

            public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
            {
                return null;
            }

            public override object GetValue( object ownerContext )
            {
                IPeekOwner peekOwner = this.peekControl.PeekOwner;
                if ( null != peekOwner )
                    return peekOwner.Caption;

                return string.Empty;
            }

            public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
                EmbeddableEditorArea area, bool hotTracking, string customArea )
            {
                // Use the caption role since there is a separate role for the caption.
                if ( null != this.peekControl )
                {
                    // The role is looked up by the fixed name "PeekCaption", not by
                    // PeekCaptionUIRole, so a custom caption role name passed to the constructor
                    // is not used on this path.
                    this.peekControl.ResolveCaptionAppearance( ref appearance, ref requestedProps, this.peekControl.ComponentRole.GetRole( "PeekCaption" ) );
                    return true;
                }
                return false;
            }

            public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
            {
                buttonStyle = UIElementButtonStyle.Default;
                IPeekOwner peekOwner = this.peekControl.PeekOwner;
                if ( null != peekOwner )
                    buttonStyle = peekOwner.ButtonStyle;

                // Fall back to the Office 2013 button style.
                if ( UIElementButtonStyle.Default == buttonStyle )
                    buttonStyle = UIElementButtonStyle.Office2013Button;

                return true;
            }
        }

        #endregion // PeekEditorOwner class

        #region PeekCaptionEditor Class

        internal class PeekCaptionEditor : Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor
        {
            #region Constructor
            public PeekCaptionEditor( EmbeddableEditorOwnerBase defaultOwner )
                : base( false, defaultOwner )
            {
            }
            #endregion //Constructor

            #region ButtonsLeftInternal

            internal override EditorButtonsCollection ButtonsLeftInternal
            {
                get
                {
                    // DefaultOwner can be null.
                    PeekControl.PeekEditorOwner peekOwner = this.DefaultOwner as PeekControl.PeekEditorOwner;
                    if ( null != peekOwner )
                    {
                        EditorButtonsCollection buttons = peekOwner.ButtonsLeft;
                        if ( null != buttons )
                            return buttons;
                    }

                    return base.ButtonsLeftInternal;
                }
            }

            #endregion // ButtonsLeftInternal

            #region ButtonsRightInternal

            internal override EditorButtonsCollection ButtonsRightInternal
            {
                get
                {
                    // DefaultOwner can be null.
                    PeekControl.PeekEditorOwner peekOwner = this.DefaultOwner as PeekControl.PeekEditorOwner;
                    if ( null != peekOwner )
                    {
                        EditorButtonsCollection buttons = peekOwner.ButtonsRight;
                        if ( null != buttons )
                            return buttons;
                    }

                    return base.ButtonsRightInternal;
                }
            }

            #endregion //ButtonsRightInternal
        }

        #endregion // PeekCaptionEditor Class

        #region PeekControlAccessibleObject Class

        private class PeekControlAccessibleObject : Control.ControlAccessibleObject
        {
            private AccessibleObject mainElementAccessibleObject;


            internal PeekControlAccessibleObject(PeekControl peekControl)
                : base(peekControl)
            {
                // Constructing the accessible object also sets the control's own AccessibleRole to
                // Window.
                peekControl.AccessibleRole = AccessibleRole.Window;

				this.mainElementAccessibleObject = new UIElementAccessibleObject(peekControl.ControlUIElement, AccessibleRole.Window).AccessibleObject;
            }

            public override AccessibleObject HitTest(int x, int y)
            {
                // First call the base HitTest. If it returns us, then call the UIElement's HitTest.
                AccessibleObject obj = base.HitTest(x, y);

                // Hits on the control itself, or no hit, are passed to the UI element tree, so
                // caption buttons and other elements can be reported individually.
                if (obj == this || obj == null)
                    obj = this.mainElementAccessibleObject.HitTest(x, y);

                return obj;
            }
        }

        #endregion // PeekControlAccessibleObject Class
    
        #region PeekControlRole class

		/// <summary>
		/// Contains information the design-time UI uses to allow the user to specify property overrides and the sub-objects for which properties can be set.
		/// </summary>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> A <b>ComponentRole</b> is associated with a design-time UI that allows the user to specify property overrides. The role will
		/// expose properties that will be targeted at various pseudoclasses that may be related to a <see cref="UIElement"/> with which the role
		/// is associated as well as a <see cref="PropertyCategory"/> with which the properties are associated.  The <b>ComponentRole</b> object
		/// also contains a collection of <see cref="SubObjectRole"/> objects that each represent a psuedo-object within the component.  Each of
		/// these <see cref="SubObjectRole"/>s will have a two-letter key, a display name, and a collection of <see cref="StyleClassRole"/> objects
		/// of their own.
		/// </para>
		/// </remarks>		   
		protected internal class PeekControlRole : UltraControlRole
		{
			internal const int MainRoleIndex = 0;
            internal const int PropertyBorderStyle = 0;

			#region Constructor
			/// <summary>
			/// Initializes a new instance of the <see cref="PeekControlRole" /> class.
			/// </summary>
			/// <param name="control">The <see cref="UltraControlBase" /> to which the role is connected.</param>
			public PeekControlRole ( UltraControlBase control )
				: base( control, "PeekControl" )
			{
				// Matches the two role names returned by GetRoleNames.
				this.PropertiesCacheCount = 2;
			}
			#endregion // Constructor
			
			#region GetRoleNames

		protected override string[] GetRoleNames()
		{
			return new string[] { "PeekControl", "PeekCaption" };
		}

			#endregion // GetRoleNames					
		}

        #endregion // PeekControlRole class
    }
}
