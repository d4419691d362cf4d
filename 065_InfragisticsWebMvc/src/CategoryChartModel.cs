using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{

	/// <summary>
	///
	/// A Category Chart supports rendering category axes and nominal axes.
	/// A Category Chart is used to plot categorical domains, percentages, or values that contrast with each other,
	/// but are not to specific scale.
	///
	/// </summary>
	public class CategoryChartModel : XYChartModel
	{
		/// <summary>
		/// Initializes a new instance of the CategoryChartModel class.
		/// </summary>
		public CategoryChartModel() : base()
		{
		}


		/// <summary>
		/// Gets or sets the format label for the tooltips. Use a string containing _${xxx}_,
		/// use the _{property}_ to set up the label.
		/// </summary>
		public string FormatLabel
		{
			get
			{
				// The tooltip format is stored under "formatLabel" through the JS-literal
				// accessors, not through GetString/SetString as plain labels like XAxisLabel are.
				// Getter and setter must keep using the same key and the same accessor pair.
				return this.GetJSLiteral("formatLabel");
			}
			set
			{
				// This key must match the one the getter reads. Renaming only one side makes the
				// property look unset after assignment.
				this.SetJSLiteral("formatLabel", value);	
			}
		}

		/// <summary>
		/// Gets or sets the names of the properties of the ItemsSource that are exported in the JSON data sent to the browser.
		/// </summary>
		public string[] IncludedProperties
		{
			get
			{
				// The getter and setter must use the same key and element type, or the value set
				// here will not read back.
				return this.GetValue<string[]>("includedProperties");
			}
			set
			{
				this.SetValue<string[]>("includedProperties", value);
			}
		}

		/// <summary>
		/// Gets or sets the names of the properties of the ItemsSource that are NEVER exported in the JSON data sent to the browser.
		/// </summary>
		public string[] ExcludedProperties
		{
			get
			{
				// This key is separate from "includedProperties". Both lists are stored
				// independently, and neither accessor reconciles a name that appears in both.
				return this.GetValue<string[]>("excludedProperties");
			}
			set
			{
				this.SetValue<string[]>("excludedProperties", value);
			}
		}
		/// <summary>
		/// Gets or sets the legend object model 
		/// </summary>

		public LegendModel Legend
		{
			get
			{
				// Legend is held as a nested model, not a plain value.
				// CategoryChartRenderer.Resource checks this getter for null to decide whether the
				// legend script resource is requested.
				return this.GetValueModel<LegendModel>("legend");
			}
			set
			{
				// Assigning null here makes Resource drop "igChartLegend" from the dependency
				// list.
				this.SetModel<LegendModel>("legend", value);
			}
		}

		/// <summary>
		/// Gets or sets the format label for the x axis. Use a string containing _${xxx}_,
		/// use the _{property}_ to set up the label.
		/// </summary>
		public string XAxisFormatLabel
		{
			get
			{
				// The axis format labels use the JS-literal accessors, like FormatLabel, while
				// XAxisLabel and YAxisLabel use the plain string accessors.
				return this.GetJSLiteral("xAxisFormatLabel");
			}
			set
			{
				this.SetJSLiteral("xAxisFormatLabel", value);
			}
		}

		/// <summary>
		/// Gets or sets the format label for the y axis. Use a string containing _${xxx}_,
		/// use the _{property}_ to set up the label.
		/// </summary>
		public string YAxisFormatLabel
		{
			get
			{
				return this.GetJSLiteral("yAxisFormatLabel");
			}
			set
			{
				this.SetJSLiteral("yAxisFormatLabel", value);
			}
		}
		/// <summary>
		/// Gets or sets the brushes
		/// </summary>
		/// <remarks>
		///  brushes: color definition strings applied to the series.
		/// </remarks>
		public List<string> Brushes
		{
			get
			{
				// The colour list is stored as an enumerable under "brushes". The doc remark says
				// these colours are applied to the series, so the list order is the order in which
				// they are handed out.
				return this.GetIEnumerable<List<string>>("brushes");
			}
			set
			{
				this.SetIEnumerable<List<string>>("brushes", value);
			}
		}
		/// <summary>
		/// Gets or sets the outlines.
		/// </summary>
		/// <remarks>
		///  outlines: color definition strings.
		///  Specifies colors for the outline of data elements.
		/// </remarks>
		public List<string> Outlines
		{
			get
			{
				return this.GetIEnumerable<List<string>>("outlines");
			}
			set
			{
				this.SetIEnumerable<List<string>>("outlines", value);
			}
		}
		/// <summary>
		/// Gets or sets the marker brushes.
		/// </summary>
		/// <remarks>
		///  markerBrushes: color definition strings.
		///  Specifies fill colors for data markers.
		/// </remarks>
		public List<string> MarkerBrushes
		{
			get
			{
				return this.GetIEnumerable<List<string>>("markerBrushes");
			}
			set
			{
				this.SetIEnumerable<List<string>>("markerBrushes", value);
			}
		}
		/// <summary>
		/// Gets or sets the marker outlines.
		/// </summary>
		/// <remarks>
		///  markerOutlines: color definition strings.
		///  Specifies outline colors for data markers.
		/// </remarks>
		public List<string> MarkerOutlines
		{
			get
			{
				return this.GetIEnumerable<List<string>>("markerOutlines");
			}
			set
			{
				this.SetIEnumerable<List<string>>("markerOutlines", value);
			}
		}
		/// <summary>
		/// Gets or sets the marker types. 
		/// </summary>
		/// <remarks>
		///  Specifies markers styles assigned to ChartData items.
		///  Each item's marker takes the style of the next marker type in the collection. 
		/// </remarks>
		public List<MarkerType> MarkerTypes
		{
			get
			{
				// Each stored string is parsed back case-insensitively (ignoreCase true), so
				// camelized names such as "circle" written by the setter map back to their enum
				// member. A stored string that names no member makes Enum.Parse throw
				// ArgumentException. Each read builds a new list, so adding to the returned list
				// does not change the model.
				return (from markerTypeString in this.GetIEnumerable<List<string>>("markerTypes") select (MarkerType)Enum.Parse(typeof(MarkerType), markerTypeString, true)).ToList<MarkerType>();
			}
			set
			{
				// Each enum name is camelized before storing, so the model keeps strings rather
				// than enum values. Assigning null throws ArgumentNullException from the query,
				// because LINQ rejects a null source.
				this.SetIEnumerable<List<string>>("markerTypes", new List<string>((from markerType in value select Camelize(markerType.ToString())).ToList<string>()));
			}
		}
		/// <summary>
		/// Gets or sets the negative brushes.
		/// </summary>
		/// <remarks>
		///  negativeBrushes: color definition strings.
		///  Optionally define colors for areas/bars with negative values.
		/// </remarks>
		public List<string> NegativeBrushes
		{
			get
			{
				// The negative colour lists are independent of Brushes and Outlines; the doc
				// remarks describe them as optional.
				return this.GetIEnumerable<List<string>>("negativeBrushes");
			}
			set
			{
				this.SetIEnumerable<List<string>>("negativeBrushes", value);
			}
		}
		/// <summary>
		/// Gets or sets the negative outlines.
		/// </summary>
		/// <remarks>
		///  negativeOutlines: color definition strings.
		///  Optionally define outline colors for areas/bars with negative values.
		/// </remarks>
		public List<string> NegativeOutlines
		{
			get
			{
				return this.GetIEnumerable<List<string>>("negativeOutlines");
			}
			set
			{
				this.SetIEnumerable<List<string>>("negativeOutlines", value);
			}
		}
		/// <summary>
		/// Gets or sets the format function for the tooltips.
		/// </summary>
		public string TooltipTemplate
		{
			get
			{
				// The tooltip template goes through the same JS-literal accessors as FormatLabel.
				return this.GetJSLiteral("tooltipTemplate");
			}
			set
			{
				this.SetJSLiteral("tooltipTemplate", value);	
			}
		}

		/// <summary>
		/// Gets or sets the trend line brushes.
		/// </summary>
		/// <remarks>
		///  trendLineBrushes: color definition strings.
		///  Set the brush for a trend line.
		/// </remarks>
		public List<string> TrendLineBrushes
		{
			get
			{
				return this.GetIEnumerable<List<string>>("trendLineBrushes");
			}
			set
			{
				this.SetIEnumerable<List<string>>("trendLineBrushes", value);
			}
		}


		/// <summary>
		/// Gets or sets the window rectangle.
		/// </summary>
		public Infragistics.Web.Mvc.CanvasRectModel WindowRect
		{
			get
			{
				// The window rectangle is stored as a CanvasRectModel value under "windowRect",
				// not as a nested model like Legend.
				return this.GetValue<CanvasRectModel>("windowRect");
			}
			set
			{
				this.SetValue<CanvasRectModel>("windowRect", value);
			}
		}


		/// <summary>
		/// Gets or sets the X Axis Extent.
		/// </summary>
		public double? XAxisExtent
		{
			get
			{
				// This property hides the XAxisExtent inherited from XYChartModel. Both use the
				// key "xAxisExtent", so a value set through either a base or a derived reference
				// reads back the same.
				return this.GetDouble("xAxisExtent");
			}
			set
			{
				this.SetDouble("xAxisExtent", value);
			}
		}
		/// <summary>
		/// Gets or sets the Y Axis Extent.
		/// </summary>
		public double? YAxisExtent
		{
			get
			{
				// This shares the "yAxisExtent" key with the hidden base-class property, keeping
				// both views of the value in step.
				return this.GetDouble("yAxisExtent");
			}
			set
			{
				this.SetDouble("yAxisExtent", value);
			}
		}
		/// <summary>
		/// Gets or sets the label for the x axis.
		/// </summary>
		public string XAxisLabel
		{
			get
			{
				return this.GetString("xAxisLabel");
			}
			set
			{
				this.SetString("xAxisLabel", value);
			}
		}
		/// <summary>
		/// Gets or sets the label for the y axis.
		/// </summary>
		public string YAxisLabel
		{
			get
			{
				return this.GetString("yAxisLabel");
			}
			set
			{
				this.SetString("yAxisLabel", value);
			}
		}
		/// <summary>
		/// Gets or sets the duration of the chart view's transition-in animation in milliseconds.
		/// </summary>
		public int? TransitionInDuration
		{
			get
			{
				// The duration is an int in milliseconds. Null leaves it unset, as it does for
				// every nullable property here.
				return this.GetInt("transitionInDuration");
			}
			set
			{
				this.SetInt("transitionInDuration", value);
			}
		}
		/// <summary>
		/// Gets or sets the chart type.
		/// </summary>
		public Infragistics.Web.Mvc.CategoryChartType? ChartType
		{
			get
			{
				// The chart type is read with GetStringEnum and written with
				// SetCamelizedStringEnum. The stored form is therefore the camelized member name,
				// and the read side must accept that form.
				return this.GetStringEnum<Infragistics.Web.Mvc.CategoryChartType>("chartType");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.CategoryChartType>("chartType", value);
			}
		}
		/// <summary>
		/// Gets or sets the marker collision avoidance mode, which controls
		///  how the chart manages overlap of data markers.
		/// </summary>
		public Infragistics.Web.Mvc.CategorySeriesMarkerCollisionAvoidance? MarkerCollisionAvoidance
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.CategorySeriesMarkerCollisionAvoidance>("markerCollisionAvoidance");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.CategorySeriesMarkerCollisionAvoidance>("markerCollisionAvoidance", value);
			}
		}
		/// <summary>
		/// Gets or sets the value that determines if transition in animation is enabled.
		/// </summary>
		public bool? IsTransitionInEnabled
		{
			get
			{
				// This flag is stored separately from TransitionInMode, TransitionInSpeedType and
				// TransitionInDuration. Setting those does not set this flag.
				return this.GetBool("isTransitionInEnabled");
			}
			set
			{
				this.SetBool("isTransitionInEnabled", value);
			}
		}
		/// <summary>
		/// Gets or sets the mode of the chart view's transition-in animation.
		/// </summary>
		public Infragistics.Web.Mvc.CategoryTransitionInMode? TransitionInMode
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.CategoryTransitionInMode>("transitionInMode");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.CategoryTransitionInMode>("transitionInMode", value);
			}
		}
		/// <summary>
		/// Gets or sets the transition-in animation rate, either constant change in changes per second 
		///  or constant duration.
		/// </summary>
		public Infragistics.Web.Mvc.TransitionInSpeedType? TransitionInSpeedType
		{
			get
			{
				// The speed type chooses between a constant rate of change and a constant
				// duration, as the summary states. TransitionInDuration is a separate key.
				return this.GetStringEnum<Infragistics.Web.Mvc.TransitionInSpeedType>("transitionInSpeedType");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.TransitionInSpeedType>("transitionInSpeedType", value);
			}
		}
		/// <summary>
		///  Gets or sets the value that indicates the distance between units along the x axis. 
		/// </summary>
		public double? XAxisInterval
		{
			get
			{
				return this.GetDouble("xAxisInterval");
			}
			set
			{
				this.SetDouble("xAxisInterval", value);
			}
		}
		/// <summary>
		/// Gets or sets the value that indicates the distance between minor units along the x axis.
		/// </summary>
		public double? XAxisMinorInterval
		{
			get
			{
				return this.GetDouble("xAxisMinorInterval");
			}
			set
			{
				this.SetDouble("xAxisMinorInterval", value);
			}
		}
		/// <summary>
		/// Gets or sets the gap between categories on the x axis.
		/// </summary>
		public double? XAxisGap
		{
			get
			{
				return this.GetDouble("xAxisGap");
			}
			set
			{
				this.SetDouble("xAxisGap", value);
			}
		}
		/// <summary>
		///  Gets or sets the amount by which the items of adjacent series overlap on the x axis.
		/// </summary>
		public double? XAxisOverlap
		{
			get
			{
				return this.GetDouble("xAxisOverlap");
			}
			set
			{
				this.SetDouble("xAxisOverlap", value);
			}
		}
		/// <summary>
		/// Gets or sets the value that indicates the distance between units along the y axis.
		/// </summary>
		public double? YAxisInterval
		{
			get
			{
				return this.GetDouble("yAxisInterval");
			}
			set
			{
				this.SetDouble("yAxisInterval", value);
			}
		}
		/// <summary>
		/// Gets or sets the value that controls whether the y axis uses a logarithmic scale.
		/// </summary>
		public bool? YAxisIsLogarithmic
		{
			get
			{
				return this.GetBool("yAxisIsLogarithmic");
			}
			set
			{
				this.SetBool("yAxisIsLogarithmic", value);
			}
		}
		/// <summary>
		/// Gets or sets the value that controls the base of the logarithm used to calculate the axis's
		///  spacing when the axis's IsLogarithmic property is true.
		/// </summary>
		public int? YAxisLogarithmBase
		{
			get
			{
				// The doc comment says the base only applies when YAxisIsLogarithmic is true. The
				// two values are stored under separate keys with no check linking them.
				return this.GetInt("yAxisLogarithmBase");
			}
			set
			{
				this.SetInt("yAxisLogarithmBase", value);
			}
		}
		/// <summary>
		/// Gets or sets the minimum value for the y axis.
		/// </summary>
		public double? YAxisMinimumValue
		{
			get
			{
				// Minimum and maximum are stored independently. Nothing here checks that the
				// minimum is below the maximum.
				return this.GetDouble("yAxisMinimumValue");
			}
			set
			{
				this.SetDouble("yAxisMinimumValue", value);
			}
		}
		/// <summary>
		/// Gets or sets the maximum value for the y axis.
		/// </summary>
		public double? YAxisMaximumValue
		{
			get
			{
				return this.GetDouble("yAxisMaximumValue");
			}
			set
			{
				this.SetDouble("yAxisMaximumValue", value);
			}
		}
		/// <summary>
		/// Gets or sets the interval between minor markers along the y axis.
		/// </summary>
		public double? YAxisMinorInterval
		{
			get
			{
				return this.GetDouble("yAxisMinorInterval");
			}
			set
			{
				this.SetDouble("yAxisMinorInterval", value);
			}
		}

		/// <summary>
		///  Gets or sets a value that indicates whether data animates when the axis range changes.
		/// </summary>
		public bool? AnimateSeriesWhenAxisRangeChanges
		{
			get
			{
				// This flag is stored separately from IsTransitionInEnabled.
				return this.GetBool("animateSeriesWhenAxisRangeChanges");
			}
			set
			{
				this.SetBool("animateSeriesWhenAxisRangeChanges", value);
			}
		}

		/// <summary>
		///  Makes numbers format in shorthand. Such as 1M is 1,000,000.
		/// </summary>
		public bool? YAxisAbbreviateLargeNumbers
		{
			get
			{
				// When this is true, large axis values are written in shorthand; for example,
				// 1,000,000 is shown as 1M.
				return this.GetBool("yAxisAbbreviateLargeNumbers");
			}
			set
			{
				this.SetBool("yAxisAbbreviateLargeNumbers", value);
			}
		}
	}
}
