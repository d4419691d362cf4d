/*
 * Hosts the scrollable drop-down list of a navigation bar location's child locations. The control
 * holds the navigation bar, the parent location being listed, a lazily created scroll manager and
 * a shadow manager. Its UI element lays out one item container and, when there are more items than
 * fit on a page, a vertical scroll bar along the right edge. SetParentLocation has to be called
 * before anything shows, because it resets the scroll manager and dirties the elements. Keyboard
 * input is passed on to the navigation bar, while the mouse wheel, middle-button panning,
 * BringIntoView and Scroll move either the scroll position or the active item through the scroll
 * manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Drop-down list control that is hidden from the toolbox and the property browser. It is built
    /// only internally, around an existing navigation bar.
    /// </summary>
    [ToolboxItem(false)]
    [Browsable(false)]
    public class UltraLocationsDropDownListControl : UltraControlBase
    {
        #region Private class members
        /// <summary>
        /// Required; the constructor rejects null. Key handling, appearances, the component role
        /// and the key action manager all come from this bar.
        /// </summary>
        private UltraNavigationBar navigationBar = null;
        private UltraLocationsDropDownListControlUIElement mainElement = null;
        /// <summary>
        /// Null until SetParentLocation assigns it. While it is null, layout, scrolling and
        /// BringIntoView all do nothing.
        /// </summary>
        private UltraNavigationBarLocation parentLocation = null;
        private LocationsListScrollManager scrollManager = null;
        /// <summary>
        /// Replaced on every ShowShadows call and disposed together with the control.
        /// </summary>
        private ShadowManager shadowManager = null;
        #endregion Private class members
        
        #region Infrastructure

        #region UltraLocationsDropDownListControl(...)
        internal UltraLocationsDropDownListControl(UltraNavigationBar navigationBar)
        {
            if (navigationBar == null)
                throw new ArgumentNullException("navigationBar");
            
            this.navigationBar = navigationBar;
        }
        #endregion //UltraLocationsDropDownListControl

        #region NeedsScrollbar
        /// <summary>
        /// True only when the parent's visible drop-down count is greater than its resolved maximum
        /// number of drop-down items. Example: 12 visible locations with a maximum of 8 need a bar;
        /// 8 with a maximum of 8 do not.
        /// </summary>
        internal bool NeedsScrollbar
        {
            get
            {
                UltraNavigationBarLocation parentLoc = this.ParentLocation;
                if (parentLoc == null || parentLoc.HasLocations == false)
                    return false;

                int maxDropDownItems = parentLoc.MaximumDropDownItemsResolved;
                return parentLoc.Locations.VisibleCountForDropDownList > maxDropDownItems;
            }
        }
        #endregion //NeedsScrollbar

        #region ScrollManager
        /// <summary>
        /// The manager is created on first use; its constructor resets the position to 0 and
        /// computes the scroll metrics from the current parent location.
        /// </summary>
        internal LocationsListScrollManager ScrollManager
        {
            get
            {
                if (this.scrollManager == null)
                    this.scrollManager = new LocationsListScrollManager(this);

                return this.scrollManager;
            }
        }
        #endregion //ScrollManager

        #region Public properties

        #region NavigationBar
        public UltraNavigationBar NavigationBar
        {
            get { return this.navigationBar; }
        }
        #endregion NavigationBar

        #region ControlUIElement
        /// <summary>
        /// Created on first request and kept for the life of the control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get 
            {
                if (this.mainElement == null)
                {
                    this.mainElement = new UltraLocationsDropDownListControlUIElement(this, this.navigationBar);
                }

                return this.mainElement;
            }
        }
        #endregion ControlUIElement

        #region UIElement

        public UltraLocationsDropDownListControlUIElement UIElement
        {
            get
            {
                // Falls back to ControlUIElement, which creates the element if needed, so this
                // property always has an element to return.
                UltraLocationsDropDownListControlUIElement element = this.mainElement != null ? this.mainElement : this.ControlUIElement as UltraLocationsDropDownListControlUIElement;
                return element;
            }
        }
        #endregion //UIElement

        #region ParentLocation
        /// <summary>
        /// Gets the parent location whose items will be shown in the child items list.
        /// </summary>
        public UltraNavigationBarLocation ParentLocation
        {
            get { return this.parentLocation; }
        }
        #endregion //ParentLocation

        #endregion //Public properties

        #region Internal methods

        #region SetParentLocation
        /// <summary>
        /// Setting the location resets the scroll position to 0 and recalculates the metrics only
        /// when there is a new location; the element tree is then marked dirty so
        /// PositionChildElements rebuilds the items and the scroll bar.
        /// </summary>
        internal void SetParentLocation(UltraNavigationBarLocation value)
        {
            this.parentLocation = value;
            this.ScrollManager.Initialize(value != null);

            // Make sure the scroll and element list is refreshed.
            if (this.parentLocation != null)
                this.UIElement.DirtyChildElements(true);
        }
        #endregion //SetParentLocation

        #endregion //Internal methods

        #region Base class overrides

        #region IsInputKey
        /// <summary>
        /// Keys that the navigation bar's key action manager handles are reported as input keys, so
        /// they reach OnKeyDown instead of being consumed as dialog keys.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            bool isInputKey = this.navigationBar.KeyActionManager.IsInputKey(keyData);

            if (isInputKey)
                return true;

            return base.IsInputKey(keyData);
        }
        #endregion //IsInputKey

        #region ShowShadows
        /// <summary>
        /// Works only when the control is hosted in a DropDownFormBase. Any earlier shadow is
        /// hidden and disposed before a new one is made from the form's current bounds.
        /// </summary>
        internal void ShowShadows()
        {
            // Get shadows for the child items list
            DropDownManager.DropDownFormBase form = this.Parent as DropDownManager.DropDownFormBase;

            if (form == null)
                return;

            Rectangle formBounds = form.Bounds;

            if (this.shadowManager != null)
            {
                this.shadowManager.Hide();
                this.shadowManager.Dispose();
            }

            this.shadowManager = new ShadowManager(form, formBounds, formBounds, true, true);
            this.shadowManager.Show();
        }
        #endregion //ShowShadows

        #region Dispose
        /// <summary>
        /// Both managers are released after the base dispose, and their fields are set to null so a
        /// second call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (this.shadowManager != null)
            {
                this.shadowManager.Dispose();
                this.shadowManager = null;
            }

            if (this.scrollManager != null)
            {
                this.scrollManager.Dispose();
                this.scrollManager = null;
            }
        }
        #endregion //Dispose

        #endregion Base class overrides

        #region BringIntoView
        /// <summary>
        /// Scrolls the smallest distance that makes the location fully visible. It returns false
        /// when there is no parent location, when the argument is null or when the location is not
        /// among the visible drop-down members. It returns true without scrolling when everything
        /// fits on one page.
        /// </summary>
        internal bool BringIntoView(UltraNavigationBarLocation location)
        {
            UltraNavigationBarLocation loc = this.ParentLocation;
            if (loc == null || location == null)
                return false;

            LocationsListScrollManager scrollMgr = this.ScrollManager;
            if (!this.NeedsScrollbar)
                return true;

            int scrollPos = scrollMgr.ScrollPosition;
            int maxItems = loc.MaximumDropDownItemsResolved;
            // Index of the last row on the page. Example: a position of 2 with 5 items per page
            // shows indices 2 to 6.
            int bottomIndex = scrollPos + maxItems - 1;

            List<UltraNavigationBarLocation> visibleLocations = loc.Locations.VisibleMembers.VisibleMembersForDropDownList;
            int itemIndex = visibleLocations.IndexOf(location);

            if (itemIndex < 0)
                return false;

            // Item is visible
            if (itemIndex >= scrollPos && itemIndex <= bottomIndex)
                return true;

            int newScrollPos = scrollPos;

            if (itemIndex < scrollPos)
                newScrollPos = itemIndex;

            // Items below the page become the bottom row. Example: at position 2 with 5 items per
            // page, index 9 gives a new position of 9 - 4 = 5, which shows 5 to 9. Items above the
            // page become the top row instead.
            if (itemIndex > bottomIndex)
                newScrollPos = itemIndex - (maxItems - 1);

            scrollMgr.Scroll(newScrollPos);

            return true;
        }
        #endregion //BringIntoView

        #region Scroll
        /// <summary>
        /// Moves the active location, passed by ref, by page or to either end, then scrolls it into
        /// view. A null active location counts as index 0, and one that is not in the list gives
        /// -1, which the clamp later turns into 0. The small increment and decrement types fall
        /// through the switch and leave the active location unchanged.
        /// </summary>
        internal bool Scroll(ref UltraNavigationBarLocation activeLocation, ScrollEventType eventType)
        {
            UltraNavigationBarLocation loc = this.ParentLocation;
            if (loc == null)
                return false;

            LocationsListScrollManager scrollMgr = this.ScrollManager;

            int scrollPos = scrollMgr.ScrollPosition;
            int maxItems = loc.MaximumDropDownItemsResolved;
            int bottomIndex = scrollPos + maxItems - 1;

            List<UltraNavigationBarLocation> visibleLocations = loc.Locations.VisibleMembers.VisibleMembersForDropDownList;

            int currentActiveIndex = activeLocation != null ? visibleLocations.IndexOf(activeLocation) : 0;
            int newActiveIndex = currentActiveIndex;

            switch (eventType)
            {
                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                    {
                        bool up = eventType == ScrollEventType.LargeDecrement;
                        bool down = !up;

                        // A page-down from the top row first jumps to the bottom row of the
                        // current page, and a page-up from the bottom row jumps to the top row.
                        // Example: at position 5 with 4 items per page, LargeIncrement from index
                        // 5 selects 8, and from 8 it selects 12.
                        if (down && currentActiveIndex == scrollPos)
                        {
                            newActiveIndex = scrollPos + maxItems - 1;
                            break;
                        }

                        if (up && currentActiveIndex == bottomIndex)
                        {
                            newActiveIndex = scrollPos;
                            break;
                        }

                        newActiveIndex = up ? currentActiveIndex - maxItems : currentActiveIndex + maxItems;
                        break;
                    }

                case ScrollEventType.First:
                case ScrollEventType.Last:
                    {
                        bool top = eventType == ScrollEventType.First;

                        newActiveIndex = top ? 0 : visibleLocations.Count - 1;
                        break;
                    }
            }

            // Clamps the target to the list bounds, so a page step past either end stops at the
            // first or last item.
            newActiveIndex = Math.Min(newActiveIndex, visibleLocations.Count - 1);
            newActiveIndex = Math.Max(newActiveIndex, 0);

            // If the active item changed
            if (newActiveIndex != currentActiveIndex)
            {
                // The caller's reference is updated only when the index actually changes; the
                // result then depends on whether BringIntoView succeeds.
                activeLocation = visibleLocations[newActiveIndex];
                return this.BringIntoView(activeLocation);
            }

            return true;
        }
        #endregion //Scroll

        #region Overrides
        // Override input related methods and call the navigation-bar's methods
        // to forward them to the associated navigation-bar control.
        //


        #region OnKeyDown
        ///// <summary>
        ///// Overriden. Processes a key-down event.
        ///// </summary>
        ///// <param name="e">Provides the KeyEventArgs.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The key events are handed to the navigation bar and base is not called, so this
            // control's own key event handlers are not raised.
            this.navigationBar.InternalOnKeyDown(e);
        }
        #endregion OnKeyDown
        
        #region OnKeyPress
        ///// <summary>
        ///// Overriden. Processes a key-press event.
        ///// </summary>
        ///// <param name="e">Provides the KeyPressEventargs.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.navigationBar.InternalOnKeyPress(e);
        }
        #endregion OnKeyPress
        
        #region OnKeyUp
        ///// <summary>
        ///// Overriden. Processes a key-up event.
        ///// </summary>
        ///// <param name="e">Provides the KeyEventArgs.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            this.navigationBar.InternalOnKeyUp(e);
        }
        #endregion OnKeyUp
        
        #region OnMouseWheel
        /// <summary>
        /// Overriden. Called when mouse wheel is being scrolled over the control.
        /// </summary>
        /// <param name="e">Provides the MouseEventArgs.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Runs after base so that a HandledMouseEventArgs already marked as handled suppresses
            // scrolling.
            this.OnMouseWheelHelper(e, this.Focused);
        }

        /// <summary>
        /// Scrolls only when the event is not yet handled, a scroll bar is needed and the focus
        /// flag is true. Deltas are counted in 120-unit notches, and more than 3 notches counts as
        /// a page step. Example: a delta of -480 is -4 notches, which gives LargeIncrement (down a
        /// page); 120 is 1 notch, which gives SmallDecrement (up one row). A delta under 120 gives
        /// 0 notches and a small step.
        /// </summary>
        internal void OnMouseWheelHelper(MouseEventArgs e, bool focused)
        {
            HandledMouseEventArgs e2 = e as HandledMouseEventArgs;

            bool processed = (e2 == null || e2.Handled == false) && this.NeedsScrollbar && focused;

            if (processed)
            {
                int clicks = e.Delta / 120;

                bool large = Math.Abs(clicks) > 3;

                ScrollEventType eventType = large ? (e.Delta < 0 ? ScrollEventType.LargeIncrement : ScrollEventType.LargeDecrement) : (e.Delta < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);

                this.ScrollManager.Scroll(eventType);
            }
        }
        #endregion OnMouseWheel
        #endregion Overrides

        #endregion //Infrastructure
    }
	
	#region UltraLocationsDropDownListControlUIElement

    /// <summary>
    /// UIElement of the <see cref="UltraLocationsDropDownListControl"/> control.
    /// </summary>
    public class UltraLocationsDropDownListControlUIElement : ControlUIElementBase
    {
        #region Private members

        /// <summary>
        /// The owning control, used to read the parent location, NeedsScrollbar and the scroll
        /// manager during layout and panning.
        /// </summary>
        private UltraLocationsDropDownListControl locationsDropDownListControl;

        #endregion //Private members

        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="UltraLocationsDropDownListControlUIElement"/>
        /// </summary>
        /// <param name="locationsDropDownListControl"></param>
        /// <param name="navigationBar"></param>
        public UltraLocationsDropDownListControlUIElement(
            UltraLocationsDropDownListControl locationsDropDownListControl,
            UltraNavigationBar navigationBar)
            : base(locationsDropDownListControl, navigationBar)
        {
            this.locationsDropDownListControl = locationsDropDownListControl;
        }
        #endregion //Constructor

        #region Base class overrides

		#region PositionChildElements

		/// <summary>
		/// Rebuilds the children from scratch on each layout, keeping only the previous scroll bar
		/// element, which is taken from the old collection so its state carries over. A new item
		/// container is made every time.
		/// </summary>
		protected override void PositionChildElements()
        {
            UltraNavigationBarLocation loc = this.locationsDropDownListControl.ParentLocation;

            if (loc == null)
                return;

            UIElementsCollection prevChildElements = this.ChildElements;

            // Drops the current collection so that the ChildElements calls below fill a fresh one,
            // while prevChildElements still holds the old elements for reuse.
            this.childElementsCollection = null;

            Rectangle rect = this.RectInsideBorders;

            bool needsScrollbar = this.locationsDropDownListControl.NeedsScrollbar;

            UltraNavigationBar navBar = this.NavigationBar;

            LocationsListScrollManager scrollMgr = this.locationsDropDownListControl.ScrollManager;
            // The scroll bar look is read only when the scroll bar info exists and has a look
            // allocated; otherwise null goes to the width resolver, which then works from the
            // control and its role.
            ScrollBarLook scrollBarLook = scrollMgr != null && scrollMgr.HasScrollBarInfo ? scrollMgr.VScrollBarInfo.GetScrollBarLookIfAllocated() : null;

            int scrollbarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(this.Control, scrollBarLook, navBar.ComponentRole);

            LocationListItemContainerUIElement itemsElem = new LocationListItemContainerUIElement(this, loc);

            Rectangle elementRect = rect;

            // Space for the bar is taken from the right side. Example: an inner width of 200 with
            // a bar 17 wide leaves the items 183, and the bar is placed at X + 183 with width 17.
            if (needsScrollbar)
                elementRect.Width -= scrollbarWidth;

            itemsElem.Rect = elementRect;

            this.ChildElements.Add(itemsElem);

            if (needsScrollbar)
            {
                ScrollBarInfo scrollBarInfo = this.locationsDropDownListControl.ScrollManager.VScrollBarInfo;

                ScrollBarUIElement scrollBarElem = UIElement.ExtractExistingElement(prevChildElements, typeof(ScrollBarUIElement), true) as ScrollBarUIElement;

                // An extracted element that is not vertical is replaced by a new bar bound to the
                // manager's scroll bar info.
                if (scrollBarElem == null || scrollBarElem.Orientation != Orientation.Vertical)
                    scrollBarElem = new ScrollBarUIElement(this, scrollBarInfo);

                Rectangle scrollBarRect = rect;
                scrollBarRect.Width = scrollbarWidth;
                scrollBarRect.X += elementRect.Width;

                scrollBarElem.Rect = scrollBarRect;

                this.ChildElements.Add(scrollBarElem);
            }
        }
		#endregion PositionChildElements

        #region NavigationBar
        public UltraNavigationBar NavigationBar
        {
            get
            {
                // Null when the owning UltraControl is not a navigation bar; InitAppearance and
                // UIRole check for that.
                return this.UltraControl as UltraNavigationBar;
            }
        }
		#endregion NavigationBar

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
			get { return UIElementBorderStyle.Solid; }
        }
		#endregion BorderStyle

        #region BorderSides
        public override Border3DSide BorderSides
        {
            get { return Border3DSide.All; }
        }
		#endregion BorderSides

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance structure
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraNavigationBar navBar = this.NavigationBar;

            if (navBar == null)
                return;

            // Limits the request to the properties this element resolves before the navigation
            // bar's appearance manager fills them in.
            requestedProps = requestedProps & AppearancePropFlags;

            navBar.AppearanceManager.ResolveLocationsDropDownListAppearance(null, ref appearance, ref requestedProps);
        }
		#endregion InitAppearance

        #region DrawImageBackground

        /// <summary>
        /// Left empty, so no background image is drawn for this element.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }
		#endregion DrawImageBackground

        #region DefaultToolTipDisplayStyle

        protected override ToolTipDisplayStyle DefaultToolTipDisplayStyle
        {
            get
            {
                return ToolTipDisplayStyle.Standard;
            }
        }
        #endregion //DefaultToolTipDisplayStyle

        #endregion //Base class overrides

        #region AppearancePropFlags
        internal static AppearancePropFlags AppearancePropFlags
        {
            get
            {
                const AppearancePropFlags propFlags = (AppearancePropFlags)13220544517L;

                return propFlags;
            }
        }
        #endregion //AppearancePropFlags

        #region LocationElements
        /// <summary>
        /// Returns an empty list when there is no item container. Otherwise it holds the
        /// container's item elements in child order, skipping any child of another type.
        /// </summary>
        internal List<LocationListItemUIElement> LocationElements
        {
            get
            {
                LocationListItemContainerUIElement container = this.GetDescendant(typeof(LocationListItemContainerUIElement)) as LocationListItemContainerUIElement;
                UIElementsCollection childElements = container != null ? container.ChildElements : null;

                int count = childElements != null ? childElements.Count : 0;

                List<LocationListItemUIElement> list = new List<LocationListItemUIElement>(count);

                for (int i = 0; i < count; i++)
                {
                    LocationListItemUIElement item = childElements[i] as LocationListItemUIElement;

                    if (item != null)
                        list.Add(item);
                }

                return list;
            }
        }
        #endregion //LocationElements

        #region AccessibleElements
        /// <summary>
        /// Same items as LocationElements, with the vertical scroll bar element added last when one
        /// is present.
        /// </summary>
        internal List<UIElement> AccessibleElements
        {
            get
            {
                LocationListItemContainerUIElement container = this.GetDescendant(typeof(LocationListItemContainerUIElement)) as LocationListItemContainerUIElement;
                UIElementsCollection childElements = container != null ? container.ChildElements : null;

                int count = childElements != null ? childElements.Count : 0;

                List<UIElement> list = new List<UIElement>(count);

                for( int i = 0; i < count; i++ )
                {
                    LocationListItemUIElement item = childElements[i] as LocationListItemUIElement;

                    if (item != null)
                        list.Add(item);
                }

                ScrollBarUIElement scrollBarElem = (ScrollBarUIElement) this.GetDescendant(typeof(ScrollBarUIElement));
				
				if ( null != scrollBarElem )
					list.Add( scrollBarElem );

				return list;
            }
        }
        #endregion //AccessibleElements

        #region LocationListItemElementFromPoint
        /// <summary>
        /// Hit-tests the point and walks up through the parents to the nearest list item element;
        /// it returns null when the point is not inside any item.
        /// </summary>
        internal LocationListItemUIElement LocationListItemElementFromPoint(Point point)
        {
            UIElement element = this.ElementFromPoint(point);

            LocationListItemUIElement locationListItemElem = null;
            while (element != null)
            {
                locationListItemElem = element as LocationListItemUIElement;

                if (locationListItemElem != null)
                    break;

                element = element.Parent;
            }

            return locationListItemElem;
        }
        #endregion //LocationListItemElementFromPoint

        #region OnMousePanVertical
        /// <summary>
        /// Returns true if the element support vertical mouse panning.
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            // Panning is offered only when the list has more items than fit on a page.
            get { return this.locationsDropDownListControl.NeedsScrollbar; }
        }

        /// <summary>
        /// Scrolls vertically by the specified amount (in pixels). Called when the control supports mouse panning and
        /// the user initiates mouse panning mode by pressing the middle mouse button and moving the mouse vertically.
        /// </summary>
        /// <param name="delta">If the delta is negative then the element is scrolled up and if it's positive then 
        /// the element is scrolled down.</param>
        protected override void OnMousePanVertical(int delta)
        {
            // Each call moves a single row whatever the size of the delta: negative scrolls up and
            // positive scrolls down, while zero does nothing.
            if (delta != 0)
            {
                LocationsListScrollManager scrollMgr = this.locationsDropDownListControl.ScrollManager;
                ScrollEventType eventType = delta < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
                scrollMgr.Scroll(eventType);
            }
        }
        #endregion //OnMousePanVertical

        #region UIRole
        /// <summary>
		/// Overriden. Returns the <see cref="UIRole"/>.
		/// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraNavigationBar navBar = this.NavigationBar;
                UltraNavigationBarRole ultraRole = navBar != null ? navBar.ComponentRole as UltraNavigationBarRole : null;

                if (ultraRole == null)
                    return null;

                // Returns null when the bar's component role is missing or is not an
                // UltraNavigationBarRole.
                return ultraRole.FromRoleId(UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList);
            }
        }
        #endregion //UIRole
    }
	#endregion //UltraLocationsDropDownListControlUIElement
}
