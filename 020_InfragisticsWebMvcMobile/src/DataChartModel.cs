using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// The Model object used during the binding of client side resources for the widget.
	/// </summary>
	public partial class DataChartModel : SeriesViewerModel
	{
		#region Members

		/// <summary>
		/// The data that is actually serialized. It holds either the transformed DataView data or
		/// the raw DataSource, chosen in DataBind.
		/// </summary>
		object _dataSource;

		#endregion

		#region Properties


		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether during databinding the DataChart should transform the datasource fields to the property names so DataChart can understand the schema
		/// </summary>
		public bool? LocalSchemaTransform
		{
			// An auto-property, so it never enters the model store and is not sent to the client.
			// It only steers DataBind.
			get;
			set;
		}

		#region Width Property

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the Width of the object, in pixels, or 100% if not specified.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="100%"/>
		/// </Remarks>
		[Required()]
		public string Width
		{
			get { return GetString("width"); }
			set
			{
				SetString("width", value);
			}
		}
		#endregion //Width Property

		#region Height Property

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the Height of the object, in pixels, or 100% if not specified.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="100%"/>
		/// </Remarks>
		[Required()]
		public string Height
		{
			get { return GetString("height"); }
			set
			{
				SetString("height", value);
			}
		}
		#endregion //Height Property

        /// <summary>
        /// Gets or sets an <see cref="Object"/>&lt;<see cref="Object"/>&gt; value that determines the data service client that retrieves data from the queryable association.
        /// </summary>
		[Required()]
		public object DataSource
		{
			// This store entry holds the raw source. SerializeDataSources replaces it with a JSON
			// literal while the model is converted to JSON.
			get { return GetValue<object>("dataSource"); }
			set { SetValue<object>("dataSource", value); }
		}

        /// <summary>
        /// Gets or sets a <see cref="String"/> value that determines the url to get data from.
        /// </summary>
		public string DataSourceUrl
		{
			get { return GetString("dataSourceUrl"); }
			set
			{
				SetString("dataSourceUrl", value);
			}
		}

        /// <summary>
        /// Gets or sets a <see cref="String"/> value that determines the type of data being requested in the url.
        /// </summary>
		public string DataSourceType
		{
			get { return GetString("dataSourceType"); }
			set
			{
				SetString("dataSourceType", value);
			}
		}

        /// <summary>
        /// Gets or sets a <see cref="String"/> value that determines the data key to use to get data from the response.
        /// </summary>
		public string ResponseDataKey
		{
			get { return GetString("responseDataKey"); }
			set
			{
				SetString("responseDataKey", value);
			}
		}

        /// <summary>
        /// Gets or sets a <see cref="String"/> value that determines the type of data to get from the response.
        /// </summary>
		public string ResponseDataType
		{
			get { return GetString("responseDataType"); }
			set
			{
				SetString("responseDataType", value);
			}
		}


		/// <summary>
		/// Gets or sets a <see cref="Infragistics.Web.Mvc.LegendModel"/> value that determines the Legend the DataChart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Legend"/>
		/// </Remarks>
		public LegendModel Legend
		{
			// Stored as a nested model, so the legend's own settings serialize inside the chart
			// options.
			get { return this.GetValueModel<LegendModel>("legend"); }
			set { this.SetModel<LegendModel>("legend", value); }
		}




		/// <summary>
		/// Gets or sets a <see cref="List<AxisModel>"/> value that determines the axes the Chart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="new List<AxisModel>()"/>
		/// </Remarks>
		public List<AxisModel> Axes
		{
			// GetDataMemberPaths walks this list without a null check, so a null value would
			// throw there; DataBind skips a null list.
			get { return this.GetIEnumerable<List<AxisModel>>("axes"); }
			set { this.SetIEnumerable<List<AxisModel>>("axes", value); }
		}



		/// <summary>
		/// Gets or sets a <see cref="List<SeriesModel>"/> value that determines the series the Chart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="new List<SeriesModel>()"/>
		/// </Remarks>
		public List<SeriesModel> Series
		{
			get { return this.GetIEnumerable<List<SeriesModel>>("series"); }
			set { this.SetIEnumerable<List<SeriesModel>>("series", value); }
		}



		/// <summary>
		/// Gets or sets a <see cref="List<string>"/> value that determines the fallback brushes the Chart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public List<string> Brushes
		{
			get { return this.GetIEnumerable<List<string>>("brushes"); }
			set { this.SetIEnumerable<List<string>>("brushes", value); }
		}



		/// <summary>
		/// Gets or sets a <see cref="List<string>"/> value that determines the fallback marker brushes the Chart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public List<string> MarkerBrushes
		{
			get { return this.GetIEnumerable<List<string>>("markerBrushes"); }
			set { this.SetIEnumerable<List<string>>("markerBrushes", value); }
		}



		/// <summary>
		/// Gets or sets a <see cref="List<string>"/> value that determines the fallback outlines the Chart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public List<string> Outlines
		{
			get { return this.GetIEnumerable<List<string>>("outlines"); }
			set { this.SetIEnumerable<List<string>>("outlines", value); }
		}



		/// <summary>
		/// Gets or sets a <see cref="List<string>"/> value that determines the fallback marker outlines the Chart will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public List<string> MarkerOutlines
		{
			get { return this.GetIEnumerable<List<string>>("markerOutlines"); }
			set { this.SetIEnumerable<List<string>>("markerOutlines", value); }
		}



		/// <summary>
		/// Gets or sets a <see cref="Infragistics.Web.Mvc.CanvasRectModel"/> value that determines the preview rectangle for the DataChart, in pixels.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public CanvasRectModel PreviewRect
		{
			get { return this.GetValue<CanvasRectModel>("previewRect"); }
			set { this.SetValue<CanvasRectModel>("previewRect", value); }
		}
		#endregion //Properties



		/// <summary>
		/// Gets or sets a <see cref="Infragistics.Web.Mvc.PointModel"/> value that determines the crosshair's location in pixels.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public PointModel CrosshairPoint
		{
			get { return this.GetValue<PointModel>("crosshairPoint"); }
			set { this.SetValue<PointModel>("crosshairPoint", value); }
		}


		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether or not this DataChart will sync vertically with other cells in the same row that share the same SyncChannel.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="true"/>
		/// </Remarks>
		public bool? SynchronizeVertically
		{
			get { return GetBool("synchronizeVertically"); }
			set
			{
				SetBool("synchronizeVertically", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether or not this DataChart will sync horizontally with other cells in the same column that share the same SyncChannel.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="true"/>
		/// </Remarks>
		public bool? SynchronizeHorizontally
		{
			get { return GetBool("synchronizeHorizontally"); }
			set
			{
				SetBool("synchronizeHorizontally", value);
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="string"/> value that determines the SyncChannel.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string SyncChannel
		{
			get { return GetString("syncChannel"); }
			set
			{
				SetString("syncChannel", value);
			}
		}

		#region Theme Property
		/// <summary>
		/// Determines the appearance for all charts.
		/// This value should contain the ID or name of the collection of style rules (without the file extension) excluding the .css.
		/// </summary>
		/// <Remarks>
		/// The collection of style rules can be defined in an external stylesheet or in the same file this control is being rendered.
		/// </Remarks>
		public string Theme
		{
			get
			{
				return GetString("theme");
			}
			set
			{
				SetString("theme", value);
			}
		}
		#endregion //Theme Property



        /// <summary>
        /// Gets or sets a <see cref="LargeJsonResult"/> value that contains the transformed data used by the chart.
        /// </summary>
        /// <Remarks>
        /// The default for this property is <see langword="null"/>
        /// </Remarks>
        public LargeJsonResult DataView { get; set; }

        /// <summary>
        /// Binds the data source, the axes and the series of this DataChart.
        /// </summary>
        public void DataBind()
        {
            // With no DataSource set, only the axes and series are bound. The remote options such
            // as DataSourceUrl are then left to the client.
            if (DataSource != null)
            {
                // Transform only when the flag is explicitly true. A null flag counts as false.
                if (LocalSchemaTransform != null && (bool)LocalSchemaTransform)
                {
                    // The transformed view is cached. A second DataBind, for example through
                    // GetData, reuses it instead of transforming again.
                    if (DataView == null)
                    {
                        // Any enumerable DataSource, such as a plain list, is transformed.
                        DataView = TransformData(GetDataMemberPaths(), (System.Collections.IEnumerable)DataSource);
                    }
                    _dataSource = DataView.Data;
                }
                else
                {
                    _dataSource = DataSource;
                }

            }

            // Axes are bound before series, though neither loop depends on the other's result.
            if (this.Axes != null && this.Axes.Count > 0)
            {
                foreach (AxisModel axModel in this.Axes)
                {
                    axModel.DataBind();
                }
            }

            if (this.Series != null && this.Series.Count > 0)
            {
                foreach (SeriesModel current in this.Series)
                {
                    current.DataBind();
                }
            }
        }

        //Take the data source and turn it into valid JSON and set the JSLiteral
        private void SerializeDataSources()
        {
           
            if (_dataSource != null)
            {
                // Serializes whatever DataBind chose. If DataBind was never called, _dataSource is
                // null and the raw dataSource entry stays as stored.
                System.Web.Script.Serialization.JavaScriptSerializer ser =
                    new System.Web.Script.Serialization.JavaScriptSerializer();
                // Large data sets exceed the serializer's default length limit, so the cap is
                // raised to the maximum.
                ser.MaxJsonLength = Int32.MaxValue;
                ser.RecursionLimit = 100;
                // Overwrites the raw dataSource entry with a JSON literal, so the client receives
                // an array instead of a quoted string.
                SetJSLiteral("dataSource", ser.Serialize(_dataSource));
            
            }
        }
        
      
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            // The data must become a literal before the base class walks the store, or the old
            // value would be emitted.
            SerializeDataSources();
            return base.JsonFromModelStore(store);
        
        }

        /// <summary>
        /// Always returns the cached transformed view. It is null unless LocalSchemaTransform is
        /// true and DataSource is set.
        /// </summary>
        public JsonResult GetData()
        {
            DataBind();
            return DataView;
        }

        /// <summary>
        /// Gets or sets an <see cref="IDictionary{string, object}"/> that contains HTML attributes 
        /// to be applied to the UI element being targeted by this model.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> HtmlAttributes { get; set; }

        /// <summary>
        /// The chart is a top-level widget: its options are written as data attributes of its own
        /// element, and generated ids start with this name.
        /// </summary>
        public override string IdName
        {
            get { return "DataChart"; }
        }
        

        /// <summary>
        /// Collects the data fields the chart uses: every axis Label plus every non-empty member
        /// path property of every series. A path used twice is added twice.
        /// </summary>
        private List<string> GetDataMemberPaths()
        {
            List<string> memberPaths = new List<string>();
            foreach (AxisModel a in this.Axes)
            {
                if (a.Label != null)
                {
                    memberPaths.Add(a.Label);
                }

            }
             
            foreach (object series in this.Series)
            {
                this.AddMemberPathsForSeries(series, memberPaths);

                // A stacked series keeps its member paths on its fragments, so each fragment is
                // scanned as well as the parent.
                if (series is StackedSeriesBaseModel)
                {
                    StackedSeriesBaseModel s = (StackedSeriesBaseModel)series;
                    foreach (StackedFragmentSeriesModel fragment in s.Series)
                    {
                        AddMemberPathsForSeries(fragment, memberPaths);
                    }

                }
                


            }
            return memberPaths;
        }

        private void AddMemberPathsForSeries(object s, List<string> memberPaths)
        {

            // Reflection matches by substring on the runtime type, so derived series pick up their
            // extra paths automatically.
            var memberPathProps = s.GetType().GetProperties().Where(p => p.Name.Contains("MemberPath")).ToList();
            foreach (PropertyInfo pi in memberPathProps)
            {

                string memberPath = null;
                object value = pi.GetValue(s, null);
                if (value != null)
                {
                    memberPath = value.ToString();
                }
                if (!String.IsNullOrEmpty(memberPath))
                {
                    memberPaths.Add(memberPath);
                }


            }
        }
		#region IsSquare Property
		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether the chart should size one square unit both horizontally and vertically, form swimlanes in both directions, scale the axis line thicknesses and tickmark sizes in both directions, and preserve aspect ratio when applying zoom gestures.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="false"/>
		/// </Remarks>
		public bool? IsSquare
		{
			get { return GetBool("isSquare"); }
			set
			{
				SetBool("isSquare", value);
			}
		}
		#endregion //IsSquare Property

		#region GridMode Property

		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="GridMode"/>&gt; value that determines the order in which data series alternate backgrounds and grid lines.
		/// Valid values are:
		/// Acrosss.
		/// Down.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Acrosss"/>
		/// </Remarks>
		public GridMode? GridMode
		{
			// Stored camelized, so the enum name itself is what the client receives.
			get { return this.GetStringEnum<GridMode>("gridMode"); }
			set { this.SetCamelizedStringEnum<GridMode>("gridMode", value); }
		}		
		#endregion //GridMode Property



	}



}
