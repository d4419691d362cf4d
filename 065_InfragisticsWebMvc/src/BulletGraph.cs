namespace Infragistics.Web.Mvc
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Mvc;

    /// <summary>
    /// Fluent bullet-graph builder. T is not used in the shown members. Every setter writes into a
    /// single model owned by this builder and returns the same instance for chaining.
    /// </summary>
    public class BulletGraph<T> where T : class
    {
        private HtmlHelper _helper;
        private BulletGraphModel _model = new BulletGraphModel();

        #region Properties

        /// <summary>
        /// The model is exposed directly, so values written to it bypass these setters and their
        /// overloads.
        /// </summary>
        public BulletGraphModel Model { get { return this._model; } }

        #endregion

        #region Constructor

        public BulletGraph(HtmlHelper helper)
        {
            _helper = helper;
        }

        public BulletGraph<T> ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        /// <summary>
        /// Stored by reference rather than copied.
        /// </summary>
        public BulletGraph<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public BulletGraph<T> ValueTooltipTemplate(string tooltipTemplate)
        {
            this.Model.ValueToolTipTemplate = tooltipTemplate;
            return this;
        }

        /// <summary>
        /// The list is stored by reference. Range brushes are matched to ranges by position in the
        /// client widget's options, as a list.
        /// </summary>
        public BulletGraph<T> RangeBrushes(List<string> brushes)
        {
            this.Model.RangeBrushes = brushes;
            return this;
        }

        /// <summary>
        /// Each Brush added by the callback is serialized to JSON in list order. An empty list
        /// yields an empty array, not null, and replaces any earlier value.
        /// </summary>
        public BulletGraph<T> RangeBrushes(Action<List<Brush>> action)
        {
            var brushes = new List<Brush>();
            action(brushes);
            var serializableBrushes = new List<string>();
            foreach (var brush in brushes) {
                // A null entry added by the callback throws NullReferenceException here, partway
                // through the loop, before the model is updated.
                serializableBrushes.Add(brush.Model.ToJson());
            }
            this.Model.RangeBrushes = serializableBrushes;
            return this;
        }

        public BulletGraph<T> RangeOutlines(List<string> outlines)
        {
            this.Model.RangeOutlines = outlines;
            return this;
        }

        /// <summary>
        /// Works the same way as the RangeBrushes callback: order is kept, and an empty callback
        /// stores an empty list.
        /// </summary>
        public BulletGraph<T> RangeOutlines(Action<List<Brush>> action)
        {
            var outlines = new List<Brush>();
            action(outlines);
            var serializableOutlines = new List<string>();
            foreach (var outline in outlines) {
                serializableOutlines.Add(outline.Model.ToJson());
            }
            this.Model.RangeOutlines = serializableOutlines;
            return this;
        }

        /// <summary>
        /// Ranges added in the callback replace any previously set ranges, not merged with them.
        /// </summary>
        public BulletGraph<T> Ranges(Action<LinearGraphRangesBuilder<T>> builder)
        {
            var inner = new LinearGraphRangesBuilder<T>();
            builder(inner);
            this.Model.Ranges = inner.Ranges;
            return this;
        }

        public BulletGraph<T> RangeTooltipTemplate(string tooltipTemplate)
        {
            this.Model.RangeToolTipTemplate = tooltipTemplate;
            return this;
        }

        public BulletGraph<T> TargetValueTooltipTemplate(string tooltipTemplate)
        {
            this.Model.TargetValueToolTipTemplate = tooltipTemplate;
            return this;
        }


        public BulletGraph<T> Width(string width)
        {
            this.Model.Width = width;
            return this;
        }

        public BulletGraph<T> Height(string height)
        {
            this.Model.Height = height;
            return this;
        }

        /// <summary>
        /// The dictionary replaces any earlier one and is stored by reference.
        /// </summary>
        public BulletGraph<T> ClientEvents(Dictionary<string, string> events)
        {
            this.Model.ClientEvents = events;
            return this;
        }

        /// <summary>
        /// A new renderer is built on every call, so rendering twice emits two scripts, which may
        /// carry differing generated IDs.
        /// </summary>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new BulletGraphRenderer(_helper, Model).Render());
        }

        #endregion

        #region Options

        /// <summary>
        /// Orientation to render the linear scale.
        /// </summary>
        public BulletGraph<T> Orientation(LinearScaleOrientation orientation)
        {
            this.Model.Orientation = orientation;
            return this;
        }

        /// <summary>
        /// Brush used to fill the scale area of the control.
        /// </summary>
        public BulletGraph<T> ScaleBackgroundBrush(string scaleBackgroundBrush)
        {
            this.Model.ScaleBackgroundBrush = scaleBackgroundBrush;
            return this;
        }

        /// <summary>
        /// The callback's Brush is serialized once, right after the callback returns. Later changes
        /// to it have no effect.
        /// </summary>
        public BulletGraph<T> ScaleBackgroundBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.ScaleBackgroundBrush = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Brush used to draw an outline around the scale area of the control.
        /// </summary>
        public BulletGraph<T> ScaleBackgroundOutline(string scaleBackgroundOutline)
        {
            this.Model.ScaleBackgroundOutline = scaleBackgroundOutline;
            return this;
        }

        public BulletGraph<T> ScaleBackgroundOutline(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.ScaleBackgroundOutline = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Stroke thickness for the scale background outline.
        /// </summary>
        public BulletGraph<T> ScaleBackgroundThickness(double scaleBackgroundThickness)
        {
            this.Model.ScaleBackgroundThickness = scaleBackgroundThickness;
            return this;
        }

        /// <summary>
        /// The value to represent the minimum value of the scale.
        /// </summary>
        public BulletGraph<T> MinimumValue(double minimumValue)
        {
            // No check against MaximumValue happens here; an inverted or empty range is passed to
            // the client as given.
            this.Model.MinimumValue = minimumValue;
            return this;
        }

        /// <summary>
        /// The value to represent the maximum value of the scale.
        /// </summary>
        public BulletGraph<T> MaximumValue(double maximumValue)
        {
            this.Model.MaximumValue = maximumValue;
            return this;
        }

        /// <summary>
        /// The value to represent the target value identifier on the gauge.
        /// </summary>
        public BulletGraph<T> TargetValue(double targetValue)
        {
            this.Model.TargetValue = targetValue;
            return this;
        }

        /// <summary>
        /// The name associated with the target value to use for display within the tooltip.
        /// </summary>
        public BulletGraph<T> TargetValueName(string targetValueName)
        {
            this.Model.TargetValueName = targetValueName;
            return this;
        }

        /// <summary>
        /// The value to represent data on the gauge.
        /// </summary>
        public BulletGraph<T> Value(double value)
        {
            this.Model.Value = value;
            return this;
        }

        /// <summary>
        /// The name associated with the value to use for display within the tooltip.
        /// </summary>
        public BulletGraph<T> ValueName(string valueName)
        {
            this.Model.ValueName = valueName;
            return this;

        }

        /// <summary>
        /// The inner extent (starting point) of the scale ranges.
        /// </summary>
        public BulletGraph<T> RangeInnerExtent(double rangeInnerExtent)
        {
            this.Model.RangeInnerExtent = rangeInnerExtent;
            return this;
        }

        /// <summary>
        /// The outer extent (ending point) of the scale ranges.
        /// </summary>
        public BulletGraph<T> RangeOuterExtent(double rangeOuterExtent)
        {
            this.Model.RangeOuterExtent = rangeOuterExtent;
            return this;
        }

        /// <summary>
        /// The inner extent (starting point) of the value represented on the scale.
        /// </summary>
        public BulletGraph<T> ValueInnerExtent(double valueInnerExtent)
        {
            this.Model.ValueInnerExtent = valueInnerExtent;
            return this;
        }

        /// <summary>
        /// The outer extent (ending point) of the value represented on the scale.
        /// </summary>
        public BulletGraph<T> ValueOuterExtent(double valueOuterExtent)
        {
            this.Model.ValueOuterExtent = valueOuterExtent;
            return this;
        }

        /// <summary>
        /// The amount of space to use between tick marks.
        /// </summary>
        public BulletGraph<T> Interval(double interval)
        {
            this.Model.Interval = interval;
            return this;
        }

        /// <summary>
        /// The post initial interval setting for hiding tick marks.
        /// </summary>
        public BulletGraph<T> TicksPostInitial(double ticksPostInitial)
        {
            this.Model.TicksPostInitial = ticksPostInitial;
            return this;
        }

        /// <summary>
        /// The pre terminal interval setting for hiding tick marks.
        /// </summary>
        public BulletGraph<T> TicksPreTerminal(double ticksPreTerminal)
        {
            this.Model.TicksPreTerminal = ticksPreTerminal;
            return this;
        }

        /// <summary>
        /// The amount of space to use when displaying labels (e.g. every 2nd label will be shown).
        /// </summary>
        public BulletGraph<T> LabelInterval(double labelInterval)
        {
            this.Model.LabelInterval = labelInterval;
            return this;
        }

        /// <summary>
        /// The label extent (starting point) of the scale.
        /// </summary>
        public BulletGraph<T> LabelExtent(double labelExtent)
        {
            this.Model.LabelExtent = labelExtent;
            return this;
        }

        /// <summary>
        /// The post initial interval setting for hiding labels. The first number of labels will not be shown.
        /// </summary>
        public BulletGraph<T> LabelsPostInitial(double labelsPostInitial)
        {
            this.Model.LabelsPostInitial = labelsPostInitial;
            return this;
        }

        /// <summary>
        /// The pre terminal interval setting for hiding labels. The last number of labels will not be shown.
        /// </summary>
        public BulletGraph<T> LabelsPreTerminal(double labelsPreTerminal)
        {
            this.Model.LabelsPreTerminal = labelsPreTerminal;
            return this;
        }

        /// <summary>
        /// The number of minor ticks to show between each tick mark. Minor ticks are turned off by default.
        /// </summary>
        public BulletGraph<T> MinorTickCount(double minorTickCount)
        {
            // Takes a double even though it is a count. Fractional values are sent unchanged.
            this.Model.MinorTickCount = minorTickCount;
            return this;
        }


        /// <summary>
        /// The tick start extent (starting point) of the scale.
        /// </summary>
        public BulletGraph<T> TickStartExtent(double tickStartExtent)
        {
            this.Model.TickStartExtent = tickStartExtent;
            return this;
        }

        /// <summary>
        /// The tick end extent (ending point) of the scale.
        /// </summary>
        public BulletGraph<T> TickEndExtent(double tickEndExtent)
        {
            this.Model.TickEndExtent = tickEndExtent;
            return this;
        }

        /// <summary>
        /// The tick stroke thickness.
        /// </summary>
        public BulletGraph<T> TickStrokeThickness(double tickStrokeThickness)
        {
            this.Model.TickStrokeThickness = tickStrokeThickness;
            return this;
        }

        /// <summary>
        /// The brush to fill ticks with.
        /// </summary>
        public BulletGraph<T> TickBrush(string tickBrush)
        {
            this.Model.TickBrush = tickBrush;
            return this;
        }

        public BulletGraph<T> TickBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.TickBrush = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Brush used to fill the font (for example, the tick marks or labels). 
        /// </summary>
        public BulletGraph<T> FontBrush(string fontBrush)
        {
            this.Model.FontBrush = fontBrush;
            return this;
        }

        public BulletGraph<T> FontBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.FontBrush = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// The brush for the value represented on the scale.
        /// </summary>
        public BulletGraph<T> ValueBrush(string valueBrush)
        {
            this.Model.ValueBrush = valueBrush;
            return this;
        }

        public BulletGraph<T> ValueBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.ValueBrush = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Brush used to fill the outline of the value represented on the scale.
        /// </summary>
        public BulletGraph<T> ValueOutline(string valueOutline)
        {
            this.Model.ValueOutline = valueOutline;
            return this;
        }

        public BulletGraph<T> ValueOutline(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.ValueOutline = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// The stroke thickness of the value outline.
        /// </summary>
        public BulletGraph<T> ValueStrokeThickness(double valueStrokeThickness)
        {
            this.Model.ValueStrokeThickness = valueStrokeThickness;
            return this;
        }

        /// <summary>
        /// The minor tick start extent (starting point)
        /// </summary>
        public BulletGraph<T> MinorTickStartExtent(double minorTickStartExtent)
        {
            this.Model.MinorTickStartExtent = minorTickStartExtent;
            return this;
        }

        /// <summary>
        /// The minor tick end extent (ending point)
        /// </summary>
        public BulletGraph<T> MinorTickEndExtent(double minorTickEndExtent)
        {
            this.Model.MinorTickEndExtent = minorTickEndExtent;
            return this;
        }

        /// <summary>
        /// The minor tick stroke thickness
        /// </summary>
        public BulletGraph<T> MinorTickStrokeThickness(double minorTickStrokeThickness)
        {
            this.Model.MinorTickStrokeThickness = minorTickStrokeThickness;
            return this;
        }

        /// <summary>
        /// The brush to fill the minor ticks with.
        /// </summary>
        public BulletGraph<T> MinorTickBrush(string minorTickBrush)
        {
            this.Model.MinorTickBrush = minorTickBrush;
            return this;
        }

        public BulletGraph<T> MinorTickBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.MinorTickBrush = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Whether to invert the scale of the graph.
        /// </summary>
        public BulletGraph<T> IsScaleInverted(bool isScaleInverted)
        {
            this.Model.IsScaleInverted = isScaleInverted;
            return this;
        }

        /// <summary>
        /// The backing brush to use that sits behind the gauge.
        /// </summary>
        public BulletGraph<T> BackingBrush(string backingBrush)
        {
            this.Model.BackingBrush = backingBrush;
            return this;
        }
            
        public BulletGraph<T> BackingBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.BackingBrush = state.Model.ToJson();
            return this;
        }


        /// <summary>
        /// The backing brush to use that outlines the gauge.
        /// </summary>
        public BulletGraph<T> BackingOutline(string backingOutline)
        {
            this.Model.BackingOutline = backingOutline;
            return this;
        }

        public BulletGraph<T> BackingOutline(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.BackingOutline = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// The stroke thickness of the backing outline.
        /// </summary>
        public BulletGraph<T> BackingStrokeThickness(double backingStrokeThickness)
        {
            this.Model.BackingStrokeThickness = backingStrokeThickness;
            return this;
        }

        /// <summary>
        /// The inner extent ratio to the size of the gauge.
        /// </summary>
        public BulletGraph<T> BackingInnerExtent(double backingInnerExtent)
        {
            this.Model.BackingInnerExtent = backingInnerExtent;
            return this;
        }

        /// <summary>
        /// The outer extent ratio to the size of the gauge.
        /// </summary>
        public BulletGraph<T> BackingOuterExtent(double backingOuterExtent)
        {
            this.Model.BackingOuterExtent = backingOuterExtent;
            return this;
        }

        /// <summary>
        /// The start extent of the scale.
        /// </summary>
        public BulletGraph<T> ScaleStartExtent(double scaleStartExtent)
        {
            this.Model.ScaleStartExtent = scaleStartExtent;
            return this;
        }

        /// <summary>
        /// The end extent of the scale.
        /// </summary>
        public BulletGraph<T> ScaleEndExtent(double scaleEndExtent)
        {
            this.Model.ScaleEndExtent = scaleEndExtent;
            return this;
        }

        /// <summary>
        /// The brush to use to fill target value on the gauge.
        /// </summary>
        public BulletGraph<T> TargetValueBrush(string targetValueBrush)
        {
            this.Model.TargetValueBrush = targetValueBrush;
            return this;
        }

        public BulletGraph<T> TargetValueBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.TargetValueBrush = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// The breadth of the target value.
        /// </summary>
        public BulletGraph<T> TargetValueBreadth(double targetValueBreadth)
        {
            this.Model.TargetValueBreadth = targetValueBreadth;
            return this;
        }

        /// <summary>
        /// The inner extent of the target value.
        /// </summary>
        public BulletGraph<T> TargetValueInnerExtent(double targetValueInnerExtent)
        {
            this.Model.TargetValueInnerExtent = targetValueInnerExtent;
            return this;
        }

        /// <summary>
        /// The outer extent of the target value.
        /// </summary>
        public BulletGraph<T> TargetValueOuterExtent(double targetValueOuterExtent)
        {
            this.Model.TargetValueOuterExtent = targetValueOuterExtent;
            return this;
        }

        /// <summary>
        /// The brush to use to outline the target value.
        /// </summary>
        public BulletGraph<T> TargetValueOutline(string targetValueOutline)
        {
            this.Model.TargetValueOutline = targetValueOutline;
            return this;
        }

        public BulletGraph<T> TargetValueOutline(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.TargetValueOutline = state.Model.ToJson();
            return this;
        }

        /// <summary>
        /// The outline stroke thickness of the target value.
        /// </summary>
        public BulletGraph<T> TargetValueStrokeThickness(double targetValueStrokeThickness)
        {
            this.Model.TargetValueStrokeThickness = targetValueStrokeThickness;
            return this;
        }

        /// <summary>
        /// How quickly to animate the value on the gauge in milliseconds.
        /// </summary>
        public BulletGraph<T> TransitionDuration(int transitionDuration)
        {
            // The value is in milliseconds and is passed through without a range check.
            this.Model.TransitionDuration = transitionDuration;
            return this;
        }

        /// <summary>
        /// The amount of time to before displaying tooltips.
        /// </summary>
        public BulletGraph<T> ShowToolTipTimeout(int showToolTipTimeout)
        {
            this.Model.ShowToolTipTimeout = showToolTipTimeout;
            return this;
        }

        /// <summary>
        /// Whether to use tooltips to display the cursor position value.
        /// </summary>
        public BulletGraph<T> ShowToolTip(bool showToolTip)
        {
            this.Model.ShowToolTip = showToolTip;
            return this;
        }

        /// <summary>
        /// The font to use when displaying tick labels on the scale.
        /// </summary>
        public BulletGraph<T> Font(string font)
        {
            this.Model.Font = font;
            return this;
        }

        /// <summary>
        /// The ratio of an on-screen pixel to a millimeter in a printer at 300DPI. For example, a value of 1 corresponds to a 1:1 ratio.
        /// </summary>
        public BulletGraph<T> PixelScalingRatio(double pixelScalingRatio)
        {
            this.Model.PixelScalingRatio = pixelScalingRatio;
            return this;
        }



        #endregion
    }
}
