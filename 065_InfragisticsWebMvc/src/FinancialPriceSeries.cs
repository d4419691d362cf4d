/*
 * Fluent builder for a financial price series. Trend-line, display-type and negative-outline
 * settings are copied onto FinancialPriceSeriesModel. Because A is this class itself, each method
 * returns this with no cast.
 */
using System;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    public class FinancialPriceSeries<T> : FinancialSeries<T, FinancialPriceSeriesModel, FinancialPriceSeries<T>> where T : class
    {

		public FinancialPriceSeries<T> TrendLineType(TrendLineType trendLineType)
		{
			Model.TrendLineType = trendLineType;
			return this;
		}
		public FinancialPriceSeries<T> TrendLineBrush(string trendLineBrush)
		{
			Model.TrendLineBrush = trendLineBrush;
			return this;
		}
		public FinancialPriceSeries<T> TrendLineBrush(Action<Brush> action)
		{
			// The callback configures a new Brush. Its model's JSON then overwrites any string set
			// through the other TrendLineBrush overload, so the last call wins.
			Brush notice = new Brush();
			action(notice);
			Model.TrendLineBrush = notice.Model.ToJson();
			return this;
		}
		public FinancialPriceSeries<T> TrendLineThickness(double trendLineThickness)
		{
			Model.TrendLineThickness = trendLineThickness;
			return this;
		}
		public FinancialPriceSeries<T> TrendLinePeriod(int trendLinePeriod)
		{
			Model.TrendLinePeriod = trendLinePeriod;
			return this;
		}
		public FinancialPriceSeries<T> TrendLineZIndex(int trendLineZIndex)
		{
			Model.TrendLineZIndex = trendLineZIndex;
			return this;
		}
		/// <summary>
		/// Takes PriceDisplayType, not the IndicatorDisplayType that indicator builders use.
		/// </summary>
		public FinancialPriceSeries<T> DisplayType(PriceDisplayType displayType)
		{
			Model.DisplayType = displayType;
			return this;
		}
		public FinancialPriceSeries<T> NegativeOutline(string negativeOutline)
		{
			Model.NegativeOutline= negativeOutline;
			return this;
		}
		public FinancialPriceSeries<T> NegativeOutline(Action<Brush> action)
		{
			// Same pattern for the negative outline: the configured Brush's JSON replaces any
			// earlier string value.
			Brush notice = new Brush();
			action(notice);
			Model.NegativeOutline = notice.Model.ToJson();
			return this;
		}
    }
}
