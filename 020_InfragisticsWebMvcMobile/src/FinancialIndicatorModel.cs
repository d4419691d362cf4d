/*
 * Abstract option model for financial indicators, on top of FinancialSeriesModel. It holds a
 * display type, an IgnoreFirst count and five trend-line settings, each mapped to one camel-cased
 * key through the base Get and Set helpers. FinancialIndicator fills every property here through
 * its fluent setters. StrategyBasedIndicatorModel and the concrete indicator models add their own
 * period options on top.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FinancialIndicatorModel : FinancialSeriesModel
    {
        /// <summary>
        /// The enum options here, DisplayType and TrendLineType, are written with
        /// SetCamelizedStringEnum and read with GetStringEnum, so a change to enum storage must
        /// keep the two in step.
        /// </summary>
        public IndicatorDisplayType? DisplayType
        {
            get
            {
                return GetStringEnum<IndicatorDisplayType>("displayType");
            }
            set
            {
                SetCamelizedStringEnum<IndicatorDisplayType>("displayType", value);
            }
        }
        /// <summary>
        /// FinancialOverlayModel declares its own ignoreFirst key, since overlays derive from
        /// FinancialSeriesModel and not from this class.
        /// </summary>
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
        public Infragistics.Web.Mvc.Mobile.TrendLineType? TrendLineType
        {
            get
            {
                return GetStringEnum<Infragistics.Web.Mvc.Mobile.TrendLineType>("trendLineType");
            }
            set
            {
                SetCamelizedStringEnum<Infragistics.Web.Mvc.Mobile.TrendLineType>("trendLineType", value);
            }
        }
        public string TrendLineBrush
        {
            get
            {
                return GetString("trendLineBrush");
            }
            set
            {
                SetString("trendLineBrush", value);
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
