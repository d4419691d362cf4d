using System;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// Base class for the server-side wrapper for the igDatePicker. It wraps the client-side jQuery MvcDatePicker widget.
    /// </summary>
    public class DatePickerWrapperBase<T, TOut> : DateEditorWrapperBase<T, TOut> 
		where TOut : DatePickerWrapperBase<T, TOut> 
		where T : DatePickerModel, new()
    {
		internal DatePickerWrapperBase(HtmlHelper helper) : 
            base(helper) { }

        /// <summary>
        /// Sets the DatepickerOptions property.
        /// </summary>
        /// <param name="datepickerOptions">Gets or sets the strongly-typed datepicker options.</param>
        public TOut DateickerOptions(DatePickerOptions datepickerOptions)
        {
            this.Model.DatePickerOptions = datepickerOptions;
            // Chains like the other setters. The options object replaces any dictionary previously
            // set under datepickerOptions.
            return this as TOut;
        }

        /// <summary>
        /// Sets the DatepickerOptions internal property.
        /// </summary>
        /// <param name="datepickerOptions">Gets or sets set of attributes that can be used to 
        /// initialize the underlying DatePicker editor. </param>
        internal TOut DatePickerOptionsInternal(object datepickerOptions)
        {
            if (datepickerOptions is DatePickerOptions)
            {
                this.Model.DatePickerOptions = (DatePickerOptions)datepickerOptions;
            }
            else 
            {
                // Anything that is not a DatePickerOptions reaches this branch, null included. It
                // is stored through the obsolete dictionary property.
                this.Model.DatepickerOptions = this._helper.AnonymousObjectToAttributes(datepickerOptions); 
            }
            return this as TOut;
        }


		/// <summary>
		/// Utility method to wrap DatePicker options in the modeling
		/// </summary>
		public TOut DatePickerOptions(Action<DatePickerOptionsWrapper> wrapperAction)
		{
            // A null action clears the options. It does not leave them unchanged, unlike
            // SpinDelta, which ignores a null action.
            if (wrapperAction == null)
            {
                this.Model.DatePickerOptions = null;
            }
			else 
			{
				// The wrapper is built over the current DatePickerOptions value and the helper,
				// and the action then configures that wrapper.
				DatePickerOptionsWrapper wrapper = new DatePickerOptionsWrapper(Model.DatePickerOptions, this._helper);
                wrapperAction(wrapper);
			}
			return this as TOut;
		}
		
		internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
		{
			return MvcHtmlString.Create(new BaseEditorRenderer<DatePickerModel>(this._helper, (DatePickerModel)this.Model)
				.Render(useExistingElement));        
		}
	}
}
