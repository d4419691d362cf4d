using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Used for serializing a type of a Category X Axis.
    /// </summary>
    public class CategoryXAxisModel : CategoryAxisBaseModel
    {
        #region Properties

        #region Public

		/// <summary>
		/// Gets or sets a value that determines the distance between ticks.
		/// </summary>
		public double? Interval
		{
			get
			{
				return this.GetDouble("interval");
			}
			set
			{
				this.SetDouble("interval", value);
			}
		}

		/// <summary>
		/// Gets or sets the distance between the minor ticks (set by CategoryXAxis.MinorInterval).
		/// </summary>
		public double? MinorInterval
		{
			get
			{
				return this.GetDouble("minorInterval");
			}
			set
			{
				this.SetDouble("minorInterval", value);
			}
		}

        #endregion
        #endregion
    }
}
