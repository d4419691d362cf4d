/*
 * Abstract option model for anchored category series, layered on CategorySeriesModel. It adds the
 * value member path and five trend-line settings, each a string or nullable property mapped to one
 * camel-cased key through the base Get and Set helpers, so null can be assigned to any of them.
 * HorizontalAnchoredCategorySeriesModel inherits these keys, and through it so do the area and
 * fragment models.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class AnchoredCategorySeriesModel : CategorySeriesModel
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
        /// Unlike the other properties, this enum is written with SetCamelizedStringEnum and read
        /// with GetStringEnum. Any change to how enum values are stored has to keep both helpers in
        /// step, or a value written here would not read back.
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
