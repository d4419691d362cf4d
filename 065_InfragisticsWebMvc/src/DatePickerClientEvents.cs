using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of MvcDatePicker
    /// </summary>
    public class DatePickerClientEvents : BaseTextEditorClientEvents
    {
        /// <summary>
        /// Gets the name of the event which is raised right before the drop down calendar for the Date Picker opens.
        /// </summary>
        public const string DropDownListOpening = "dropDownListOpening";

        /// <summary>
        /// Gets the name of the event which is raised right after the drop down calendar for the Date Picker opens.
        /// </summary>
        public const string DropDownListOpened = "dropDownListOpened";

        /// <summary>
        /// Gets the name of the event which is raised right after the drop down calendar for the Date Picker closes.
        /// </summary>
        public const string DropDownListClosed = "dropDownListClosed";

        /// <summary>
        /// Gets the name of the event which is raised right after a date is selected in the calendar.
        /// </summary>
        public const string ItemSelected = "itemSelected";
    }
}
