using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
	public partial class TimePickerItemsDelta : ModelBase
    {
        /// <summary>
        /// Gets or sets the amount of hours between consecutive items in the entire range of times in the TimePicker's drop down
        /// </summary>
        public Nullable<int> Hours
        {
            // Nullable, so an unset step stays distinct from an explicit zero.
            get { return GetInt("hours"); }
            set { SetInt("hours", value); }
        }

        /// <summary>
        /// Gets or sets the amount of minutes between consecutive items in the entire range of times in the TimePicker's drop down
        /// </summary>
        public Nullable<int> Minutes
        {
            get { return GetInt("minutes"); }
            set { SetInt("minutes", value); }
        }
    }
	
	public partial class TimePickerItemsDeltaWrapper
	{
		/// <summary>
		/// Gets or sets the model that is configured by the wrapper.
		/// </summary>
		public TimePickerItemsDelta Model { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="TimePickerItemsDeltaWrapper" /> class.
		/// </summary>
		/// <param name='model'>The items delta model.</param>
		public TimePickerItemsDeltaWrapper(TimePickerItemsDelta model)
		{
			// The wrapper writes into the given model rather than a copy, so its setters change
			// that model directly.
			Model = model;
		}

		/// <summary>
		/// Gets or sets the amount of hours between consecutive items in the entire range of times in the TimePicker's drop down. 
		/// </summary>
		/// <param name='hours'>The Nullable&lt;int>.</param>
		[WidgetOption("hours")]
		public TimePickerItemsDeltaWrapper Hours(Nullable<int> hours)
		{
			// Only stores the step; no range check is made here, so zero or negative values pass
			// through unchanged.
			Model.Hours = hours;
			return this;
		}
		/// <summary>
		/// Gets or sets the amount of minutes between consecutive items in the entire range of times in the TimePicker's drop down. 
		/// </summary>
		/// <param name='minutes'>The Nullable&lt;int>.</param>
		[WidgetOption("minutes")]
		public TimePickerItemsDeltaWrapper Minutes(Nullable<int> minutes)
		{
			Model.Minutes = minutes;
			return this;
		}
		
	}
}
