using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Time picker model that describes all required options that apply to the client side control.
    /// </summary>
    public partial class TimePickerModel
    {
    }

	public partial class TimePickerModel : DateEditorModel
    {
        /// <summary>
        /// Gets or sets the format used to display dates and times in the components text box
        /// </summary>
        public String TimeDisplayFormat
        {
            get { return GetString("timeDisplayFormat"); }
            set { SetString("timeDisplayFormat", value); }
        }

        /// <summary>
        /// Gets or sets the format used convert a string to a date or time. This is used to convert values passed through dataSource to their corresponding time. 
        /// </summary>
        public String TimeInputFormat
        {
            get { return GetString("timeInputFormat"); }
            set { SetString("timeInputFormat", value); }
        }

        /// <summary>
        /// Gets or sets the object that contains the deltas used to create the widget's items
        /// </summary>
		[WidgetOption("itemsDelta")]
        public TimePickerItemsDelta ItemsDeltaObject
        {
            // Stored as a nested model under itemsDelta, so it is serialized as a sub-object of
            // the widget options.
            get { return this.GetModel<TimePickerItemsDelta>("itemsDelta"); }
            set { this.SetModel<TimePickerItemsDelta>("itemsDelta", value); }
        }
		
		/// <summary>
        /// Gets the widget name that is being hooked
        /// </summary>
        public override string WidgetName
        {
			get
			{
				// Name of the client-side jQuery widget that the renderer initializes.
				return "igTimePicker";
			}
        }

		/// <summary>
        /// Gets the base used to generate the widget's ID
        /// </summary>
        public override string WidgetIdBase
        {
			get
			{
				// Prefix used when a sequential ID must be generated for an element without one.
				return "TimePicker";
			}
        }
    }
}
