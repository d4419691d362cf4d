using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Base model for charts that plot series on an X and a Y axis.
	/// </summary>
	public abstract class XYChartModel : DomainChartModel
	{

		/// <summary>
		/// Gets or sets the left margin of the x axis labels.
		/// </summary>
		public double? XAxisLabelLeftMargin
		{
			get
			{
				// The label margins are four independent per-side keys for each axis. Leaving one
				// unset affects only that side.
				return this.GetDouble("xAxisLabelLeftMargin");
			}
			set
			{
				this.SetDouble("xAxisLabelLeftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top margin of the x axis labels.
		/// </summary>
		public double? XAxisLabelTopMargin
		{
			get
			{
				return this.GetDouble("xAxisLabelTopMargin");
			}
			set
			{
				this.SetDouble("xAxisLabelTopMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right margin of the x axis labels.
		/// </summary>
		public double? XAxisLabelRightMargin
		{
			get
			{
				return this.GetDouble("xAxisLabelRightMargin");
			}
			set
			{
				this.SetDouble("xAxisLabelRightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin of the x axis labels.
		/// </summary>
		public double? XAxisLabelBottomMargin
		{
			get
			{
				return this.GetDouble("xAxisLabelBottomMargin");
			}
			set
			{
				this.SetDouble("xAxisLabelBottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the left margin of the y axis labels.
		/// </summary>
		public double? YAxisLabelLeftMargin
		{
			get
			{
				return this.GetDouble("yAxisLabelLeftMargin");
			}
			set
			{
				this.SetDouble("yAxisLabelLeftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top margin of the y axis labels.
		/// </summary>
		public double? YAxisLabelTopMargin
		{
			get
			{
				return this.GetDouble("yAxisLabelTopMargin");
			}
			set
			{
				this.SetDouble("yAxisLabelTopMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right margin of the y axis labels.
		/// </summary>
		public double? YAxisLabelRightMargin
		{
			get
			{
				return this.GetDouble("yAxisLabelRightMargin");
			}
			set
			{
				this.SetDouble("yAxisLabelRightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin of the y axis labels.
		/// </summary>
		public double? YAxisLabelBottomMargin
		{
			get
			{
				return this.GetDouble("yAxisLabelBottomMargin");
			}
			set
			{
				this.SetDouble("yAxisLabelBottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the color used to draw the labels for the X axis items.
		/// </summary>
		public string XAxisLabelTextColor
		{
			get
			{
				// Colour properties are written with SetBrush but read with GetJSLiteral. Both
				// sides must use the same key for the value to round-trip.
				return this.GetJSLiteral("xAxisLabelTextColor");
			}
			set
			{
				// This value goes through SetBrush rather than SetString, unlike the text-style
				// and title properties.
				this.SetBrush("xAxisLabelTextColor", value);
			}
		}
		/// <summary>
		/// Gets or sets the color used to draw the labels for the Y axis items.
		/// </summary>
		public string YAxisLabelTextColor
		{
			get
			{
				return this.GetJSLiteral("yAxisLabelTextColor");
			}
			set
			{
				this.SetBrush("yAxisLabelTextColor", value);
			}
		}
		/// <summary>
		/// Gets or sets the margin of the x axis title.
		/// </summary>
		public double? XAxisTitleMargin
		{
			get
			{
				// XAxisTitleMargin is a separate key from the per-side title margins that follow.
				// Setting one does not change the others.
				return this.GetDouble("xAxisTitleMargin");
			}
			set
			{
				this.SetDouble("xAxisTitleMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the margin of the y axis title.
		/// </summary>
		public double? YAxisTitleMargin
		{
			get
			{
				return this.GetDouble("yAxisTitleMargin");
			}
			set
			{
				this.SetDouble("yAxisTitleMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the left margin of the x axis title.
		/// </summary>
		public double? XAxisTitleLeftMargin
		{
			get
			{
				return this.GetDouble("xAxisTitleLeftMargin");
			}
			set
			{
				this.SetDouble("xAxisTitleLeftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the left margin of the y axis title.
		/// </summary>
		public double? YAxisTitleLeftMargin
		{
			get
			{
				return this.GetDouble("yAxisTitleLeftMargin");
			}
			set
			{
				this.SetDouble("yAxisTitleLeftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top margin of the x axis title.
		/// </summary>
		public double? XAxisTitleTopMargin
		{
			get
			{
				return this.GetDouble("xAxisTitleTopMargin");
			}
			set
			{
				this.SetDouble("xAxisTitleTopMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top margin of the y axis title.
		/// </summary>
		public double? YAxisTitleTopMargin
		{
			get
			{
				return this.GetDouble("yAxisTitleTopMargin");
			}
			set
			{
				this.SetDouble("yAxisTitleTopMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right margin of the x axis title.
		/// </summary>
		public double? XAxisTitleRightMargin
		{
			get
			{
				return this.GetDouble("xAxisTitleRightMargin");
			}
			set
			{
				this.SetDouble("xAxisTitleRightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right margin of the y axis title.
		/// </summary>
		public double? YAxisTitleRightMargin
		{
			get
			{
				return this.GetDouble("yAxisTitleRightMargin");
			}
			set
			{
				this.SetDouble("yAxisTitleRightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin of the x axis title.
		/// </summary>
		public double? XAxisTitleBottomMargin
		{
			get
			{
				return this.GetDouble("xAxisTitleBottomMargin");
			}
			set
			{
				this.SetDouble("xAxisTitleBottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin of the y axis title.
		/// </summary>
		public double? YAxisTitleBottomMargin
		{
			get
			{
				return this.GetDouble("yAxisTitleBottomMargin");
			}
			set
			{
				this.SetDouble("yAxisTitleBottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the X axis titles.
		/// </summary>
		public string XAxisTitleTextColor
		{
			get
			{
				return this.GetJSLiteral("xAxisTitleTextColor");
			}
			set
			{
				this.SetBrush("xAxisTitleTextColor", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the Y axis titles.
		/// </summary>
		public string YAxisTitleTextColor
		{
			get
			{
				return this.GetJSLiteral("yAxisTitleTextColor");
			}
			set
			{
				this.SetBrush("yAxisTitleTextColor", value);
			}
		}
		/// <summary>
		/// Gets or sets the text labels text style from a serialized font.
		/// </summary>
		public string XAxisLabelTextStyle
		{
			get
			{
				// Text styles are plain strings holding a serialized font and are passed through
				// without parsing.
				return this.GetString("xAxisLabelTextStyle");
			}
			set
			{
				this.SetString("xAxisLabelTextStyle", value);
			}
		}
		/// <summary>
		/// Gets or sets the text labels text style from a serialized font.
		/// </summary>
		public string YAxisLabelTextStyle
		{
			get
			{
				return this.GetString("yAxisLabelTextStyle");
			}
			set
			{
				this.SetString("yAxisLabelTextStyle", value);
			}
		}
		/// <summary>
		/// Gets or sets the titles text style from a serialized font.
		/// </summary>
		public string XAxisTitleTextStyle
		{
			get
			{
				return this.GetString("xAxisTitleTextStyle");
			}
			set
			{
				this.SetString("xAxisTitleTextStyle", value);
			}
		}
		/// <summary>
		/// Gets or sets the titles text style from a serialized font.
		/// </summary>
		public string YAxisTitleTextStyle
		{
			get
			{
				return this.GetString("yAxisTitleTextStyle");
			}
			set
			{
				this.SetString("yAxisTitleTextStyle", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the major axis' lines.
		/// </summary>
		public string XAxisMajorStroke
		{
			get
			{
				// Major and minor stroke colours and thicknesses each use their own key per axis.
				return this.GetJSLiteral("xAxisMajorStroke");
			}
			set
			{
				this.SetBrush("xAxisMajorStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the major axis' lines.
		/// </summary>
		public string YAxisMajorStroke
		{
			get
			{
				return this.GetJSLiteral("yAxisMajorStroke");
			}
			set
			{
				this.SetBrush("yAxisMajorStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the major lines of the x axis. 
		/// </summary>
		public double? XAxisMajorStrokeThickness
		{
			get
			{
				return this.GetDouble("xAxisMajorStrokeThickness");
			}
			set
			{
				this.SetDouble("xAxisMajorStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the major lines of the y axis. 
		/// </summary>
		public double? YAxisMajorStrokeThickness
		{
			get
			{
				return this.GetDouble("yAxisMajorStrokeThickness");
			}
			set
			{
				this.SetDouble("yAxisMajorStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the minor lines of the x axis. 
		/// </summary>
		public double? XAxisMinorStrokeThickness
		{
			get
			{
				return this.GetDouble("xAxisMinorStrokeThickness");
			}
			set
			{
				this.SetDouble("xAxisMinorStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the minor lines of the y axis. 
		/// </summary>
		public double? YAxisMinorStrokeThickness
		{
			get
			{
				return this.GetDouble("yAxisMinorStrokeThickness");
			}
			set
			{
				this.SetDouble("yAxisMinorStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the brush used to fill the area between strip lines
		/// </summary>
		public string XAxisStrip
		{
			get
			{
				// The strip brush is stored with SetBrush like the other colour properties and
				// read back through the JS-literal getter.
				return this.GetJSLiteral("xAxisStrip");
			}
			set
			{
				this.SetBrush("xAxisStrip", value);
			}
		}
		/// <summary>
		/// Gets or sets the brush used to fill the area between strip lines
		/// </summary>
		public string YAxisStrip
		{
			get
			{
				return this.GetJSLiteral("yAxisStrip");
			}
			set
			{
				this.SetBrush("yAxisStrip", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the axis lines.
		/// </summary>
		public string XAxisStroke
		{
			get
			{
				return this.GetJSLiteral("xAxisStroke");
			}
			set
			{
				this.SetBrush("xAxisStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the axis lines.
		/// </summary>
		public string YAxisStroke
		{
			get
			{
				return this.GetJSLiteral("yAxisStroke");
			}
			set
			{
				this.SetBrush("yAxisStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the axis lines.
		/// </summary>
		public double? XAxisStrokeThickness
		{
			get
			{
				return this.GetDouble("xAxisStrokeThickness");
			}
			set
			{
				this.SetDouble("xAxisStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the axis lines.
		/// </summary>
		public double? YAxisStrokeThickness
		{
			get
			{
				return this.GetDouble("yAxisStrokeThickness");
			}
			set
			{
				this.SetDouble("yAxisStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the length of the tick marks.
		/// </summary>
		public double? XAxisTickLength
		{
			get
			{
				return this.GetDouble("xAxisTickLength");
			}
			set
			{
				this.SetDouble("xAxisTickLength", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the length of the tick marks.
		/// </summary>
		public double? YAxisTickLength
		{
			get
			{
				return this.GetDouble("yAxisTickLength");
			}
			set
			{
				this.SetDouble("yAxisTickLength", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the color of the tick marks.
		/// </summary>
		public string XAxisTickStroke
		{
			get
			{
				return this.GetJSLiteral("xAxisTickStroke");
			}
			set
			{
				this.SetBrush("xAxisTickStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the color of the tick marks.
		/// </summary>
		public string YAxisTickStroke
		{
			get
			{
				return this.GetJSLiteral("yAxisTickStroke");
			}
			set
			{
				this.SetBrush("yAxisTickStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the thickness of the tick marks.
		/// </summary>
		public double? XAxisTickStrokeThickness
		{
			get
			{
				return this.GetDouble("xAxisTickStrokeThickness");
			}
			set
			{
				this.SetDouble("xAxisTickStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the thickness of the tick marks.
		/// </summary>
		public double? YAxisTickStrokeThickness
		{
			get
			{
				return this.GetDouble("yAxisTickStrokeThickness");
			}
			set
			{
				this.SetDouble("yAxisTickStrokeThickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the title for the x axis.
		/// </summary>
		public string XAxisTitle
		{
			get
			{
				// Axis titles are plain strings stored with SetString, unlike the colour
				// properties.
				return this.GetString("xAxisTitle");
			}
			set
			{
				this.SetString("xAxisTitle", value);
			}
		}
		/// <summary>
		/// Gets or sets the title for the y axis.
		/// </summary>
		public string YAxisTitle
		{
			get
			{
				return this.GetString("yAxisTitle");
			}
			set
			{
				this.SetString("yAxisTitle", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the minor axis' lines.
		/// </summary>
		public string XAxisMinorStroke
		{
			get
			{
				return this.GetJSLiteral("xAxisMinorStroke");
			}
			set
			{
				this.SetBrush("xAxisMinorStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets the color of the minor axis' lines.
		/// </summary>
		public string YAxisMinorStroke
		{
			get
			{
				return this.GetJSLiteral("yAxisMinorStroke");
			}
			set
			{
				this.SetBrush("yAxisMinorStroke", value);
			}
		}
		/// <summary>
		/// Gets or sets the angle of the labels.
		/// </summary>
		public double? XAxisLabelAngle
		{
			get
			{
				// The label angle is a double stored as given; no range check is applied.
				return this.GetDouble("xAxisLabelAngle");
			}
			set
			{
				this.SetDouble("xAxisLabelAngle", value);
			}
		}
		/// <summary>
		/// Gets or sets the angle of the labels.
		/// </summary>
		public double? YAxisLabelAngle
		{
			get
			{
				return this.GetDouble("yAxisLabelAngle");
			}
			set
			{
				this.SetDouble("yAxisLabelAngle", value);
			}
		}
		/// <summary>
		/// Gets or sets the extent of the x axis.
		/// </summary>
		public double? XAxisExtent
		{
			get
			{
				// CategoryChartModel hides this property with one using the same "xAxisExtent"
				// key, so both read and write the same stored value.
				return this.GetDouble("xAxisExtent");
			}
			set
			{
				this.SetDouble("xAxisExtent", value);
			}
		}
		/// <summary>
		/// Gets or sets the extent of the y axis.
		/// </summary>
		public double? YAxisExtent
		{
			get
			{
				// This key is shared with the hiding property in CategoryChartModel.
				return this.GetDouble("yAxisExtent");
			}
			set
			{
				this.SetDouble("yAxisExtent", value);
			}
		}
		/// <summary>
		/// Gets or sets the angle of the axis' titles.
		/// </summary>
		public double? XAxisTitleAngle
		{
			get
			{
				return this.GetDouble("xAxisTitleAngle");
			}
			set
			{
				this.SetDouble("xAxisTitleAngle", value);
			}
		}
		/// <summary>
		/// Gets or sets the angle of the axis' titles.
		/// </summary>
		public double? YAxisTitleAngle
		{
			get
			{
				return this.GetDouble("yAxisTitleAngle");
			}
			set
			{
				this.SetDouble("yAxisTitleAngle", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the x axis is inverted.
		/// </summary>
		public bool? XAxisInverted
		{
			get
			{
				// Inversion is stored per axis with its own key.
				return this.GetBool("xAxisInverted");
			}
			set
			{
				this.SetBool("xAxisInverted", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the y axis is inverted.
		/// </summary>
		public bool? YAxisInverted
		{
			get
			{
				return this.GetBool("yAxisInverted");
			}
			set
			{
				this.SetBool("yAxisInverted", value);
			}
		}
		/// <summary>
		/// Gets or sets the HorizontalAlignment for the title
		/// </summary>
		public Infragistics.Web.Mvc.HorizontalAlignment? XAxisTitleAlignment
		{
			get
			{
				// The X axis title alignment is horizontal while the Y axis title alignment is
				// vertical. Both are stored camelized and read back with GetStringEnum.
				return this.GetStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("xAxisTitleAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("xAxisTitleAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the VerticalAlignment for the title
		/// </summary>
		public Infragistics.Web.Mvc.VerticalAlignment? YAxisTitleAlignment
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.VerticalAlignment>("yAxisTitleAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.VerticalAlignment>("yAxisTitleAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the HorizontalAlignment for the labels
		/// </summary>
		public Infragistics.Web.Mvc.HorizontalAlignment? XAxisLabelHorizontalAlignment
		{
			get
			{
				// Each label alignment is stored as a camelized enum name per axis and per
				// direction.
				return this.GetStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("xAxisLabelHorizontalAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("xAxisLabelHorizontalAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the HorizontalAlignment for the labels
		/// </summary>
		public Infragistics.Web.Mvc.HorizontalAlignment? YAxisLabelHorizontalAlignment
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("yAxisLabelHorizontalAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("yAxisLabelHorizontalAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the VerticalAlignment for the labels
		/// </summary>
		public Infragistics.Web.Mvc.VerticalAlignment? XAxisLabelVerticalAlignment
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.VerticalAlignment>("xAxisLabelVerticalAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.VerticalAlignment>("xAxisLabelVerticalAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the VerticalAlignment for the labels
		/// </summary>
		public Infragistics.Web.Mvc.VerticalAlignment? YAxisLabelVerticalAlignment
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.VerticalAlignment>("yAxisLabelVerticalAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.VerticalAlignment>("yAxisLabelVerticalAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the visibility of the axis labels
		/// </summary>
		public Infragistics.Web.Mvc.Visibility? XAxisLabelVisibility
		{
			get
			{
				// Visibility enums are written camelized. The getter must accept that camelized
				// form for the value to round-trip.
				return this.GetStringEnum<Infragistics.Web.Mvc.Visibility>("xAxisLabelVisibility");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.Visibility>("xAxisLabelVisibility", value);
			}
		}
		/// <summary>
		/// Gets or sets the visibility of the axis labels
		/// </summary>
		public Infragistics.Web.Mvc.Visibility? YAxisLabelVisibility
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.Visibility>("yAxisLabelVisibility");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.Visibility>("yAxisLabelVisibility", value);
			}
		}
		/// <summary>
		/// Gets or sets the location to display the axis labels.
		/// </summary>
		public Infragistics.Web.Mvc.AxisLabelsLocation? YAxisLabelLocation
		{
			get
			{
				// Only the Y axis exposes a label location here. It is stored camelized like the
				// other enums.
				return this.GetStringEnum<Infragistics.Web.Mvc.AxisLabelsLocation>("yAxisLabelLocation");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.AxisLabelsLocation>("yAxisLabelLocation", value); 
			}
		}

		/// <summary>
		/// Initializes a new instance of the XYChartModel class.
		/// </summary>
		protected XYChartModel() : base()
		{
		}
	}


}
