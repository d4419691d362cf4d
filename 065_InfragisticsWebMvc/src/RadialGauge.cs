using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Settings of the radial gauge: the scale (values, angles, extents), the needle and the
    /// ranges, each under its client option name. ID and HtmlAttributes belong to the element.
    /// </summary>
    public class RadialGaugeModel : ModelWidgetBase
    {
        /// <summary>
        /// Unlike the other settings, ID is kept apart from the option store that the Get/Set calls
        /// use. Render takes it for the div's id and for the jQuery selector.
        /// </summary>
        public string ID { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }

        public double? MinimumValue
        {
            get { return GetDouble("minimumValue"); }
            set { SetDouble("minimumValue", value); }
        }

        public double? MaximumValue
        {
            get { return GetDouble("maximumValue"); }
            set { SetDouble("maximumValue", value); }
        }

        public double? Value
        {
            get { return GetDouble("value"); }
            set { SetDouble("value", value); }
        }

        public double? Interval
        {
            get { return GetDouble("interval"); }
            set { SetDouble("interval", value); }
        }

        public double? ScaleStartAngle
        {
            get { return GetDouble("scaleStartAngle"); }
            set { SetDouble("scaleStartAngle", value); }
        }

        public double? ScaleEndAngle
        {
            get { return GetDouble("scaleEndAngle"); }
            set { SetDouble("scaleEndAngle", value); }
        }

        public RadialGaugeNeedleShape? NeedleShape
        {
            // The setter stores the enum through SetCamelizedStringEnum and the getter reads it
            // back with GetStringEnum, so both must agree on the stored string form.
            get { return GetStringEnum<RadialGaugeNeedleShape>("needleShape"); }
            set { SetCamelizedStringEnum<RadialGaugeNeedleShape>("needleShape", value); }
        }

        public string NeedleBrush
        {
            // The two sides differ: the value is written through SetBrush but read back as a
            // script literal.
            get { return GetJSLiteral("needleBrush"); }
            set { SetBrush("needleBrush", value); }
        }

        public bool? IsNeedleDraggingEnabled
        {
            get { return GetBool("isNeedleDraggingEnabled"); }
            set { SetBool("isNeedleDraggingEnabled", value); }
        }

        public List<string> RangeBrushes
        {
            get { return GetIEnumerable<List<string>>("rangeBrushes"); }
            set { SetIEnumerable<List<string>>("rangeBrushes", value); }
        }

        /// <summary>
        /// The ranges of the scale; a range has the same options as a linear graph range.
        /// </summary>
        public List<LinearGraphRangeModel> Ranges
        {
            get { return GetIEnumerable<List<LinearGraphRangeModel>>("ranges"); }
            set { SetIEnumerable<List<LinearGraphRangeModel>>("ranges", value); }
        }

        public int? TransitionDuration
        {
            get { return GetInt("transitionDuration"); }
            set { SetInt("transitionDuration", value); }
        }
    }

    /// <summary>
    /// Fluent builder of the radial gauge (Html.Infragistics().RadialGauge()).
    /// </summary>
    public class RadialGauge<T> where T : class
    {
        private HtmlHelper _helper;
        private RadialGaugeModel _model = new RadialGaugeModel();

        public RadialGauge(HtmlHelper helper)
        {
            _helper = helper;
        }

        public RadialGaugeModel Model { get { return _model; } }

        public RadialGauge<T> ID(string id)
        {
            Model.ID = id;
            return this;
        }

        public RadialGauge<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public RadialGauge<T> Width(string width)
        {
            Model.Width = width;
            return this;
        }

        public RadialGauge<T> Height(string height)
        {
            Model.Height = height;
            return this;
        }

        /// <summary>
        /// The builder takes plain doubles, and each model property stays null until its method is
        /// called.
        /// </summary>
        public RadialGauge<T> MinimumValue(double minimumValue)
        {
            Model.MinimumValue = minimumValue;
            return this;
        }

        public RadialGauge<T> MaximumValue(double maximumValue)
        {
            Model.MaximumValue = maximumValue;
            return this;
        }

        public RadialGauge<T> Value(double value)
        {
            Model.Value = value;
            return this;
        }

        public RadialGauge<T> Interval(double interval)
        {
            Model.Interval = interval;
            return this;
        }

        public RadialGauge<T> ScaleStartAngle(double scaleStartAngle)
        {
            Model.ScaleStartAngle = scaleStartAngle;
            return this;
        }

        public RadialGauge<T> ScaleEndAngle(double scaleEndAngle)
        {
            Model.ScaleEndAngle = scaleEndAngle;
            return this;
        }

        public RadialGauge<T> NeedleShape(RadialGaugeNeedleShape needleShape)
        {
            Model.NeedleShape = needleShape;
            return this;
        }

        public RadialGauge<T> NeedleBrush(string needleBrush)
        {
            Model.NeedleBrush = needleBrush;
            return this;
        }

        public RadialGauge<T> IsNeedleDraggingEnabled(bool isNeedleDraggingEnabled)
        {
            Model.IsNeedleDraggingEnabled = isNeedleDraggingEnabled;
            return this;
        }

        /// <summary>
        /// The ranges added in the callback replace any set before.
        /// </summary>
        public RadialGauge<T> Ranges(Action<LinearGraphRangesBuilder<T>> builder)
        {
            // The callback runs before the assignment, so Ranges holds exactly what this callback
            // added and replaces any ranges set earlier.
            LinearGraphRangesBuilder<T> inner = new LinearGraphRangesBuilder<T>();
            builder(inner);
            Model.Ranges = inner.Ranges;
            return this;
        }

        public RadialGauge<T> TransitionDuration(int transitionDuration)
        {
            Model.TransitionDuration = transitionDuration;
            return this;
        }

        public MvcHtmlString Render()
        {
            // Passing false writes the div as well as the script.
            return MvcHtmlString.Create(new RadialGaugeRenderer(_helper, Model).Render(false));
        }
    }

    /// <summary>
    /// Renders the radial gauge: its div and the script that creates igRadialGauge on it.
    /// </summary>
    public class RadialGaugeRenderer : RendererBase
    {
        private HtmlHelper _helper;
        private RadialGaugeModel _model;

        public RadialGaugeRenderer() { }

        public RadialGaugeRenderer(HtmlHelper helper, RadialGaugeModel model) : base(helper, model)
        {
            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igRadialGauge"; }
        }

        public string Render(bool useExistingElement = false)
        {
            // The generated ID is stored on the model, so the div, the selector and any later
            // render of the same model all use the same ID.
            if (string.IsNullOrEmpty(_model.ID))
            {
                _model.ID = _helper.GenerateSequentialID("RadialGauge");
            }
            StringBuilder sb = new StringBuilder();
            // With an existing element only the script is written, and the page must already hold
            // an element with this ID.
            if (!useExistingElement)
            {
                TagBuilder div = new TagBuilder("div");
                div.MergeAttribute("id", _model.ID);
                // The attributes are merged after "id" without replacing existing ones, so an "id"
                // in HtmlAttributes does not override the ID.
                div.MergeAttributes(_model.HtmlAttributes);
                sb.Append(div.ToString(TagRenderMode.Normal));
            }
            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('#");
            sb.Append(_model.ID);
            sb.Append("').igRadialGauge(");
            // The model's options become the single argument of the igRadialGauge call.
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }
}
