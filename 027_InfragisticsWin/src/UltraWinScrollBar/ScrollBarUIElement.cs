using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The element of a scroll bar drawn among a control's elements: a track with a thumb sized
	/// by the info's page (LargeChange) in its range. A click on the track pages the info's
	/// <see cref="ScrollBarInfo.Value"/> towards the click and dragging the thumb sets it.
	/// </summary>
	public class ScrollBarUIElement : UIElement
	{
		private ScrollBarInfo scrollBarInfo;
		private int dragOffset = -1;

		/// <summary>Creates the element.</summary>
		public ScrollBarUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>Creates the element of the scroll bar the info describes.</summary>
		public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollBarInfo )
			: base( parent )
		{
			this.scrollBarInfo = scrollBarInfo;
		}

		/// <summary>The scroll bar drawn, or null.</summary>
		public ScrollBarInfo ScrollBarInfo
		{
			get { return this.scrollBarInfo; }
		}

		/// <summary>Draws the scroll bar info given from now on (an element reused for another scroll bar).</summary>
		public void Reset( ScrollBarInfo scrollBarInfo )
		{
			this.scrollBarInfo = scrollBarInfo;
			this.Invalidate();
		}

		/// <summary>The orientation of the scroll bar the info describes; without info, as the element is shaped.</summary>
		public Orientation Orientation
		{
			get { return null != this.scrollBarInfo ? this.scrollBarInfo.Orientation : ( this.IsVertical ? Orientation.Vertical : Orientation.Horizontal ); }
		}

		private bool IsVertical
		{
			get { return this.Rect.Height >= this.Rect.Width; }
		}

		/// <summary>The thumb's rectangle in the track.</summary>
		internal Rectangle ThumbRect
		{
			get
			{
				Rectangle rect = this.Rect;
				ScrollBarInfo info = this.scrollBarInfo;
				if ( null == info )
					return Rectangle.Empty;

				int range = Math.Max( 1, info.Maximum - info.Minimum + 1 );
				int track = this.IsVertical ? rect.Height : rect.Width;
				int length = Math.Max( 8, Math.Min( track, track * Math.Max( 1, info.LargeChange ) / range ) );
				int span = Math.Max( 1, info.MaximumDragValue - info.Minimum );
				int offset = ( track - length ) * Math.Max( 0, Math.Min( span, info.Value - info.Minimum ) ) / span;

				return this.IsVertical
					? new Rectangle( rect.X, rect.Y + offset, rect.Width, length )
					: new Rectangle( rect.X + offset, rect.Y, length, rect.Height );
			}
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.Graphics.FillRectangle( SystemBrushes.ScrollBar, this.Rect );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( null == this.scrollBarInfo )
				return;

			Rectangle thumb = this.ThumbRect;
			drawParams.Graphics.FillRectangle( SystemBrushes.Control, thumb );
			ControlPaint.DrawBorder3D( drawParams.Graphics, thumb, Border3DStyle.Raised );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			ScrollBarInfo info = this.scrollBarInfo;
			if ( null == info || e.Button != MouseButtons.Left || false == info.Enabled )
				return false;

			Rectangle thumb = this.ThumbRect;
			int position = this.IsVertical ? e.Y : e.X;
			int thumbStart = this.IsVertical ? thumb.Top : thumb.Left;
			int thumbEnd = this.IsVertical ? thumb.Bottom : thumb.Right;

			if ( position < thumbStart )
				this.SetValue( info.Value - info.LargeChange );
			else if ( position >= thumbEnd )
				this.SetValue( info.Value + info.LargeChange );
			else
			{
				this.dragOffset = position - thumbStart;
				captureMouseForElement = this;
			}
			return true;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			ScrollBarInfo info = this.scrollBarInfo;
			if ( this.dragOffset < 0 || null == info )
				return;

			Rectangle rect = this.Rect;
			Rectangle thumb = this.ThumbRect;
			int track = this.IsVertical ? rect.Height - thumb.Height : rect.Width - thumb.Width;
			int position = ( this.IsVertical ? e.Y - rect.Y : e.X - rect.X ) - this.dragOffset;
			if ( track > 0 )
				this.SetValue( info.Minimum + (int)Math.Round( position * (double)( info.MaximumDragValue - info.Minimum ) / track ) );
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			bool dragging = this.dragOffset >= 0;
			this.dragOffset = -1;
			return dragging;
		}

		private void SetValue( int value )
		{
			ScrollBarInfo info = this.scrollBarInfo;
			info.Value = Math.Max( info.Minimum, Math.Min( value, info.MaximumDragValue ) );
			this.Invalidate();
		}
	}
}
