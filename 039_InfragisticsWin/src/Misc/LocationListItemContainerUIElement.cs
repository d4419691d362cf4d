/*
 * Lays out and draws the drop-down list of a navigation bar location's child locations.
 * LocationListItemContainerUIElement stacks one LocationListItemUIElement for each drop-down entry
 * that fits, starting at the list control's scroll position. It adds a vertical separator and, for
 * the root location, a horizontal separator under the leading non-visible selected entries. Each
 * item places its image and text, resolves its appearance from its location's state and draws
 * double borders. Hot tracking lives in the static LocationExpansionManager.hotTrackingItem field,
 * which mouse enter and leave pass from item to item while updating the bar's active location; a
 * nested accessible object steps through the items with wrap-around.
 */
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Win.UltraWinScrollBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UI Element that serves as a container for the list items
    /// </summary>
    public class LocationListItemContainerUIElement : NavigationBarUIElementBase
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="parentElement"></param>
        /// <param name="parentLocation"></param>
        public LocationListItemContainerUIElement( UIElement parentElement, UltraNavigationBarLocation parentLocation )
            : base( parentElement )
        {
            // The parent location is stored as the primary context; ParentLocation, InitAppearance
            // and ContinueDescendantSearch all read it back from there.
            this.PrimaryContext = parentLocation;
        }

        /// <summary>
        /// Returns the parent location.
        /// </summary>
        public UltraNavigationBarLocation ParentLocation
        {
            get
            {
                // Null when the primary context holds something other than a location.
                return this.PrimaryContext as UltraNavigationBarLocation;
            }
        }

        /// <summary>
        /// Returns the navigation bar associated with the element.
        /// </summary>
        public override UltraNavigationBar NavigationBar
        {
            get
            {
                // The bar is reached through the hosting drop-down list control rather than up the
                // element tree, so the result is null while the element sits in any other kind of
                // control.
                UltraLocationsDropDownListControl control = this.Control as UltraLocationsDropDownListControl;

                if (null == control)
                    return null;

                return control.NavigationBar;
            }
        }

        internal override UltraNavigationBarApplicationStylingRole RoleId
        {
            get
            {
                // The container shares this drop-down list role with its separators, while the
                // items use the list item role.
                return UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;
            }
        }

        #region UIRole

        /// <summary>
        /// Gets the uielement's UIElement's role.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return null;
            }
        }

        #endregion UIRole

        #region InitAppearance

        /// <summary>
        /// Derived should initialize the appearance used for this element.
        /// </summary>
        /// <param name="appearance">an AppearanceData structure to be initialized.</param>
        /// <param name="requestedProps">Flags indicating the properties that need to be resolved.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraNavigationBar nb = this.NavigationBar;

            // Without a navigation bar there is no appearance manager, so the appearance and
            // requestedProps are left as passed in.
            if ( null != nb )
            {
                // The appearance comes from the parent location's drop-down list settings, not
                // from any individual item.
                nb.AppearanceManager.ResolveLocationsDropDownListAppearance( this.ParentLocation, ref appearance, ref requestedProps );
            }
        }

        #endregion
        
        #region PositionChildElements

        /// <summary>
        /// Called during the positioning phase the UI Elements framework to perform any required action to position
        /// the child elements. Derived classes should override this method and call the Add method of the ChildElements
        /// collection to add child element when they are created.
        /// </summary>
        protected override void PositionChildElements()
		{
            // Keeps the previous children and clears the field so the elements added below form a
            // new collection; matching old elements are pulled back out of oldChildElements and
            // reused instead of being recreated on every layout pass.
            UIElementsCollection oldChildElements = base.ChildElements;
            this.childElementsCollection = null;

            // The layout expects to sit in an UltraLocationsDropDownListControl with a navigation
            // bar and a parent location, because nb, control and parentLocation are dereferenced
            // below without null checks.
            UltraNavigationBar nb = this.NavigationBar;
            UltraLocationsDropDownListControl control = this.Control as UltraLocationsDropDownListControl;
            UltraNavigationBarLocation parentLocation = this.ParentLocation;
            NavigationBarLocationsCollection.VisibleLocationsCollection visibleMembers = parentLocation.Locations.VisibleMembers;
            // Only the locations meant for the drop-down list are laid out, and both the scroll
            // position and the non-visible selection count are indexes into this list.
            List<UltraNavigationBarLocation> locations = visibleMembers.VisibleMembersForDropDownList;
            int locationCount = locations.Count;
            NavigationBarMetrics nbMetrics = nb.Metrics;
            Rectangle rect = this.RectInsideBorders;
            Rectangle paddedRect = rect;
            // Items are placed inside the inner rectangle, shrunk on every side by the list
            // padding; for example, a 200 x 300 rect with 4 x 3 padding leaves 192 x 294.
            paddedRect.Inflate( -NavigationBarMetrics.LocationsDropDownListPadding.Width, -NavigationBarMetrics.LocationsDropDownListPadding.Height );
            // Only the root location's list begins with the non-visible selected locations, so for
            // any other parent the count is zero and no horizontal separator is produced.
            int numberOfNonVisibleSelections = parentLocation.IsRootLocation ? nbMetrics.NonVisibleSelectedLocations.Count : 0;
            int itemHeight = nbMetrics.LocationListItemHeight;
            // The scroll position is the index of the first entry drawn, and entries before it get
            // no element.
            int topItemIndex = control.ScrollManager.ScrollPosition;

            // This is the thickness of both separators: the vertical one is 2 pixels wide and the
            // horizontal one 2 pixels high, matching the two one-pixel lines a separator draws.
            int verticalSepWidth = 2;

            // get the separator element
            LocationListItemContainerSeparatorUIElement separatorElem = UIElement.ExtractExistingElement(oldChildElements, typeof(LocationListItemContainerSeparatorUIElement), true) as LocationListItemContainerSeparatorUIElement;

            // A separator left over from the last layout is reused and reset to vertical;
            // otherwise a new one is created.
            if (separatorElem == null)
                separatorElem = new LocationListItemContainerSeparatorUIElement(this, Orientation.Vertical);
            else
                separatorElem.Initialize(Orientation.Vertical);

            // The vertical separator spans the full padded height at a fixed offset from the
            // padded left edge, whatever number of items follows.
            Rectangle sepRect = paddedRect;
            sepRect.X += nbMetrics.LocationsListItemContainerVerticalSeparatorOffset;
            sepRect.Width = verticalSepWidth;
            separatorElem.Rect = sepRect;

            // It is added before any item, so it comes first among the children regardless of
            // scrolling.
            this.ChildElements.Add(separatorElem);

            // Starts at the scrolled-to index; when topItemIndex is at or past locationCount, no
            // item is added and only the vertical separator remains.
            for ( int i = topItemIndex; i < locationCount; ++i )
			{
                UltraNavigationBarLocation location = locations[i];
                // An entry counts as a non-visible selection when its index falls among the first
                // numberOfNonVisibleSelections entries; with a count of 2, indexes 0 and 1 qualify
                // and index 1 is the last of them.
                bool isNonVisibleSelection = numberOfNonVisibleSelections > 0 && i < numberOfNonVisibleSelections;
                // When scrolling puts topItemIndex past the last non-visible selection, this flag
                // is never true and no horizontal separator is added.
                bool isLastNonVisibleSelectedItem = isNonVisibleSelection && i == numberOfNonVisibleSelections - 1;

                // Old items are matched only by type, so a reused element is reinitialized with
                // whichever location now falls at this position, along with its non-visible flag.
                LocationListItemUIElement itemElem = UIElement.ExtractExistingElement( oldChildElements, typeof( LocationListItemUIElement ), true ) as LocationListItemUIElement;

                if ( null == itemElem )
                    itemElem = new LocationListItemUIElement( this, location, isNonVisibleSelection );
                else
                    itemElem.Initialize( location, isNonVisibleSelection );

                // Every item gets the full padded width and the fixed item height from the
                // metrics; only its top changes from one item to the next.
                Size listItemSize = new Size( paddedRect.Width, itemHeight );

                Rectangle itemRect = paddedRect;
                itemRect.Height = listItemSize.Height;

                itemElem.Rect = itemRect;

                this.ChildElements.Add( itemElem );                

                // Moves the layout cursor down by one item, for example from Y 4 to 24 with a
                // 20-pixel item height.
                paddedRect.Y += listItemSize.Height;

                // The horizontal separator goes right after the last non-visible selected entry,
                // dividing those entries from the rest of the list.
                if ( isLastNonVisibleSelectedItem )
                {
                    // The vertical separator was already taken out of the old children, so only a
                    // remaining separator can be reused here; it is switched to horizontal.
                    LocationListItemContainerSeparatorUIElement horizelem = UIElement.ExtractExistingElement( oldChildElements, typeof( LocationListItemContainerSeparatorUIElement ), true ) as LocationListItemContainerSeparatorUIElement;

                    if ( null == horizelem )
                        horizelem = new LocationListItemContainerSeparatorUIElement( this, Orientation.Horizontal );
                    else
                        horizelem.Initialize( Orientation.Horizontal );

                    Margins horizPadding = NavigationBarMetrics.LocationsDropDownListHorizontalSeparatorPadding;

                    Rectangle horizRect = paddedRect;

                    // The separator is set below the item by the top padding and has the same
                    // 2-pixel thickness as the vertical one.
                    horizRect.Y += horizPadding.Top;
                    horizRect.Height = verticalSepWidth;

                    horizelem.Rect = horizRect;

                    this.ChildElements.Add( horizelem );

                    // The cursor skips the separator's height plus the padding's Height; for
                    // example, 2 + 6 = 8 pixels when the padding's Height is 6.
                    paddedRect.Y += horizRect.Height + horizPadding.Height;
                }

                // once we reach the last location we shouldn't bother to add more
                if (paddedRect.Y + itemHeight >= rect.Bottom)
                    break;
            }
        }

        #endregion // PositionChildElements

        #region Standard Overrides

        #region DrawBackColor

        /// <summary>
        /// Overridden to avoid performing any non-highlighted background drawing.
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
        }

        #endregion DrawBackColor

        #region ContinueDescendantSearch

        /// <summary>
        /// Overridden so we can restrict certain elements to those that are within the parent.
        /// SearchChildren, GetChild and GetLastChild will result in doing more work so by
        /// limiting the scope here we can help our performance
        /// </summary>
        protected override bool ContinueDescendantSearch( Type type, object[] contexts )
        {
            // restrict children to parent location
            if ( contexts != null )
            {
                // Any context that is a location whose Parent is this container's parent location
                // lets the search descend into this container.
                for ( int i = 0; i < contexts.Length; i++ )
                {
                    UltraNavigationBarLocation location = contexts[i] as UltraNavigationBarLocation;

                    if ( null != location && location.Parent == this.ParentLocation )
                        return true;
                }
            }

            // Reached when contexts is null or no context is a child of the parent location; the
            // decision is then left to the base class.
            return base.ContinueDescendantSearch( type, contexts );
        }

        #endregion ContinueDescendantSearch
        #endregion // Standard Overrides
    }

    /// <summary>
    /// Used to draw the separator between the two lists when used.
    /// </summary>
    public class LocationListItemContainerSeparatorUIElement : NavigationBarUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        /// <param name="orientation">direction of the line</param>
        public LocationListItemContainerSeparatorUIElement( LocationListItemContainerUIElement parentElement, Orientation orientation )
            : base( parentElement )
        {
            // Construction and reuse both go through Initialize, so the orientation is held only
            // in the primary context.
            this.Initialize( orientation );
        }
        #endregion // Constructor

        #region Initialize

        /// <summary>
        /// Initializes the element
        /// </summary>
        /// <param name="orientation">direction of the line</param>
        public void Initialize( Orientation orientation )
        {
            this.PrimaryContext = orientation;
        }
        #endregion // Initialize

        #region Properties

        #region NavigationBar

        /// <summary>
        /// Returns the navigation bar associated with the element.
        /// </summary>
        public override UltraNavigationBar NavigationBar
        {
            get
            {
                // Reads the parent field directly. A separator whose parent is not a
                // LocationListItemContainerUIElement has no navigation bar, and then DrawBackColor
                // draws nothing.
                LocationListItemContainerUIElement container = this.parentElement as LocationListItemContainerUIElement;

                if ( null == container )
                    return null;

                return container.NavigationBar;
            }
        }
        #endregion NavigationBar

        #region RoleId

        internal override UltraNavigationBarApplicationStylingRole RoleId
        {
            get
            {
                // Uses the same drop-down list role as its container rather than a separator role
                // of its own.
                return UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;
            }
        }

        #endregion RoleId

        #region Role
        /// <summary>
        /// Gets the associated role.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return null;
            }
        }
        #endregion Role

        #region Orientation

        /// <summary>
        /// Returns the orientation of the separator.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                object context = this.PrimaryContext;

                // Any context that is not an Orientation, including null, is reported as Vertical.
                if ( !(context is Orientation ) )
                    return Orientation.Vertical;

                return (Orientation)context;
            }
        }
        #endregion // Orientation
        #endregion // Properties

        #region Overrides

        #region DrawBackColor

        /// <summary>
        /// Draws the background for the element.
        /// </summary>
        /// <param name="drawParams">Structure which contains information related to the drawing operation</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            UltraNavigationBar nb = this.NavigationBar;

            // Without a navigation bar the separator draws nothing at all.
            if ( null == nb )
                return;

            bool isVertical = this.Orientation == System.Windows.Forms.Orientation.Vertical;
            AppearanceData appData = drawParams.AppearanceData;
            // Only the back color is requested, resolved into a copy of the draw params'
            // appearance; it is the base color from which the two line colors are derived.
            AppearancePropFlags flags = AppearancePropFlags.BackColor;
            this.InitAppearance( ref appData, ref flags );

            Color startColor;
            Color endColor;
            
            VistaColorScheme._LocationsDropDownList.GetSeparatorColors( appData.BackColor, out startColor, out endColor );
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Point startPoint = rectInsideBorders.Location;
            // The line runs down the left edge when vertical, or along the top edge when
            // horizontal. It ends one pixel before the far edge because Rectangle.Bottom and Right
            // are exclusive; a vertical rect at Y 10 with height 50 gives a line from Y 10 to Y
            // 59.
            Point endPoint = isVertical ? new Point( startPoint.X, rectInsideBorders.Bottom - 1 ) : new Point( rectInsideBorders.Right - 1, startPoint.Y );

            // The first line is drawn in the end color, on the rect's own left or top edge.
            using ( Pen gPen1 = new Pen( endColor ) )
            {
                drawParams.Graphics.DrawLine( gPen1, startPoint, endPoint );
            }

            // The second line is shifted one pixel across its direction, right for vertical and
            // down for horizontal, so the two colors form a band as thick as the 2-pixel separator
            // rectangle.
            int x = isVertical ? 1 : 0;
            int y = isVertical ? 0 : 1;
            startPoint.Offset( x, y );
            endPoint.Offset( x, y );
            
            using ( Pen gPen1 = new Pen( startColor ) )
            {
                drawParams.Graphics.DrawLine(gPen1, startPoint, endPoint);
            }
        }

        #endregion // DrawBackColor
        #endregion // Overrides    
    }
    
    /// <summary>
    /// Represents the UI element for the unexpanded childs location.
    /// </summary>
    public class LocationListItemUIElement : NavigationBarUIElementBase, IAccessibleEntity
    {
        #region Constants

		// Opacities for the outer and inner border colors when drawing list item borders.
		//
		private const int OUTER_BORDER_OPACITY = 144;
		/// <summary>
		/// Color.FromArgb in DrawBorders applies these as alpha values out of 255, so the inner
		/// outline is drawn much fainter than the outer one.
		/// </summary>
		private const int INNER_BORDER_OPACITY = 32;
		#endregion //Constants
		
		#region Private Variables

        /// <summary>
        /// Created lazily by AccessibilityInstance and then kept for the element's lifetime.
        /// </summary>
        private LocationListItemUIElementAccessibleObject accessibleInstance;
        /// <summary>
        /// Recorded in OnMouseDown and read in OnClick, so a click navigates only when the press
        /// that began it used the left button.
        /// </summary>
        private MouseButtons lastButtonDown;
        /// <summary>
        /// Set through Initialize; when true, State leaves out the Selected flag even if the
        /// location is selected.
        /// </summary>
        private bool isNonVisibleSelectedLocation;

        // Indicates whether the text fits; if not, the full text is shown as tool tip.
        // 
        private bool textIsFullyVisible = true;
        #endregion // Private Variables

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="LocationListItemUIElement"/> instance.
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        /// <param name="location">The associated location for this element</param>
        /// <param name="isNonVisibleSelectedLocation">Indicates whether this is a non-visible selected location.</param>
        public LocationListItemUIElement( UIElement parentElement, UltraNavigationBarLocation location, bool isNonVisibleSelectedLocation )
            : base( parentElement )
        {
            // Building a new element and reusing one from a parent's layout both go through
            // Initialize, so both paths leave the element in the same state.
            this.Initialize( location, isNonVisibleSelectedLocation );
        }
        #endregion //Constructor

        #region Properties

        #region NavigationBar

        /// <summary>
        /// Returns the navigation bar associated with the element.
        /// </summary>
        public override UltraNavigationBar NavigationBar
        {
            get
            {
                // Like the container, the item reaches the bar through the hosting drop-down list
                // control and yields null in any other control.
                UltraLocationsDropDownListControl control = this.Control as UltraLocationsDropDownListControl;

                if ( null == control )
                    return null;

                return control.NavigationBar;
            }
        } 
        #endregion // NavigationBar

        #region Location		
	
	    /// <summary>
        /// Returns the associated location.
	    /// </summary>
        public UltraNavigationBarLocation Location
	    {
		    get 
		    { 
                // Null when the primary context is not a location.
                return this.PrimaryContext as UltraNavigationBarLocation; 
		    }
	    }
		#endregion Location

        #region IsHotTracking

        /// <summary>
        /// Returns the boolean indicating whether this element is being hot-tracked.
        /// </summary>
        public bool IsHotTracking
        {
            get
            {
                // Hot tracking is shared through a static field compared by reference, so at most
                // one list item element is hot-tracked at any time.
                return null != LocationExpansionManager.hotTrackingItem && object.ReferenceEquals( LocationExpansionManager.hotTrackingItem, this );
            }
        }
        #endregion IsHotTracking

        #region State

        /// <summary>
        /// Returns the state of the list item.
        /// </summary>
        public LocationUIState State
        {
            get
            {
                // The flags combine; for example, a hot-tracked item whose location is both
                // selected and list-active yields ListItemHotTracked | Selected | ListItemActive.
                LocationUIState state = LocationUIState.Normal;
                UltraNavigationBarLocation location = this.Location;

                if ( this.IsHotTracking )
                    state |= LocationUIState.ListItemHotTracked;

                // Entries shown for non-visible selected locations never take the Selected flag.
                if ( !this.isNonVisibleSelectedLocation && null != location && location.IsSelected )
                    state |= LocationUIState.Selected;

                // The active flag comes from the location itself, so it is set even for a
                // non-visible selected entry.
                if ( null != location && location.IsListItemActive )
                    state |= LocationUIState.ListItemActive;

                return state;
            }
        }
        #endregion State

        #region RoleId

        internal override UltraNavigationBarApplicationStylingRole RoleId
        {
            get
            {
                // Items use their own list item role, distinct from the drop-down list role of the
                // container and separators.
                return UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem;
            }
        } 

        #endregion RoleId

        #region DrawsFocusRect

        /// <summary>
        /// Indicates whether to draw focus rect for this element.
        /// </summary>
        protected override bool DrawsFocusRect 
        {
            get 
            { 
                UltraNavigationBar nb = this.NavigationBar;

                // No focus rect is drawn when the bar is missing or resolves focus rects off.
                if ( null == nb || false == nb.DrawsFocusRectResolved )
                    return false;
	    
                // Unlike State, this reads the location's own state and expects Location to be
                // non-null; the focus rect appears only while the location is the active list
                // item.
                LocationUIState state = this.Location.State;

                return ( state & LocationUIState.ListItemActive ) == LocationUIState.ListItemActive;
            }
        }

        #endregion // DrawsFocusRect

        #endregion // Properties

        #region Initialize

        /// <summary>
        /// Called at initialization to set a reference to associated location and 
        /// whether this is a non-visible selected location.
        /// </summary>
        /// <param name="location">Reference to the associated location same as <see cref="Location"/></param>
        /// <param name="isNonVisibleSelectedLocation">Indicates whether this is a non-visible selected location.</param>
        public void Initialize( UltraNavigationBarLocation location, bool isNonVisibleSelectedLocation )
        {
            // Resetting textIsFullyVisible here means a reused element reports its text as fitting
            // until the next layout measures it again.
            this.PrimaryContext = location;

            // Measured again in PositionChildElements whenever the item has display text.
            this.textIsFullyVisible = true;

            this.isNonVisibleSelectedLocation = isNonVisibleSelectedLocation;
        }
        #endregion // Initialize

        #region Event Handlers

        #region OnMouseEnter
        /// <summary>
        /// When user mouses over the element.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // The item hot-tracked until now, which may be another item or null, is passed as the
            // element being left, so the active location follows the mouse.
            LocationListItemUIElement.SetHighlightedLocation( this, LocationExpansionManager.hotTrackingItem );

            // Dirty child elements so the element is re-drawn such that appearances are re-resolved.
            // 
            this.DirtyChildElements( true );
        }
        #endregion // OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Overridden. Called when mouse leaves.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            UltraNavigationBar nb = this.NavigationBar;

            // Any tool tip shown for the item is hidden as the mouse leaves it.
            if ( null != nb )
                nb.HideToolTip();

            UltraLocationsDropDownListControl control = this.Control as UltraLocationsDropDownListControl;
            // Without the drop-down list control or its control element, the hot-tracking state is
            // not changed on leave.
            UltraLocationsDropDownListControlUIElement controlElem = null == control ? null : this.ControlElement as UltraLocationsDropDownListControlUIElement;

            if ( null != controlElem )
            {
                // The cursor may already be over another list item, so the highlight moves
                // straight to that item, or is cleared when no item lies under the mouse.
                Point pt = control.PointToClient( Control.MousePosition );
                LocationListItemUIElement elemUnderMouse = controlElem.LocationListItemElementFromPoint( pt );

                LocationListItemUIElement.SetHighlightedLocation( elemUnderMouse, LocationExpansionManager.hotTrackingItem );
            }

            // Dirty child elements so the element is re-drawn such that appearances are re-resolved.
            // 
            this.DirtyChildElements( true );
        }


        /// <summary>
        /// Makes elementBeingEntered the hot-tracked item and, when its location differs from that
        /// of elementBeingLeft, makes that location the bar's active list item location.
        /// </summary>
        private static void SetHighlightedLocation( LocationListItemUIElement elementBeingEntered, LocationListItemUIElement elementBeingLeft )
        {
            // The static field is updated before the bar's null check, so the highlight moves even
            // when no navigation bar can be found.
            LocationExpansionManager.hotTrackingItem = elementBeingEntered;

            // The bar comes from the entered element, or from the left element when nothing is
            // entered, such as when the mouse leaves the list.
            UltraNavigationBar nb = null == elementBeingEntered
                ? ( null == elementBeingLeft ? null : elementBeingLeft.NavigationBar )
                : elementBeingEntered.NavigationBar;

            if ( null == nb )
                return;

            // Locations are read through GetContext on each element, and a null element gives a
            // null location.
            UltraNavigationBarLocation prevLocation = null == elementBeingLeft 
                ? null : elementBeingLeft.GetContext( typeof( UltraNavigationBarLocation ) ) as UltraNavigationBarLocation;

            UltraNavigationBarLocation newLocation = null == elementBeingEntered 
                ? null : elementBeingEntered.GetContext( typeof( UltraNavigationBarLocation ) ) as UltraNavigationBarLocation;

            // Call NavigationBar.SetActiveLocationHelper if the location of the item that the mouse moved to is
            // different from the locaiton of the item where the mouse came from.
            // 
            if ( newLocation != prevLocation )
            {
                // When the mouse moves onto no item, newLocation is null and null is what gets
                // passed.
                nb.SetActiveLocationHelper( newLocation, true, true, LocationElementKind.ListItem, false );
            }
        }
        #endregion OnMouseLeave

        #endregion // Event Handlers

        #region Standard Overrides

        #region InitAppearance

        /// <summary>
        /// Derived should initialize the appearance used for this element.
        /// </summary>
        /// <param name="appearance">an AppearanceData structure to be initialized.</param>
        /// <param name="requestedProps">Flags indicating the properties that need to be resolved.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // The appearance is resolved for the location as a list item with the current State
            // flags, so hot tracking, selection and activity all affect it; the navigation bar is
            // expected to be present.
            this.NavigationBar.AppearanceManager.ResolveLocationAppearance( this.Location, LocationElementKind.ListItem, ref appearance, ref requestedProps, this.State );
        }
        #endregion InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Called during the positioning phase the UI Elements framework to perform any required action to position
        /// the child elements. Derived classes should override this method and call the Add method of the ChildElements
        /// collection to add child element when they are created.
        /// </summary>
        protected override void PositionChildElements()
        {
            // As in the container, the old children are kept for reuse while a new collection is
            // filled.
            UIElementsCollection oldChildElements = base.ChildElements;
            this.childElementsCollection = null;

            UltraNavigationBar nb = this.NavigationBar;
            NavigationBarMetrics nbMetrics = nb.Metrics;            
            UltraNavigationBarLocation location = this.Location;
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Size imageSize = nb.ImageSizeResolved;
            Margins textPadding = NavigationBarMetrics.LocationListItemTextPadding;
            Margins imagePadding = NavigationBarMetrics.LocationListItemImagePadding;
            // Fixed gap in pixels between the image column and the text.
            int imageTextSpacing = 2;

            // Always pull this from the location.            
            string text = location.DisplayTextResolved;
            // Only apply an image if it applies to this element.
            //
            AppearanceData appearance = new AppearanceData();
            // Only the image and the two vertical alignments are resolved for layout; colors are
            // resolved when the item is drawn.
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextVAlign;
            this.InitAppearance(ref appearance, ref flags);

            Image image = appearance.GetImage( null );
            Rectangle availableContentRect = rectInsideBorders;
            
            Rectangle imageRect = availableContentRect;
            // The image column width is worked out before it is known whether an image exists; a
            // 16-pixel image size with image padding Width 4 gives 20.
            imageRect.Width = imageSize.Width + imagePadding.Width;

            // Reserve space for image, if any..
            if ( null != image )
            {
                // A previous image element is reused with the new image and size, or a new one is
                // created.
                NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement( oldChildElements, typeof( NavigationBarImageUIElement ), true ) as NavigationBarImageUIElement;

                if ( null == imageElement )
                    imageElement = new NavigationBarImageUIElement( this, image, imageSize );
                else
                    imageElement.Initialize( image, imageSize );

                Rectangle imageElemRect = imageRect;

                // ImagePadding.Left is rect.Left.
                imageElemRect.X += imagePadding.Left;
                imageElemRect.Width = imageSize.Width;
                // The image stays left-aligned in its column and follows the resolved ImageVAlign
                // over the full item height.
                NavigationBarUtilities.Draw.AdjustRect( ref imageElemRect, imageRect, HAlign.Left, appearance.ImageVAlign );

                imageElement.Rect = imageElemRect;

                this.ChildElements.Add( imageElement );
            }

            // Subtract the width of the button and imagetextspacing from the total avail width.
            availableContentRect.X += imageRect.Width + imageTextSpacing;
            // The image column is reserved whether or not an image was found, so text lines up
            // across items; with a 20-pixel column and the 2-pixel gap, the text area starts 22
            // pixels in and is 22 pixels narrower.
            availableContentRect.Width -= imageRect.Width + imageTextSpacing;
            Rectangle textRect = availableContentRect;

            // A null display text leaves the item with no text element and keeps
            // textIsFullyVisible at the value Initialize gave it.
            if ( null != text )
            {
                TextUIElement textElement = UIElement.ExtractExistingElement( oldChildElements, typeof( TextUIElement ), true ) as TextUIElement;

                // New text element is needed..
                if ( null == textElement )
                    textElement = new TextUIElement( this, text );
                else
                    textElement.Text = text;

                Rectangle textElemRect = textRect;
                // The text height is the metrics' text height plus the vertical padding, capped at
                // the inner height; for example, 15 + 4 = 19 in a 17-pixel item becomes 17.
                textElemRect.Height = nbMetrics.LocationListItemTextHeight;
                // Add padding.
                textElemRect.Height += NavigationBarMetrics.LocationListItemTextPadding.Height;

                // Limit the height to container height.
                textElemRect.Height = Math.Min( textElemRect.Height, rectInsideBorders.Height );

                int contentWidth = 0;
                // The location reports the width its list item content needs, and only that width
                // is used here.
                location.GetListItemSize(out contentWidth);

                textElemRect.X += textPadding.Left;
                textElemRect.Width -= textPadding.Width;

                // Compared against the text area before padding is taken off. A needed width of
                // 120 against a 100-pixel area marks the text as cut off, so ToolTipText then
                // yields the full display text.
                this.textIsFullyVisible = ( contentWidth <= textRect.Width );

                // The text is left-aligned and placed vertically by TextVAlign inside the unpadded
                // text area.
                NavigationBarUtilities.Draw.AdjustRect( ref textElemRect, textRect, HAlign.Left, appearance.TextVAlign );

                textElement.Rect = textElemRect;

                this.ChildElements.Add( textElement );
            }
        }

        #endregion // PositionChildElements

        #region OnClick

        /// <summary>
        /// Overridden. Called when the element is clicked.
        /// </summary>
        protected internal override void OnClick()
        {
            base.OnClick();

            // Uses the button captured in OnMouseDown, since OnClick itself receives no button
            // information.
            this.OnClickHelper( this.lastButtonDown ); 
        }

        /// <summary>
        /// Shared by mouse clicks and the accessible default action, which passes Left so that it
        /// navigates the way a left click does.
        /// </summary>
        internal void OnClickHelper( MouseButtons lastButtonDown )
        {
            // Navigate to the location only on left click
            //
            if ( lastButtonDown == MouseButtons.Left )
            {
                // Right and middle clicks reach this method but cause no navigation.
                UltraNavigationBar nb = this.NavigationBar;

                if ( null != nb )
                    nb.OnLocationElementClick( this.Location, LocationElementKind.ListItem, this );
            }
        }
        #endregion OnClick

        #region OnMouseDown

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // Stored before the base call so the click that follows knows which button started it.
            this.lastButtonDown = e.Button;
            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }
        #endregion OnMouseDown

        #region RectInsideBorders		
	
	    /// <summary>
	    /// Returns the rect inside any borders the element may have.
	    /// </summary>
        public override Rectangle RectInsideBorders
	    {
		    get 
		    { 
                Rectangle rect = this.Rect;
                // The inner rect is the bounds shrunk by the list item border margins; with 1 on
                // each side (Width and Height of 2), 0,0,100,20 becomes 1,1,98,18.
                Margins margins = NavigationBarMetrics.LocationListItemBorders;

                rect.X += margins.Left;
                rect.Width -= ( margins.Width );
                rect.Y += margins.Top;
                rect.Height -= ( margins.Height );

                return rect; 
		    }
	    }
		#endregion RectInsideBorders		

        #region DrawBorders

        // The border drawing for list item elements is different, and we need custom code
        // to handle it.
        // 
        /// <summary>
        /// Overridden. 
        /// </summary>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            AppearanceData appData = drawParams.AppearanceData;
            Graphics g = drawParams.Graphics;

            Color borderColor1 = appData.BorderColor;
            Color borderColor2 = appData.BorderColor2;

            // When both border colors are transparent nothing is drawn, and the border area is
            // left to the background.
            if ( Color.Transparent == borderColor1 && Color.Transparent == borderColor2 )
                return;

            Rectangle rectOuter = this.Rect;
            // One pixel is taken off the width and height so the outer outline lands on the last
            // pixel inside the bounds; Rect 0,0,100,20 gives an outer 0,0,99,19 and an inner
            // 1,1,97,17.
            rectOuter.Width -= 1;
            rectOuter.Height -= 1;

            Rectangle rectInner = rectOuter;
            rectInner.Inflate( -1, -1 );

            // Draw double borders.
            //
            Color color1 = Color.FromArgb(
				OUTER_BORDER_OPACITY,
				borderColor1); 
			// The given alpha replaces each border color's own alpha: the outer line uses
			// BorderColor at 144 and the inner one uses BorderColor2 at 32.
			Color color2 = Color.FromArgb(
				INNER_BORDER_OPACITY,
				borderColor2);

            NavigationBarUtilities.Draw.DrawLocationListItemBorders( g, rectOuter, color1, true );
            NavigationBarUtilities.Draw.DrawLocationListItemBorders( g, rectInner, color2, false );
        }

		#endregion DrawBorders

        #region BorderStyle

        /// <summary>
        /// Returns the border style. Always returns solid border style in this case.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Overridden. Draws the background gradient.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {            
            AppearanceData appData = drawParams.AppearanceData;
            
            Rectangle rect = this.RectInsideBorders;

            // Only the area inside the item's borders is filled, using the draw params' appearance
            // and the element's enabled state.
            DrawUtility.DrawBackColor(this.NavigationBar, drawParams.Graphics, ref appData, rect, drawParams.InvalidRect, this.Enabled);
        }

        #endregion // DrawBackColor

        #region ToolTipText

        internal string ToolTipText
        {
            get
            {
                // When the text fit in the last layout, the location's own tool tip text is used;
                // when it was cut off, the full display text is returned instead.
                if ( this.textIsFullyVisible )
                    return this.Location.ToolTipText;

                return this.Location.DisplayTextResolved;
            }
        }
        #endregion // ToolTipText

        #region OnMouseHover

        /// <summary>
        /// Overridden. Displays the tool tip.
        /// </summary>
        protected override void OnMouseHover()
        {
            base.OnMouseHover();

            UltraLocationsDropDownListControl listControl = this.Control as UltraLocationsDropDownListControl;

            // Hovering outside the drop-down list control shows no tool tip.
            if ( null == listControl )
                return;

            // The tool tip is anchored at the text element's top-left, or at the item's own
            // top-left when there is no text, converted from list control client coordinates to
            // screen coordinates.
            TextUIElement textElem = this.GetDescendant( typeof( TextUIElement ) ) as TextUIElement;
            Point origPt = null == textElem ? this.Rect.Location : textElem.Rect.Location;
            
            Point pt = listControl.PointToScreen( origPt );

            // Passes the fit result from the last layout along with the screen point.
            this.Location.DisplayToolTip( LocationElementKind.ListItem, this.textIsFullyVisible, pt );
        }

        /// <summary>
        /// We want to wants mouse hover notifications so we can display the tool tip if need be.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                return true;
            }
        }

        #endregion // OnMouseHover

        #region AccessibilityInstance

        /// <summary>
        /// Gets the accessible object associated with this element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // Built once on first request. This class implements IAccessibleEntity, so the
                // role is ListItem, the description is the location's full path, and the name
                // argument is the location's display text as it reads at that moment.
                if ( null == accessibleInstance )
                {
                    IAccessibleEntity obj = this as IAccessibleEntity;
                    AccessibleRole accessibleRole = obj == null ? AccessibleRole.None : obj.AccessibleRole;
                    string name = obj == null ? string.Empty : obj.DisplayName;
                    string description = obj == null ? string.Empty : obj.Description;
                    string displayName = obj == null ? string.Empty : obj.Name;

                    this.accessibleInstance = new LocationListItemUIElementAccessibleObject( this, accessibleRole, displayName, description );
                }

                // Later calls return the accessible object of the cached instance.
                return this.accessibleInstance.AccessibleObject;
            }
        }

        /// <summary>
        /// Overrides. Returns true indicating that we are an accessibele element.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }

        #endregion AccessibilityInstance

        #endregion // Standard Overrides

        #region IAccessibleEntity Members

        #region Accessible Properties

        bool IAccessibleEntity.Collapsed
        {
            get { return false; }
        }

        bool IAccessibleEntity.Expanded
        {
            get { return false; }
        }

        bool IAccessibleEntity.Focused
        {
            // Focused only when the bar's accessibility object reports this element's accessible
            // object as the focused one; the comparison is by reference.
            get { UltraNavigationBar nb = this.NavigationBar; return null != nb && nb.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance; }
        }

        bool IAccessibleEntity.HotTracked
        {
            // The same reference test against the static hot-tracking field as IsHotTracking.
            get { return null != LocationExpansionManager.hotTrackingItem && object.ReferenceEquals( LocationExpansionManager.hotTrackingItem, this ); }
        }

        bool IAccessibleEntity.Pressed
        {
            get { return false; }
        }

        bool IAccessibleEntity.Visible
        {
            // Visibility follows the location's resolved visibility, not whether the item is
            // currently laid out on screen.
            get { return this.Location.VisibleResolved; }
        }

        #endregion // Accessible Properties

        AccessibleRole IAccessibleEntity.AccessibleRole
        {
            get
            {
                return AccessibleRole.ListItem;
            }
        }

        string IAccessibleEntity.DisplayName
        {
            get
            {
                // Localized text taken from the resource strings by key.
                return Infragistics.Shared.SR.GetString( "LocationListItemUIElementAccessibleObject_DisplayName" );
            }
        }

        string IAccessibleEntity.Name
        {
            get
            {
                return this.Location.DisplayTextResolved;
            }
        }

        string IAccessibleEntity.Description
        {
            get
            {
                // The description is the location's full path in edit-mode format.
                return this.Location.GetFullPath( FullPathFormat.EditMode );
            }
        }

        string IAccessibleEntity.DefaultAction
        {
            get
            {
                return Infragistics.Shared.SR.GetString( "NavigationBarButtonElementAccessibleObject_DefaultAction" );
            }
        }

        void IAccessibleEntity.DoDefaultAction()
        {
            // Acts as a left click, so accessibility clients can navigate to the location.
            this.OnClickHelper(MouseButtons.Left);
        }

        #endregion // IAccessibleEntity Members

        #region LocationListItemUIElementAccessibleObject
        /// <summary>
        /// Exposes a list item to Windows Forms accessibility, reading state and text live from the
        /// element and moving among the items of the bar's expanded location.
        /// </summary>
        internal class LocationListItemUIElementAccessibleObject : UIElementAccessibleObject
        {
            private LocationListItemUIElement listItemElement;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="listItemElement">The navigation bar location list item element.</param>
            /// <param name="role">Accessible role</param>
            /// <param name="name">The name.</param>
            /// <param name="description">The description</param>
            public LocationListItemUIElementAccessibleObject( LocationListItemUIElement listItemElement, AccessibleRole role, string name, string description )
                : base( listItemElement, role, name, description )
            {
                // Every member below reads through this element.
                if ( null == listItemElement )
                    throw new ArgumentNullException( "listItemElement" );

                this.listItemElement = listItemElement;
            }

            #region GetChild

            /// <summary>
            /// Gets the specified child
            /// </summary>
            public override AccessibleObject GetChild( int index )
            {
                // List items expose no accessible children.
                return null;
            } 
            #endregion GetChild

            #region GetChildCount

            /// <summary>
            /// Gets the number of children
            /// </summary>
            public override int GetChildCount()
            {
                return 0;
            }
            #endregion GetChildCount

            #region GetFocused

            /// <summary>
            /// Indicates whether this instance has the keyboard focus.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetFocused()
            {
                // Returns itself only when State includes Focused, which comes from the bar's
                // focused accessible object.
                if ( ( this.State & AccessibleStates.Focused ) != AccessibleStates.Focused )
                    return null;

                return this.AccessibleObject;
            }
            #endregion GetFocused

            #region GetSelected

            /// <summary>
            /// Gets the currently selected child accessible object
            /// </summary>
            /// <returns>Currently selected child accessible object</returns>
            public override AccessibleObject GetSelected()
            {
                // Selection mirrors focus, since State sets Selected together with Focused.
                return this.GetFocused();
            }
            #endregion GetSelected

            #region Parent
            /// <summary>
            /// Gets the parent accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    UltraNavigationBar nb = this.listItemElement.NavigationBar;

                    if ( null == nb ) return null;

                    return nb.AccessibilityObject;
                }
            }
            #endregion Parent

            #region Select

            /// <summary>
            /// Modifies the selection.
            /// </summary>
            /// <param name="flags">One of System.Windows.Forms.AccessibleSelection</param>
            public override void Select( AccessibleSelection flags )
            {
                UltraNavigationBar nb = this.listItemElement.NavigationBar;

                if ( null == nb )
                    return;

                // TakeFocus and TakeSelection both move the bar's accessible focus to this item;
                // all other selection flags are ignored.
                if ( flags == AccessibleSelection.TakeFocus || flags == AccessibleSelection.TakeSelection )
                    nb.NavigationBarAccessibilityObject.SetFocused( this.AccessibleObject );
            }
            #endregion Select

            #region State
            /// <summary>
            /// Gets the state of the accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // Starts empty; without a navigation bar no flags are set at all, not even
                    // Focusable.
                    AccessibleStates states = new AccessibleStates();
                    UltraNavigationBar nb = this.listItemElement.NavigationBar;

                    if ( null == nb )
                        return states;

                    states |= AccessibleStates.Focusable;
                    states |= AccessibleStates.Selectable;

                    IAccessibleEntity entity = this.listItemElement;

                    if ( false == this.listItemElement.Enabled )
                        states |= AccessibleStates.Unavailable;

                    if ( false == entity.Visible )
                        states |= AccessibleStates.Invisible;

                    // For list items, focus implies selection.
                    if ( entity.Focused )
                    {
                        states |= AccessibleStates.Focused;
                        states |= AccessibleStates.Selected;
                    }

                    // Expanded, Collapsed and Pressed are fixed to false for list items, so these
                    // flags never appear here.
                    if ( entity.Expanded )
                        states |= AccessibleStates.Expanded;

                    if ( entity.Collapsed )
                        states |= AccessibleStates.Collapsed;

                    if ( entity.Pressed )
                        states |= AccessibleStates.Pressed;

                    if ( entity.HotTracked )
                        states |= AccessibleStates.HotTracked;

                    Rectangle rect = this.listItemElement.Rect;
                    Rectangle clipRect = this.listItemElement.ClipRect;

                    // Marked offscreen when the element is larger than its clip rect in either
                    // dimension, such as a 100 x 20 item clipped to 100 x 12.
                    if ( rect.Size.Width > clipRect.Size.Width || rect.Size.Height > clipRect.Size.Height )
                        states |= AccessibleStates.Offscreen;

                    return states;
                }
            }
            #endregion State

            #region Navigate

            /// <summary>
            /// Navigates to child or sibling accessible object.
            /// </summary>
            /// <param name="navdir">One of System.Windows.Forms.AccessibleNavigation</param>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                UltraNavigationBar nb = this.listItemElement.NavigationBar;
                // Navigation needs the bar, the hosting drop-down list control and its control
                // element; null is returned if any of them is missing.
                UltraLocationsDropDownListControl control = null == nb ? null : this.listItemElement.Control as UltraLocationsDropDownListControl;
                UltraLocationsDropDownListControlUIElement controlElem = null == control ? null : control.UIElement;

                if ( null == controlElem )
                    return null;

                ScrollBarUIElement scrollbarElem = null;
                // The scroll bar is only used when navigating Right.
                scrollbarElem = controlElem.GetDescendant( typeof( ScrollBarUIElement ) ) as ScrollBarUIElement;

                switch ( navdir )
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Previous:
                    case AccessibleNavigation.Next:
                        {
                            // Previous and Up move toward the start of the list; Next and Down
                            // move toward the end.
                            bool isGoingUpDirection = navdir == AccessibleNavigation.Previous || navdir == AccessibleNavigation.Up;
                            UltraNavigationBarLocation expandedLocation = nb.ExpandedLocation;
                            // Steps through the drop-down entries of the bar's expanded location.
                            // When that list does not contain this item's location, the index is
                            // -1 and base.Navigate handles the request.
                            List<UltraNavigationBarLocation> locations = expandedLocation == null ? null : expandedLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;

                            UltraNavigationBarLocation currentLocation = null == locations ? null : this.listItemElement.Location;
                            int currentIndex = null == currentLocation ? -1 : locations.IndexOf( currentLocation );
                            if ( currentIndex >= 0 && null != locations )
                            {
                                int nextIndex = currentIndex;

                                // Going up from the first item leaves the list for the expanded
                                // location's drop-down button when one exists, collapsing the list
                                // first; without a button it wraps to the last item.
                                if ( isGoingUpDirection && 0 == currentIndex )
                                {
                                    if ( null != expandedLocation )
                                    {
                                        LocationUIElement locationElement = expandedLocation.UIElement;
                                        LocationDropDownButtonUIElement dropDownButton = null == locationElement ? null : locationElement.GetDescendant( typeof( LocationDropDownButtonUIElement ) ) as LocationDropDownButtonUIElement;
                                        if ( null != dropDownButton )
                                        {
                                            nb.ExpansionManager.Collapse();
                                            return dropDownButton.AccessibilityInstance;
                                        }
                                        else
                                        {
                                            nextIndex = locations.Count - 1;
                                        }
                                    }
                                }
                                else if ( !isGoingUpDirection && currentIndex == locations.Count - 1 )
                                {
                                    // Going down from the last item wraps to the first; for
                                    // example, index 4 of 5 goes to 0.
                                    nextIndex = 0;
                                }
                                else
                                {
                                    // Otherwise moves one step; for example, index 2 goes to 1
                                    // going up or to 3 going down.
                                    nextIndex = isGoingUpDirection ? currentIndex - 1 : currentIndex + 1;
                                }

                                // Keeps nextIndex within 0..Count-1 before indexing the list.
                                nextIndex = Math.Max( 0, nextIndex );
                                nextIndex = Math.Min( nextIndex, locations.Count - 1 );

                                UltraNavigationBarLocation nextLocation = locations[nextIndex];
                                // Finds the laid-out item for the target location. An entry
                                // scrolled out of view has no element, so the control brings it
                                // into view and the search is repeated.
                                LocationListItemUIElement locationElem = controlElem.GetDescendant( typeof( LocationListItemUIElement ), nextLocation ) as LocationListItemUIElement;

                                if ( null == locationElem )
                                {
                                    control.BringIntoView( nextLocation );

                                    locationElem = controlElem.GetDescendant( typeof( LocationListItemUIElement ), nextLocation ) as LocationListItemUIElement;
                                }

                                // Still null if the target could not be brought into view.
                                if ( null == locationElem )
                                    return null;

                                return locationElem.AccessibilityInstance;
                            }
                        }
                        // Reached when this item's location is not in the expanded location's
                        // list; the request then falls through to the base implementation.
                        break;
                    case AccessibleNavigation.Right:
                        // Right moves to the list's scroll bar when one exists; otherwise Right,
                        // like every other direction, goes to the base implementation.
                        if ( null != scrollbarElem )
                            return scrollbarElem.AccessibilityInstance;
                        break;
                }

                return base.Navigate( navdir );
            }
            #endregion // Navigate

            #region DefaultAction

            /// <summary>
            /// Returns the action
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    IAccessibleEntity entity = this.listItemElement;
                    // The action text comes from the element's IAccessibleEntity implementation.
                    return entity.DefaultAction;
                }
            }
            #endregion DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Performs the default action
            /// </summary>
            public override void DoDefaultAction()
            {
                IAccessibleEntity entity = this.listItemElement;
                // Performs the same left-click navigation as OnClickHelper.
                entity.DoDefaultAction();
            }
            #endregion DoDefaultAction

            #region Name
            /// <summary>
            /// Gets or sets the name of the control.
            /// </summary>
            public override string Name
            {
                get
                {
                    IAccessibleEntity entity = this.listItemElement;

                    // The name is read from the element on each call, so it follows changes to the
                    // location's display text.
                    if ( null == entity )
                        return base.Name;

                    return entity.Name;
                }
                set
                {
                    // Setting the name goes to the base object, but the getter keeps returning the
                    // element's name.
                    base.Name = value;
                }
            }
            #endregion //Name

            #region Description
            /// <summary>
            /// Returns the description of the accessible object.
            /// </summary>
            public override string Description
            {
                get
                {
                    IAccessibleEntity entity = this.listItemElement;
                    // Like Name, the description is read live, giving the location's current full
                    // path.
                    return null == entity ? base.Description : entity.Description;
                }
            }
            #endregion Description

            #region GetMarshallingControl

            /// <summary>
            /// Overridden. Returns the nav bar control.
            /// </summary>
            /// <returns></returns>
            protected override Control GetMarshallingControl()
            {
                // The navigation bar, not the drop-down list control that hosts the item, is
                // returned as the marshalling control.
                return this.listItemElement.NavigationBar;
            }
            #endregion //GetMarshallingControl
        }
        #endregion LocationListItemUIElementAccessibleObject
    }
}
