using System;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for chart series.
    /// </summary>
    public abstract class PolarBaseModel : MarkerSeriesModel
    {
        /// <summary>
        /// Gets or sets the member path from which the angular coordinates for the plotted points should be obtained. Also used as the label for the angle axis in the legend. Can be either an object indexer, a field name or a property name. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string AngleMemberPath
        {
            get
            {
                // Each property is a typed view over a string-keyed option store. The key is the
                // option name the browser-side chart reads, so renaming the key changes what the
                // client receives even if the C# name stays the same.
                return GetString("angleMemberPath");
            }
            set
            {
				// Both the builder's string overload and its expression overload end here. The
				// expression overload supplies only a bare member name.
				SetString("angleMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the member path from which the radial coordinates for the plotted points should be obtained. Also used as the label for the radius axis in the legend. Can be either an object indexer, a field name or a property name. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string RadiusMemberPath
        {
            get
            {
                return GetString("radiusMemberPath");
            }
            set
            {
				SetString("radiusMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the polar angle axis that this series is bound to. The axis themselves are declared in the axes collection of the widget. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string AngleAxis
        {
            get
            {
                // "angleAxis" is also the key RadialBaseModel uses, so polar and radial series
                // name their angle axis the same way.
                return GetString("angleAxis");
            }
            set
            {
				SetString("angleAxis", value);
            }
        }

        /// <summary>
        /// Gets or sets the polar radius axis that this series is bound to. The axis themselves are declared in the axes collection of the widget. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string RadiusAxis
        {
            get
            {
                return GetString("radiusAxis");
            }
            set
            {
				SetString("radiusAxis", value);
            }
        }

        /// <summary>
        /// Specifies whether the plotted points should be interpolated in cartesian coordinates instead of polar ones. <p>Type: <see cref="System.Boolean"/></p>
        /// </summary>
        public bool? UseCartesianInterpolation
        {
            get
            {
                // The type is bool?, so null can be assigned directly. The builder overload only
                // ever passes a concrete value.
                return GetBool("useCartesianInterpolation");
            }
            set
            {
                SetBool("useCartesianInterpolation", value);
            }
        }
        /// <summary>
        /// Specifies the maximum allowable number of markers which can be rendered at one time. <p>Type: <see cref="System.Int32"/></p>
        /// </summary>
        public int? MaximumMarkers
        {
            get
            {
                return GetInt("maximumMarkers");
            }
            set
            {
                SetInt("maximumMarkers", value);
            }
        }

        /// <summary>
        /// The type of trend line to be rendered. Possible options are Average, Exponential, Linear, Logarithmic,  Power, Quadratic, and None. <p>Type: <see cref="Infragistics.Web.Mvc.TrendLineType"/></p>
        /// </summary>
        public TrendLineType? TrendLineType
        {
            get
            {
                // This value is read with GetStringEnum but written with SetCamelizedStringEnum.
                // If the key or the enum type changes, change both together.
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
                // The getter uses GetJSLiteral and the setter uses SetBrush. This one key receives
                // both plain brush strings and JSON produced by the Action<Brush> builder
                // overload.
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
        /// Used to determine whether series content should be clipped to only occur inside of the area defined by the boundaries of its axes. <p>Type: <see cref="System.Boolean"/></p>
        /// </summary>
        public bool? ClipSeriesToBounds
        {
            get
            {
                // RadialBaseModel uses the same "clipSeriesToBounds" key, so both series families
                // emit this option under one name.
                return GetBool("clipSeriesToBounds");
            }
            set
            {
                SetBool("clipSeriesToBounds", value);
            }
        }
    }
}
