using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// A UI element that draws a place holder for a day when day is not a day of the month being shown.
    /// </summary>
    public class DayPlaceHolderUIElement : UIElement
    {
        private UltraMonthViewMultiBase monthViewMulti;
        private int position;
        private int visibleWeek;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param> 
        /// <param name="position">The day position in the visible month.</param>
        /// <param name="visibleWeek">The index of the visible week that holds the day.</param>
        public DayPlaceHolderUIElement(UIElement parent, int position, int visibleWeek)
            : base(parent)
        {
            this.monthViewMulti = (UltraMonthViewMultiBase)base.ControlElement.UltraControl;
            this.position = position;
            this.visibleWeek = visibleWeek;
        }

        internal void Reset(int position, int visibleWeek)
        {
            this.position = position;
            this.visibleWeek = visibleWeek;
        }

        #region BorderStyle

        /// <summary>
        /// Gets the UIElementBorderStyle that should be used when drawing the border of this element, if the element has a border.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return this.monthViewMulti.BorderStyleDayResolved; }
        }
        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Gets a value indicating which sides of the UIElement will have borders drawn on them.
        /// </summary>
        /// <value>A bitmask of Border 3d sides.</value>
        public override Border3DSide BorderSides
        {
            get { return CalculateBorderSides(); }
        }

        /// <summary>
        /// This method calculates the borders to apply based on the various settings.
        /// </summary>
        private Border3DSide CalculateBorderSides()
        {
            if (this.monthViewMulti.MonthSizeInfo.IsPartialDayBorder)
            {
                Border3DSide borderSides = Border3DSide.Right;

                VisibleMonth visibleMonth = this.VisibleMonth;

                if (this.visibleWeek == 0 && !visibleMonth.HasDayOfWeekHeader)
                    borderSides |= Border3DSide.Top;

                //	does not include a week number portion.
                if (this.monthViewMulti.WeekNumbersVisible == false && this.position == 0)
                    borderSides |= Border3DSide.Left;

                borderSides |= Border3DSide.Bottom;

                return borderSides;
            }

            return Border3DSide.All;
        }
        #endregion BorderSides

        #region VisibleMonth

        private VisibleMonth VisibleMonth
        {
            get { return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth; }
        }
        #endregion VisibleMonth
    }
}
