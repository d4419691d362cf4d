using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a price series for use in financial charting. This series needs to be bound to a FinancialPriceDataSource
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class FinancialPriceSeries<T>:
        FinancialSeries<T, FinancialPriceSeriesModel, FinancialPriceSeries<T>> where T : class
    {
        #region Methods

            #region Public

		/// <summary>
		/// Sets the <see cref="FinancialPriceSeriesModel.TrendLineType"/> property.
		/// </summary>
		/// <param name="trendLineType">Type of the trend line.</param>
		/// <returns>The series object</returns>
        public FinancialPriceSeries<T> TrendLineType(TrendLineType trendLineType)
        {
            // Stored as a camel-cased enum string under "trendLineType".
            this.Model.TrendLineType = trendLineType;
            return this;
        }
        
        /// <summary>
        /// Gets or sets a value that indicates the trend line brush.
        /// </summary>
        /// <value>The brush.</value>
        public FinancialPriceSeries<T> TrendLineBrush(string trendLineBrush)
        {
            this.Model.TrendLineBrush = trendLineBrush;
            return this;
        }
        
        /// <summary>
        /// Gets or sets a value that indicates the trend line thickness.
        /// </summary>
        /// <value>The thickness.</value>
        public FinancialPriceSeries<T> TrendLineThickness(double trendLineThickness)
        {
            this.Model.TrendLineThickness = trendLineThickness;
            return this;
        }
        
        /// <summary>
        /// Gets or sets a value that indicates the trend line period.
        /// </summary>
        /// <value>The period.</value>
        public FinancialPriceSeries<T> TrendLinePeriod(int trendLinePeriod)
        {
            // The period is passed on unchecked; zero or negative values reach the widget as
            // given.
            this.Model.TrendLinePeriod = trendLinePeriod;
            return this;
        }

        /// <summary>
        /// Sets the trend line z-index; the value is stored under "trendLineZIndex" without a range
        /// check.
        /// </summary>
        public FinancialPriceSeries<T> TrendLineZIndex(int trendLineZIndex)
        {
            this.Model.TrendLineZIndex = trendLineZIndex;
            return this;
        }
        
        /// <summary>
        /// Sets the <see cref="FinancialPriceSeriesModel.DisplayType"/> property.
        /// </summary>
        /// <value>The type of the display.</value>
        public FinancialPriceSeries<T> DisplayType(PriceDisplayType displayType)
        {
            this.Model.DisplayType = displayType;
            return this;
        }
        #endregion

        #endregion
	}
}
