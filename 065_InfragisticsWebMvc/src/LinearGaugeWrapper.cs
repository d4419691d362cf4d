using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent builder of the linear gauge (Html.Infragistics().LinearGauge()): every setter writes
    /// the LinearGaugeModel and returns the builder; Render writes the element and the script.
    /// </summary>
    public class LinearGauge<T> where T : class
    {
        private HtmlHelper _helper;
        private LinearGaugeModel _model = new LinearGaugeModel();

        public LinearGauge(HtmlHelper helper)
        {
            _helper = helper;
        }

        public LinearGaugeModel Model { get { return _model; } }

        public LinearGauge<T> ID(string id)
        {
            Model.ID = id;
            return this;
        }

        public LinearGauge<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public LinearGauge<T> Width(string width)
        {
            Model.Width = width;
            return this;
        }

        public LinearGauge<T> Height(string height)
        {
            Model.Height = height;
            return this;
        }

        public LinearGauge<T> Orientation(LinearScaleOrientation orientation)
        {
            Model.Orientation = orientation;
            return this;
        }

        public LinearGauge<T> MinimumValue(double minimumValue)
        {
            Model.MinimumValue = minimumValue;
            return this;
        }

        public LinearGauge<T> MaximumValue(double maximumValue)
        {
            Model.MaximumValue = maximumValue;
            return this;
        }

        public LinearGauge<T> Value(double value)
        {
            Model.Value = value;
            return this;
        }

        public LinearGauge<T> Interval(double interval)
        {
            Model.Interval = interval;
            return this;
        }

        public LinearGauge<T> NeedleShape(LinearGraphNeedleShape needleShape)
        {
            Model.NeedleShape = needleShape;
            return this;
        }

        public LinearGauge<T> NeedleBrush(string needleBrush)
        {
            Model.NeedleBrush = needleBrush;
            return this;
        }

        /// <summary>
        /// The ranges added in the callback replace any set before.
        /// </summary>
        public LinearGauge<T> Ranges(Action<LinearGraphRangesBuilder<T>> builder)
        {
            // A fresh builder on each call, so a second Ranges call discards the ranges of the
            // first.
            LinearGraphRangesBuilder<T> inner = new LinearGraphRangesBuilder<T>();
            builder(inner);
            Model.Ranges = inner.Ranges;
            return this;
        }

        public LinearGauge<T> TransitionDuration(int transitionDuration)
        {
            Model.TransitionDuration = transitionDuration;
            return this;
        }

        public LinearGauge<T> ClientEvents(Dictionary<string, string> events)
        {
            Model.ClientEvents = events;
            return this;
        }

        public MvcHtmlString Render()
        {
            // Always renders with its own div, never onto an existing element.
            return MvcHtmlString.Create(new LinearGaugeRenderer(_helper, Model).Render(false));
        }
    }

    /// <summary>
    /// Renders the linear gauge: its div and the script that creates igLinearGauge on it.
    /// </summary>
    public class LinearGaugeRenderer : RendererBase
    {
        private HtmlHelper _helper;
        private LinearGaugeModel _model;

        /// <summary>
        /// Leaves the helper and the model null. Render needs the two-argument constructor.
        /// </summary>
        public LinearGaugeRenderer() { }

        public LinearGaugeRenderer(HtmlHelper helper, LinearGaugeModel model) : base(helper, model)
        {
            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igLinearGauge"; }
        }

        public string Render(bool useExistingElement = false)
        {
            // A generated ID is written back into the model, so rendering the same model again
            // reuses it.
            if (string.IsNullOrEmpty(_model.ID))
            {
                _model.ID = _helper.GenerateSequentialID("LinearGauge");
            }
            StringBuilder sb = new StringBuilder();
            // With useExistingElement only the script is written, and an element with this ID must
            // already be on the page.
            if (!useExistingElement)
            {
                TagBuilder div = new TagBuilder("div");
                div.MergeAttribute("id", _model.ID);
                // MergeAttributes does not replace existing attributes, so an "id" in
                // HtmlAttributes cannot override the ID set above.
                div.MergeAttributes(_model.HtmlAttributes);
                sb.Append(div.ToString(TagRenderMode.Normal));
            }
            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('#");
            sb.Append(_model.ID);
            sb.Append("').igLinearGauge(");
            // The options serialized from the model are the widget's constructor argument.
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }
}
