using System;
using System.Collections.Generic;
using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model wrapper for the jQuery igDatePicker.
    /// </summary>
    public class DatePickerModel : DateEditorModel
    {
        /// <summary>
        /// Gets or sets set of attributes that can be used to initialize the underlying DatePicker editor. Example - new {StartDay=2, NextText="", DayOfWeekColumnClass="dayofweek"} . This property is Obsolete, use DatePickerOptions instead.
        /// </summary>
        [System.Obsolete("This property is deprecated. Use DatePickerOptions instead.")]
        public IDictionary<string, object> DatepickerOptions
        {
            // This property shares the datepickerOptions key with DatePickerOptions, so setting
            // either one replaces whatever the other stored.
            get { return this.GetValue<IDictionary<string, object>>("datepickerOptions"); }
            set { this.SetValue<IDictionary<string, object>>("datepickerOptions", value); }
        }

        /// <summary>
        /// Gets or sets strongly - typed datepickerOptions of the underlying DatePicker editor.
        /// </summary>
        public DatePickerOptions DatePickerOptions
        {
            // This reads the same key as the obsolete dictionary property. A value stored there as
            // a dictionary is read back through GetModel, not through GetValue.
            get { return this.GetModel<DatePickerOptions>("datepickerOptions"); }
            set { this.SetModel<DatePickerOptions>("datepickerOptions", value); }
        }

        /// <summary>
        /// Gets the name of the widget represented by this model. Must be overridden in the subclasses.
        /// </summary>
        public override string WidgetName
        {
            get { return "igDatePicker"; }
        }

        /// <summary>
        /// Gets the ID base name used by this model&#39;s default ID. Must be overridden in the subclasses.
        /// </summary>
        public override string WidgetIdBase
        {
            get { return "DatePicker"; }
        }
    }
}
