using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains data used to serialize a FinancialPriceSeries
    /// </summary>
    public class FinancialPriceSeriesModel : FinancialSeriesModel
    {
        #region Properties

        #region Public

        /// <summary>
        /// Gets or sets the Type of the Trend Line for a PriceSeries charts.
        /// </summary>
        /// <value>The type of the trend line.</value>
        [JsonConverter(typeof(StringEnumConverter))]
        public TrendLineType? TrendLineType
        {
            get
            {
                return (TrendLineType?)this.GetStringEnum<TrendLineType>("trendLineType");
            }
            set
            {
                this.SetCamelizedStringEnum<TrendLineType>("trendLineType", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the trend line brush.
        /// </summary>
        /// <value>The brush.</value>
        public string TrendLineBrush
        {
            get
            {
                return (string)this.GetString("trendLineBrush");
            }
            set
            {
                this.SetString("trendLineBrush", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the trend line thickness.
        /// </summary>
        /// <value>The thickness.</value>
        public double? TrendLineThickness
        {
            get
            {
                return (double?)this.GetDouble("trendLineThickness");
            }
            set
            {
                this.SetDouble("trendLineThickness", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the trend line period.
        /// </summary>
        /// <value>The period.</value>
        public int? TrendLinePeriod
        {
            get
            {
                return (int?)this.GetInt("trendLinePeriod");
            }
            set
            {
                this.SetInt("trendLinePeriod", value);
            }
        }

        /// <summary>
        /// Nullable so an unset z-index stays out of the serialized model.
        /// </summary>
        public int? TrendLineZIndex
        {
            get
            {
                return (int?)this.GetInt("trendLineZIndex");
            }
            set
            {
                this.SetInt("trendLineZIndex", value);
            }
        }

        /// <summary>
        /// The attribute is placed before the XML comment, so the documentation is not attached to
        /// this property.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        /// <summary>
        /// Gets or sets the type of the display.
        /// </summary>
        /// <value>The type of the display.</value>
        public PriceDisplayType? DisplayType
        {
            get
            {
                return (PriceDisplayType?)this.GetStringEnum<PriceDisplayType>("displayType");
            }
            set
            {
                // Unlike the other enum properties this one uses SetStringEnum rather than
                // SetCamelizedStringEnum, so the stored text may differ in case from the rest.
                this.SetStringEnum<PriceDisplayType>("displayType", value);
            }
        }

        #endregion

        #endregion
	}

}
