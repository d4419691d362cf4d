/*
 * Abstract option model for anchored radial series, on top of RadialBaseModel. It carries the same
 * value member path and trend-line keys as AnchoredCategorySeriesModel. The two classes declare
 * these keys separately, so renaming a key in one leaves the other unchanged.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class AnchoredRadialSeriesModel : RadialBaseModel
    {
        public string ValueMemberPath
        {
            get
            {
                return GetString("valueMemberPath");
            }
            set
            {
                SetString("valueMemberPath", value);
            }
        }
        /// <summary>
        /// TrendLineType uses a different helper pair from the rest: SetCamelizedStringEnum on
        /// write and GetStringEnum on read.
        /// </summary>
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
        /// <summary>
        /// TrendLineZIndex is a nullable int, like TrendLinePeriod, so the setter accepts null as
        /// well as values.
        /// </summary>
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
