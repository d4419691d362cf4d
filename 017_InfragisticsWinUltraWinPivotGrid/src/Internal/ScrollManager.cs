using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinPivotGrid.Data;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Owns the grid's two scrollbars, sizing them from the cell, header and drop areas and keeping
	/// their values within range.
	/// </summary>
	internal class ScrollManager
	{
		#region Member Variables

		private UltraPivotGrid control;
		private ScrollBarInfo hScroll;
		private ScrollBarInfo vScroll;

		private bool		isVerifying;
		/// <summary>
		/// Starts dirty so the first Verify sizes the scrollbars before any scroll is clamped
		/// against them.
		/// </summary>
		private bool		dirty = true;
		private bool		suspended;

		private HScrollMode	hScrollMode;

		#endregion //Member Variables

		#region Constructor

		internal ScrollManager(UltraPivotGrid control)
		{
			this.control = control;
		}

		#endregion //Constructor

		#region HorizontalScrollMode

		internal HScrollMode HorizontalScrollMode
		{
			get { return this.hScrollMode; }
		}

		#endregion //HorizontalScrollMode	
    
		#region HScroll

		/// <summary>
		/// Created on first use and hooked to OnScrollValueChanged, so a user drag repaints the
		/// view.
		/// </summary>
		internal ScrollBarInfo HScroll
		{
			get
			{
				if (this.hScroll == null)
				{
					this.hScroll = new ScrollBarInfo(this.control, Orientation.Horizontal, null);
					this.hScroll.ValueChanged += new EventHandler(OnScrollValueChanged);
				}

				return this.hScroll;
			}
		} 
		#endregion //HScroll
    
		#region VScroll

		internal ScrollBarInfo VScroll
		{
			get
			{
				if (this.vScroll == null)
				{
					this.vScroll = new ScrollBarInfo(this.control, Orientation.Vertical, null);
					this.vScroll.ValueChanged += new EventHandler(OnScrollValueChanged);
				}

				return this.vScroll;
			}
		} 
		#endregion //VScroll

		#region MouseWheel

		internal void OnMouseWheel(HandledMouseEventArgs args)
		{
			// A negative wheel delta scrolls down or right, so it moves the position forward by
			// one small change.
			int sign = args.Delta < 0 ? 1 : -1;

			Point scrollPos = this.ScrollPosition;
			
			// The wheel only scrolls horizontally when there is no vertical scrolling to do.
			if (VScroll.Enabled)
			{
				scrollPos.Y += VScroll.SmallChange * sign;
			}
			else if (HScroll.Enabled)
			{
				scrollPos.X += HScroll.SmallChange * sign;
			}
			
			this.Scroll(scrollPos);
		}

		#endregion //MouseWheel

		#region ScrollValueChanged

		private void OnScrollValueChanged(object sender, EventArgs e)
		{
			// do not respond while we are verifying the positions or while we are
			// scrolling via the Scroll method.
			//
			if (this.isVerifying || this.suspended)
				return;

			// The orientation is worked out here but nothing in this handler uses it.
			Orientation orientation = (sender == this.vScroll ? Orientation.Vertical : Orientation.Horizontal);

			this.control.ControlElement.Dirty(true, false);
		}

		#endregion //ScrollValueChanged 
    
		#region ScrollPosition

		public Point ScrollPosition
		{
			get
			{
				return new Point(this.HScroll.Value, this.VScroll.Value);
			}
		} 
		#endregion //ScrollPosition

		#region Scroll

		/// <summary>
		/// Positions are clamped to between zero and MaximumDragValue, so a negative target lands
		/// at zero.
		/// </summary>
		public void Scroll(Point newPos, bool dirtyView = true)
		{
			int xPos = Math.Min(newPos.X, this.HScroll.MaximumDragValue);
			xPos = Math.Max(xPos, 0);

			int yPos = Math.Min(newPos.Y, this.VScroll.MaximumDragValue);
			yPos = Math.Max(yPos, 0);

			try
			{
				// Suppresses OnScrollValueChanged while both values are set, so one move causes at
				// most one repaint below.
				this.suspended = true;
				this.HScroll.Value = xPos;
				this.VScroll.Value = yPos;
			}
			finally
			{
				this.suspended = false;
			}

			// Added way to suspend view dirty'ing when scrolling as part of
			// expanding a dimension.
			// NOTE: We don't need to call dirty on the scrollmanager because
			// when the dataview's content is dirty'd it will set it too.
			//
			if (dirtyView)
				control.ControlElement.Dirty(true, true);
		}


		/// <summary>
		/// Unlike the Point overload, this does not suspend value change handling, so setting Value
		/// may also dirty the element through OnScrollValueChanged.
		/// </summary>
		public void Scroll(Orientation orientation, int delta, bool dirtyView = true)
		{
			int pos = 0;

			switch (orientation)
			{
				case Orientation.Horizontal:
					// Example: Value 40, delta 30 and MaximumDragValue 60 give 60; delta -100
					// gives 0.
					pos = this.HScroll.Value + delta;
					pos = Math.Min(pos, this.HScroll.MaximumDragValue);
					pos = Math.Max(pos, 0);
					this.HScroll.Value = pos;
					break;
				case Orientation.Vertical:
					pos = this.VScroll.Value + delta;
					pos = Math.Min(pos, this.VScroll.MaximumDragValue);
					pos = Math.Max(pos, 0);
					this.VScroll.Value = pos;
					break;
			}

			// Added way to suspend view dirty'ing when scrolling as part of
			// expanding a dimension.
			// NOTE: We don't need to call dirty on the scrollmanager because
			// when the dataview's content is dirty'd it will set it too.
			//
			if (dirtyView)
				control.ControlElement.Dirty(true, false);
		}

		#endregion //Scroll

		#region Dirty

		public void Dirty()
		{
			this.dirty = true;
		}

		#endregion //Dirty

		#region Verify

		/// <summary>
		/// Does nothing until Dirty is called, and clears the flag first, so a second call within
		/// one layout does no work.
		/// </summary>
		public void Verify()
		{
			if (!this.dirty)
				return;

			this.dirty = false;

			try
			{
				// Keeps the value resets below from firing OnScrollValueChanged and re-dirtying
				// the control while it is being measured.
				this.isVerifying = true;

				UIElement mainEl = this.control.UIElement;
				OlapDataView view = this.control.DataView;

				Size scrollerSize = view.CellAreaSize;

				// initialize the client size of the panel
                UltraPivotGrid control = this.control;
                Metrics metrics = this.control.Metrics;
                Size clientSize = metrics.GetControlSize(false, true);

                // Remove headers from clientsize. We virtualize the headers along with
                // the data so the client size of the control has to account for the
                // headers. The cell area size is used instead of the container
                // element size.
                //
                Size correctedClientSize = clientSize;

                Size columnHeaderSize = view.ColumnHeaderAreaSize;
                Size rowHeaderSize = view.RowHeaderAreaSize;
			
				Control ctl = mainEl.Control;

				// Headers scroll with the data, so the visible data width is the control width
				// minus the row headers and one vertical scrollbar. Example: 500 - (120 + 17) =
				// 363.
				correctedClientSize.Width -= rowHeaderSize.Width + ScaledSystemInformation.GetVerticalScrollBarWidth(ctl);
				correctedClientSize.Height -= columnHeaderSize.Height + ScaledSystemInformation.GetHorizontalScrollBarHeight(ctl);

				Metrics.Layout layout = metrics.CalcLayout(
                    control.Size, columnHeaderSize, rowHeaderSize, control.Metrics.DropAreaMinHeight);

				// The filter and column drop areas sit above the data and take height from it too.
				correctedClientSize.Height -= layout.FilterDropAreaBounds.Height;
				correctedClientSize.Height -= layout.ColumnDropAreaBounds.Height;

				// calcualte the necessary extent based on the difference of the descendant size minus the current size
				int horzDiff = scrollerSize.Width - correctedClientSize.Width;
				int vertDiff = scrollerSize.Height - correctedClientSize.Height;

				// since we can't modify the thickness of the scrollbar and we want to keep the
				// explicitely created scrollbars at a set width (as opposed to having them awfully
				// wide for larger fonts) we will used the drawing area size to determine whether
				// the scrollbar is enabled. so in arrange we will have to take this modified
				// size into account
				VScroll.Enabled = correctedClientSize.Height >= 0 && vertDiff > 0;
				// A negative corrected size means the headers alone overflow, so the scrollbar
				// stays off here and horizontal scrolling is handled below.
				HScroll.Enabled = correctedClientSize.Width >= 0 && horzDiff > 0;

				int origHValue = HScroll.Value;
				int origVValue = VScroll.Value;
				// Values are zeroed before the range changes so the old value never lies outside a
				// new, smaller range.
				HScroll.Value = 0;
				VScroll.Value = 0;
				HScroll.Minimum = 0;
				VScroll.Minimum = 0;
				HScroll.Maximum = !HScroll.Enabled ? 0 : scrollerSize.Width;
				VScroll.Maximum = !VScroll.Enabled ? 0 : scrollerSize.Height;

                HScroll.SmallChange = metrics != null ? metrics.DefaultHeaderSize.Width : Metrics.DefaultHeaderSizeNormal.Width;
				// LargeChange is one page of visible data, falling back to one header when nothing
				// is visible.
				HScroll.LargeChange = correctedClientSize.Width > 0 ? correctedClientSize.Width : HScroll.SmallChange;
                VScroll.SmallChange = metrics != null ? metrics.DefaultHeaderSize.Height : Metrics.DefaultHeaderSizeNormal.Height;
				VScroll.LargeChange = correctedClientSize.Height > 0 ? correctedClientSize.Height : VScroll.SmallChange;

				// update the scrollbars
				HScroll.Value = Math.Min(origHValue, this.HScroll.MaximumDragValue);
				VScroll.Value = Math.Min(origVValue, this.VScroll.MaximumDragValue);

				// Very narrow pivot grid with no scrollbars and dragging columns/measures to
				// the row area.
				if (correctedClientSize.Width < 0)
				{
					this.hScrollMode = HScrollMode.RowHeaders;

					HScroll.Value = 0;
					HScroll.Minimum = 0;
					// Maximum is set to 0 first, while Value and Minimum are 0, before the new
					// range is applied.
					HScroll.Maximum = 0;
					HScroll.Maximum = Math.Max(rowHeaderSize.Width, 0);
					HScroll.LargeChange = Math.Max(clientSize.Width, 0);
                    HScroll.SmallChange = metrics.DefaultHeaderSize.Width;
					HScroll.Value = Math.Min(origHValue, this.HScroll.MaximumDragValue);
					HScroll.Enabled = true;
				}
				else
					this.hScrollMode = HScrollMode.Columns;
			}
			finally
			{
				// Always cleared, even if measuring throws, or later scrollbar changes would be
				// ignored.
				this.isVerifying = false;
			}
		} 
		#endregion //Verify

		#region HScrollMode

		internal enum HScrollMode
		{
			Columns,
			RowHeaders
		}
		#endregion //HScrollMode

		#region Dispose

		/// <summary>
		/// Releases both scrollbars and the control reference; the lazy properties would create new
		/// scrollbars if used afterwards.
		/// </summary>
		internal void Dispose()
		{
			if (this.hScroll != null)
			{
				this.hScroll.Dispose();
				this.hScroll = null;
			}

			if (this.vScroll != null)
			{
				this.vScroll.Dispose();
				this.vScroll = null;
			}
			
			this.control = null;
		}

		#endregion //Dispose
	}
}
