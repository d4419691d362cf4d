/*
 * Keeps the vertical scroll bar state for the locations drop-down list and repaints the list
 * whenever that state moves. The list control creates the manager lazily and calls Initialize
 * whenever its parent location changes. RecalculateMetrics sizes the range from the parent's
 * visible location count and its page size. The user's scroll events and both Scroll overloads
 * clamp the target between Minimum and MaximumDragValue before it is applied, and each change ends
 * in DirtyControlElement, which rebuilds and refreshes the list's elements.
 */
using System;


using System.Windows.Forms;

using Infragistics.Shared;

using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Represents a class that scrolls the contents of the <see cref="UltraLocationsDropDownListControl"/>.
    /// </summary>
    internal class LocationsListScrollManager
    {
        #region Private class members

        /// <summary>
        /// Owning list control; it supplies the parent location, the navigation bar appearances and
        /// the element that is repainted after each scroll.
        /// </summary>
        private readonly UltraLocationsDropDownListControl listControl;
        /// <summary>
        /// Created lazily by VScrollBarInfo. The constructor's call to Initialize reads that
        /// property, so the scroll bar info exists from construction until Dispose sets it back to
        /// null.
        /// </summary>
        private ScrollBarInfo vScrollBar = null;

        #endregion //Private class members

        #region Constructor
        internal LocationsListScrollManager(UltraLocationsDropDownListControl listControl)
        {
            this.listControl = listControl;
            this.Initialize( true );
        }
        #endregion //Constructor

        #region Private/Internal methods

        #region Initialize
        internal void Initialize(bool recalculateMetrics)
        {
            // The position returns to the top on every call, even when the metrics are left as
            // they were.
            this.VScrollBarInfo.Value = 0;

            if ( recalculateMetrics )
                this.RecalculateMetrics();
        }
        #endregion //Initialize

        #region VScrollBarInfo
        internal ScrollBarInfo VScrollBarInfo
        {
            get
            {
                if (this.vScrollBar == null)
                {
                    // Handlers are attached at creation, so every later scroll or value change
                    // gets clamped and repainted.
                    this.vScrollBar = new ScrollBarInfo(this.listControl, Orientation.Vertical, this.listControl.NavigationBar.Appearances);
                    this.vScrollBar.Scroll += new ScrollEventHandler(OnVerticalScroll);
                    this.vScrollBar.ValueChanged += new EventHandler(this.OnScrollValueChanged);
                }

                return this.vScrollBar;
            }
        }
        #endregion //VScrollBarInfo

        #region HasScrollBarInfo
        internal bool HasScrollBarInfo
        {
            get
            {
                return this.vScrollBar != null;
            }
        }
        #endregion //HasScrollBarInfo

        #region ScrollPosition
        internal int ScrollPosition
        {
            get
            {
                return this.VScrollBarInfo.Value;
            }
        }
        #endregion //ScrollPosition

        #region RecalculateMetrics
        /// <summary>
        /// Does nothing when there is no parent location. Example: 10 visible locations and a page
        /// of 4 give a range of 0 to 9 and a LargeChange of 4; a list of one item, or an empty one,
        /// still gets a Maximum of 1.
        /// </summary>
        private void RecalculateMetrics()
        {
            UltraNavigationBarLocation parentLoc = this.listControl.ParentLocation;

            if (parentLoc == null)
                return;

            int visibleLocations = parentLoc.Locations.VisibleCountForDropDownList;
            int maxItems = parentLoc.MaximumDropDownItemsResolved;

            ScrollBarInfo vScrollBarInfo = this.VScrollBarInfo;

            // The minimum should remain at 0
            vScrollBarInfo.Minimum = 0;
            vScrollBarInfo.SmallChange = 1;
            vScrollBarInfo.Maximum = Math.Max( 1, visibleLocations - 1 );
            vScrollBarInfo.LargeChange = maxItems;
        }
        #endregion //RecalculateMetrics

        #region OnVerticalScroll & OnScrollValueChanged
        private void OnVerticalScroll(object sender, ScrollEventArgs args)
        {
            // The value is clamped inside the Scroll event itself, so a drag or click on the bar
            // never moves the position out of range.
            int value = args.NewValue;
            this.VerifyScrollValue(ref value);
            args.NewValue = value;

            this.DirtyControlElement();
        }

        /// <summary>
        /// Repaints for value changes that do not come through the Scroll event, such as the Scroll
        /// methods below assigning Value.
        /// </summary>
        private void OnScrollValueChanged( object sender, EventArgs args )
        {
			this.DirtyControlElement( );
		}
        #endregion //OnVerticalScroll & OnScrollValueChanged

        #region VerifyScrollValue
        private void VerifyScrollValue(ref int value)
        {
            ScrollBarInfo vScrollBarInfo = this.VScrollBarInfo;

            // The upper bound is applied first and the lower bound second, so if MaximumDragValue
            // were below Minimum the result would be Minimum. Example: with Minimum 0 and
            // MaximumDragValue 6, a value of 9 becomes 6 and -2 becomes 0.
            value = Math.Min(value, vScrollBarInfo.MaximumDragValue);
            value = Math.Max(value, vScrollBarInfo.Minimum);
        }
        #endregion //VerifyScrollValue

        #region Dispose
        public void Dispose()
        {
            if (this.vScrollBar != null)
            {
                // Newly built delegates compare equal to the ones that were added, so these lines
                // remove the original handlers.
                this.vScrollBar.Scroll -= new ScrollEventHandler(this.OnVerticalScroll);
                this.vScrollBar.ValueChanged -= new EventHandler(this.OnScrollValueChanged);
                this.vScrollBar.Dispose();
                this.vScrollBar = null;
            }
        }
        #endregion //Dispose

        #endregion //Private/Internal methods

        #region Public methods

        #region Scroll(int)
        public void Scroll(int scrollPosition)
        {
            // Verify the scroll position before attempting to set it
            this.VerifyScrollValue(ref scrollPosition);

            this.VScrollBarInfo.Value = scrollPosition;
        }
        #endregion //Scroll(int)

        #region Scroll(ScrollEventType)
        /// <summary>
        /// Event types not listed, such as ThumbTrack, leave the position unchanged before the
        /// clamp. Large steps use the LargeChange that RecalculateMetrics set to the page size.
        /// </summary>
        public void Scroll(ScrollEventType scrollEventType)
        {
            ScrollBarInfo vScrollBarInfo = this.VScrollBarInfo;
            int scrollPos = this.ScrollPosition;

            switch (scrollEventType)
            {
                case ScrollEventType.SmallIncrement:
                    scrollPos++;
                    break;
                case ScrollEventType.SmallDecrement:
                    scrollPos--;
                    break;
                case ScrollEventType.LargeIncrement:
                    scrollPos += vScrollBarInfo.LargeChange;
                    break;
                case ScrollEventType.LargeDecrement:
                    scrollPos -= vScrollBarInfo.LargeChange;
                    break;
                case ScrollEventType.First:
                    scrollPos = vScrollBarInfo.Minimum;
                    break;
                case ScrollEventType.Last:
                    scrollPos = vScrollBarInfo.MaximumDragValue;
                    break;
            }

            // Verify the scroll position before attempting to set it
            this.VerifyScrollValue(ref scrollPos);

            this.VScrollBarInfo.Value = scrollPos;
        }
        #endregion //Scroll(ScrollEventType)

        #region DirtyControlElement
        /// <summary>
        /// Marks the child elements dirty, makes them reposition at once and then repaints the
        /// control right away, so the new scroll offset shows immediately.
        /// </summary>
        private void DirtyControlElement()
        {
            UIElement element = this.listControl.UIElement;

            element.DirtyChildElements(false);

            element.VerifyChildElements(true);            
			this.listControl.Refresh();
        }
        #endregion //DirtyControlElement

        #endregion //Public methods
    }
}
