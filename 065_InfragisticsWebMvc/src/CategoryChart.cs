using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.IO;
using System.Collections;
using Newtonsoft.Json;
using System.Web;
using System.Web.Routing;
using System.Runtime.Serialization.Json;
using System.Dynamic;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A wrapper class, that provides a typed fluent interface to the model.
    /// </summary>
    /// <typeparam name="T">The complex JavaScript element type</typeparam>
    public partial class CategoryChart<T> : XYChart<T, CategoryChartModel, CategoryChart<T>> where T : class
    {

		#region Fields

        private HtmlHelper _helper;

		#endregion
	
 
        public CategoryChart(HtmlHelper helper)
        {
            this._helper = helper;
            // Model is the CategoryChartModel property of the base chart wrapper, so every setter
            // in both files writes to this one instance.
            Model = new CategoryChartModel();
        }
        
		/// <summary>
	    /// Sets the ID attribute for the rendered element.
	    /// </summary>
		/// <param name='id'></param>
		public CategoryChart<T> ID(string id)
		{
			Model.ID = id;		
			return this;
		}

		/// <summary>
		/// Sets the <see cref='CategoryChartModel.LocalSchemaTransform' /> property to the specified value.
		/// </summary>
		/// <param name='localSchemaTransform'>true to apply a local transformation, false otherwise.</param>
		public CategoryChart<T> LocalSchemaTransform(bool localSchemaTransform)
		{
			Model.LocalSchemaTransform = localSchemaTransform;		
			return this;
		}

		/// <summary>
		/// Sets the Width of the rendered control to the specified value.
		/// </summary>
		/// <param name='width'>The width.</param>
		public CategoryChart<T> Width(string width)
		{
			Model.Width = width;		
			return this;
		}

		/// <summary>
		/// Sets the Height of the rendered control to the specified value.
		/// </summary>
		/// <param name='height'>The height.</param>
		public CategoryChart<T> Height(string height)
		{
			Model.Height = height;		
			return this;
		}
			
			/// <summary>
			///	Defines how the widget will get the data from the underlying data source and present it on user interface
			/// </summary>
			public CategoryChart<T> DataBind()
			{
				// Runs the model's data binding at the moment of the call, so it needs DataSource
				// or DataSourceUrl set beforehand.
				Model.DataBind();
				
				return this;
			}
			/// <summary>
			///	sets the DataSource
			/// </summary>
			/// <param name="dataSource">Either Observable Object, Observable Array or Native Array.</param>
			public CategoryChart<T> DataSource(object dataSource)
			{
				Model.DataSource = dataSource;
				return this;
			
			}
			/// <summary>
			///	Since data is not explicitly provided, sets an URL where to get the data from
			/// </summary>
			/// <param name="dataSourceUrl">
			///	(optional) URL to where the dataSource would go to get the data (Implementation of Web API and CalculationMode.DataAccessObject is required).
			///	</param>
			public CategoryChart<T> DataSourceUrl(string dataSourceUrl)
			{
				Model.DataSourceUrl = dataSourceUrl;
				
				return this;
			}
			/// <summary>
			///	Defines the type of the given URL (dataSourceUrl) to call
			/// </summary>
			/// <param name="dataSourceType">The type of the data source URL.</param>
			public CategoryChart<T> DataSourceType(string dataSourceType)
			{
				Model.DataSourceType = dataSourceType;
				
				return this;
			}
			/// <summary>
			///	Defines the key that will be used to get the data from the obtained JSON object (once the server responds)
			/// </summary>
			/// <param name="responseDataKey">If the response is: {results: [0, 1, 2] }, then thresponseDataKey will be "results", and results will be the data source, in this sample.</param>
			public CategoryChart<T> ResponseDataKey(string responseDataKey)
			{
				Model.ResponseDataKey = responseDataKey;
				
				return this;
			}
			/// <summary>
			///	Sets the maximum number of records to be requested from the server
			/// </summary>
			/// <param name="max">.</param>
			public CategoryChart<T> MaxRecCount(int max)
			{
				Model.MaxRecCount = max;
				
				return this;
			}
			/// <summary>
			///	Used to specify the total number of records returned from the server, like total count in a summary query (counting the number of records, not the records themselves, for example)
			/// </summary>
			/// <param name="key">.</param>
			public CategoryChart<T> ResponseTotalRecCountKey(string key)
			{
				Model.ResponseTotalRecCountKey = key;
				
				return this;
			}
			/// <summary>
			/// Gets or sets custom HTML attributes that will be rendered on the root element of the client side component.
			/// </summary>
			public CategoryChart<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
			{
				Model.HtmlAttributes = htmlAttributes;
				
				return this;
			}
			/// <summary>
			///	Sets a function object to be called when specific chart's items are visualized
			/// </summary>
			public CategoryChart<T> FormatLabel(string function)
			{
				Model.FormatLabel = function;
				
				return this;
			}
			/// <summary>
			///	Sets property names of the supplied JSON/.NET objects to be excluded from the visualization
			/// </summary>
			public CategoryChart<T> ExcludedProperties(string[] properties)
			{
				Model.ExcludedProperties = properties;
				
				return this;
			}
			/// <summary>
			///	Sets property names of the supplied JSON/.NET objects to be included in the visualization
			/// </summary>
			public CategoryChart<T> IncludedProperties(string[] properties)
			{
				Model.IncludedProperties = properties;
				
				return this;
			}
		    /// <summary>
		    /// Sets the visualization legend as media associated with the current instance of component
		    /// </summary>
		    /// <param name="builder">The Legend wrapper</param>
		    public CategoryChart<T> Legend(Action<Legend<T>> builder)
		    {		   
		        var legend = new Legend<T>();
		        // The builder is called with no null check, so a null action throws here.
		        builder(legend);
				// Keeps only the legend's model; the Legend wrapper itself is dropped.
				Model.Legend =(LegendModel) legend.Model;
		        return this;
		    }
			/// <summary>
			///	The function provides a means to format the chart's X axis scale labels
			/// </summary>
			public CategoryChart<T> XAxisFormatLabel(string function)
			{
				Model.XAxisFormatLabel = function;
				
				return this;
			}
			/// <summary>
			///	The function provides a means to format the chart's Y axis scale labels
			/// </summary>
			public CategoryChart<T> YAxisFormatLabel(string function)
			{
				Model.YAxisFormatLabel = function;
				
				return this;
			}
			/// <summary>
			///	A List of brushes that will be used in rendering of the chart. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> Brushes(List<string> brushes)
			{
				Model.Brushes = brushes;
				
				return this;
			}

            /// <summary>
            ///	A List of brushes that will be used in rendering of the chart. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> Brushes(Action<List<Brush>> action)
            {
                // Brushes are collected through the callback and then turned into JSON strings, so
                // the model holds one list of strings whichever overload is used.
                List<Brush> brushes = new List<Brush>();
				
				action(brushes);
				List<string> jsBrushes = new List<string>();
				
				foreach (Brush brush in brushes)
				{
					// Each brush model is serialized on its own, so every entry is a JSON object
					// text rather than a notation string.
					jsBrushes.Add(brush.Model.ToJson());
				}
				// Replaces any list set earlier, whether by the string overload or by an earlier
				// callback.
				Model.Brushes = jsBrushes;
                return this;
            }
			/// <summary>
			///	A list of strings that will determine the stroking of the shapes in the chart for value visualization. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> Outlines(List<string> outlines)
			{
				Model.Outlines = outlines;
				
				return this;
			}

            /// <summary>
            ///	A list of strings that will determine the stroking of the shapes in the chart for value visualization. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> Outlines(Action<List<Brush>> action)
            {
                // Same collect-then-serialize pattern as Brushes; a null action throws before
                // anything is stored.
                List<Brush> outlines = new List<Brush>();
				
				action(outlines);
				List<string> jsOutlines = new List<string>();
				
				foreach (Brush outline in outlines)
				{
					jsOutlines.Add(outline.Model.ToJson());
				}
				Model.Outlines = jsOutlines;
                return this;
            }
			/// <summary>
			///	A List of brushes that will be used in rendering of markers in the chart. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> MarkerBrushes(List<string> markerBrushes)
			{
				Model.MarkerBrushes = markerBrushes;
				
				return this;
			}

            /// <summary>
            ///	A List of brushes that will be used in rendering of markers in the chart. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> MarkerBrushes(Action<List<Brush>> action)
            {
                // Same collect-then-serialize pattern; an empty callback leaves an empty list,
                // which still replaces earlier markers.
                List<Brush> markerBrushes = new List<Brush>();
				
				action(markerBrushes);
				List<string> jsMarkerBrushes = new List<string>();
				
				foreach (Brush markerBrush in markerBrushes)
				{
					jsMarkerBrushes.Add(markerBrush.Model.ToJson());
				}
				Model.MarkerBrushes = jsMarkerBrushes;
                return this;
            }
			/// <summary>
			///	A list of strings that will determine the stroking of the markers in the chart. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> MarkerOutlines(List<string> markerOutlines)
			{
				Model.MarkerOutlines = markerOutlines;
				
				return this;
			}

            /// <summary>
            ///	A list of strings that will determine the stroking of the markers in the chart. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> MarkerOutlines(Action<List<Brush>> action)
            {
                List<Brush> markerOutlines = new List<Brush>();
				
				action(markerOutlines);
				List<string> jsMarkerOutlines = new List<string>();
				
				foreach (Brush markerOutline in markerOutlines)
				{
					jsMarkerOutlines.Add(markerOutline.Model.ToJson());
				}
				Model.MarkerOutlines = jsMarkerOutlines;
                return this;
            }
			/// <summary>
			///	A list of marker types to be used in the chart. Markers are visual representation of DataItems inside the series.
			/// </summary>
			public CategoryChart<T> MarkerTypes(List<MarkerType> markerTypes)
			{
				Model.MarkerTypes = markerTypes;
				
				return this;
			}
			/// <summary>
			///	A List of brushes that will be used in rendering of negative values in the chart. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> NegativeBrushes(List<string> NegativeBrushes)
			{
				Model.NegativeBrushes = NegativeBrushes;
				
				return this;
			}

            /// <summary>
            ///	A List of brushes that will be used in rendering of negative values in the chart. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> NegativeBrushes(Action<List<Brush>> action)
            {
                // The local list shares the method name, but the assignment below goes to the
                // model property.
                List<Brush> NegativeBrushes = new List<Brush>();
			
				action(NegativeBrushes);
				List<string> jsNegativeBrushes = new List<string>();
				
				foreach (Brush NegativeBrush in NegativeBrushes)
				{
					jsNegativeBrushes.Add(NegativeBrush.Model.ToJson());
				}
				Model.NegativeBrushes = jsNegativeBrushes;
                return this;
            }
			/// <summary>
			///	A list of strings that will determine the stroking of the negative values in the chart. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> NegativeOutlines(List<string> NegativeOutlines)
			{
				Model.NegativeOutlines = NegativeOutlines;
				
				return this;
			}

            /// <summary>
            ///	A list of strings that will determine the stroking of the negative values in the chart. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> NegativeOutlines(Action<List<Brush>> action)
            {
                List<Brush> NegativeOutlines = new List<Brush>();
				
				action(NegativeOutlines);
				List<string> jsNegativeOutlines = new List<string>();
				
				foreach (Brush NegativeOutline in NegativeOutlines)
				{
					jsNegativeOutlines.Add(NegativeOutline.Model.ToJson());
				}
				Model.NegativeOutlines = jsNegativeOutlines;
                return this;
            }
			/// <summary>
			///	Sets the interior tooltip template using tokens enclosed in {}. The following tokens are available: {PropName}, {Key}, {Time}, {Value}. Events to know when tooltip is shown, hidden, adding custom css classes for the tooltip, etc.: tooltipShowing, tooltipShown, tooltipHiding, tooltipHidden.
			/// </summary>
			public CategoryChart<T> TooltipTemplate(string value)
			{
				Model.TooltipTemplate = value;
				
				return this;
			}
			/// <summary>
			///	A List of brushes that will be used in rendering of trendlines in the chart. All values has to be specified in Silverlight brush notation
			/// </summary>
			public CategoryChart<T> TrendLineBrushes(List<string> TrendLineBrushes)
			{
				Model.TrendLineBrushes = TrendLineBrushes;
				
				return this;
			}

            /// <summary>
            ///	A List of brushes that will be used in rendering of trendlines in the chart. All values has to be specified in Silverlight brush notation
            /// </summary>
            public CategoryChart<T> TrendLineBrushes(Action<List<Brush>> action)
            {
                List<Brush> TrendLineBrushes = new List<Brush>();
				
				action(TrendLineBrushes);
				List<string> jsTrendLineBrushes = new List<string>();
				
				foreach (Brush TrendLineBrush in TrendLineBrushes)
				{
					jsTrendLineBrushes.Add(TrendLineBrush.Model.ToJson());
				}
				Model.TrendLineBrushes = jsTrendLineBrushes;
                return this;
            }
			/// <summary>
			///	Sets the part of the chart's data range to use during the rendering. Used to focus and zoom in a specific part of the chart's range.
			/// </summary>
			public CategoryChart<T> WindowRect(double left, double top, double width, double height)
			{
				// The four values go straight to the rect with no range check; the chart reads
				// them as a fraction of its data range.
				var windowRect = new CanvasRectModel(left, top, width, height);
				Model.WindowRect =(CanvasRectModel) windowRect;
				return this;
			}
			/// <summary>
			///	Sets the extent that the x-axis occupies in absolute layout amount.
			/// </summary>
			public CategoryChart<T> XAxisExtent(double value)
			{
				Model.XAxisExtent = value;
				
				return this;
			}
			/// <summary>
			///	Sets the extent that the y-axis occupies in absolute layout amount.
			/// </summary>
			public CategoryChart<T> YAxisExtent(double value)
			{
				Model.YAxisExtent = value;
				
				return this;
			}
			/// <summary>
			///	Sets the text to show on the x-axis label.
			/// </summary>
			public CategoryChart<T> XAxisLabel(string value)
			{
				Model.XAxisLabel = value;
				
				return this;
			}
			/// <summary>
			///	Sets the text to show on the y-axis label.
			/// </summary>
			public CategoryChart<T> YAxisLabel(string value)
			{
				Model.YAxisLabel = value;
				
				return this;
			}
		
        public MvcHtmlString Render(){
            // Always renders a new element, because it passes false for useExistingElement.
            var r = new CategoryChartRenderer(_helper,Model);
            return MvcHtmlString.Create(r.Render(false));
        }
		
		/// <summary>
		///	Sets the transition duration for the transition in animation.
		/// </summary>
		/// <param name="transitionInDuration">Transition duration in milliseconds.</param>
		public new CategoryChart<T> TransitionInDuration(int transitionInDuration)
		{
			Model.TransitionInDuration = transitionInDuration;
			return this;
		}
		/// <summary>
		/// Sets a value that represents the kinds of plots that have currently been transitioned in.
		/// </summary>
		/// <param name="chartType">XyPlotType option.</param>
		public CategoryChart<T> ChartType(CategoryChartType chartType)
		{
			Model.ChartType = chartType;
			return this;
		}
		/// <summary>
		/// Sets a value indicating whether and how marker overlapping is prevented from occurring through auto-layout.
		/// </summary>
		/// <param name="markerCollisionAvoidance">CollisionAvoidance option.</param>
		public CategoryChart<T> MarkerCollisionAvoidance(CategorySeriesMarkerCollisionAvoidance markerCollisionAvoidance)
		{
			Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
			return this;
		}
		/// <summary>
		///	Sets whether to display the default transition in animation
		/// </summary>
		/// <param name="isTransitionInEnabled">true to enable transition.</param>
		public new CategoryChart<T> IsTransitionInEnabled(bool isTransitionInEnabled)
		{
			Model.IsTransitionInEnabled = isTransitionInEnabled;
			return this;
		}
		/// <summary>
		/// Sets movement of the items in the series when indexes are updated.
		/// </summary>
		/// <param name="transitionInMode">TransitionInMode option.</param>
		public CategoryChart<T> TransitionInMode(CategoryTransitionInMode transitionInMode)
		{
			Model.TransitionInMode = transitionInMode;
			return this;
		}
		/// <summary>
		/// Sets a value specifying how to slowdown the items in the series while they are transitioning in.
		/// </summary>
		/// <param name="transitionInSpeedType">TransitionInSpeedType option.</param>
		public new CategoryChart<T> TransitionInSpeedType(TransitionInSpeedType transitionInSpeedType)
		{
			Model.TransitionInSpeedType = transitionInSpeedType;
			return this;
		}
		/// <summary>
		/// Sets the interval between the labels on the XAxis.
		/// </summary>
		/// <param name="xAxisInterval">double value.</param>
		public CategoryChart<T> XAxisInterval(double xAxisInterval)
		{
			Model.XAxisInterval = xAxisInterval;
			return this;
		}
		/// <summary>
		/// Sets the minor interval value for the XAxis.
		/// </summary>
		/// <param name="xAxisMinorInterval">double option.</param>
		public CategoryChart<T> XAxisMinorInterval(double xAxisMinorInterval)
		{
			Model.XAxisMinorInterval = xAxisMinorInterval;
			return this;
		}
		/// <summary>
		/// Sets the amount of vertical space in between items in the xaxis. This amount is not used and ignored.
		/// </summary>
		/// <param name="xAxisGap">double option.</param>
		public CategoryChart<T> XAxisGap(double xAxisGap)
		{
			// Kept for completeness; per its own summary the client ignores this value.
			Model.XAxisGap = xAxisGap;
			return this;
		}
		/// <summary>
		/// Sets the amount of horizontal space between items in the xaxis as a percentage. Use negatives for overlap.
		/// </summary>
		/// <param name="xAxisOverlap">double option.</param>
		public CategoryChart<T> XAxisOverlap(double xAxisOverlap)
		{
			Model.XAxisOverlap = xAxisOverlap;
			return this;
		}
		/// <summary>
		/// Sets the interval for the YAxis.
		/// </summary>
		/// <param name="yAxisInterval">double option.</param>
		public CategoryChart<T> YAxisInterval(double yAxisInterval)
		{
			Model.YAxisInterval = yAxisInterval;
			return this;
		}
		/// <summary>
		/// Sets a value indicating whether the YAxis is logarithmic.
		/// </summary>
		/// <param name="yAxisIsLogarithmic">bool option.</param>
		public CategoryChart<T> YAxisIsLogarithmic(bool yAxisIsLogarithmic)
		{
			Model.YAxisIsLogarithmic = yAxisIsLogarithmic;
			return this;
		}
		/// <summary>
		/// Sets the logarithm base of a logarithmic YAxis.
		/// </summary>
		/// <param name="yAxisLogarithmBase">int option.</param>
		public CategoryChart<T> YAxisLogarithmBase(int yAxisLogarithmBase)
		{
			// Only takes effect when YAxisIsLogarithmic is true; the base is not checked for being
			// above 1.
			Model.YAxisLogarithmBase = yAxisLogarithmBase;
			return this;
		}
		/// <summary>
		/// Sets the minimum value of the YAxis.
		/// </summary>
		/// <param name="yAxisMinimumValue">double value.</param>
		public CategoryChart<T> YAxisMinimumValue(double yAxisMinimumValue)
		{
			// No check keeps the minimum below YAxisMaximumValue; both values pass to the client
			// as given.
			Model.YAxisMinimumValue = yAxisMinimumValue;
			return this;
		}
		/// <summary>
		/// Sets the maximum value of the YAxis.
		/// </summary>
		/// <param name="yAxisMaximumValue">Maximum value of the YAxis.</param>
		public CategoryChart<T> YAxisMaximumValue(double yAxisMaximumValue)
		{
			Model.YAxisMaximumValue = yAxisMaximumValue;
			return this;
		}
		/// <summary>
		/// Sets the minor interval for the YAxis.
		/// </summary>
		/// <param name="yAxisMinorInterval">double value.</param>
		public CategoryChart<T> YAxisMinorInterval(double yAxisMinorInterval)
		{
			Model.YAxisMinorInterval = yAxisMinorInterval;
			return this;
		}
		/// <summary>
		/// Sets a value that controls whether series are animated when the axis data range changes
		/// </summary>
		/// <param name="animateSeriesWhenAxisRangeChanges">true to enable animation.</param>
		public CategoryChart<T> AnimateSeriesWhenAxisRangeChanges(bool animateSeriesWhenAxisRangeChanges)
		{
			Model.AnimateSeriesWhenAxisRangeChanges = animateSeriesWhenAxisRangeChanges;
			return this;
		}
		/// <summary>
		/// Determines whether or not the axis should abbreviate large numbers.
		/// </summary>
		/// <param name="yAxisAbbreviateLargeNumbers">true to abbreviate large numbers.</param>
		public CategoryChart<T> YAxisAbbreviateLargeNumbers(bool yAxisAbbreviateLargeNumbers)
		{
			Model.YAxisAbbreviateLargeNumbers = yAxisAbbreviateLargeNumbers;
			return this;
		}

	}
}
