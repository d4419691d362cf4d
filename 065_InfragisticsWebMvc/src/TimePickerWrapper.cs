using System;
using System.Dynamic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Implements a wrapper which wraps a model and configures an editor wrapper.
    /// </summary>
	public class TimePickerWrapper : TimePickerWrapperBase<TimePickerModel, TimePickerWrapper>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TimePickerWrapper" /> class.
		/// </summary>
		/// <param name="helper">helper</param>
		public TimePickerWrapper(HtmlHelper helper) : base(helper)
		{
		}

		/// <summary>
		/// Renders TimePicker
		/// </summary>
        public MvcHtmlString Render(bool useExistingElement = false)
		{
			// Delegates to the base, which renders through the shared editor renderer.
			return this.RenderInternal(useExistingElement);
		}
	}


	/// <summary>
	/// Base class for the TimePicker wrapper classes
	/// </summary>
	/// <typeparam name="T">The Model type</typeparam>
	/// <typeparam name="TOut">The Wrapper type</typeparam>
	public partial class TimePickerWrapperBase<T, TOut> : DateEditorWrapperBase<T, TOut>
	where T : TimePickerModel, new ()
	where TOut : TimePickerWrapperBase<T, TOut>
	{

		internal TimePickerWrapperBase(HtmlHelper helper) : base(helper)
		{
		}

			/// <summary>
			/// Sets the format used to display dates and times in the components text box
			/// </summary>
			/// <param name="timeDisplayFormat">Specifies an XmlDateTime-compliant string that will be used to format the value displayed in the text area. To format values using this option without breaking the text direction when right to left text direction is enabled, , but preserving the native language numbers use one of the following unicode escape characters "\u202b\u202a\u061c".</param>
			/// <returns></returns>
			public TOut TimeDisplayFormat(string timeDisplayFormat)
			{
				// Writes to the model's TimeDisplayFormat property, which backs the
				// timeDisplayFormat option.
				Model.TimeDisplayFormat = timeDisplayFormat;
				return this as TOut;
			}

			/// <summary>
			/// Sets the format used convert a string to a date or time. This is used to convert values passed through dataSource to their corresponding time.
			/// </summary>
			/// <param name="timeInputFormat">Specifies an XmlDateTime-compliant string that will be used to format the value passed in dataSource.</param>
			/// <returns></returns>
			public TOut TimeInputFormat(string timeInputFormat)
			{
				Model.TimeInputFormat = timeInputFormat;
				return this as TOut;
			}
	
			/// <summary>
			/// Sets the options that control the items displayed in the components drop down. 
			/// </summary>
			/// <param name="action">Specifies a lambda expression that allows you to configure the itemsDelta option of TimePicker</param>
			/// <returns></returns>
			public TOut ItemsDelta(Action<TimePickerItemsDeltaWrapper> action)
			{
				// A null action leaves the items delta untouched instead of throwing.
				if (action != null)
				{
					// Edits the model's current itemsDelta in place, so repeated calls add to
					// earlier settings.
					TimePickerItemsDeltaWrapper w = new TimePickerItemsDeltaWrapper(Model.ItemsDeltaObject);
					action(w);
				}
				return this as TOut;
			}
			

		internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
		{
			// The cast fixes the renderer to TimePickerModel even when T is a subclass.
			return MvcHtmlString.Create(new BaseEditorRenderer<TimePickerModel>(this._helper, (TimePickerModel)Model).Render(useExistingElement));
		}
	}
}
