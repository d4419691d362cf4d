using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UIElementBehaviors;

namespace Infragistics.Win
{
	/// <summary>
	/// An element whose edges the user may drag to resize it: its left and right edges, its top
	/// and bottom edges, or both, as it is made. A left button press in its adjustable area
	/// starts a drag: the moves report the distance dragged (within the adjustment range) and the
	/// release applies it.
	/// </summary>
	public abstract class AdjustableUIElement : UIElement
	{
		private bool supportsLeftRightAdjustments;
		private bool supportsUpDownAdjustments;

		/// <summary>Whether the drag that starts moves the right (else the left) border.</summary>
		protected bool initialLeftRightAdjustmentPointInRightBorder = true;

		/// <summary>Whether the drag that starts moves the bottom (else the top) border.</summary>
		protected bool initialUpDownAdjustmentPointInBottomBorder = true;

		private bool adjusting;
		private Point adjustmentStartPoint;
		private Point adjustmentDelta;
		private UIElementAdjustmentRangeParams adjustmentRange;

		/// <summary>Creates the element with the edges it may be resized by.</summary>
		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments )
			: base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		/// <summary>True when the left and right edges may be dragged.</summary>
		public bool SupportsLeftRightAdjustments
		{
			get { return this.supportsLeftRightAdjustments; }
		}

		/// <summary>True when the top and bottom edges may be dragged.</summary>
		public bool SupportsUpDownAdjustments
		{
			get { return this.supportsUpDownAdjustments; }
		}

		/// <summary>True while a drag is under way.</summary>
		public bool IsAdjusting
		{
			get { return this.adjusting; }
		}

		/// <summary>Whether the control moves while the element is dragged (the drag is then measured on the screen).</summary>
		protected virtual bool AdjustForControlPosition
		{
			get { return false; }
		}

		/// <summary>Whether bars show the drag while it is under way.</summary>
		protected virtual bool DrawAdjustmentBarWhileSizing
		{
			get { return true; }
		}

		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			get { return false; }
		}

		protected virtual bool SupportsLeftRightAdjustmentsFromRightBorder
		{
			get { return this.supportsLeftRightAdjustments; }
		}

		protected virtual bool SupportsUpDownAdjustmentsFromBottomBorder
		{
			get { return this.supportsUpDownAdjustments; }
		}

		protected virtual bool SupportsUpDownAdjustmentsFromTopBorder
		{
			get { return false; }
		}

		/// <summary>True when the control is laid out right to left.</summary>
		protected bool ParentIsRightToLeft
		{
			get { return null != this.Control && this.Control.RightToLeft == RightToLeft.Yes; }
		}

		/// <summary>True when a drag may start at the point (control coordinates).</summary>
		public virtual bool PointInAdjustableArea( Point point )
		{
			return false;
		}

		/// <summary>Whether the press may start a drag.</summary>
		protected virtual bool CanStartAdjustment( MouseEventArgs e )
		{
			return true;
		}

		/// <summary>How far the drag may go; none unless the element says.</summary>
		public virtual void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();
		}

		/// <summary>The cursor over the adjustable area.</summary>
		public virtual Cursor GetAdjustableCursor( Point point )
		{
			return null;
		}

		/// <summary>Called when a drag starts.</summary>
		protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
		}

		/// <summary>Called when the horizontal distance dragged (since the start) changes.</summary>
		protected virtual void OnNewDeltaX( int newDeltaX )
		{
		}

		/// <summary>Called when the vertical distance dragged (since the start) changes.</summary>
		protected virtual void OnNewDeltaY( int newDeltaY )
		{
		}

		/// <summary>Applies the distance dragged when the drag ends.</summary>
		public virtual void ApplyAdjustment( Point delta )
		{
		}

		/// <summary>Called after the drag's distance was applied.</summary>
		public virtual void OnElementAdjusted( Point delta )
		{
		}

		public override Cursor Cursor
		{
			get
			{
				Control control = this.Control;
				if ( null != control && control.IsHandleCreated )
				{
					Point point = control.PointToClient( Control.MousePosition );
					if ( this.adjusting || this.PointInAdjustableArea( point ) )
						return this.GetAdjustableCursor( point ) ?? base.Cursor;
				}

				return base.Cursor;
			}
		}

		private Point DragPoint( Point point )
		{
			Control control = this.Control;
			return this.AdjustForControlPosition && null != control ? control.PointToScreen( point ) : point;
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || !this.PointInAdjustableArea( e.Location ) || !this.CanStartAdjustment( e ) )
				return false;

			this.GetAdjustmentRange( e.Location, out this.adjustmentRange );
			this.adjustmentStartPoint = this.DragPoint( e.Location );
			this.adjustmentDelta = Point.Empty;
			this.adjusting = true;
			this.OnElementAdjustmentStart( this.supportsUpDownAdjustments, this.initialUpDownAdjustmentPointInBottomBorder,
				this.supportsLeftRightAdjustments, this.initialLeftRightAdjustmentPointInRightBorder );

			captureMouseForElement = this;
			return true;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( !this.adjusting )
			{
				base.OnMouseMove( e );
				return;
			}

			Point point = this.DragPoint( e.Location );
			int deltaX = this.supportsLeftRightAdjustments ? Math.Max( this.adjustmentRange.maxDeltaLeft, Math.Min( this.adjustmentRange.maxDeltaRight, point.X - this.adjustmentStartPoint.X ) ) : 0;
			int deltaY = this.supportsUpDownAdjustments ? Math.Max( this.adjustmentRange.maxDeltaUp, Math.Min( this.adjustmentRange.maxDeltaDown, point.Y - this.adjustmentStartPoint.Y ) ) : 0;

			if ( deltaX != this.adjustmentDelta.X )
			{
				this.adjustmentDelta.X = deltaX;
				this.OnNewDeltaX( deltaX );
			}

			if ( deltaY != this.adjustmentDelta.Y )
			{
				this.adjustmentDelta.Y = deltaY;
				this.OnNewDeltaY( deltaY );
			}
		}

		/// <summary>Ends the drag: the distance dragged is applied; true when a drag ended.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.adjusting )
				return false;

			this.adjusting = false;
			Point delta = this.adjustmentDelta;
			this.ApplyAdjustment( delta );
			this.OnElementAdjusted( delta );
			return true;
		}
	}
}
