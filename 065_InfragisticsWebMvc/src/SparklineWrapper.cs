/*
 * Builds the server-side configuration for a sparkline widget and turns it into HTML plus a script
 * that starts the client widget. SparklineModel keeps each option under a camel-case key through
 * getter and setter helpers inherited from its base class. It also adds its two member paths to
 * the list that the base class collects. SparklineRenderer takes a helper and a model, and gives
 * the model an ID if it lacks one. It then emits an optional div and a script block that passes
 * the model's JSON to igSparkline on the element with that ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Every property below pairs one getter and one setter on the same camel-case key string, so
	/// renaming a key means changing both lines, or the property stops reading back what it wrote.
	/// </summary>
	public class SparklineModel : ChartModelBase
	{
        public SparklineModel()
        {
        }

        public String Brush
        {
            // Brush-type options are written through SetBrush but read through GetJSLiteral under
            // the same key, so the getter returns the entry in whatever form SetBrush stored it.
            get { return this.GetJSLiteral("brush"); }
            set { this.SetBrush("brush", value); }
        }

        public String NegativeBrush
        {
            get { return this.GetJSLiteral("negativeBrush"); }
            set { this.SetBrush("negativeBrush", value); }
        }

        public String MarkerBrush
        {
            get { return this.GetJSLiteral("markerBrush"); }
            set { this.SetBrush("markerBrush", value); }
        }

        public String NegativeMarkerBrush
        {
            get { return this.GetJSLiteral("negativeMarkerBrush"); }
            set { this.SetBrush("negativeMarkerBrush", value); }
        }
        
        public String FirstMarkerBrush
        {
            get { return this.GetJSLiteral("firstMarkerBrush"); }
            set { this.SetBrush("firstMarkerBrush", value); }
        }

        public String LastMarkerBrush
        {
            get { return this.GetJSLiteral("lastMarkerBrush"); }
            set { this.SetBrush("lastMarkerBrush", value); }
        }

        public String HighMarkerBrush
        {
            get { return this.GetJSLiteral("highMarkerBrush"); }
            set { this.SetBrush("highMarkerBrush", value); }
        }

        public String LowMarkerBrush
        {
            get { return this.GetJSLiteral("lowMarkerBrush"); }
            set { this.SetBrush("lowMarkerBrush", value); }
        }

        public String TrendLineBrush
        {
            get { return this.GetJSLiteral("trendLineBrush"); }
            set { this.SetBrush("trendLineBrush", value); }
        }

        public String HorizontalAxisBrush
        {
            get { return this.GetJSLiteral("horizontalAxisBrush"); }
            set { this.SetBrush("horizontalAxisBrush", value); }
        }

        public String VerticalAxisBrush
        {
            get { return this.GetJSLiteral("verticalAxisBrush"); }
            set { this.SetBrush("verticalAxisBrush", value); }
        }

        public String NormalRangeFill
        {
            get { return this.GetJSLiteral("normalRangeFill"); }
            set { this.SetBrush("normalRangeFill", value); }
        }

        public Visibility? HorizontalAxisVisibility
        {
            get { return this.GetStringEnum<Visibility>("horizontalAxisVisibility"); }
            // Enum options are written with the camelized setter and read with GetStringEnum under
            // the same key; the nullable type lets a caller pass null straight through to the
            // setter.
            set { this.SetCamelizedStringEnum<Visibility>("horizontalAxisVisibility", value); }
        }

        public Visibility? VerticalAxisVisibility
        {
            get { return this.GetStringEnum<Visibility>("verticalAxisVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("verticalAxisVisibility", value); }
        }

        public Visibility? MarkerVisibility
        {
            get { return this.GetStringEnum<Visibility>("markerVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("markerVisibility", value); }
        }

        public Visibility? NegativeMarkerVisibility
        {
            get { return this.GetStringEnum<Visibility>("negativeMarkerVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("negativeMarkerVisibility", value); }
        }

        public Visibility? FirstMarkerVisibility
        {
            get { return this.GetStringEnum<Visibility>("firstMarkerVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("firstMarkerVisibility", value); }
        }

        public Visibility? LastMarkerVisibility
        {
            get { return this.GetStringEnum<Visibility>("lastMarkerVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("lastMarkerVisibility", value); }
        }

        public Visibility? LowMarkerVisibility
        {
            get { return this.GetStringEnum<Visibility>("lowMarkerVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("lowMarkerVisibility", value); }
        }

        public Visibility? HighMarkerVisibility
        {
            get { return this.GetStringEnum<Visibility>("highMarkerVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("highMarkerVisibility", value); }
        }

        public Visibility? NormalRangeVisibility
        {
            get { return this.GetStringEnum<Visibility>("normalRangeVisibility"); }
            set { this.SetCamelizedStringEnum<Visibility>("normalRangeVisibility", value); }
        }

        public Boolean? DisplayNormalRangeInFront
        {
            get { return this.GetBool("displayNormalRangeInFront"); }
            set { this.SetBool("displayNormalRangeInFront", value); }
        }

        /// <summary>
        /// Each marker kind has its own size key, so setting MarkerSize does not set
        /// FirstMarkerSize, LastMarkerSize or any of the other sizes in this model.
        /// </summary>
        public Double? MarkerSize
        {
            get { return this.GetDouble("markerSize"); }
            set { this.SetDouble("markerSize", value); }
        }

        public Double? FirstMarkerSize
        {
            get { return this.GetDouble("firstMarkerSize"); }
            set { this.SetDouble("firstMarkerSize", value); }
        }

        public Double? LastMarkerSize
        {
            get { return this.GetDouble("lastMarkerSize"); }
            set { this.SetDouble("lastMarkerSize", value); }
        }

        public Double? HighMarkerSize
        {
            get { return this.GetDouble("highMarkerSize"); }
            set { this.SetDouble("highMarkerSize", value); }
        }

        public Double? LowMarkerSize
        {
            get { return this.GetDouble("lowMarkerSize"); }
            set { this.SetDouble("lowMarkerSize", value); }
        }

        public Double? NegativeMarkerSize
        {
            get { return this.GetDouble("negativeMarkerSize"); }
            set { this.SetDouble("negativeMarkerSize", value); }
        }

        public Double? LineThickness
        {
            get { return this.GetDouble("lineThickness"); }
            set { this.SetDouble("lineThickness", value); }
        }

        /// <summary>
        /// Together with LabelMemberPath this value feeds GetDataMemberPaths below, where a null or
        /// empty string is left out of the list.
        /// </summary>
        public String ValueMemberPath
        {
            get { return this.GetString("valueMemberPath"); }
            set { this.SetString("valueMemberPath", value); }
        }

        public String LabelMemberPath
        {
            get { return this.GetString("labelMemberPath"); }
            set { this.SetString("labelMemberPath", value); }
        }

        public TrendLineType? TrendLineType
        {
            get { return this.GetStringEnum<TrendLineType>("trendLineType"); }
            set { this.SetCamelizedStringEnum<TrendLineType>("trendLineType", value); }
        }

        /// <summary>
        /// The period is stored under its own key, independently of TrendLineType; nothing in this
        /// model ties the period to a chosen type.
        /// </summary>
        public Int32? TrendLinePeriod
        {
            get { return this.GetInt("trendLinePeriod"); }
            set { this.SetInt("trendLinePeriod", value); }
        }

        public Double? TrendLineThickness
        {
            get { return this.GetDouble("trendLineThickness"); }
            set { this.SetDouble("trendLineThickness", value); }
        }

        /// <summary>
        /// Minimum and maximum are stored under separate keys, and nothing in this class compares
        /// them.
        /// </summary>
        public Double? NormalRangeMinimum
        {
            get { return this.GetDouble("normalRangeMinimum"); }
            set { this.SetDouble("normalRangeMinimum", value); }
        }

        public Double? NormalRangeMaximum
        {
            get { return this.GetDouble("normalRangeMaximum"); }
            set { this.SetDouble("normalRangeMaximum", value); }
        }

        public SparklineDisplayType? DisplayType
        {
            get { return this.GetStringEnum<SparklineDisplayType>("displayType"); }
            set { this.SetCamelizedStringEnum<SparklineDisplayType>("displayType", value); }
        }

        public UnknownValuePlotting? UnknownValuePlotting
        {
            get { return this.GetStringEnum<UnknownValuePlotting>("unknownValuePlotting"); }
            set { this.SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value); }
        }

        public Double? PixelScalingRatio
        {
            get { return this.GetDouble("pixelScalingRatio"); }
            set { this.SetDouble("pixelScalingRatio", value); }
        }

        public String FormatLabel
        {
            get { return this.GetJSLiteral("formatLabel"); }
            // Unlike the brush options, FormatLabel is written with SetJSLiteral, the same helper
            // family its getter reads with.
            set { this.SetJSLiteral("formatLabel", value); }
        }

        /// <summary>
        /// Extends the base class's list of data member paths with this sparkline's own two paths,
        /// appended after the inherited entries.
        /// </summary>
        protected override List<String> GetDataMemberPaths()
        {
            List<String> memberPaths = base.GetDataMemberPaths();
            // Only non-empty paths are added, and no duplicate check is made. With ValueMemberPath
            // "Sales" and LabelMemberPath "Month" the list gains "Sales" then "Month", while
            // setting both to "Sales" adds it twice.
            if (!String.IsNullOrEmpty(this.ValueMemberPath))
                memberPaths.Add(this.ValueMemberPath);
            if (!String.IsNullOrEmpty(this.LabelMemberPath))
                memberPaths.Add(this.LabelMemberPath);

            return memberPaths;
        }
    }

    /// <summary>
    /// Produces the markup for one sparkline. It reads the model it was given and may change it, so
    /// the same model rendered twice keeps the ID assigned the first time.
    /// </summary>
    public class SparklineRenderer : RendererBase
    {
        HtmlHelper _helper;
        SparklineModel _model;

        /// <summary>
        /// Leaves _helper and _model unset, so calling Render on an instance built this way throws
        /// NullReferenceException at its first access of _model.
        /// </summary>
        public SparklineRenderer()
        {
        }

        /// <summary>
        /// Keeps its own references to helper and model besides passing them to the base
        /// constructor, because Render reads them through these fields.
        /// </summary>
        public SparklineRenderer(HtmlHelper helper, SparklineModel model)
            : base(helper, model)
        {
            this._helper = helper;
            this._model = model;
        }

        public String Render(Boolean useExistingElement = false)
        {
            // A missing or empty ID is replaced by one generated from the "Sparkline" prefix and
            // written back into the model, so the div and the script selector below use the same
            // value.
            if (String.IsNullOrEmpty(this._model.ID)) { this._model.ID = this._helper.GenerateSequentialID("Sparkline"); }

            StringBuilder sb = new StringBuilder();
            // With useExistingElement true no div is written, and the script targets an element
            // with the model's ID that the page must already contain.
            if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("div");
                tag.MergeAttribute("id", this._model.ID);
                // By default MergeAttributes does not replace attributes that are already present,
                // so an "id" entry in HtmlAttributes cannot override the ID merged just above.
                tag.MergeAttributes(this._model.HtmlAttributes);

                sb.Append(tag.ToString(TagRenderMode.Normal));
            }

            // The script follows the div after a CRLF; StartString and EndString from the base
            // class wrap the igSparkline call inside the script tag.
            sb.Append("\r\n");
            sb.Append(@"<script type=""text/javascript"">");
            sb.Append(this.StartString());
            sb.Append("$('#");
            sb.Append(this._model.ID);
            sb.Append("').igSparkline(");
            // The model's ToJson output becomes the sole argument of the widget call: for the ID
            // "sales" the script reads $('#sales').igSparkline( followed by the JSON and then
            // ");".
            sb.Append(this._model.ToJson());
            sb.Append(");");
            sb.Append(this.EndString());
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// Returns "igSparkline", the same name as the widget method the script calls.
        /// </summary>
        public override String Resource
        {
            get { return "igSparkline"; }
        }
    }
}
