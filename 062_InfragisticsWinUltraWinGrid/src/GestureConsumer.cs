/*
 * Static helpers for touch gestures on the grid and combo controls. The two conversion methods
 * turn item counts or pixel distances into scroll units, using the card width inside card areas
 * and band zero's row height elsewhere. GetGestureInfo hit-tests a client point, walks up to the
 * scrollable element under it and packages that element's enabled scroll bars.
 * GetSupportedPanningActions reports which pan directions such an element allows. The remaining
 * methods seed drag selection, decide whether gestures and press-and-hold may begin, close other
 * dropdowns when a gesture starts, and translate gesture event ids into grid or combo event ids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.Layout;
using Infragistics.Win.Touch;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	internal static class GestureConsumer
	{
		#region ConvertItemsToScrollUnits

		public static int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
		{
			// With no container there is nothing to scale against, so the item count is returned
			// as is.
			if (containerElement == null)
				return items;

			// compute using the number of scroll calls per card width
			int sraCallsPerCardWidth = 4;
			// Each item spans 4 scroll units, so 3 items become 12 scroll units.
			return items * sraCallsPerCardWidth;
		}

		#endregion //ConvertItemsToScrollUnits    

		#region ConvertPixelsToScrollUnits

		/// <summary>
		/// Returns how many scroll units a pixel distance covers. Every path but the vertical card
		/// case uses integer division, so remainders are dropped and a short move can give 0.
		/// </summary>
		public static int ConvertPixelsToScrollUnits(UltraGridLayout layout, UIElement containerElement, Orientation orientation, int pixels)
		{
			if (containerElement == null)
				return pixels;

			int denominator = 1; //avoid divide by 0 exception

			CardAreaUIElement caUIElement = containerElement as CardAreaUIElement;

			if (caUIElement != null)
			{
				switch (orientation)
				{
					case Orientation.Horizontal:

						UltraGridBand band = containerElement.GetContext(typeof(UltraGridBand)) as UltraGridBand;
						int cardWidth = band.CardWidthResolved;

						// A quarter of the card width counts as one unit. A 200-pixel card gives
						// 50, so 120 pixels scroll 2 units. Cards narrower than 4 pixels give 0,
						// which Math.Max raises to 1.
						denominator = Math.Max(cardWidth / 4, 1);  // div by zero check and ensure at least 4 calls match the width of 1 card

						return pixels / denominator;

					case Orientation.Vertical:

						// Cards have at least 2 rows of content, so scroll 2x faster.
						return pixels * 2;
				}
			}

			// Outside a card area, horizontal scrolling uses a fixed 30 pixels per unit, so 95
			// pixels become 3 units.
			if (orientation == Orientation.Horizontal)
			{
				// For now, we'll use a fixed value. 
				denominator = Math.Max(30, 1);
				return pixels / denominator;
			}
			
			// Vertical scrolling counts whole rows of band zero. With 20-pixel rows, 100 pixels
			// become 5 units; a row height of 0 is raised to 1.
			denominator = layout.BandZero.RowHeightResolved;
			denominator = Math.Max(denominator, 1);

			return pixels / denominator;
		}

		#endregion //ConvertPixelsToScrollUnits

		#region GetGestureInfo

		public static GestureInfo GetGestureInfo( UltraGridLayout layout, Point clientPos )
		{
			GestureInfo info = null;

			UIElement overallUIElement = layout.UIElement;

			// When the layout has no UI element there is nothing to hit-test. The loop below is
			// skipped and the result carries GestureModes.All with no scroll target and no scroll
			// bars.
			UIElement eFirst   = overallUIElement != null ? overallUIElement.ElementFromPoint( clientPos ) : null;

			GestureModes gestureModes = GestureModes.All;
            UIElement validGestureScrollableElement = null;

			// Walks from the hit element up through its parents. It stops at the first element
			// that either refuses a gesture or is scrollable, meaning a card area or a row/column
			// region intersection.
			for ( UIElement uiElementCurrent = eFirst; uiElementCurrent != null; uiElementCurrent = uiElementCurrent.Parent )
			{
				if ( !GestureInfo.CanStartGesture( uiElementCurrent ) )
				{
					// A refusing element disables gestures and leaves the scrollable element null,
					// so the result carries no scroll bars either.
					gestureModes = GestureModes.None;
					break;
				}

                CardAreaUIElement caUIElement = uiElementCurrent as CardAreaUIElement;
                if (caUIElement != null)
                {
                    validGestureScrollableElement = caUIElement;
                    break;
                }

                RowColRegionIntersectionUIElement rcrUIElement = uiElementCurrent as RowColRegionIntersectionUIElement;
                if (rcrUIElement != null)
                {
                    validGestureScrollableElement = rcrUIElement;
                    break;
                }
			}

			ScrollBarInfo hScrollBarInfo = null;
			ScrollBarInfo vScrollBarInfo = null;

            // A card area supplies its own pair of scroll bars. Any other element takes the
            // horizontal bar from the column scroll region and the vertical bar from the row
            // scroll region found in its context.
            if (null != validGestureScrollableElement as CardAreaUIElement)
            {
                CardAreaUIElement caUIElement = validGestureScrollableElement as CardAreaUIElement;

                hScrollBarInfo = caUIElement.HScrollBarInfo;
                vScrollBarInfo = caUIElement.VScrollBarInfo;
            }
            else
            {
                RowScrollRegion rsr = validGestureScrollableElement != null ? validGestureScrollableElement.GetContext(typeof(RowScrollRegion)) as RowScrollRegion : null;
                ColScrollRegion csr = validGestureScrollableElement != null ? validGestureScrollableElement.GetContext(typeof(ColScrollRegion)) as ColScrollRegion : null;

                hScrollBarInfo = csr != null ? csr.ScrollBarInfo : null;
                vScrollBarInfo = rsr != null ? rsr.ScrollBarInfo : null;
            }

			// test whether the scrollBarInfos are returning valid entries first.			
			if ( hScrollBarInfo != null && hScrollBarInfo.EnabledResolved == false )
				hScrollBarInfo = null;

			// Bars whose EnabledResolved is false are replaced by null, so the result carries only
			// enabled bars.
			if ( vScrollBarInfo != null && vScrollBarInfo.EnabledResolved == false )
				vScrollBarInfo = null;

			info = new GestureInfo( hScrollBarInfo, vScrollBarInfo, gestureModes, validGestureScrollableElement );

			return info;
		}

		#endregion //GetGestureInfo

		#region StartDragSelection

		public static bool StartDragSelection( Selected selected, UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			selectableItemType = typeof( UltraGridRow );
			// A null Selected returns false with initialSelection left null. The item type is
			// UltraGridRow in every case.
			initialSelection = null;
		
			if ( selected == null )
				return false;

			List<ISelectableItem> dragSelection = new List<ISelectableItem>();
			// initialSelection refers to the same list object, so rows added below appear in it.
			initialSelection = dragSelection;

			// Only the Control bit matters; any other modifier bits in modifierKeys are masked
			// away.
			bool isContinuousSelect = ( Keys.Control == ( modifierKeys & Keys.Control ) );
			SelectedRowsCollection rows = selected.Rows;			

			// Without Ctrl the drag starts a fresh selection: everything selected is cleared and
			// the seed list stays empty. With Ctrl, the rows already selected become the seed, so
			// the drag adds to them.
			if ( false == isContinuousSelect )
			{
				selected.ClearAllSelected();
			}
			else if ( rows.Count > 0 )
			{
				foreach ( UltraGridRow row in rows )
					dragSelection.Add( row );
			}

			return true;
		}

		#endregion //StartDragSelection

		#region SupportsGestures

		public static bool SupportsGestures( UltraGridBase grid )
		{
			// See if the grid is disabled
			return grid.Enabled;
		}
        #endregion //SupportsGestures

        #region SupportsPressAndHold

        public static bool SupportsPressAndHold(UltraGridBase grid, UltraGridCell activeCell, Point clientPos)
        {
            // See if the active cell is in edit mode
            if (activeCell != null && activeCell.IsInEditMode)
                return false;

            // See if there's a dropdown visible other than this one
            Control dropDown = DropDownManager.GetCurrentDropDownControl(grid);
            // Press-and-hold is refused while another control's dropdown is open. If the current
            // dropdown control is the grid itself, press-and-hold is still allowed.
            if (dropDown != null && dropDown != grid)
                return false;

            return true;
        }

        #endregion //SupportsPressAndHold

        #region GetSupportedPanningActions

        public static SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos)
		{
			SupportedPanningActions supportedActions = SupportedPanningActions.None;

			// A null container returns None, without the pinch-zoom flag that every other path
			// adds.
			if ( containerElement == null )
				return supportedActions;

			CardAreaUIElement caUIElement = containerElement as CardAreaUIElement;

			if ( caUIElement != null )
			{
				// In a card area only the horizontal bar is consulted, so a card area never
				// reports vertical panning.
				if ( caUIElement.hScrollBarInfo != null && caUIElement.hScrollBarInfo.EnabledResolved )
					supportedActions |= SupportedPanningActions.SupportsHorizontal;
			}
			else
			{
				ColScrollRegion csr = containerElement != null 
					? containerElement.GetContext( typeof( ColScrollRegion ) ) as ColScrollRegion 
					: null;

				RowScrollRegion rsr = containerElement != null 
					? containerElement.GetContext( typeof( RowScrollRegion ) ) as RowScrollRegion 
					: null;

				// Horizontal panning follows the column scroll region's bar and vertical panning
				// follows the row scroll region's bar, each only when that bar is enabled.
				if ( csr != null && csr.ScrollBarInfo.EnabledResolved )
					supportedActions |= SupportedPanningActions.SupportsHorizontal;

				if ( rsr != null && rsr.ScrollBarInfo.EnabledResolved )
					supportedActions |= SupportedPanningActions.SupportsVertical;
			}

			// Pinch zoom is added for every non-null container, whether or not either scroll bar
			// is enabled.
			supportedActions |= SupportedPanningActions.SupportsPinchZoom;

            return supportedActions;
        }

		#endregion //GetSupportedPanningActions

		#region PerformDefaultAction

		public static bool PerformDefaultAction( GestureEventArgs eventArgs )
		{
            // Returns false for every gesture without acting on eventArgs.
            return false;
		}

		#endregion //PerformDefaultAction        
		
		#region StartGesture

        // close open dropdowns when a new gesture is started
        public static void StartGesture(UltraGridBase grid, Control dropDownControl, UltraGridCell activeCell, Gesture gesture)
        {
            // Exit edit mode
            grid.DisplayLayout.ExitEditModeHelper(true, true);

            // close any other dropdowns
            Control dropDown = DropDownManager.GetCurrentDropDownControl(grid);
            // The dropdown is closed only when it is neither the grid itself nor the
            // dropDownControl passed in. A gesture started on that control's own dropdown
            // therefore leaves it open.
            if (dropDown != null && dropDown != grid && dropDown != dropDownControl)
                DropDownManager.CloseDropDown(grid);
        } 

		#endregion //StartGesture	
    
		#region ToComboEventId

		internal static GridEventIds ToGridEventId(GestureEventIds gestureEventId)
		{
			GridEventIds gridEventId;

			switch (gestureEventId)
			{
				// Gesture ids with no case below fall through to here and become
				// MouseEnterElement.
				default:
					gridEventId = GridEventIds.MouseEnterElement;
					break;
				case GestureEventIds.AskForGestureStatus:
					gridEventId = GridEventIds.GestureQueryStatus;
					break;
				case GestureEventIds.GestureBeginProcessing:
					gridEventId = GridEventIds.GestureStarting;
					break;
				case GestureEventIds.GestureFinished:
					gridEventId = GridEventIds.GestureCompleted;
					break;
				case GestureEventIds.PanGesture:
					gridEventId = GridEventIds.PanGesture;
					break;
				case GestureEventIds.ZoomGesture:
					gridEventId = GridEventIds.ZoomGesture;
					break;
				case GestureEventIds.RotateGesture:
					gridEventId = GridEventIds.RotateGesture;
					break;
				case GestureEventIds.TwoFingerTapGesture:
					gridEventId = GridEventIds.TwoFingerTapGesture;
					break;
				case GestureEventIds.PressAndTapGesture:
					gridEventId = GridEventIds.PressAndTapGesture;
					break;
				case GestureEventIds.PressAndHoldGesture:
					gridEventId = GridEventIds.PressAndHoldGesture;
					break;
			}

			return gridEventId;
		}
    
		internal static ComboEventIds ToComboEventId(GestureEventIds gestureEventId)
		{
			// The initial value matches the default branch, so an unlisted id yields
			// MouseEnterElement either way.
			ComboEventIds comboEventId = ComboEventIds.MouseEnterElement;

			switch (gestureEventId)
			{
				default:
					comboEventId = ComboEventIds.MouseEnterElement;
					break;
				case GestureEventIds.AskForGestureStatus:
					comboEventId = ComboEventIds.GestureQueryStatus;
					break;
				case GestureEventIds.GestureBeginProcessing:
					comboEventId = ComboEventIds.GestureStarting;
					break;
				case GestureEventIds.GestureFinished:
					comboEventId = ComboEventIds.GestureCompleted;
					break;
				case GestureEventIds.PanGesture:
					comboEventId = ComboEventIds.PanGesture;
					break;
				case GestureEventIds.ZoomGesture:
					comboEventId = ComboEventIds.ZoomGesture;
					break;
				case GestureEventIds.RotateGesture:
					comboEventId = ComboEventIds.RotateGesture;
					break;
				case GestureEventIds.TwoFingerTapGesture:
					comboEventId = ComboEventIds.TwoFingerTapGesture;
					break;
				case GestureEventIds.PressAndTapGesture:
					comboEventId = ComboEventIds.PressAndTapGesture;
					break;
				case GestureEventIds.PressAndHoldGesture:
					comboEventId = ComboEventIds.PressAndHoldGesture;
					break;
			}

			return comboEventId;
		}

		internal static Enum ConvertGestureEventId( Enum value, Type destinationType )
		{
			// The enum could be an older enum but all of the values should be there.
			if ( value != null && destinationType.IsEnum &&
				Enum.IsDefined(destinationType, value.ToString()))
			{
				// Converts by name, not by numeric value. GestureEventIds.PanGesture with
				// GridEventIds as the destination becomes GridEventIds.PanGesture, provided the
				// destination has a member with exactly that name.
				string gestureEventName = value.ToString();
				return (Enum)Enum.Parse(destinationType, gestureEventName);
			}

			// A null value, a non-enum destination, or a name the destination does not define
			// returns the input unchanged, still of its original enum type.
			return value;
		}

		#endregion //ToComboEventId
	}
}
