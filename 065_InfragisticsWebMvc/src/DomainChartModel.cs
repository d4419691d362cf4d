using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Text;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Base model for domain charts.
	/// </summary>
	public abstract class DomainChartModel : ChartModelBase
	{
		/// <summary>
		/// Gets or sets the left margin for the title.
		/// </summary>
		public double? TitleLeftMargin
		{
			get
			{
				// The title margins are four independent per-side keys, and the subtitle has its
				// own set.
				return this.GetDouble("titleLeftMargin");
			}
			set
			{
				this.SetDouble("titleLeftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right margin for the title.
		/// </summary>
		public double? TitleRightMargin
		{
			get
			{
				return this.GetDouble("titleRightMargin");
			}
			set
			{
				this.SetDouble("titleRightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top margin for the title.
		/// </summary>
		public double? TitleTopMargin
		{
			get
			{
				return this.GetDouble("titleTopMargin");
			}
			set
			{
				this.SetDouble("titleTopMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin for the title.
		/// </summary>
		public double? TitleBottomMargin
		{
			get
			{
				return this.GetDouble("titleBottomMargin");
			}
			set
			{
				this.SetDouble("titleBottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the left margin for the subtitle.
		/// </summary>
		public double? SubtitleLeftMargin
		{
			get
			{
				return this.GetDouble("subtitleLeftMargin");
			}
			set
			{
				this.SetDouble("subtitleLeftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top margin of the subtitle
		/// </summary>
		public double? SubtitleTopMargin
		{
			get
			{
				return this.GetDouble("subtitleTopMargin");
			}
			set
			{
				this.SetDouble("subtitleTopMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right margin for the subtitle.
		/// </summary>
		public double? SubtitleRightMargin
		{
			get
			{
				return this.GetDouble("subtitleRightMargin");
			}
			set
			{
				this.SetDouble("subtitleRightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin of the subtitle
		/// </summary>
		public double? SubtitleBottomMargin
		{
			get
			{
				return this.GetDouble("subtitleBottomMargin");
			}
			set
			{
				this.SetDouble("subtitleBottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the text color for the subtitle.
		/// </summary>
		public string SubtitleTextColor
		{
			get
			{
				// The subtitle and title colours are written with SetBrush and read with the
				// JS-literal getter under the same key.
				return this.GetJSLiteral("subtitleTextColor");
			}
			set
			{
				this.SetBrush("subtitleTextColor", value);
			}
		}
		/// <summary>
		/// Gets or sets the text color for the title.
		/// </summary>
		public string TitleTextColor
		{
			get
			{
				return this.GetJSLiteral("titleTextColor");
			}
			set
			{
				this.SetBrush("titleTextColor", value);
			}
		}
		/// <summary>
		/// Gets or sets the left side margin of the chart.
		/// </summary>
		public double? LeftMargin
		{
			get
			{
				// The chart margins are separate from the title, subtitle and axis-label margins.
				return this.GetDouble("leftMargin");
			}
			set
			{
				this.SetDouble("leftMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the top side margin of the chart.
		/// </summary>
		public double? TopMargin
		{
			get
			{
				return this.GetDouble("topMargin");
			}
			set
			{
				this.SetDouble("topMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the right side margin of the chart.
		/// </summary>
		public double? RightMargin
		{
			get
			{
				return this.GetDouble("rightMargin");
			}
			set
			{
				this.SetDouble("rightMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the bottom side margin of the chart.
		/// </summary>
		public double? BottomMargin
		{
			get
			{
				return this.GetDouble("bottomMargin");
			}
			set
			{
				this.SetDouble("bottomMargin", value);
			}
		}
		/// <summary>
		/// Gets or sets the value of the transition duration in milliseconds.
		/// </summary>
		public int? TransitionDuration
		{
			get
			{
				// This duration is in milliseconds and is distinct from the CategoryChartModel
				// TransitionInDuration key.
				return this.GetInt("transitionDuration");
			}
			set
			{
				this.SetInt("transitionDuration", value);
			}
		}
		/// <summary>
		/// Gets or sets the text text style from a serialized font.
		/// </summary>
		public string SubtitleTextStyle
		{
			get
			{
				// The serialized font string is stored as given.
				return this.GetString("subtitleTextStyle");
			}
			set
			{
				this.SetString("subtitleTextStyle", value);
			}
		}
		/// <summary>
		/// Gets or sets the text text style from a serialized font.
		/// </summary>
		public string TitleTextStyle
		{
			get
			{
				return this.GetString("titleTextStyle");
			}
			set
			{
				this.SetString("titleTextStyle", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether horizontal zoom is enabled.
		/// </summary>
		public bool? IsHorizontalZoomEnabled
		{
			get
			{
				// Horizontal and vertical zoom are independent flags.
				return this.GetBool("isHorizontalZoomEnabled");
			}
			set
			{
				this.SetBool("isHorizontalZoomEnabled", value);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether vertical zoom is enabled.
		/// </summary>
		public bool? IsVerticalZoomEnabled
		{
			get
			{
				return this.GetBool("isVerticalZoomEnabled");
			}
			set
			{
				this.SetBool("isVerticalZoomEnabled", value);
			}
		}

		
		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		public string Title
		{
			get
			{
				return this.GetString("title");
			}
			set
			{
				this.SetString("title", value);
			}
		}
		/// <summary>
		/// Gets or sets the subtitle.
		/// </summary>
		public string Subtitle
		{
			get
			{
				return this.GetString("subtitle");
			}
			set
			{
				this.SetString("subtitle", value);
			}
		}
		/// <summary>
		/// Gets or sets the HorizontalAlignment for the title.
		/// </summary>
		public Infragistics.Web.Mvc.HorizontalAlignment? TitleAlignment
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("titleAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("titleAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets the HorizontalAlignment for the subtitle.
		/// </summary>
		public Infragistics.Web.Mvc.HorizontalAlignment? SubtitleAlignment
		{
			get
			{
				return this.GetStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("subtitleAlignment");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.HorizontalAlignment>("subtitleAlignment", value);
			}
		}
		/// <summary>
		/// Gets or sets how unknown values are plotted.
		/// </summary>
		public Infragistics.Web.Mvc.UnknownValuePlotting? UnknownValuePlotting
		{
			get
			{
				// This is stored as a camelized enum name under "unknownValuePlotting".
				return this.GetStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting", value);
			}
		}
		/// <summary>
		/// Gets or sets the rendering resolution.
		/// </summary>
		public double? Resolution
		{
			get
			{
				return this.GetDouble("resolution");
			}
			set
			{
				this.SetDouble("resolution", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the data connecting elements.
		/// </summary>
		public double? Thickness
		{
			get
			{
				return this.GetDouble("thickness");
			}
			set
			{
				this.SetDouble("thickness", value);
			}
		}
		/// <summary>
		/// Gets or sets the maximum number of visible (non collapsed) markers.
		/// </summary>
		public int? MarkerMaxCount
		{
			get
			{
				// This is an int cap on the number of visible markers; null leaves it unset.
				return this.GetInt("markerMaxCount");
			}
			set
			{
				this.SetInt("markerMaxCount", value);
			}
		}
		/// <summary>
		/// Gets or sets the type of the trend line. 
		/// </summary>
		public Infragistics.Web.Mvc.TrendLineType? TrendLineType
		{
			get
			{
				// The trend line type, thickness, period and the TrendLineBrushes list on
				// CategoryChartModel are all separate keys.
				return this.GetStringEnum<Infragistics.Web.Mvc.TrendLineType>("trendLineType");
			}
			set
			{
				this.SetCamelizedStringEnum<Infragistics.Web.Mvc.TrendLineType>("trendLineType", value);
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the lines drawn by the trend line.
		/// </summary>
		public double? TrendLineThickness
		{
			get
			{
				return this.GetDouble("trendLineThickness");
			}
			set
			{
				this.SetDouble("trendLineThickness", value);
			}
		}
		/// <summary>
		/// If true, the chart aligns grid lines to single pixels to ensure the rendering does not blur grid lines.
		/// </summary>

		public bool? AlignsGridLinesToPixels
		{
			get
			{
				// This getter calls GetBool without "this.", which resolves to the same inherited
				// accessor.
				return GetBool("alignsGridLinesToPixels");
			}
			set
			{
				SetBool("alignsGridLinesToPixels", value);
			}
		}
		/// <summary>
		/// Gets or sets the period of the trend line.
		/// </summary>
		public int? TrendLinePeriod
		{
			get
			{
				// The period is an int with no range check here.
				return this.GetInt("trendLinePeriod");
			}
			set
			{
				this.SetInt("trendLinePeriod", value);
			}
		}
		
		
		
		/// <summary>
		/// Initializes a new instance of the DomainChartModel class.
		/// </summary>
		protected DomainChartModel() :	base()
		{
		}
		
	}
}
