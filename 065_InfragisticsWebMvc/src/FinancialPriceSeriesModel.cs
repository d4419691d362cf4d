/*
 * Price series model that repeats the trend-line keys found on FinancialIndicatorModel. It also
 * adds a PriceDisplayType under "displayType" and a negative outline brush, all kept in the
 * inherited key store.
 */
namespace Infragistics.Web.Mvc
{
    public class FinancialPriceSeriesModel : FinancialSeriesModel
    {
		public TrendLineType? TrendLineType
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.TrendLineType>("trendLineType");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.TrendLineType>("trendLineType", value);}
		}
		public string TrendLineBrush
		{
			get
			{
				return GetJSLiteral("trendLineBrush");
			}
			set
			{
				SetBrush("trendLineBrush", value);
			}
		}
		public double? TrendLineThickness
		{
			get
			{
				return GetDouble("trendLineThickness");
			}
			set
			{
				SetDouble("trendLineThickness", value);
			}
		}
		public int? TrendLinePeriod
		{
			get
			{
				return GetInt("trendLinePeriod");
			}
			set
			{
				SetInt("trendLinePeriod", value);
			}
		}
		public int? TrendLineZIndex
		{
			get
			{
				return GetInt("trendLineZIndex");
			}
			set
			{
				SetInt("trendLineZIndex", value);
			}
		}
		/// <summary>
		/// The setter calls SetStringEnum, where the other enum properties in these models call
		/// SetCamelizedStringEnum. The getter reads the same "displayType" key.
		/// </summary>
		public PriceDisplayType? DisplayType
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.PriceDisplayType>("displayType");}
			set{ this.SetStringEnum<global::Infragistics.Web.Mvc.PriceDisplayType>("displayType", value);}
		}
		/// <summary>
		/// Stored through SetBrush and read back through GetJSLiteral, the same way as the
		/// trend-line brush above.
		/// </summary>
		public string NegativeOutline
		{
			get
			{
				return GetJSLiteral("negativeOutline");
			}
			set
			{
				SetBrush("negativeOutline", value);
			}
		}
    }
}
