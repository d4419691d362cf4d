using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid takes the touch gestures over it through <see cref="GestureConsumer"/>: which gestures
	/// a point takes, what a pan scrolls, and a gesture's start ends the cell's edit. A value list
	/// dropped down from a cell takes gestures while its grid does.
	/// </summary>
	public abstract partial class UltraGridBase : IGestureConsumer
	{
		void IGestureConsumer.RaiseEvent( GestureEventIds eventId, EventArgs args )
		{
			UltraControlBase.RaiseGestureEvent( this, eventId, args );
		}

		bool IGestureConsumer.GesturesEnabled
		{
			get { return GestureConsumer.SupportsGestures( this ); }
		}

		int IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items )
		{
			return GestureConsumer.ConvertItemsToScrollUnits( containerElement, orientation, items );
		}

		int IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels )
		{
			return GestureConsumer.ConvertPixelsToScrollUnits( this.DisplayLayout, containerElement, orientation, pixels );
		}

		GestureInfo IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			return GestureConsumer.GetGestureInfo( this.DisplayLayout, clientPos );
		}

		bool IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			return GestureConsumer.StartDragSelection( this.Selected, containerElement, modifierKeys, out initialSelection, out selectableItemType );
		}

		bool IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			return GestureConsumer.SupportsPressAndHold( this, this.ActiveCell, clientPos );
		}

		SupportedPanningActions IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			return GestureConsumer.GetSupportedPanningActions( containerElement, clientPos );
		}

		bool IGestureConsumer.PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return GestureConsumer.PerformDefaultAction( eventArgs );
		}

		void IGestureConsumer.StartGesture( Gesture gesture )
		{
			GestureConsumer.StartGesture( this, null, this.ActiveCell, gesture );
		}
	}

	public partial class UltraGridLayout
	{
		/// <summary>
		/// Ends the grid's cell edit, writing the edited text to the cell when commit is true; when the
		/// cell refuses the text and forceExit is true, the edit ends without it. False while the edit goes on.
		/// </summary>
		internal bool ExitEditModeHelper( bool commit, bool forceExit )
		{
			UltraGridBase grid = this.Grid;
			if ( null == grid )
				return true;
			if ( grid.ExitEditMode( commit ) )
				return true;
			return forceExit && grid.ExitEditMode( false );
		}
	}

	public partial class UltraGridBand
	{
		/// <summary>The height of the band's rows: the grid's line height (the override's MinRowHeight without a grid).</summary>
		public int RowHeightResolved
		{
			get
			{
				UltraGridBase grid = this.Layout.Grid;
				return null != grid ? grid.GridElement.LineHeight : this.Layout.Override.MinRowHeight;
			}
		}

		/// <summary>The width of the band's cards: a card stacks the row's visible cells, so it is as wide as the widest visible column.</summary>
		public int CardWidthResolved
		{
			get
			{
				int width = 0;
				foreach ( UltraGridColumn column in this.GetOrderedVisibleColumns() )
					width = Math.Max( width, column.Width );
				return width;
			}
		}
	}

	public partial class ColScrollRegion
	{
		private ScrollBarInfo scrollBarInfo;

		/// <summary>
		/// The region's horizontal scroll bar. The grid clips the columns at its right edge and scrolls
		/// none across, so the bar keeps no range and is never enabled.
		/// </summary>
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if ( null == this.scrollBarInfo )
					this.scrollBarInfo = new ScrollBarInfo( this.grid, Orientation.Horizontal, null );
				return this.scrollBarInfo;
			}
		}
	}
}
