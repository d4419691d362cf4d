using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents series of horizontal category data, a common app chart.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class ColumnSeries<T>:
        HorizontalAnchoredCategorySeries<T, ColumnSeriesModel, ColumnSeries<T>> where T : class
    {
        #region Methods

            #region Public

		/// <summary>
		/// Sets the <see cref="ColumnSeriesModel.RadiusX"/> property.
		/// </summary>
		/// <param name="radiusX">The radius X.</param>
		/// <returns>The radial series object</returns>
        public ColumnSeries<T> RadiusX(double radiusX)
        {
            this.Model.RadiusX = radiusX;
            return this;
        }
		
		/// <summary>
		/// Sets the <see cref="ColumnSeriesModel.RadiusY"/> property.
		/// </summary>
		/// <param name="radiusY">The radius Y.</param>
		/// <returns>The radial series object</returns>
        public ColumnSeries<T> RadiusY(double radiusY)
        {
            this.Model.RadiusY = radiusY;
            return this;
        }
        #endregion
        #endregion
    }
}
