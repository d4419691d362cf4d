/*
 * Generic base for financial indicator builders. Its methods set the display type, the count of
 * leading points to ignore and the trend-line options on model M. Each returns the builder as its
 * concrete type A, so chains keep access to subclass methods.
 */
using Newtonsoft.Json.Linq;
using System;


namespace Infragistics.Web.Mvc
{
	public abstract class FinancialIndicator<T, M, A> : FinancialSeries<T, M, A> where T : class where M : FinancialIndicatorModel, new() where A : FinancialIndicator<T, M, A>
	{
		public A DisplayType(IndicatorDisplayType displayType)
		{
			Model.DisplayType = displayType;
			// This cast to A holds when A is the deriving class itself; the shown subclasses pass
			// their own type.
			return (A)(object)this;
		}
		public A IgnoreFirst(int ignoreFirst)
		{
			Model.IgnoreFirst = ignoreFirst;
			return (A)(object)this;
		}
		public A TrendLineType(TrendLineType trendLineType)
		{
			Model.TrendLineType = trendLineType;
			return (A)(object)this;
		}
		public A TrendLineBrush(string trendLineBrush)
		{
			Model.TrendLineBrush= trendLineBrush;
			return (A)(object)this;
		}
		public A TrendLineBrush(Action<Brush> action)
		{
			// A new Brush is handed to the caller to configure. Its model's JSON then replaces any
			// trend-line brush string set earlier.
			Brush notice = new Brush();
			action(notice);
			Model.TrendLineBrush = notice.Model.ToJson();
			return (A)(object)this;
		}
		public A TrendLineThickness(double trendLineThickness)
		{
			Model.TrendLineThickness = trendLineThickness;
			return (A)(object)this;
		}
		public A TrendLinePeriod(int trendLinePeriod)
		{
			Model.TrendLinePeriod = trendLinePeriod;
			return (A)(object)this;
		}
		public A TrendLineZIndex(int trendLineZIndex)
		{
			Model.TrendLineZIndex = trendLineZIndex;
			return (A)(object)this;
		}
	}
}
