#region Using Statements
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
#endregion
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
	{
	/// <summary>
	/// Base model for pie charts. Each property is stored under the camel-cased key shown in its
	/// accessor, which becomes the option name in the serialized client settings, so renaming a key
	/// changes what the client widget receives.
	/// </summary>
	public abstract class PieChartBaseModel : MobileModelBase
	{
		#region Properties

		/// <summary>
		/// Nullable so that leaving it unset keeps the option out of the store and lets the client
		/// default apply.
		/// </summary>
		public double? InnerExtent
		{
			get
			{
				return GetDouble("innerExtent");
			}
			set
			{
				SetDouble("innerExtent", value);
			}
		}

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

		public string LabelMemberPath
		{
			get
			{
				return GetString("labelMemberPath");
			}
			set
			{
				SetString("labelMemberPath", value);
			}
		}

		/// <summary>
		/// Enum options are stored camelized, so the client sees the enum member name with a
		/// lower-case first letter rather than a number.
		/// </summary>
		public LabelsPosition? LabelsPosition
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.LabelsPosition>("labelsPosition");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.LabelsPosition>("labelsPosition", value);
			}
		}

		public Visibility? LeaderLineVisibility
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.Visibility>("leaderLineVisibility");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.Visibility>("leaderLineVisibility", value);
			}
		}

		/// <summary>
		/// Used together with OthersCategoryType, which decides how this threshold is compared
		/// against slice values.
		/// </summary>
		public double? OthersCategoryThreshold
		{
			get
			{
				return GetDouble("othersCategoryThreshold");
			}
			set
			{
				SetDouble("othersCategoryThreshold", value);
			}
		}

		public OthersCategoryType? OthersCategoryType
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.OthersCategoryType>("othersCategoryType");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.OthersCategoryType>("othersCategoryType", value);
			}
		}

		public string OthersCategoryText
		{
			get
			{
				return GetString("othersCategoryText");
			}
			set
			{
				SetString("othersCategoryText", value);
			}
		}

		public double? ExplodedRadius
		{
			get
			{
				return GetDouble("explodedRadius");
			}
			set
			{
				SetDouble("explodedRadius", value);
			}
		}

		public double? RadiusFactor
		{
			get
			{
				return GetDouble("radiusFactor");
			}
			set
			{
				SetDouble("radiusFactor", value);
			}
		}

		public bool? AllowSliceSelection
		{
			get
			{
				return GetBool("allowSliceSelection");
			}
			set
			{
				SetBool("allowSliceSelection", value);
			}
		}

		public bool? AllowSliceExplosion
		{
			get
			{
				return GetBool("allowSliceExplosion");
			}
			set
			{
				SetBool("allowSliceExplosion", value);
			}
		}

		public double? LabelExtent
		{
			get
			{
				return GetDouble("labelExtent");
			}
			set
			{
				SetDouble("labelExtent", value);
			}
		}

		public double? StartAngle
		{
			get
			{
				return GetDouble("startAngle");
			}
			set
			{
				SetDouble("startAngle", value);
			}
		}

		public SweepDirection? SweepDirection
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.SweepDirection>("sweepDirection");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.SweepDirection>("sweepDirection", value);
			}
		}

		public bool? IsSurfaceInteractionDisabled
		{
			get
			{
				return GetBool("isSurfaceInteractionDisabled");
			}
			set
			{
				SetBool("isSurfaceInteractionDisabled", value);
			}
		}

		public string TextStyle
		{
			get
			{
				return GetString("textStyle");
			}
			set
			{
				SetString("textStyle", value);
			}
		}
        
		#endregion // Properties

		#region Selector

		private string _selector;

		/// <summary>
		/// An empty or null selector falls back to matching elements whose jQuery Mobile data role
		/// is igpiechart, the same role name the renderer writes.
		/// </summary>
		public override string Selector
		{
			get
			{
				// Assigning an empty string does not clear the selector; the next read replaces it
				// with the default.
				if ( _selector == null || _selector == string.Empty )		
					_selector = ":jqmData(role='igpiechart')";

				return _selector;
			}
			set
			{
				_selector = value;
			}
		}

		#endregion // Selector

		#region GetClientID

		/// <summary>
		/// Fixed name under which the client widget is identified for this model.
		/// </summary>
		public override string IdName
		{
			get
			{
				return "pieChart";
			}
		}

        #endregion // GetClientID
	}
	
	/// <summary>
    /// Defines a pie chart control model
    /// that is used to create and configure pie chart control.
    /// </summary>
	public class PieChartModel : PieChartBaseModel
	{
		#region Properties

		/// <summary>
		/// Gets or sets the width of the control.
		/// </summary>
		public string Width
		{
			get
			{
				return GetString("width");
			}
			set
			{
				SetString("width", value);
			}
		}

		/// <summary>
		/// Gets or sets the height of the control.
		/// </summary>
		public string Height
		{
			get
			{
				return GetString("height");
			}
			set
			{
				SetString("height", value);
			}
		}

		/// <summary>
		/// Gets or sets the datasource of the control.
		/// </summary>
		public object DataSource
		{
			get
			{
				return GetValue<object>("dataSource");
			}
			set
			{
				SetValue<object>("dataSource", value);
			}
		}

		/// <summary>
		/// Gets or sets a URL pointing to a JSON data source to be used to populate the chart.
		/// </summary>
		public string DataSourceUrl
		{
			get
			{
				return GetString("dataSourceUrl");
			}
			set
			{
				SetString("dataSourceUrl", value);
			}
		}

		/// <summary>
		/// Get or set the type of the dataSource
		/// </summary>
		public string DataSourceType
		{
			get
			{
				return GetString("dataSourceType");
			}
			set
			{
				SetString("dataSourceType", value);
			}
		}

		/// <summary>
		/// This option must be set when the provided 
		/// responseDataType is 'json' but the server returns data in an 
		/// object literal that has some property that holds the 
		/// source array instead of returning the array itself. 
		/// Property represents a pattern which when followed would return data in JSON format.
		/// </summary>
		public string ResponseDataKey
		{
			get
			{
				return GetString("responseDataKey");
			}
			set
			{
				SetString("responseDataKey", value);
			}
		}

		/// <summary>
		/// Gets or sets the response data type. 
		/// </summary>
		public string ResponseDataType
		{
			get
			{
				return GetString("responseDataType");
			}
			set
			{
				SetString("responseDataType", value);
			}
		}

		/// <summary>
		/// Gets or sets legend model.
		/// </summary>
		public LegendModel Legend
		{
			get
			{
				return GetModel<LegendModel>("legend");
			}
			set
			{
				SetModel<LegendModel>("legend", value);
			}
		}

		/// <summary>
		/// Kept in a field as well as in the store, because the store only holds a ready-made
		/// script literal that cannot be read back as an array.
		/// </summary>
		private int[] _explodedSlices;

		public int[] ExplodedSlices
		{
			get
			{
				return _explodedSlices;
			}
			set
			{
				this._explodedSlices = value;

				// Builds a script array literal by hand. For { 0, 2, 5 } the result is "[0,2,5]".
				string s = "";

				// Starts at -1 so that the pre-increment in the loop condition visits index 0
				// first.
				int i = -1;
				// A null array is treated the same as an empty one.
				int l = value == null ? 0 : value.Length;
				while ( ++i < l )
				{
					// A comma goes before every element except the first, so the list never has a
					// leading or trailing separator.
					if ( i > 0 )
						s += ",";

					s += value[i];
				}

				// Both null and empty arrays serialize as the script literal null instead of an
				// empty array, so the client gets no exploded slices either way.
				SetJSLiteral( "explodedSlices", s.Length == 0 ? "null" : "[" + s + "]" );
			}
		}

		/// <summary>
		/// Gets or sets whether the control should display tooltip or not.
		/// </summary>
		public bool? ShowTooltip
		{
			get
			{
				return GetBool("showTooltip");
			}
			set
			{
				SetBool("showTooltip", value);
			}
		}

		/// <summary>
		/// Gets or sets tooltip template against which the control should provide tooltips.
		/// </summary>
		public string TooltipTemplate
		{
			get
			{
				return GetString("tooltipTemplate");
			}
			set
			{
				SetString("tooltipTemplate", value);
			}
		}

		/// <summary>
		/// Gets or sets html attributes.
		/// </summary>
        public IDictionary<string, object> HtmlAttributes { get; set; }


        public string Theme {
            get {
                return this.GetString("theme");
            }
            set {
                this.SetString("theme", value);
            }
        }

		/// <summary>
        /// Gets and sets the already transformed data and transformation settings.
        /// </summary>
        public LargeJsonResult DataView
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether to transform the data inside control based on provided data member properties.
        /// </summary>
        public bool? LocalSchemaTransform
        {
            get;
            set;
        }

		#endregion // Properties


		#region DataBind

		/// <summary>
		/// The data that will actually be serialized. It stays null until DataBind runs, and while
		/// it is null no dataSource option is written.
		/// </summary>
		private object _dataSource;

		/// <summary>
		/// Must be called before serialization, otherwise the chart is emitted without inline data.
		/// Does nothing when DataSource is null.
		/// </summary>
		public void DataBind()
		{
			if (DataSource != null)
			{
				// When local transformation is requested, any enumerable DataSource, such as a plain
				// list, is transformed.
				if ( LocalSchemaTransform == true )
                {
					// A DataView supplied in advance is reused, and the transformation only runs
					// when none exists yet.
					if ( DataView == null )
						DataView = TransformData( GetDataMemberPaths(), ( IEnumerable )DataSource );

                    _dataSource = DataView.Data;
                } else {
					_dataSource = DataSource;
				}

			}
		}

		#endregion // DataBind

		#region Serializer

		/// <summary>
		/// Writes the bound data as a raw script literal rather than a quoted string, so the client
		/// receives the objects themselves.
		/// </summary>
		private void SerializeDataSources()
		{
			if ( _dataSource != null )
			{
				System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
				// Raises the default size limit so that large data sets do not make Serialize
				// throw.
				serializer.MaxJsonLength = int.MaxValue;
				// Nested data deeper than 100 levels still makes Serialize throw.
				serializer.RecursionLimit = 100; 
				
				SetJSLiteral("dataSource", serializer.Serialize( _dataSource ));
			}
		}

		/// <summary>
		/// Serialization of the data source happens here so that the dataSource literal is in the
		/// store before the base class turns the store into JSON.
		/// </summary>
		protected override string JsonFromModelStore( IDictionary<string, object> store )
		{
			SerializeDataSources();

			return base.JsonFromModelStore( store );
		}

		#endregion // Serializer

		#region MemberPaths

		/// <summary>
		/// Only the value and label paths are passed to the transformation; other member paths are
		/// not included.
		/// </summary>
		private List<string> GetDataMemberPaths()
		{
			return new List<string>()
			{
				ValueMemberPath, 
				LabelMemberPath
			};
		}

		#endregion // MemberPaths
    
	}

	/// <summary>
	/// Defines an point series model
	/// that is used to create and configure the PointSeries.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the chart.
	/// </typeparam>
	public class PointSeries<T> : HorizontalAnchoredCategorySeries<T, PointSeriesModel, PointSeries<T>>
	where T : class
	{
	}

	/// <summary>
	/// Adds no settings of its own; everything comes from the anchored category series base.
	/// </summary>
	public class PointSeriesModel : HorizontalAnchoredCategorySeriesModel
	{
	
	}

	/// <summary>
	/// Defines an polarArea series model
	/// that is used to create and configure the PolarAreaSeries
	/// for the <c>PolarChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the polar chart.
	/// </typeparam>
	public class PolarAreaSeries<T> : PolarLineSeriesBase<T, PolarAreaSeriesModel, PolarAreaSeries<T>>
	where T : class
	{
		#region Methods

		/// <summary>
		/// Fluent setters return the same builder, so calls can be chained.
		/// </summary>
		public PolarAreaSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
		{
			this.Model.UnknownValuePlotting = unknownValuePlotting;
			return this;
		}

		#endregion // Methods
	}

	/// <summary>
	/// The unknown value plotting option lives here and not in the shared base, so each series type
	/// that supports it declares it separately.
	/// </summary>
	public class PolarAreaSeriesModel :PolarLineSeriesBaseModel
	{
		#region Properties
		
		public UnknownValuePlotting? UnknownValuePlotting
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting", value);
			}
		}

		#endregion // Properties
	}

	/// <summary>
	/// Defines an polarLine series model
	/// that is used to create and configure the PolarLineSeries
	/// for the <c>PolarChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the polar chart.
	/// </typeparam>
	public class PolarLineSeries<T> : PolarLineSeriesBase<T, PolarLineSeriesModel, PolarLineSeries<T>>
	where T : class
	{
		#region Methods

		public PolarLineSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
		{
			Model.UnknownValuePlotting = unknownValuePlotting;
			return this;
		}

		#endregion // Methods
	}

	public class PolarLineSeriesModel :PolarLineSeriesBaseModel
	{
		#region Properties
		
		public UnknownValuePlotting? UnknownValuePlotting
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting", value);
			}
		}

		#endregion // Properties
	}

	/// <summary>
	/// Defines an polarScatter series model
	/// that is used to create and configure the PolarScatterSeries
	/// for the <c>PolarChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the polar chart.
	/// </typeparam>
	public class PolarScatterSeries<T> : PolarBase<T, PolarScatterSeriesModel, PolarScatterSeries<T>>
	where T : class
	{
	}

	public class PolarScatterSeriesModel :PolarBaseModel
	{
	
	}
	/// <summary>
	/// Defines an polyLine series model
	/// that is used to create and configure the ShapeSeriesBase
	/// for the <c>GeographicChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the geographic chart.
	/// </typeparam>
	public abstract class ShapeSeriesBase<T, M, A> : Series<T, M, A>
		where T : class
		where M : ShapeSeriesBaseModel, new( )
		where A : ShapeSeriesBase<T, M, A>
	{
		#region Methods 

		/// <summary>
		/// Sets the value of the ShapeMemberPath property for the linear 
		/// chart series model.
		/// </summary>
		public A ShapeMemberPath( string shapeMemberPath )
		{
			// The builder's model is always of type M, so this cast does not produce null in
			// practice.
			M model = this.Model as M;
			model.ShapeMemberPath = shapeMemberPath;

			// The cast to A is valid because A is constrained to be the concrete derived builder,
			// which keeps chained calls typed to the subclass.
			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the XAxis property for the linear 
		/// chart series model.
		/// </summary>
		public A XAxis( string xAxis )
		{
			M model = this.Model as M;
			model.XAxis = xAxis;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the YAxis property for the linear 
		/// chart series model.
		/// </summary>
		public A YAxis( string yAxis )
		{
			M model = this.Model as M;
			model.YAxis = yAxis;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the FillMemberPath property for the linear 
		/// chart series model.
		/// </summary>
		public A FillMemberPath( string fillMemberPath )
		{
			M model = this.Model as M;
			model.FillMemberPath = fillMemberPath;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the ShapeFilterResolution property for the linear 
		/// chart series model.
		/// </summary>
		public A ShapeFilterResolution( double shapeFilterResolution )
		{
			M model = this.Model as M;
			model.ShapeFilterResolution = shapeFilterResolution;

			return ( A ) this;
		}

		#endregion // Methods	
	}

	/// <summary>
	/// Defines an polyLine series model
	/// that is used to create and configure the PolylineSeries
	/// for the <c>GeographicChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the geographic chart.
	/// </typeparam>
	public class PolylineSeries<T> : ShapeSeriesBase<T, PolylineSeriesModel, PolylineSeries<T>>
	where T : class
	{}

	/// <summary>
	/// Shared settings for shape-based series. The axis properties hold axis names as strings and
	/// refer to axes defined elsewhere on the chart.
	/// </summary>
	public abstract class ShapeSeriesBaseModel : SeriesModel
	{
		#region Properties 

		public string ShapeMemberPath
		{
			get
			{
				return GetString("shapeMemberPath");
			}
			set
			{
				SetString("shapeMemberPath", value);
			}
		}

		public string XAxis
		{
			get
			{
				return GetString("xAxis");
			}
			set
			{
				SetString("xAxis", value);
			}
		}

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

		public string FillMemberPath
		{
			get
			{
				return GetString("fillMemberPath");
			}
			set
			{
				SetString("fillMemberPath", value);
			}
		}

		/// <summary>
		/// Nullable double, so leaving it unset keeps the option out of the client settings.
		/// </summary>
		public double? ShapeFilterResolution
		{
			get
			{
				return GetDouble("shapeFilterResolution");
			}
			set
			{
				SetDouble("shapeFilterResolution", value);
			}
		}

		#endregion // Properties 

	}

	public class PolylineSeriesModel : ShapeSeriesBaseModel
	{
	
	}

	/// <summary>
	/// Defines an radialColumn series model
	/// that is used to create and configure the AnchoredRadialSeries
	/// for the <c>RadialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the radial chart.
	/// </typeparam>
	public class RadialColumnSeries<T> : AnchoredRadialSeries<T, RadialColumnSeriesModel, RadialColumnSeries<T>>
	where T : class
	{
		#region Methods
		
		public RadialColumnSeries<T> RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			return this;
		}

		public RadialColumnSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}

		#endregion // Methods
	}

	/// <summary>
	/// RadiusX and RadiusY are stored under the same keys in several series models, and they are
	/// declared again in each one instead of being inherited.
	/// </summary>
	public class RadialColumnSeriesModel : AnchoredRadialSeriesModel
	{
		#region Properties
		
		public double? RadiusX
		{
			get
			{
				return GetDouble("radiusX");
			}
			set
			{
				SetDouble("radiusX", value);
			}
		}

		public double? RadiusY
		{
			get
			{
				return GetDouble("radiusY");
			}
			set
			{
				SetDouble("radiusY", value);
			}
		}

		#endregion // Properties

	}

	/// <summary>
	/// Defines an radialLine series model
	/// that is used to create and configure the RadialLineSeries
	/// for the <c>RadialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the radial chart.
	/// </typeparam>
	public class RadialLineSeries<T> : AnchoredRadialSeries<T, RadialLineSeriesModel, RadialLineSeries<T>>
	where T : class
	{
		#region Methods
		
		public RadialLineSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
		{
			this.Model.UnknownValuePlotting = unknownValuePlotting;
			return this;
		}

		#endregion // Methods
	}

	public class RadialLineSeriesModel : AnchoredRadialSeriesModel
	{
		#region Properties
		
		public UnknownValuePlotting? UnknownValuePlotting
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting", value);
			}
		}

		#endregion // Properties

	}

	/// <summary>
	/// Defines an radialPie series model
	/// that is used to create and configure the RadialPieSeries
	/// for the <c>RadialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the radial chart.
	/// </typeparam>
	public class RadialPieSeries<T> : AnchoredRadialSeries<T, RadialPieSeriesModel, RadialPieSeries<T>>
	where T : class
	{
		#region Methods
		
		public RadialPieSeries<T> RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			return this;
		}

		public RadialPieSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}

		#endregion // Methods
	}

	public class RadialPieSeriesModel : AnchoredRadialSeriesModel
	{
		#region Properties
		
		public double? RadiusX
		{
			get
			{
				return GetDouble("radiusX");
			}
			set
			{
				SetDouble("radiusX", value);
			}
		}

		public double? RadiusY
		{
			get
			{
				return GetDouble("radiusY");
			}
			set
			{
				SetDouble("radiusY", value);
			}
		}

		#endregion // Properties

	}

	/// <summary>
	/// Defines an rangeArea series model
	/// that is used to create and configure the HorizontalRangeCategorySeries
	/// for the <c>RadialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the radial chart.
	/// </typeparam>
	public class RangeAreaSeries<T> : HorizontalRangeCategorySeries<T, RangeAreaSeriesModel, RangeAreaSeries<T>>
	where T : class
	{
	}

	/// <summary>
	/// Adds no settings of its own beyond the range category series base.
	/// </summary>
	public class RangeAreaSeriesModel : HorizontalRangeCategorySeriesModel
	{
	
	}

	/// <summary>
	/// Defines an rangeColumn series model
	/// that is used to create and configure the HorizontalRangeCategorySeries
	/// for the <c>RadialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the radial chart.
	/// </typeparam>
	public class RangeColumnSeries<T> : HorizontalRangeCategorySeries<T, RangeColumnSeriesModel, RangeColumnSeries<T>>
	where T : class
	{
		#region Methods
		
		
		public RangeColumnSeries<T> RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			return this;
		}

		public RangeColumnSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}

		#endregion // Methods
	}

	public class RangeColumnSeriesModel : HorizontalRangeCategorySeriesModel
	{
		#region Properties
		
		public double? RadiusX
		{
			get
			{
				return GetDouble("radiusX");
			}
			set
			{
				SetDouble("radiusX", value);
			}
		}

		public double? RadiusY
		{
			get
			{
				return GetDouble("radiusY");
			}
			set
			{
				SetDouble("radiusY", value);
			}
		}

		#endregion // Properties

	}

	/// <summary>
	/// Defines an scatterArea series model
	/// that is used to create and configure the XYTriangulatingSeries
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public abstract class XYTriangulatingSeries<T, M, A> : Series<T, M, A>
		 where T : class
		 where M : XYTriangulatingSeriesModel, new( )
		 where A : XYTriangulatingSeries<T, M, A>
	{
		#region Methods 

		/// <summary>
		/// Sets the value of the XMemberPath property for the linear 
		/// chart series model.
		/// </summary>
		public A XMemberPath( string xMemberPath )
		{
			// Uses the same builder pattern as the shape series: set the value on the typed model,
			// then return the derived builder.
			M model = this.Model as M;
			model.XMemberPath = xMemberPath;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the YMemberPath property for the linear 
		/// chart series model.
		/// </summary>
		public A YMemberPath( string yMemberPath )
		{
			M model = this.Model as M;
			model.YMemberPath = yMemberPath;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the XAxis property for the linear 
		/// chart series model.
		/// </summary>
		public A XAxis( string xAxis )
		{
			M model = this.Model as M;
			model.XAxis = xAxis;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the YAxis property for the linear 
		/// chart series model.
		/// </summary>
		public A YAxis( string yAxis )
		{
			M model = this.Model as M;
			model.YAxis = yAxis;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the TriangleVertexMemberPath1 property for the linear 
		/// chart series model.
		/// </summary>
		public A TriangleVertexMemberPath1( string triangleVertexMemberPath1 )
		{
			M model = this.Model as M;
			model.TriangleVertexMemberPath1 = triangleVertexMemberPath1;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the TriangleVertexMemberPath2 property for the linear 
		/// chart series model.
		/// </summary>
		public A TriangleVertexMemberPath2( string triangleVertexMemberPath2 )
		{
			M model = this.Model as M;
			model.TriangleVertexMemberPath2 = triangleVertexMemberPath2;

			return ( A ) this;
		}

		/// <summary>
		/// Sets the value of the TriangleVertexMemberPath3 property for the linear 
		/// chart series model.
		/// </summary>
		public A TriangleVertexMemberPath3( string triangleVertexMemberPath3 )
		{
			M model = this.Model as M;
			model.TriangleVertexMemberPath3 = triangleVertexMemberPath3;

			return ( A ) this;
		}

		#endregion // Methods 
	}
	/// <summary>
	/// Defines an scatterArea series model
	/// that is used to create and configure the XYTriangulatingSeries
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class ScatterAreaSeries<T> : XYTriangulatingSeries<T, ScatterAreaSeriesModel, ScatterAreaSeries<T>>
	where T : class
	{
		#region Methods

		/// <summary>
		/// Sets the value of the ColorMemberPath property.
		/// </summary>
		public ScatterAreaSeries<T> ColorMemberPath(string colorMemberPath)
		{
			Model.ColorMemberPath = colorMemberPath;
			return this;
		}

		#endregion // Methods
	}

	/// <summary>
	/// Settings shared by series that are drawn from triangulated XY data. The three vertex paths
	/// name fields of the data items.
	/// </summary>
	public abstract class XYTriangulatingSeriesModel : SeriesModel
	{
		#region Properties 

		public string XMemberPath
		{
			get
			{
				return GetString("xMemberPath");
			}
			set
			{
				SetString("xMemberPath", value);
			}
		}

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

		public string XAxis
		{
			get
			{
				return GetString("xAxis");
			}
			set
			{
				SetString("xAxis", value);
			}
		}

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

		public string TriangleVertexMemberPath1
		{
			get
			{
				return GetString("triangleVertexMemberPath1");
			}
			set
			{
				SetString("triangleVertexMemberPath1", value);
			}
		}

		public string TriangleVertexMemberPath2
		{
			get
			{
				return GetString("triangleVertexMemberPath2");
			}
			set
			{
				SetString("triangleVertexMemberPath2", value);
			}
		}

		public string TriangleVertexMemberPath3
		{
			get
			{
				return GetString("triangleVertexMemberPath3");
			}
			set
			{
				SetString("triangleVertexMemberPath3", value);
			}
		}

		#endregion // Properties 
	}

	/// <summary>
	/// Adds the color member path to the triangulating series settings.
	/// </summary>
	public class ScatterAreaSeriesModel : XYTriangulatingSeriesModel
	{
		#region Properties

		/// <summary>
		/// Gets or sets the source of the color, 
		/// which should be applied to the series.
		/// </summary>
		public string ColorMemberPath
		{
			get
			{
				return GetString("colorMemberPath");
			}
			set
			{
				SetString("colorMemberPath", value);
			}
		} 
		#endregion // Properties

	}

	/// <summary>
	/// Defines an scatterLine series model
	/// that is used to create and configure the ScatterBase
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class ScatterLineSeries<T> : ScatterBase<T, ScatterLineSeriesModel, ScatterLineSeries<T>>
	where T : class
	{
		#region Methods

		public ScatterLineSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
		{
			this.Model.UnknownValuePlotting = unknownValuePlotting;
			return this;
		}

		#endregion // Methods
	}

	public class ScatterLineSeriesModel : ScatterBaseModel
	{
		#region Properties

		public UnknownValuePlotting? UnknownValuePlotting
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting", value);
			}
		}

		#endregion // Properties

	}

	/// <summary>
	/// Defines an scatter series model
	/// that is used to create and configure the ScatterBase
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class ScatterSeries<T> : ScatterBase<T, ScatterSeriesModel, ScatterSeries<T>>
	where T : class
	{}

	public class ScatterSeriesModel : ScatterBaseModel
	{
	
	}

	/// <summary>
	/// Defines an shape series model
	/// that is used to create and configure the ShapeSeriesBase
	/// for the <c>GeographicChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the geographic chart.
	/// </typeparam>
	public class ShapeSeries<T> : ShapeSeriesBase<T, ShapeSeriesModel, ShapeSeries<T>>
	where T : class
	{
		#region Methods

		public ShapeSeries<T> MarkerType(Infragistics.Web.Mvc.MarkerType markerType)
		{
			this.Model.MarkerType = markerType;
			return this;
		}

		public ShapeSeries<T> MarkerBrush(string markerBrush)
		{
			this.Model.MarkerBrush = markerBrush;
			return this;
		}

		public ShapeSeries<T> MarkerOutline(string markerOutline)
		{
			this.Model.MarkerOutline = markerOutline;
			return this;
		}

		public ShapeSeries<T> MarkerCollisionAvoidance(CollisionAvoidanceType markerCollisionAvoidance)
		{
			this.Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
			return this;
		}

		#endregion // Methods
	}

	/// <summary>
	/// Marker settings are added here for shape series only; polyline series do not get them.
	/// </summary>
	public class ShapeSeriesModel : ShapeSeriesBaseModel
	{
		#region Properties

		public MarkerType? MarkerType
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.MarkerType>("markerType");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.MarkerType>("markerType", value);
			}
		}

		public string MarkerBrush
		{
			get
			{
				return GetString("markerBrush");
			}
			set
			{
				SetString("markerBrush", value);
			}
		}

		public string MarkerOutline
		{
			get
			{
				return GetString("markerOutline");
			}
			set
			{
				SetString("markerOutline", value);
			}
		}

		public CollisionAvoidanceType? MarkerCollisionAvoidance
		{
			get
			{
				return GetStringEnum<Infragistics.Web.Mvc.CollisionAvoidanceType>("markerCollisionAvoidance");
			}
			set
			{
				SetCamelizedStringEnum<Infragistics.Web.Mvc.CollisionAvoidanceType>("markerCollisionAvoidance", value);
			}
		}

		#endregion // Properties

	}

	/// <summary>
	/// Defines an splineArea series model
	/// that is used to create and configure the SplineSeriesBase
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class SplineAreaSeries<T> : SplineSeriesBase<T, SplineAreaSeriesModel, SplineAreaSeries<T>>
	where T : class
	{
	}

	/// <summary>
	/// Adds no settings of its own beyond the spline series base.
	/// </summary>
	public class SplineAreaSeriesModel : SplineSeriesBaseModel
	{
	
	}

	/// <summary>
	/// Defines an spline series model
	/// that is used to create and configure the HorizontalAnchoredCategorySeries
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class SplineSeries<T> : SplineSeriesBase<T, SplineSeriesModel, SplineSeries<T>>
	where T : class
	{
	}

	public class SplineSeriesModel :SplineSeriesBaseModel
	{
	
	}

	/// <summary>
	/// Defines an step area series model
	/// that is used to create and configure the StepAreaSeries
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class StepAreaSeries<T> : HorizontalAnchoredCategorySeries<T, StepAreaSeriesModel, StepAreaSeries<T>>
	where T : class
	{
	}

	public class StepAreaSeriesModel : HorizontalAnchoredCategorySeriesModel
	{
		
	}

	/// <summary>
	/// Defines a step series model
	/// that is used to create and configure StepLineSeries
	/// for the <c>XYChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the xy chart.
	/// </typeparam>
	public class StepLineSeries<T> : HorizontalAnchoredCategorySeries<T, StepLineSeriesModel, StepLineSeries<T>>
	where T : class
	{
	}

	public class StepLineSeriesModel : HorizontalAnchoredCategorySeriesModel
	{
		
	}

	/// <summary>
	/// Defines an typicalPrice indicator model
	/// that is used to create and configure the StrategyBasedIndicator
	/// for the <c>FinancialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the financial chart.
	/// </typeparam>
	public class TypicalPriceIndicator<T> : StrategyBasedIndicator<T, TypicalPriceIndicatorModel, TypicalPriceIndicator<T>>
	where T : class
	{
	}

	/// <summary>
	/// Adds no settings of its own; the indicator is configured entirely through the strategy-based
	/// indicator base.
	/// </summary>
	public class TypicalPriceIndicatorModel : StrategyBasedIndicatorModel
	{
	
	}

	/// <summary>
	/// Defines an waterfall series model
	/// that is used to create and configure the HorizontalAnchoredCategorySeries
	/// for the <c>FinancialChartModel</c>.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the data item used as view model for the financial chart.
	/// </typeparam>
	public class WaterfallSeries<T> : HorizontalAnchoredCategorySeries<T, WaterfallSeriesModel, WaterfallSeries<T>>
	where T : class
	{
		#region Methods
		
		/// <summary>
		/// Sets negative brush for the chart.
		/// </summary>
		public WaterfallSeries<T> NegativeBrush(string negativeBrush)
		{
			this.Model.NegativeBrush = negativeBrush;
			return this;
		}

		/// <summary>
		/// Sets the radiusx of the waterfall series.
		/// </summary>
		public WaterfallSeries<T> RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			return this;
		}

		/// <summary>
		/// Sets the radiusy of the waterfall series.
		/// </summary>
		public WaterfallSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}

		#endregion // Methods
	}

	/// <summary>
	/// Represents a <c>WaterfallSeries</c> object
	/// that is used to configure chart display.
	/// </summary>
	public class WaterfallSeriesModel : HorizontalAnchoredCategorySeriesModel
	{
		#region Properties
		
		/// <summary>
		/// Gets and sets the negativebrush for the chart.
		/// </summary>
		public string NegativeBrush
		{
			get
			{
				return GetString("negativeBrush");
			}
			set
			{
				SetString("negativeBrush", value);
			}
		}

		/// <summary>
		/// Gets and sets the radiusx for the chart.
		/// </summary>
		public double? RadiusX
		{
			get
			{
				return GetDouble("radiusX");
			}
			set
			{
				SetDouble("radiusX", value);
			}
		}

		/// <summary>
		/// Gets and sets the radiusy for the chart.
		/// </summary>
		public double? RadiusY
		{
			get
			{
				return GetDouble("radiusY");
			}
			set
			{
				SetDouble("radiusY", value);
			}
		}

		#endregion // Properties
	}
}
