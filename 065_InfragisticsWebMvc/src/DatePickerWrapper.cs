using System;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Server-side wrapper for the MvcDatePicker widget.
    /// </summary>
    public class DatePickerWrapper : DatePickerWrapperBase<DatePickerModel, DatePickerWrapper>
    {

        /// <summary>
        /// Initializes a new instance of the DatePickerWrapper class with the default model, which is a new DatePickerModel.
        /// </summary>
        /// <param name="helper">A reference to the HtmlHelper instance responsible for rendering the control.</param>
        public DatePickerWrapper(HtmlHelper helper)
            : base(helper) { }

        /// <summary>
        /// Renders the wrapped igDatePicker.
        /// </summary>
        /// <returns>The resulting MvcHtmlString.</returns>
        public MvcHtmlString Render(bool useExistingElement = false)
        {
            // Same path as the other wrappers: the base RenderInternal renders the model as a
            // DatePickerModel. Pass true to attach to an existing element.
            return this.RenderInternal(useExistingElement);
        }

        /// <summary>
        /// Set the DatepickerOptions property. Obsolete method use DatePickerOptions instead.
        /// </summary>
        /// <param name="datepickerOptions">Gets or sets set of attributes that can be used to 
        /// initialize the underlying DatePicker editor. </param>
        [Obsolete("This method is deprecated. Use DataPickerOptions instead.")]
        public DatePickerWrapper DatepickerOptions(object datepickerOptions)
        {
            // A DatePickerOptions instance is stored as is. Any other object is converted to an
            // attribute dictionary and stored under the same key.
            return this.DatePickerOptionsInternal(datepickerOptions);
        }
    }
}
