using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Used for serializing a type of a Category Y Axis.
    /// </summary>
    public class CategoryYAxisModel : CategoryAxisBaseModel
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

        #endregion
        #endregion
    }
}
