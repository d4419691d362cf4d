/*
 * Abstract key store for financial indicators. Enums are written as camelized strings and numbers
 * as nullable ints or doubles, each under the camelCase key that matches its property.
 */
namespace Infragistics.Web.Mvc
{

    public abstract class FinancialIndicatorModel : FinancialSeriesModel
    {
		public IndicatorDisplayType? DisplayType
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.IndicatorDisplayType>("displayType");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.IndicatorDisplayType>("displayType", value);}
		}
		public int? IgnoreFirst
		{
			get
			{
				return GetInt("ignoreFirst");
			}
			set
			{
				SetInt("ignoreFirst", value);
			}
		}
		public TrendLineType? TrendLineType
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.TrendLineType>("trendLineType");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.TrendLineType>("trendLineType", value);}
		}
		/// <summary>
		/// Written through SetBrush and read through GetJSLiteral. Both TrendLineBrush overloads in
		/// FinancialIndicator, the string one and the Brush-callback one, end up in this key.
		/// </summary>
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
    }
}
