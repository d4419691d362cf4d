using System;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for chart series.
    /// </summary>
    public abstract class ScatterBaseModel : MarkerSeriesModel
    {
        /// <summary>
        /// Gets or sets the name of the x axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string XAxis
        {
            get
            {
                // Each property maps to a fixed camelCase key in the option store. The key, not
                // the C# name, is what reaches the browser-side chart.
                return GetString("xAxis");
            }
            set
            {
				SetString("xAxis", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the y axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string YAxis
        {
            get
            {
                return GetString("yAxis");
            }
            set
            {
				SetString("yAxis", value);
            }
        }

        /// <summary>
        /// Gets or sets the member path from which the x data for the plotted points should be obtained. Also used as the label for the x axis in the legend. Can be either an object indexer, a field name or a property name. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string XMemberPath
        {
            get
            {
                // Both the string overload and the expression overload write here. The expression
                // overload stores only a bare member name.
                return GetString("xMemberPath");
            }
            set
            {
				SetString("xMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the member path from which the y data for the plotted points should be obtained. Also used as the label for the y axis in the legend. Can be either an object indexer, a field name or a property name. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string YMemberPath
        {
            get
            {
                return GetString("yMemberPath");
            }
            set
            {
				SetString("yMemberPath", value);
            }
        }

        /// <summary>
        /// The type of trend line to be rendered. Possible options are Average, Exponential, Linear, Logarithmic,  Power, Quadratic, and None. <p>Type: <see cref="Infragistics.Web.Mvc.TrendLineType"/></p>
        /// </summary>
        public TrendLineType? TrendLineType
        {
            get
            {
                // This is read with GetStringEnum but written with SetCamelizedStringEnum. If the
                // key or the enum type changes, both must change together.
                return GetStringEnum<TrendLineType>("trendLineType");
            }
            set
            {
                SetCamelizedStringEnum<TrendLineType>("trendLineType", value);
            }
        }

        /// <summary>
        /// The brush used to stroke the trend line. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string TrendLineBrush
        {
            get
            {
                // The getter uses GetJSLiteral and the setter uses SetBrush. This key receives
                // both plain brush strings and brush JSON from the Action<Brush> overload.
                return GetJSLiteral("trendLineBrush");
            }
            set
            {
                SetBrush("trendLineBrush", value);
            }
        }

        /// <summary>
        /// The thickness of the trend line. <p>Type: <see cref="System.Double"/></p>
        /// </summary>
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

        /// <summary>
        /// Determines the number of data points to be used when calculating the trend line. Only used by certain trend lines such as moving averages. <p>Type: <see cref="System.Int32"/></p>
        /// </summary>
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
        /// The default collision detection method to use on the markers. <p>Type: <see cref="Infragistics.Web.Mvc.CollisionAvoidanceType"/></p>
        /// </summary>
        public CollisionAvoidanceType? MarkerCollisionAvoidance
        {
            get
            {
                return GetStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance");
            }
            set
            {
                // The collision-avoidance enum uses the same reader and writer pairing as the
                // trend line type.
                SetCamelizedStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance", value);
            }
        }

        /// <summary>
        /// The default z-index of the trend line, when the Axis \link AxisModelTrendLineZIndexCorrelateProperty CorrelateTrendLineZIndex \endlink property is set to false. Regular chart series have z-indexes ranging from 1 to 1000 <p>Type: <see cref="System.Int32"/></p>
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

        /// <summary>
        /// Specifies the maximum allowable number of markers which can be rendered at one time. <p>Type: <see cref="System.Int32"/></p>
        /// </summary>
        public int? MaximumMarkers
        {
            get
            {
                // Null can be set only by direct assignment, because the builder always passes an
                // int.
                return GetInt("maximumMarkers");
            }
            set
            {
                SetInt("maximumMarkers", value);
            }
        }
    }
}
