using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// Server-side wrapper for the igDateEditor.
    /// </summary>
    public class DateEditorWrapperBase<T, TOut> : MaskEditorWrapperBase<T, TOut> 
		where TOut : DateEditorWrapperBase<T, TOut> 
		where T : DateEditorModel, new()
    {
		internal DateEditorWrapperBase(HtmlHelper helper) : 
            base(helper) { }
		
        /// <summary>
        /// Sets the dateDisplayFormat property.
        /// </summary>
        /// <param name="dateDisplayFormat">A parameter for the Wrapper method.</param>
        /// <returns>This object.</returns>
        public TOut DateDisplayFormat(string dateDisplayFormat)
        {
            this.Model.DateDisplayFormat = dateDisplayFormat;
            // Every setter returns this as TOut so that calls chain on the concrete wrapper type.
            return this as TOut;
        }

        /// <summary>
        /// Sets the dateInputFormat property.
        /// </summary>
        /// <param name="dateInputFormat">A parameter for the Wrapper method.</param>
        /// <returns>This object.</returns>
        public TOut DateInputFormat(string dateInputFormat)
        {
            this.Model.DateInputFormat = dateInputFormat;
            return this as TOut;
        }

        /// <summary>
        /// Sets the minValue property.
        /// </summary>
        /// <param name="minValue">A parameter for the Wrapper method.</param>
        /// <returns>This object.</returns>
        public TOut MinValue(object minValue)
        {
            // The value is stored untyped, and no check against maxValue is made here.
            this.Model.MinValue = minValue;
            return this as TOut;
        }

        /// <summary>
        /// Sets the maxValue property.
        /// </summary>
        /// <param name="maxValue">A parameter for the Wrapper method.</param>
        /// <returns>This object.</returns>
        public TOut MaxValue(object maxValue)
        {
            // Stored untyped like minValue, with no ordering check against it.
            this.Model.MaxValue = maxValue;
            return this as TOut;
        }

        /// <summary>
        /// Sets the dataMode property.
        /// </summary>
        /// <param name="dataMode">Determines how the user can set the initial value of the DateEditor using custom user input.</param>
        public TOut DataMode(DateEditorDataMode? dataMode)
        {
            // Null is passed through to the model's camelized enum setter.
            this.Model.DataMode = dataMode;
            return this as TOut;
        }

        /// <summary>
        /// Sets the hideMaskOnFocus property.
        /// </summary>
        /// <param name="hideMaskOnFocus">Determines whether to hide the mask when the editor receives focus regardless of value.</param>
        /// <returns>This object.</returns>
        public TOut HideMaskOnFocus(bool? hideMaskOnFocus)
        {
            this.Model.HideMaskOnFocus = hideMaskOnFocus;
            return this as TOut;
        }

        /// <summary>
        /// Sets the centuryThreshold property.
        /// Determines the year inference for two digit years. The default 38 value means that all two digit years from 
        /// and lower than 38 will be inferred as 20--. For example 19 .. will be inferred as 2019 ..
        /// </summary>
        /// <param name="value">the years to use for the century offset (usually in the range 0-99; All the two digit 
        /// years from and lower to this year will be inferred as 20--; 0 is the default value which would make all 
        /// years two digits from 00 to 99 belong to the 1900s)</param>
        /// <returns>This object.</returns>
        public TOut CenturyThreshold(int? value)
        {
            // The value is stored as given; no range check to 0-99 is made here.
            this.Model.CenturyThreshold = value;
            return this as TOut;
        }



        /// <summary>
        /// Sets the yearShift property.
        /// Determines a year whose values inferred from two digits belongs to the current century; any dates that are after 
        /// the value of yearShift are inferred as 19...
        /// </summary>
        /// <param name="value">A number from 0-99; all two digit dates that starts with digit number 2 
        /// which are after the year value are actually from the 1900s; e.g. if the year value is 10 then 2019 becomes 1919</param>
        /// <returns>This object.</returns>
        public TOut YearShift(int? value)
        {
            // Stored as given, with no range check.
            this.Model.YearShift = value;
            return this as TOut;
        }

        /// <summary>
        /// Sets the enableUTCDates property.
        /// </summary>
        /// <param name="enable">Determines whether Date Editor initializes date configuration local date times are 
        /// used to initialize UTC date time properties. This flag does not effect local date time values. 
        /// This flag effects UTC date time values only.</param>
        /// <returns>This object.</returns>
        public TOut EnableUTCDates(bool? enable)
        {
            this.Model.EnableUTCDates = enable;
            return this as TOut;
        }


        /// <summary>
        /// Sets the displayTimeOffset property.
        /// </summary>
        /// <param name="timeOffset">Determines the offset of the displayed date. You can use getTimezoneOffset.</param>
        /// <returns>This object.</returns>
        public TOut DisplayTimeOffset(double? timeOffset)
        {
            // The value is in minutes. An offset set here is kept at render, because SetTimeOffset
            // only derives one when displayTimeOffset is not already in the store.
            this.Model.DisplayTimeOffset = timeOffset;
            return this as TOut;
        }

        /// <summary>
        /// Sets the displayTimeOffset property using a TimeSpan.
        /// </summary>
        /// <param name="timeOffset">Determines the offset of the displayed date.</param>
        /// <returns>This object.</returns>
        public TOut DisplayTimeOffset(TimeSpan timeOffset) 
        {
            // Converted to minutes: TimeSpan.FromHours(-3.5) gives -210 and
            // TimeSpan.FromMinutes(90) gives 90.
            this.Model.DisplayTimeOffset = timeOffset.TotalMinutes;
            return this as TOut;
        }

        /// <summary>
        /// Sets the useLastGoodDate option.
        /// </summary>
        /// <param name="enable">Determines whether to use the last good date in case date time value is invalid or not.</param>
        /// <returns>This object.</returns>
        public TOut UseLastGoodDate(bool? enable)
        {
            this.Model.UseLastGoodDate = enable;
            return this as TOut;
        }    
        
        /// <summary>
        /// Sets the spinDelta option.
        /// </summary>
        /// <param name="spinDelta">Determines the increment when you press a spin button.</param>
        /// <returns>This object.</returns>
        public TOut SpinDelta(double spinDelta)
        {
            // Writes the spinDelta key, replacing any object set through the Action overload.
            this.Model.SpinDelta = spinDelta;
            return this as TOut;
        }

        /// <summary>
        /// Sets the spinDelta option.
        /// </summary>
        /// <param name="action">An action for customizing the spinDelta object.</param>
        /// <returns>This object.</returns>
        public TOut SpinDelta(Action<EditorSpinDeltaWrapper> action)
        {
            // A null action leaves spinDelta unchanged, unlike DatePickerOptions, which clears its
            // options on null.
            if (action != null)
            {
                // The wrapper is built over SpinDeltaObject, which shares its key with the numeric
                // SpinDelta.
                EditorSpinDeltaWrapper wrapper = new EditorSpinDeltaWrapper(this.Model.SpinDeltaObject);
                action(wrapper);
            }
            return this as TOut;
        }

        /// <summary>
        /// Sets the limitSpinToCurrentField option.
        /// </summary>
        /// <param name="limitSpinToCurrentField">If spindelta is not empty mouse wheel over the editor 
        /// spins the current cursor position in the editor field, in the same manner as with the spin buttons.</param>
        /// <returns>This object.</returns>
        public TOut LimitSpinToCurrentField(bool? limitSpinToCurrentField)
        {
            this.Model.LimitSpinToCurrentField = limitSpinToCurrentField;
            return this as TOut;
        }    

		internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
		{
			// T is constrained to DateEditorModel, so this cast always succeeds.
			return MvcHtmlString.Create(new BaseEditorRenderer<DateEditorModel>(this._helper, (DateEditorModel)this.Model)
				.Render(useExistingElement));        
		}
	}
}
