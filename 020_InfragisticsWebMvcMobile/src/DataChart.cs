using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Collections;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Builder for the mobile data chart. T is the row type used by the axes and series builders,
	/// and the HtmlHelper is kept for rendering.
	/// </summary>
	public class DataChart<T> : SeriesViewer<T, DataChartModel, DataChart<T>>
		where T : class
	{
		// Private member to store an instance of HtmlHelper which we will be using to render our control.
		private HtmlHelper _helper = null;


		#region Constructors

		/// <summary>
		/// Implicit Constructor that takes an instance of HtmlHelper
		/// </summary>
		/// <param name="helper">HtmlHelper instance that is used to Render the Control.</param>
		public DataChart(HtmlHelper helper)
		{
			//Set the internal reference to the helper.
			this._helper = helper;
		}

		#endregion //Constructors

		
		#region Methods

		#region ID Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.ID"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="id">A <see cref="System.String"/> value specifying the ID attribute of the element the object will be rendered into.</param>
		/// <returns></returns>
		public DataChart<T> ID(string id)
		{
			// The ID becomes the target element's id and the key the client uses to create the
			// widget.
			Model.ID = id;
			return this;
		}
		#endregion // ID Method

			
		#region LocalSchemaTransform Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.LocalSchemaTransform"/> property using a Boolean value.
		/// </summary>
		/// <param name="localSchemaTransform">During databinding - will transform the data fields in the datasource to the property names so the control will be able to understand the schema (indicates whether LocalSchemaTransform will execute) (default is true).  </param>
		/// <returns></returns>
		public DataChart<T> LocalSchemaTransform(bool localSchemaTransform)
		{
			// When this is not true, DataBind passes the raw DataSource through unchanged.
			Model.LocalSchemaTransform = localSchemaTransform;
			return this;
		}
		#endregion // LocalSchemaTransform Method

			
		#region Width Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Width"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="width">A <see cref="System.String"/> value specifying the Width of the object, in pixels, or 100% if not specified.</param>
		/// <returns></returns>
		public DataChart<T> Width(string width)
		{
			Model.Width = width;
			return this;
		}
		#endregion // Width Method

		#region Height Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Height"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="height">A <see cref="System.String"/> value specifying the Height of the object, in pixels, or 100% if not specified.</param>
		/// <returns></returns>
		public DataChart<T> Height(string height)
		{
			Model.Height = height;
			return this;
		}
		#endregion // Height Method

		
		#region DataBind Method

		/// <summary>
		/// Binds the data source, axes and series of the underlying <see cref="DataChartModel"/>.
		/// </summary>
		public DataChart<T> DataBind()
		{
			// Call this after the data source, axes and series are set. DataBind reads Axes and
			// Series, so an earlier call misses them.
			this.Model.DataBind();
			return this;
		}
		#endregion // DataBind Method

		#region Axes Method
		/// <summary>
		/// Sets the Axes for this DataChart.
		/// </summary>
		/// <param name="builder">A building function that takes an <see cref="AxesBuilder{T}"/> instance.</param>
		/// <returns></returns>
		public DataChart<T> Axes(Action<AxesBuilder<T>> builder)
		{
			// A fresh builder is filled by the callback, so calling Axes twice replaces the
			// earlier axes instead of appending to them.
			AxesBuilder<T> axesBuilder = new AxesBuilder<T>();
			builder(axesBuilder);
			Model.Axes = axesBuilder.Axes;
			return this;
		}
		#endregion Axes Method

		#region Series Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Series"/> property using a <see cref="SeriesBuilder{T}"/> /> value. 
		/// </summary>
		/// <param name="builder">A <see cref="SeriesBuilder{T}"/> value specifying the Series collection.</param>
		/// <returns></returns>
		public DataChart<T> Series(Action<SeriesBuilder<T>> builder)
		{
			// Calling Series twice replaces the earlier list in the same way.
			SeriesBuilder<T> seriesBuilder = new SeriesBuilder<T>();
			builder(seriesBuilder);
			Model.Series = seriesBuilder.Series;
			return this;
		}
		#endregion // Series Method

		#region Legend Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Legend"/> property using a <see cref="Legend"/> class.
		/// </summary>
		/// <param name="builder">A <see cref="Legend"/> class that represents a chart's legend.</param>
		/// <returns></returns>
		public DataChart<T> Legend(Action<Legend> builder)
		{
			// Only the legend's model is stored. The Legend builder object is dropped after the
			// callback runs.
			Legend legend = new Legend();
			builder(legend);
			Model.Legend = legend.Model;
			return this;
		}
		#endregion // Legend Method

		#region Brushes Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Brushes"/> property using a <see cref="System.Collections.Generic.IEnumerable<string>"/> value. 
		/// </summary>
		/// <param name="brushes">A <see cref="System.Collections.Generic.IEnumerable<string>"/> value specifying the brushes to use for series, if a <see cref="FillScale"/> is not specified.</param>
		/// <returns></returns>
		public DataChart<T> Brushes(List<string> brushes)
		{
			// The list is stored as given, without a copy, so later changes to the caller's list
			// can show up in the output.
			Model.Brushes = brushes;
			return this;
		}
		#endregion // Brushes Method

		#region MarkerBrushes Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.MarkerBrushes"/> property using a <see cref="System.Collections.Generic.IEnumerable<string>"/> value. 
		/// </summary>
		/// <param name="markerBrushes">A <see cref="System.Collections.Generic.IEnumerable<string>"/> value specifying the brushes to use for markers.</param>
		/// <returns></returns>
		public DataChart<T> MarkerBrushes(List<string> markerBrushes)
		{
			Model.MarkerBrushes = markerBrushes;
			return this;
		}
		#endregion // MarkerBrushes Method

		#region Outlines Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Outlines"/> property using a <see cref="System.Collections.Generic.IEnumerable<string>"/> value. 
		/// </summary>
		/// <param name="outlines">A <see cref="System.Collections.Generic.IEnumerable<string>"/> value specifying the outline brushes to use for series.</param>
		/// <returns></returns>
		public DataChart<T> Outlines(List<string> outlines)
		{
			Model.Outlines = outlines;
			return this;
		}
		#endregion // Outlines Method

		#region MarkerOutlines Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.MarkerOutlines"/> property using a <see cref="System.Collections.Generic.IEnumerable<string>"/> value. 
		/// </summary>
		/// <param name="markerOutlines">A <see cref="System.Collections.Generic.IEnumerable<string>"/> value specifying the outline brushes to use for markers.</param>
		/// <returns></returns>
		public DataChart<T> MarkerOutlines(List<string> markerOutlines)
		{
			Model.MarkerOutlines = markerOutlines;
			return this;
		}
		#endregion // MarkerOutlines Method

		#region PreviewRect Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.PreviewRect"/> property using a <see cref="object" /> value. 
		/// </summary>
		/// <param name="left">Double value representing the Left Position of the PreviewRect</param>
		/// <param name="top">Double value representing the Top Position of the PreviewRect</param>
		/// <param name="width">Double value representing the Width of the PreviewRect</param>
		/// <param name="height">Double value representing the Height of the PreviewRect</param>
		/// <returns></returns>
		public DataChart<T> PreviewRect(double left, double top, double width, double height)
		{
			// Builds the same kind of pixel rectangle that WindowRect uses.
			CanvasRectModel  previewRect = new CanvasRectModel(left, top, width, height);
			Model.PreviewRect = previewRect;
			return this;
		}
		#endregion // PreviewRect Method

		#region CrosshairPoint Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.CrosshairPoint"/> property using a <see cref="object" /> value. 
		/// </summary>
		/// <param name="x">Double value representing the horizontal location of the chart's crosshair.</param>
		/// <param name="y">Double value representing the vertical location of the chart's crosshair.</param>
		/// <returns></returns>
		public DataChart<T> CrosshairPoint(double x, double y)
		{
			// The point is in pixels, not data units.
			PointModel crosshairPoint = new PointModel(x, y);
			Model.CrosshairPoint = crosshairPoint;
			return this;
		}
		#endregion // CrosshairPoint Method

		#region SyncChannel Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.SyncChannel"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="syncChannel">A <see cref="System.String"/> value specifying the SyncChannel.</param>
		/// <returns></returns>
		public DataChart<T> SyncChannel(string syncChannel)
		{
			Model.SyncChannel = syncChannel;
			return this;
		}
		#endregion // SyncChannel Method

		#region SynchronizeVertically Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.SynchronizeVertically"/> property using a Boolean value.
		/// </summary>
		/// <param name="synchronizeVertically">A value specifying whether this DataChart will sync vertically with other cells in the same row that share the same SyncChannel.  </param>
		/// <returns></returns>
		public DataChart<T> SynchronizeVertically(bool synchronizeVertically)
		{
			Model.SynchronizeVertically = synchronizeVertically;
			return this;
		}
		#endregion // SynchronizeVertically Method

		#region SynchronizeHorizontally Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.SynchronizeHorizontally"/> property using a Boolean value.
		/// </summary>
		/// <param name="synchronizeHorizontally">A value specifying whether this DataChart will sync horizontally with other cells in the same column that share the same SyncChannel.  </param>
		/// <returns></returns>
		public DataChart<T> SynchronizeHorizontally(bool synchronizeHorizontally)
		{
			Model.SynchronizeHorizontally = synchronizeHorizontally;
			return this;
		}
		#endregion // SynchronizeHorizontally Method

		#region DataSourceUrl Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.DataSourceUrl"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="dataSourceUrl">A <see cref="System.String"/> value specifying the url to get data from.</param>
		/// <returns></returns>
		public DataChart<T> DataSourceUrl(string dataSourceUrl)
		{
			Model.DataSourceUrl = dataSourceUrl;
			return this;
		}
		#endregion // DataSourceUrl Method

		#region DataSourceType Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.DataSourceType"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="dataSourceType">A <see cref="System.String"/> value specifying the type of data being requested in the url.</param>
		/// <returns></returns>
		public DataChart<T> DataSourceType(string dataSourceType)
		{
			Model.DataSourceType = dataSourceType;
			return this;
		}
		#endregion // DataSourceType Method

		#region ResponseDataKey Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.ResponseDataKey"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="responseDataKey">A <see cref="System.String"/> value specifying the data key to use to get data from the response.</param>
		/// <returns></returns>
		public DataChart<T> ResponseDataKey(string responseDataKey)
		{
			Model.ResponseDataKey = responseDataKey;
			return this;
		}
		#endregion // ResponseDataKey Method

		#region ResponseDataType Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.ResponseDataType"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="responseDataType">A <see cref="System.String"/> number indicating the type of data to get from the response.</param>
		/// <returns></returns>
		public DataChart<T> ResponseDataType(string responseDataType)
		{
			Model.ResponseDataType = responseDataType;
			return this;
		}
		#endregion // ResponseDataType Method

		#region HtmlAttributes Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.HtmlAttributes"/> property using a <see cref="IDictionary<string, object>"/> value.
		/// </summary>
		/// <param name="htmlAttributes">An <see cref="IDictionary<string, object>"/> that contains the HTML attributes to set for the element.</param>
		/// <returns>The current <see cref="DataChart<T>"/> instance</returns>
		public DataChart<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			this.Model.HtmlAttributes = htmlAttributes;
			return this;
		}
		#endregion // HtmlAttributes Method

		#region Theme Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.Theme"/> property using a <see cref="System.String"/> value.
		/// </summary>
		/// <param name="theme">A <see cref="System.String"/> value specifying the Theme for the control. This string should contain the name of the stylesheet file without the file extension.</param>
		/// <returns></returns>
		public DataChart<T> Theme(string theme)
		{
			Model.Theme = theme;
			return this;
		}
		#endregion // Theme Method




		#endregion //Methods

		#region Rendering

		/// <summary>
		/// Renders the control.
		/// </summary>
		/// <returns></returns>
		public MvcHtmlString Render()
		{
			// Renders using the model as it is now. Any data binding must already have run,
			// because serialization reads the bound data source.
			return MvcHtmlString.Create(new DataChartRenderer(_helper, Model).Render());
		}
		#endregion //Rendering
		#region IsSquare Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.IsSquare"/> property using a Boolean value.
		/// </summary>
		/// <param name="isSquare">Determines whether the chart should size one square unit both horizontally and vertically, form swimlanes in both directions, scale the axis line thicknesses and tickmark sizes in both directions, and preserve aspect ratio when applying zoom gestures.  </param>
		/// <returns></returns>
		public DataChart<T> IsSquare(bool isSquare)
		{
			Model.IsSquare = isSquare;
			return this;
		}
		#endregion // IsSquare Method

		#region GridMode Method
		/// <summary>
		/// Sets the <see cref="DataChartModel.GridMode"/> property using a <see cref="Infragistics.Web.Mvc.GridMode"/> value. 
		/// </summary>
		/// <param name="gridMode">A <see cref="Infragistics.Web.Mvc.GridMode"/> value specifying the order in which data series alternate backgrounds and grid lines.</param>
		/// <returns></returns>
		public DataChart<T> GridMode(GridMode gridMode)
		{
			Model.GridMode = gridMode;
			return this;
		}
		#endregion // GridMode Method

	}
}
