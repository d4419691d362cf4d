/*
 * Abstract fluent base for financial indicators. It adds setters for the display type, the
 * IgnoreFirst count and five trend-line options; each writes one FinancialIndicatorModel property
 * and returns this cast to A. A is the concrete builder, for example ForceIndexIndicator<T>, which
 * passes itself, so chained calls keep the subclass's own methods such as Period. The cast throws
 * InvalidCastException if an instance's runtime type is not A.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FinancialIndicator<T, M, A> : FinancialSeries<T, M, A>
        where T : class
        where M : FinancialIndicatorModel, new()
        where A : FinancialIndicator<T, M, A>
    {
        public A DisplayType(IndicatorDisplayType displayType)
        {
            Model.DisplayType = displayType;
            return (A)this;
        }
        public A IgnoreFirst(int ignoreFirst)
        {
            Model.IgnoreFirst = ignoreFirst;
            return (A)this;
        }
        /// <summary>
        /// These trend-line setters mirror the keys on AnchoredCategorySeriesModel, but they write
        /// to the financial model's own declarations.
        /// </summary>
        public A TrendLineType(Infragistics.Web.Mvc.Mobile.TrendLineType trendLineType)
        {
            Model.TrendLineType = trendLineType;
            return (A)this;
        }
        public A TrendLineBrush(string trendLineBrush)
        {
            Model.TrendLineBrush = trendLineBrush;
            return (A)this;
        }
        public A TrendLineThickness(double trendLineThickness)
        {
            Model.TrendLineThickness = trendLineThickness;
            return (A)this;
        }
        public A TrendLinePeriod(int trendLinePeriod)
        {
            Model.TrendLinePeriod = trendLinePeriod;
            return (A)this;
        }
        public A TrendLineZIndex(int trendLineZIndex)
        {
            Model.TrendLineZIndex = trendLineZIndex;
            return (A)this;
        }
    }
}
