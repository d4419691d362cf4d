using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// A Containing host panel for the child panel and it manages all Autoscrolling logic.
	/// </summary>
	/// <remarks>
	/// <para>The AutoScrollContainerPanel class a Containing host panel for the child panel and it manages all Autoscrolling logic.</para>
	/// </remarks>
	/// <seealso cref="CustomHostPanel"/>
	/// <seealso cref="UltraPanelAdapter"/>
    public abstract class AutoScrollContainerPanel : IGPanel
    {

		#region Members
		
		private bool allowSetAutoScroll = false;
		private bool dirtyOnNextScrollMessage = false;
		private ScrollBarInfo horizontalScrollbarInfo;
        private bool initializingDesigner = false;
        private IAutoScrollControl owner;
        private ScrollBarInfo verticalScrollbarInfo;

        #endregion Members

		#region Constructors
        internal AutoScrollContainerPanel( IAutoScrollControl owner )
        {
            this.owner = owner;

            // The margin and IME mode are set through base here because the public Margin and
            // ImeMode setters on this class always throw.
            base.Margin = new Padding(0);
            base.ImeMode = ImeMode.Inherit; 
        }
		#endregion Constructors 

		#region Base Class Overridden Properties
	
		/// <summary>
		/// Gets or sets a value indicating whether you can drag items over the panel.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// If the owner has multiple scroll regions.  In this scenario its behavior is controlled by the container.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}

			set
			{
				/* -----------------------------------------------------------------------------
				We'd like to check to see whether or not this is the designer, but one can't
				do that because DesignMode is set to false while in our ctor (it is called
				via a call to a protected virtual method implemented by the designer).
				----------------------------------------------------------------------------- */
                if (this.InitializingDesigner)
					base.AllowDrop = value;
				else if (this.DesignMode && this.Disposing)
				{
					/* -----------------------------------------------------------------------
					We should still modify the propery when we are in design time and
					the panel is being disposed, because of the way our designer is 
					being shutdown.
					----------------------------------------------------------------------- */
					base.AllowDrop = value;
				}
				else
				{
					// While the owner has a single scroll region, this panel stands in for the
					// owner, so the value goes to the owner's control. With several scroll regions
					// the container decides it, and a direct change is refused.
					if( this.Owner.HasMultipleScrollRegions )
					{
						throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAllowDrop", this.ExceptionClassName));
					}
					else 
					{
						this.Owner.Control.AllowDrop = value;
					}
				}
			}
		}

		/// <summary>
		/// Forwarded to the owner unless the owner has multiple scroll regions.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// If the owner has multiple scroll regions.  In this scenario its behavior is controlled by the container.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}

			set
			{
                // With a single scroll region the owner decides AutoScroll. With several regions,
                // base is written only while allowSetAutoScroll is raised, which happens inside
                // InternalSetAutoScrollMinSize.
                if ( !this.Owner.HasMultipleScrollRegions )
                {
                    this.Owner.AutoScroll = value;
                }
                else if (!this.allowSetAutoScroll)
                    throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoScroll", this.ExceptionClassName));
                else
                    base.AutoScroll = value;
            }
		}

		/// <summary>
		/// Forwarded to the owning control unless the owner has multiple scroll regions.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// If the owner has multiple scroll regions.  In this scenario its behavior is controlled by the container.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}

			set
			{
				if( this.Owner.HasMultipleScrollRegions ) 
					throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoSize", this.ExceptionClassName));
				else 
					this.Owner.Control.AutoSize = value;
			}
		}

		/// <summary>
		/// Forwarded to the owner unless the owner has multiple scroll regions.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// If the owner has multiple scroll regions.  In this scenario its behavior is controlled by the container.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AutoSizeMode AutoSizeMode
		{
			get
			{
				return base.AutoSizeMode;
			}

			set
			{
				if( this.Owner.HasMultipleScrollRegions )
					throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoSizeMode", this.ExceptionClassName));
				else 
					this.Owner.AutoSizeMode = value;
			}
		}
 
		/// <summary>
		/// Gets the background color of the owning control. The value cannot be set.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Always thrown when the property is set.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get 
			{ 
                // The panel reports the owner's color. Internal code changes the panel's own color
                // through InternalSetBackColor.
                return this.Owner.Control.BackColor;
			}
			set
			{
                throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyBackColor", this.ExceptionClassName));
			}
		}

		/// <summary>
		/// It is forwarded to the containing panel and the base class member
		/// is not accessible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage 
		{ 
			get { return base.BackgroundImage;  } 
			set { base.BackgroundImage = value; }   
		}

		/// <summary>
		/// It is forwarded to the containing panel and the base class member
		/// is not accessible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout 
		{ 
			get { return base.BackgroundImageLayout;  } 
			set { base.BackgroundImageLayout = value; }  
		}

		/// <summary>
		/// Gets or sets the ContextMenuStrip associated with this control.
		/// </summary>
		/// <remarks>
		/// <para>When you assign a System.Windows.Forms.ContextMenuStrip to this property, the 
		/// System.Windows.Forms.ContextMenuStrip is displayed when the user right-clicks 
		/// the control at run time.</para>
		/// </remarks>
		/// <value>The System.Windows.Forms.ContextMenuStrip associated with the control.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		/// <summary>
		/// It is forwarded to the containing panel and the base class member
		/// is not accessible.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Cursor Cursor 
		{ 
			get { return base.Cursor;  } 
			set { base.Cursor = value; }  
		}
		#endregion //Base Class Overridden Properties
	
		#region Base Class Overridden Methods

		/// <summary>
		/// Releases the resources used by the panel and its scrollbar infos.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The scrollbar infos are created lazily and hook this panel's scroll handlers, so
			// they are disposed and cleared here only when disposing. This keeps a later getter
			// call from returning a disposed instance.
			if (disposing)
			{
				if (this.horizontalScrollbarInfo != null)
				{
					this.horizontalScrollbarInfo.Dispose();
					this.horizontalScrollbarInfo = null;
				}
				
				if (this.verticalScrollbarInfo != null)
				{
					this.verticalScrollbarInfo.Dispose();
					this.verticalScrollbarInfo = null;
				}
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// Reports the current size so layout never grows or shrinks the panel.
		/// InternalGetPreferredSize exposes the base calculation to internal callers.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			return this.Size;
		}

        /// <summary>
        /// Gets or sets the maximum size of the <see cref="AutoScrollContainerPanel"/> child control.
        /// </summary>
        /// <remarks>For an AutoScrollContainerPanel, this property has an empty system default Size
        /// If user set this properyty with a non empty Size then <see cref="InvalidOperationException"/> will occur</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get
			{
				// The size limits always read as empty. Setting an empty size is accepted silently
				// as a no-op, so designer or serializer defaults do not throw.
				return System.Drawing.Size.Empty;
			}

			set
			{
				if (!value.IsEmpty)
					throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyMaximumSize", this.ExceptionClassName));
			}
		}

        /// <summary>
        /// Gets or sets the minimum size of the <see cref="AutoScrollContainerPanel"/> child control.
        /// </summary>
        /// <remarks>For an AutoScrollContainerPanel, this property has an empty system default Size
        /// If user set this properyty with a non empty Size then <see cref="InvalidOperationException"/> will occur</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get
			{
				return System.Drawing.Size.Empty;
			}

			set
			{
				if (!value.IsEmpty)
					throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyMinimumSize", this.ExceptionClassName));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override RightToLeft RightToLeft 
		{ 
			get 
			{ 
				return base.RightToLeft;  
			}
			set
			{
				if ( this.Owner.HasMultipleScrollRegions )
					throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyRightToLeft", this.ExceptionClassName));
				else 
					owner.Control.RightToLeft = value; 
			} 
		}

		/// <summary>
		/// The client size cannot be modified; always throws.
		/// </summary>
		/// <param name="x">Not Used</param>
		/// <param name="y">Not Used</param>
		protected override void SetClientSizeCore(int x, int y)
		{
			// All client-size changes, including those made through the ClientSize property, end
			// up here and are rejected. Internal resizing goes through InternalSetSize or
			// InternalSetBounds instead.
			throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyClientSize", this.ExceptionClassName));
		}

		#endregion //Base Class Overridden Methods
	
		#region Methods

		/// <summary>
		/// Get the horizontal scrollbar info if the control currently uses internal scroll bars.  <see cref="UltraGridBase.AutoScrollType"/>
		/// </summary>
		/// <returns>Horizontal scrollbar info</returns>
		internal ScrollBarInfo GetHorizontalScrollbarInfo()
		{
			// Returns null whenever the panel is not full trust, and the base property always
			// reports false. It also returns null before a handle exists. Callers must handle
			// null.
			if (!this.IsFullTrust)
				return null;

			// If never created, return null.
			if (!this.IsHandleCreated)
				return null;

            // The info is created on first use, and its scroll handler and the owner's look are
            // attached only at creation. After that it is re-initialized on every call while
            // ShouldUpdateScrollInfo is true.
            if (this.ShouldUpdateScrollInfo)
			{
				if (this.horizontalScrollbarInfo == null)
				{
					// The owning control, not this panel, is passed as the owning control of the
					// scrollbar.
					this.horizontalScrollbarInfo = new AutoScrollBarInfo(this.Owner.Control, Orientation.Horizontal, null);
					this.horizontalScrollbarInfo.Scroll += new ScrollEventHandler(this.OnHorizontalScroll);

                    if (Owner.HasScrollBarLook)
                        this.horizontalScrollbarInfo.ScrollBarLook = Owner.ScrollBarLook;
				}

				this.InitializeScrollInfo(false, this.horizontalScrollbarInfo);
			}

			return this.horizontalScrollbarInfo;
		}

		/// <summary>
		/// Get the vertical scrollbar info if the control currently uses internal scroll bars.  <see cref="UltraGridBase.AutoScrollType"/>
		/// </summary>
		/// <returns>Vertical scrollbar info</returns>
		internal ScrollBarInfo GetVerticalScrollbarInfo()
		{
			if (!this.IsFullTrust)
				return null;

			// If never created, return null.
			if (!this.IsHandleCreated)
				return null;

			if( this.ShouldUpdateScrollInfo )
			{
				if (this.verticalScrollbarInfo == null)
				{
					this.verticalScrollbarInfo = new AutoScrollBarInfo(Owner.Control, Orientation.Vertical, null);
					this.verticalScrollbarInfo.Scroll += new ScrollEventHandler(this.OnVerticalScroll);

                    if (Owner.HasScrollBarLook)
                        this.verticalScrollbarInfo.ScrollBarLook = Owner.ScrollBarLook;
				}

				this.InitializeScrollInfo(true, this.verticalScrollbarInfo);
			}

			return this.verticalScrollbarInfo;
		}

		/// <summary>
		/// Initializes the specified scrollbar info.
		/// </summary>
		/// <param name="vertical">True for the vertical scrollbar; false for the horizontal one.</param>
		/// <param name="scrollBarInfo">The Infragistics.Win.UltraWinScrollBar.ScrollBarInfo object that is being initialized.</param>
		/// <remarks>
		/// Default implementation is empty.
		/// </remarks>
		internal virtual void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo)
		{
		}

		internal Size InternalGetPreferredSize(Size proposedSize)
		{
			return base.GetPreferredSize(proposedSize);
		}

		/// <summary>
		/// Writes to base only on a real change, which also avoids the owner-forwarding and
		/// throwing paths of the public setter.
		/// </summary>
		internal void InternalSetAutoScroll( bool autoScrollValue )
		{
			if ( this.AutoScroll != autoScrollValue )
				base.AutoScroll = autoScrollValue;
		}

		internal void InternalSetAutoScrollMargin( Size autoScrollMargin )
		{
			base.AutoScrollMargin = autoScrollMargin;
		}

		internal void InternalSetAutoScrollMinSize( Size autoScrollMinSize )
		{
			if ( this.AutoScrollMinSize != autoScrollMinSize )
			{
				// we're going to allow AutoScroll to change even though we're 
				// in dock mode because the protected method SetAutoScrollMinSize
				// will check the state of the AutoScroll property to determined
				// whether the AutoScrollMinSize is applicable.
				bool allowSetAutoScrollSave = this.allowSetAutoScroll;
				// The previous value of the flag is restored in finally rather than reset to
				// false, so nested calls and exceptions leave it as it was.
				try
				{
					this.allowSetAutoScroll = true;
					base.AutoScrollMinSize = autoScrollMinSize;
				}
				finally
				{
					// and set it back to off so that users can't change it now.
					this.allowSetAutoScroll = allowSetAutoScrollSave;
				}
			}
		}

		internal void InternalSetAutoSize(bool autoSize)
		{
			base.AutoSize = autoSize;
		}

		internal void InternalSetAutoSizeMode(AutoSizeMode autoSizeMode)
		{
			base.AutoSizeMode = autoSizeMode;
		}

		internal void InternalSetBackColor(Color color)
		{
			base.BackColor = color;
		}

		/// <summary>
		/// By default every bounds component is passed as specified. The flags are
		/// used only on the design-mode path.
		/// </summary>
		internal void InternalSetBounds( Rectangle bounds )
		{
			this.InternalSetBounds(bounds, System.Windows.Forms.BoundsSpecified.All);
		}
		internal void InternalSetBounds(Rectangle bounds, BoundsSpecified specified)
		{
			// The change is measured before assigning, because the assignment updates Bounds.
			bool boundsChanged = ( this.Bounds != bounds );
			// At run time the full rectangle is applied. In design mode SetBounds is used, which
			// honours the specified flags.
			if (!this.DesignMode)
			{
				base.Bounds = bounds;
			}
			else
			{
				base.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height, specified);
			}
			// Scrollbars are recalculated only after an actual move or resize and only once a
			// window handle exists.
			if (boundsChanged && this.IsHandleCreated)
			{
				this.AdjustFormScrollbars(this.AutoScroll);
			}
		}

		internal void InternalSetLocation(Point location)
		{
			base.Location = location;
		}

		internal void InternalSetRightToLeft(RightToLeft rightToLeft)
		{
			base.RightToLeft = rightToLeft;
		}

		internal void InternalSetSize(Size size)
		{
			base.Size = size;
		}

		/// <summary>
		/// Applies the owner's scrollbar look to the existing scrollbar infos.
		/// </summary>
		/// <remarks>
		/// Does nothing when the owner has no scrollbar look.
		/// </remarks>
		internal void OnScrollBarLookChanged()
		{
            // Only infos that already exist are updated. Infos created later pick up the look when
            // they are constructed.
            if (Owner.HasScrollBarLook)
            {
                if (this.horizontalScrollbarInfo != null)
                    this.horizontalScrollbarInfo.ScrollBarLook = Owner.ScrollBarLook;

                if (this.verticalScrollbarInfo != null)
                    this.verticalScrollbarInfo.ScrollBarLook = Owner.ScrollBarLook;
            }
		}

		/// <summary>
		/// Called when one of the scrollbars has scrolled.
		/// </summary>
		/// <param name="e">Not Used</param>
		/// <param name="vertical">Not Used</param>
		/// <param name="scrollBarInfo">Not Used</param>
		/// <remarks>
		/// <para>Default implementation does nothing.</para>
		/// </remarks>
		internal virtual void UpdateScrollInfo(ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo)
		{
		}
		


		#endregion Methods

        #region Abstract Method/Properties

        /// <summary>
        /// Abstract method that indicates base class needs to be able to dirty the owner element
        /// </summary>
        internal abstract void DirtyOwnerElement();

        /// <summary>
        /// Abstract property that indicates base class needs to be able to know what type of autoScrolControl panel is used.
        /// <seealso cref="ExceptionClassName">ExceptionClassName</seealso>
        /// </summary>
        internal abstract string ExceptionClassName { get; }

        /// <summary>
        /// Abstract property that indicates base class needs to be able to know what type of autoScrolControl panel is used.
        /// <seealso cref="PanelName">PanelName</seealso>
        /// </summary>
        internal abstract string PanelName { get; }

        #endregion Abstract Method/Properties 

        #region Private Methods

        /// <summary>
        /// Mirrors a horizontal scroll position for right-to-left owners so the value reported
        /// matches what the user sees. Vertical scrolling and left-to-right owners pass through
        /// unchanged. The value is reflected within the range from Minimum to MaximumDragValue,
        /// measured from Minimum. For example, with Minimum 10 and MaximumDragValue 90, a new value
        /// of 30 is 20 past the minimum, so it becomes 10 + (90 - 20) = 80.
        /// </summary>
        private void AdjustInfoForRightToLeftScrolling(bool vertical, ScrollBarInfo scrollBarInfo, ref int newValue, ref ScrollEventType scrollType)
        {
            if (vertical)
            {
                return;
            }
            if (this.Owner.RightToLeft != RightToLeft.Yes)
            {
                return;
            }
            int minValue = scrollBarInfo.Minimum;
            int maxDragValue = scrollBarInfo.MaximumDragValue;

            int delta = newValue - minValue;
            delta = maxDragValue - delta;
            newValue = delta + minValue;
            
            // Once the value is mirrored, each directional event has to be swapped as well,
            // otherwise a left step would be reported as a move toward the end. ThumbTrack,
            // ThumbPosition and EndScroll carry no direction, so they keep their type.
            switch (scrollType)
            {
                case (ScrollEventType.First):
                    scrollType = ScrollEventType.Last;
                    break;
                case (ScrollEventType.Last):
                    scrollType = ScrollEventType.First;
                    break;
                case (ScrollEventType.LargeDecrement):
                    scrollType = ScrollEventType.LargeIncrement;
                    break;
                case (ScrollEventType.LargeIncrement):
                    scrollType = ScrollEventType.LargeDecrement;
                    break;
                case (ScrollEventType.SmallDecrement):
                    scrollType = ScrollEventType.SmallIncrement;
                    break;
                case (ScrollEventType.SmallIncrement):
                    scrollType = ScrollEventType.SmallDecrement;
                    break;
                default:                    
                    break;
            }
            
            return;
        }

        #endregion Private Methods

        #region Overridden properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AnchorStyles Anchor
        {
            get { return base.Anchor; }
            set { throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAnchor", this.ExceptionClassName)); }            
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size AutoScrollMargin
        {
            get
            {
                return base.AutoScrollMargin;
            }

            set
            {
                throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoScrollMargin", this.ExceptionClassName));
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size AutoScrollMinSize
        {
            get
            {
                return base.AutoScrollMinSize;
            }

            set
            {
                throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoScrollMinSize", this.ExceptionClassName));
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new BorderStyle BorderStyle
        {
            get
            {
                return BorderStyle.None;
            }

            set
            {
                throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyBorderStyle", this.ExceptionClassName));
            }
        }

		/// <summary>
		/// Gets the Bounds Rectangle of the panel. The value cannot be set.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Always thrown when the property is set.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Rectangle Bounds
		{
			get 
			{ 
				return base.Bounds;
			}
			set
			{
				throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyBounds", this.ExceptionClassName));
			}
		}

		/// <summary>
		/// Not used by the AutoScrollContainerPanel and shouldn't be modified.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Always thrown when the property is set.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DockStyle Dock
		{
			get
			{
				return DockStyle.None;
			}

			set
			{
				throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyDock", this.ExceptionClassName));
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating if the panel is enabled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool Enabled
		{
			get 
			{ 
				return base.Enabled;  
			}
			set 
			{ 
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Always returns Inherit and cannot be modified.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ImeMode ImeMode 
		{ 
			get { return ImeMode.Inherit;  } 
			set { throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyImeMode", this.ExceptionClassName)); } 
		}

		/// <summary>
		/// Gets the Location of the child control in the panel. The value cannot be set.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Always thrown when the property is set.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Point Location
		{
			get 
			{ 
				return base.Location;  
			}
			set
			{
				throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyLocation", this.ExceptionClassName));
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyMargin", this.ExceptionClassName));
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new String Name { 
			get 
			{
                // The name is composed as the owner's name, a dot, and the panel name. For
                // example, an owner named "grid1" with panel name "P" gives "grid1.P".
                return owner.Name + "." + PanelName;
            }
            set
            {
                throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyName", this.ExceptionClassName));
            }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Size Size
		{
			get 
			{ 
				return base.Size;  
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new int TabIndex 
		{ 
			get { return 0;  } 
			set { throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyTabIndex", this.ExceptionClassName)); } 
		}

		/// <summary>
		/// Enabled and Visible stay writable, unlike most of the other layout members hidden here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Visible
		{
			get 
			{ 
				return base.Visible;  
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Indicates whether we should dirty the layout the next 
		/// time we get a scroll message.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool DirtyOnNextScrollMessage
		{
			get {return this.dirtyOnNextScrollMessage; }
			set {this.dirtyOnNextScrollMessage = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HScrollInternal
		{
			get { return base.HScroll; }
			set { base.HScroll = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool InitializingDesigner
		{
			get { return this.initializingDesigner; }
			set { this.initializingDesigner = value; }
		} 

		/// <summary>
		/// Indicates whether the panel is in design mode.
		/// </summary>
		internal bool InternalDesignMode
		{
			get { return base.DesignMode; }
		}

		/// <summary>
		/// This defaults to false, which makes both scrollbar-info getters return null. A subclass
		/// has to override it to enable them.
		/// </summary>
		internal virtual bool IsFullTrust
		{
			get { return false; }
		}

		/// <summary>
		/// Indicates whether the horizontal scrol bar is visible or not.
		/// </summary>
		internal virtual bool IsHorizontalScrollbarVisible
		{
			get 
			{ 
				// With AutoScroll on, visibility comes from the HScroll/VScroll flags. Otherwise
				// it comes from the HorizontalScroll/VerticalScroll properties.
				if (this.AutoScroll)
					return this.HScroll;
				else
					return this.HorizontalScroll.Visible;
			}
		}

		/// <summary>
		/// Indicates whether the vertical scrol bar is visible or not.
		/// </summary>
		internal virtual bool IsVerticalScrollbarVisible
		{
			get 
			{ 
				if (this.AutoScroll)
					return this.VScroll;
				else
					return this.VerticalScroll.Visible;
			}
		}

        /// <summary>
        /// The control this padding panel is attached to.
        /// </summary>
        internal IAutoScrollControl Owner
        {
            get 
            {
                // A null owner is not expected. The assertion fires only in debug builds, and in a
                // release build a null owner goes on to be dereferenced by callers.
                Debug.Assert(owner != null, "owner is null");
                return owner;     
            }
        }  

		/// <summary>
		/// Indicates whether the form that contains the panel should try and intercept
		/// base class call to AdjustFormScrollbars when there is a change in the AutoScrollMinSize.
		/// </summary>
		/// <value>
		/// True when the handle has been created and AutoScroll is enabled.
		/// </value>
		internal virtual bool ShouldInterceptAdjustFormScrollbars
		{
			get
			{
				if (!this.IsHandleCreated)
					return false;

				if (!this.AutoScroll)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Indicates whether the scrollbar info should be updated in the 
		/// getsetter of the properties that return the scrollbar info.
		/// </summary>
        internal virtual bool ShouldUpdateScrollInfo
		{
			get { return true; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool VScrollInternal
        {
            get { return base.VScroll; }
            set { base.VScroll = value; }
        } 
        #endregion // Overridden properties

        #region scrollbar work



        private void OnHorizontalScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Only update if the value changed or the scroll or
			// thumb positioning has ended.
			// 
			if ((e.Type != ScrollEventType.EndScroll) &&
                (e.Type != ScrollEventType.ThumbPosition) &&
				(e.OldValue == e.NewValue))
				return;

			this.UpdateScrollInfo(e, false, this.horizontalScrollbarInfo);
		}

		private void OnVerticalScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Only update if the value changed or the scroll or
			// thumb positioning has ended.
			// 
            if ((e.Type != ScrollEventType.EndScroll) && 
                (e.Type != ScrollEventType.ThumbPosition) &&                
				(e.OldValue == e.NewValue))
				return;

			this.UpdateScrollInfo(e, true, this.verticalScrollbarInfo);
		}

		#endregion

	}
}
