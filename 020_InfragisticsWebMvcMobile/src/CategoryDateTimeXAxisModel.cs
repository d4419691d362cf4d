using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Used for serializing a type of a Time Axis for the Category data.
    /// </summary>
    public class CategoryDateTimeXAxisModel : CategoryAxisBaseModel
    {

        #region Properties

        #region Public

        /// <summary>
        /// Gets or sets a value that defines the container for the rendered category axis. The axis is rendered outside the chart to update the displayed range.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TimeAxisDisplayType? DisplayType
        {
            get
            {
                return (TimeAxisDisplayType?)this.GetStringEnum<TimeAxisDisplayType>("displayType");
            }
            set
            {
                // Camel-cased like the other enum settings so the widget sees the name it expects.
                this.SetCamelizedStringEnum<TimeAxisDisplayType>("displayType", value);
            }
        }

		/// <summary>
		/// Gets or sets a value that determines the distance between ticks in case of DateTime axis.
		/// </summary>
		public double? Interval
		{
			get
			{
				return this.GetDouble("interval");
			}
			set
			{
				// Stored as a double even though the builder takes a long.
				this.SetDouble("interval", value);
			}
		}

		/// <summary>
		/// Specifies the path of the property for DateTime formatting Point data retrieved from the DataSource.
		/// </summary>
		public string DateTimeMemberPath
		{
			get
			{
				return (string)this.GetString("dateTimeMemberPath");
			}
			set
			{
				this.SetString("dateTimeMemberPath", value);
			}
		}

        #endregion
        #endregion
    }
}
