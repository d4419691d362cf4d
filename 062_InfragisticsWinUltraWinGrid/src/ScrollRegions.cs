using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The region of the grid the rows scroll in: the grid's client area under its caption, with a
	/// scroll bar on the right when its lines do not all fit; scrolling it changes the first line shown.
	/// </summary>
	public partial class RowScrollRegion
	{
		private UltraGridBase grid;
		private ScrollBarInfo scrollBarInfo;

		internal RowScrollRegion( UltraGridBase grid )
		{
			this.grid = grid;
		}

		/// <summary>The region's vertical scroll bar: its range is the lines, a page the lines that fit.</summary>
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if ( null == this.scrollBarInfo )
				{
					this.scrollBarInfo = new ScrollBarInfo( this.grid, Orientation.Vertical, null );
					this.scrollBarInfo.ValueChanged += new EventHandler( this.OnScrollBarValueChanged );
				}
				return this.scrollBarInfo;
			}
		}

		private void OnScrollBarValueChanged( object sender, EventArgs e )
		{
			this.grid.FirstVisibleItem = this.scrollBarInfo.Value;
		}

		/// <summary>The top of the region in the grid's client coordinates.</summary>
		public int Top
		{
			get
			{
				UltraGridUIElement element = this.grid.GridElement;
				int top = element.RectInsideBorders.Top;
				if ( this.grid.DisplayLayout.CaptionVisibleResolved )
					top += element.LineHeight;
				return top;
			}
		}

		/// <summary>The height of the region that shows.</summary>
		public int ClippedExtent
		{
			get { return Math.Max( 0, this.grid.GridElement.RectInsideBorders.Bottom - this.Top ); }
		}

		/// <summary>Scrolls the row's line into the region.</summary>
		public void ScrollRowIntoView( UltraGridRow row )
		{
			if ( null != row )
				this.grid.ScrollRowIntoView( row );
		}
	}

	/// <summary>The region of the grid the columns scroll in: the grid's client area.</summary>
	public partial class ColScrollRegion
	{
		private UltraGridBase grid;

		internal ColScrollRegion( UltraGridBase grid )
		{
			this.grid = grid;
		}

		/// <summary>The left of the region in the grid's client coordinates.</summary>
		public int Left
		{
			get { return this.grid.GridElement.RectInsideBorders.Left; }
		}

		/// <summary>The width of the region that shows.</summary>
		public int ClippedExtent
		{
			get { return this.grid.GridElement.RectInsideBorders.Width; }
		}
	}
}
