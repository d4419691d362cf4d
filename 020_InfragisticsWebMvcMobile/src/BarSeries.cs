using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents series of horizontal category data.
	/// </summary>
	/// <typeparam name="T">The item type of the series.</typeparam>
	public class BarSeries<T>:
        VerticalAnchoredCategorySeries<T, BarSeriesModel, BarSeries<T>> where T : class
    {
        #region Methods

            #region Public

		/// <summary>
		/// Sets the RadiusX property.
		/// </summary>
		/// <param name="radiusX">The radius X.</param>
		/// <returns>The series object</returns>
        public BarSeries<T> RadiusX(double radiusX)
        {
            // Same "radiusX" key as the column series, so both serialize rounding the same way.
            this.Model.RadiusX = radiusX;
            return this;
        }

		/// <summary>
		/// Sets the RadiusY property.
		/// </summary>
		/// <param name="radiusY">The radius Y.</param>
		/// <returns>The series object</returns>
        public BarSeries<T> RadiusY(double radiusY)
        {
            this.Model.RadiusY = radiusY;
            return this;
        }
        #endregion
        #endregion
	}
}
