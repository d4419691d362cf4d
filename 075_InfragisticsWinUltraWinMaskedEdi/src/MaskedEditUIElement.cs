using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// UIObject of an UltraMaskedEdit element.
    /// </summary>
    public class MaskedEditUIElement : ControlUIElementBase
    {
        private EditAreaUIElement editAreaElement = null;
        private bool captured = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maskedEdit"></param>
        internal MaskedEditUIElement(UltraMaskedEdit maskedEdit) : base(maskedEdit, maskedEdit) 
        {
            this.PrimaryContext = maskedEdit;
        }
	
        /// <summary>
        /// Notify derived controls to modify the appearance to provided the parent from the scope of the UIElement.
        /// </summary>
        /// <param name="appData">The AppearanceData structure to initialized the appearance with.</param>
        /// <param name="requestedProps">The requested AppearancePropFlags.</param>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            this.MaskedEdit.ResolveAppearance(ref appData, ref requestedProps);
        }

        /// <summary>
        /// The style of the border.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.MaskedEdit.BorderStyleResolved;
            }
        }

        /// <summary>
        /// Border sides.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                return System.Windows.Forms.Border3DSide.All;
            }
        }

        /// <summary>
        /// Rect for this object in client coordinates.
        /// </summary>
        public override System.Drawing.Rectangle Rect
        {
            get
            {
                return base.rectValue;
            }
            set
            {
                base.Rect = value;

				// Instead of positioning the child elements in this case here in 
				// the setter of the Rect property, do all the positioning logic
				// in the PositionChildElements method.
				this.VerifyChildElements( base.ControlElement, false );
            }
        }

        /// <summary>
        /// Called by VerifyChildElements to have the object update all its children.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Children are rebuilt on every pass. The edit area element is created once and
            // reused, so it keeps its identity across layouts.
            this.ChildElements.Clear();

            // Don't proceed further if the sections collection is null.
            if ( null == this.MaskedEdit.Sections )
                return;

            if ( null == this.editAreaElement )
                this.editAreaElement = new EditAreaUIElement( this );

            System.Drawing.Rectangle rect = this.RectInsideBorders;
            // Padding shrinks every side, so a 100x24 inner rect with padding 2 becomes 96x20.
            rect.Inflate( -this.MaskedEdit.Padding, -this.MaskedEdit.Padding );

			System.Drawing.Size idealSize = this.editAreaElement.CalculateDesiredWidth( );

			System.Drawing.Rectangle newRect = rect;
			// Only the height is clamped to the available area. A wider edit area overflows and is
			// cut off by ClipChildren.
			newRect.Width = idealSize.Width;
			newRect.Height = Math.Min( idealSize.Height, rect.Height );

            Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
            Infragistics.Win.AppearancePropFlags flags = Infragistics.Win.AppearancePropFlags.TextVAlign | Infragistics.Win.AppearancePropFlags.TextHAlign;
            this.MaskedEdit.ResolveAppearance( ref appData, ref flags );

			switch ( appData.TextVAlign )
			{
				case Infragistics.Win.VAlign.Middle:
					// For example, rect top 2, height 20 and edit height 14 give Y = 2 + 3 = 5.
					newRect.Y = rect.Top + ( rect.Height - newRect.Height ) / 2;
					break;
				case Infragistics.Win.VAlign.Bottom:
					newRect.Y = rect.Bottom - newRect.Height;
					// Bottom alignment is raised by up to 2 pixels but never above the top of the
					// area. For example, top 2, bottom 22 and height 14 give Y = 8, then 6.
					newRect.Y -= Math.Min( 2, newRect.Y - rect.Y );
					break;
				default:
					newRect.Y = rect.Top;
					break;
			}

			// A nonzero FixedFarAdjustment overrides the alignment and is applied even when the
			// ideal width exceeds the available width.
			int horzAdjustment = this.MaskedEdit.FixedFarAdjustment;
			if ( 0 == horzAdjustment && newRect.Width < rect.Width )
			{
				switch ( appData.TextHAlign )
				{
					case Infragistics.Win.HAlign.Center:
						// For example, an available width of 100 and an ideal width of 60 give an
						// offset of 20.
						horzAdjustment = ( rect.Width - newRect.Width ) / 2;
						break;
					case Infragistics.Win.HAlign.Right:
						horzAdjustment = rect.Width - newRect.Width - 5;
						break;
				}
			}
			newRect.Offset( horzAdjustment, 0 );
			this.editAreaElement.Rect = newRect;

            this.ChildElements.Add( this.editAreaElement );
        }

		/// <summary>
		/// Indicates whether child element rects clipped to a particular rectangle.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Rectangle to clip the child elements to. Only used if ClipChildren overridden and returns true.
		/// </summary>
		protected override System.Drawing.Rectangle ClipRectChildren
		{
			get
			{
				// This must stay the same rect that PositionChildElements lays the edit area into,
				// or the edit area would be clipped differently from where it was placed.
				System.Drawing.Rectangle rect = this.RectInsideBorders;
				rect.Inflate( - this.MaskedEdit.Padding, - this.MaskedEdit.Padding );
				return rect;
			}
		}

		// Makes ClipRectChildren accessible so it can be reused in other places.
		//
		internal System.Drawing.Rectangle InternalClipRectChildren
		{
			get
			{
				return this.ClipRectChildren;
			}
		}

		/// <summary>
		/// The associated UltraMaskedEdit.
		/// </summary>
		public Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit MaskedEdit
		{
			get
			{
				// The cast relies on the constructor passing an UltraMaskedEdit as the control.
				return (Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit)this.Control;
			}
		}

		/// <summary>
		/// Returns the cursor appropriate for this element. Overriden from UIElement.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
				Infragistics.Win.AppearancePropFlags flags = Infragistics.Win.AppearancePropFlags.Cursor;
				// Only the control's own Appearance is consulted for the cursor. If it sets none,
				// the I-beam is used.
				Infragistics.Win.AppearanceData.MergeAppearance(ref appData, this.MaskedEdit.Appearance.Data, ref flags);
				if ( null != appData.Cursor )
					return appData.Cursor;

				return System.Windows.Forms.Cursors.IBeam;
			}
		}

		/// <summary>
		/// The part of the object that will be overlayed by child elements.
		/// </summary>
		/// <param name="drawParams">The UIElement draw parameters.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		#region MouseHandling

		/// <summary>
		/// Called when a mouse button is pushed while the mouse is in the element that captured it.
		/// </summary>
		/// <param name="e">MouseEventArgs returned from the mouse event.</param>
		/// <param name="adjustableArea">If true the specified point (where the mouse down) was in the adjustable border area for the element.</param>
		/// <param name="captureMouseForElement">A variable that can be set by the derived class to the element to capture (start receiving the mouse messages).</param>
		/// <returns>Whether to halt other mouse processing.</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			try
			{
				// The UI permission is asserted only when the control's type has the same public
				// key as this library, so Focus can run even when callers further up the stack
				// lack that permission. Any exception while focusing is swallowed so the click is
				// still processed.
				if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.MaskedEdit.GetType() ) )
				{
					new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert();
				}

				this.MaskedEdit.Focus();

				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch{}


			if ( System.Windows.Forms.MouseButtons.Right == e.Button )
			{
				// A right click opens the mask's context menu at the click point. Returning false
				// without capturing leaves other mouse processing running.
				this.MaskedEdit.OnMaskInputContextMenu( new System.Drawing.Point( e.X, e.Y ) );
				return false;
			}

			// Capture is taken only for non-right buttons. The captured flag gates forwarding of
			// mouse moves and is cleared on mouse up or when capture is aborted.
			captureMouseForElement = this;
			this.captured = true;

            this.MaskedEdit.MouseDownHandled(new System.Drawing.Point(e.X, e.Y));

			return true;
		}

		/// <summary>
		/// Called when a double clicking the mouse button is press over an element.
		/// </summary>
		/// <param name="adjustableArea">Set to true if the double click happened over an adjustable area.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// A double click always selects the whole text.
			this.MaskedEdit.SelectAll( );
		}

		/// <summary>
		///  Called when the mouse is moved, and the element has captured the mouse.
		/// </summary>
		/// <param name="e">The MouseEventArgs from the MouseEvent.</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (this.captured)
			{
				this.MaskedEdit.MouseMoveHandled( new System.Drawing.Point( e.X, e.Y ) );
			}
		}

		/// <summary>
		/// Called when mouse is released, and the element has captured the mouse.
		/// </summary>
		/// <param name="e">The MouseEventArgs from the MouseEvent.</param>
		/// <returns>Returns whether to halt other element mouse processing (will be true if the mouse is not released over this element).</returns>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// The flag is cleared before the base call and the control's handler, so no further
			// moves are forwarded once the button is released.
			this.captured = false;

            bool result = base.OnMouseUp(e);
			
			this.MaskedEdit.MouseUpHandled( new System.Drawing.Point( e.X, e.Y ) );
			
			return result;
		}

		/// <summary>
		/// Called when the OnCaptureChanged() method in UIElement is fired. This notifies the element (and 
		/// any derived class) when a capture operation has been aborted rather than being explicitly
		/// released.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			this.captured = false;
		}

		#endregion // MouseHandling

		#region Keyboard Handling

		/// <summary>
		/// The ActionMapping collection to use for looking up an action given a keypress.
		/// </summary>
		protected override Infragistics.Win.KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.MaskedEdit.KeyActionMappings;
			}
		}

		/// <summary>
		/// The current state of the UIElement
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				// Key actions are matched against the control's state, not state kept by this
				// element.
				return (int)this.MaskedEdit.CurrentState;
			}
		}

		/// <summary>
		/// Called only if PerformDefaultAction returns true. This method is used to handle the specified action.
		/// The UIElement will request all ancestor elements to handle action except for the direct child which
		/// had called PerformAction.
		/// </summary>
		/// <param name="actionCode">The actionCode specified in default processing. In case shift, control keys are pressed, the action code would be "or"ed with the appropriate flags.</param>
		/// <param name="shift">Whether the shift key is down.</param>
		/// <param name="control">Whether the control key is down.</param>
		/// <returns>True if the action was performed. False if the action was not handled. Note: if the action was not handled, the ancestor chain is traversed to find a UIElement that will handle it.</returns>
		protected override bool PerformKeyAction(System.Enum actionCode, bool shift, bool control)
		{
			// The cast throws unless actionCode is a MaskedEditAction, so the key mappings must
			// only produce MaskedEditAction values.
			return this.MaskedEdit.PerformAction( (MaskedEditAction)actionCode, shift, control);
		}

		#endregion // Keyboard Handling
    }
}
