/*
 * Collects settings for a sparkline chart in an ASP.NET MVC view into one SparklineModel and then
 * turns that model into HTML. Every setter writes one value onto the Model made in the constructor
 * and returns the same instance, so calls can be chained in any order, and a later call for the
 * same setting overwrites an earlier one. Brush-like settings take either a raw string or a
 * callback that configures a new Brush, whose model is turned into a string with ToJson. Render
 * hands the HtmlHelper saved at construction and the Model as it stands to SparklineRenderer, so
 * all settings must be made before Render is called.
 */
using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// T must be a reference type, and it is used only by the lambda overloads of ValueMemberPath
    /// and LabelMemberPath, which read a member name from an expression over T.
    /// </summary>
    public class Sparkline<T> 
         where T : class
    {

        /// <summary>
        /// Kept from the constructor and not used until Render passes it to SparklineRenderer.
        /// </summary>
        private HtmlHelper _helper;
         /// <summary>
         /// Stores the text as given, with no check. The string and callback overloads write the
         /// same Model.Brush property, so whichever runs last decides the value.
         /// </summary>
         public Sparkline<T> Brush(string brush)
        {
            Model.Brush = brush;
            return this;
        }
        /// <summary>
        /// Builds a new Brush for each call, so nothing carries over from an earlier call. The
        /// callback runs synchronously before ToJson, so only changes made inside it are
        /// serialized. A null action throws NullReferenceException when it is invoked, and
        /// Model.Brush keeps its old value.
        /// </summary>
        public Sparkline<T> Brush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.Brush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> NegativeBrush(string negativeBrush)
        {
            Model.NegativeBrush = negativeBrush;
            return this;
        }
        /// <summary>
        /// Uses the same pattern as Brush(Action&lt;Brush&gt;): a fresh Brush, the callback, then
        /// ToJson into a string property. Every other brush callback overload below differs only in
        /// which Model property it writes.
        /// </summary>
        public Sparkline<T> NegativeBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.NegativeBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> MarkerBrush(string markerBrush)
        {
            Model.MarkerBrush = markerBrush;
            return this;
        }
        public Sparkline<T> MarkerBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.MarkerBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> NegativeMarkerBrush(string negativeMarkerBrush)
        {
            Model.NegativeMarkerBrush = negativeMarkerBrush;
            return this;
        }
        public Sparkline<T> NegativeMarkerBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.NegativeMarkerBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> FirstMarkerBrush(string firstMarkerBrush)
        {
            Model.FirstMarkerBrush = firstMarkerBrush;
            return this;
        }
        public Sparkline<T> FirstMarkerBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.FirstMarkerBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> LastMarkerBrush(string lastMarkerBrush)
        {
            Model.LastMarkerBrush = lastMarkerBrush;
            return this;
        }
        public Sparkline<T> LastMarkerBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.LastMarkerBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> HighMarkerBrush(string highMarkerBrush)
        {
            Model.HighMarkerBrush = highMarkerBrush;
            return this;
        }
        public Sparkline<T> HighMarkerBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.HighMarkerBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> LowMarkerBrush(string lowMarkerBrush)
        {
            Model.LowMarkerBrush = lowMarkerBrush;
            return this;
        }
        public Sparkline<T> LowMarkerBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.LowMarkerBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> TrendLineBrush(string trendLineBrush)
        {
            Model.TrendLineBrush = trendLineBrush;
            return this;
        }
        public Sparkline<T> TrendLineBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.TrendLineBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> HorizontalAxisBrush(string horizontalAxisBrush)
        {
            Model.HorizontalAxisBrush = horizontalAxisBrush;
            return this;
        }
        public Sparkline<T> HorizontalAxisBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.HorizontalAxisBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> VerticalAxisBrush(string verticalAxisBrush)
        {
            Model.VerticalAxisBrush = verticalAxisBrush;
            return this;
        }
        public Sparkline<T> VerticalAxisBrush(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.VerticalAxisBrush = b.Model.ToJson();
            return this;
        }
        public Sparkline<T> NormalRangeFill(string normalRangeFill)
        {
            Model.NormalRangeFill = normalRangeFill;
            return this;
        }
        /// <summary>
        /// NormalRangeFill follows the brush pattern, but it is the fill for the band bounded by
        /// NormalRangeMinimum and NormalRangeMaximum, not a marker or line colour.
        /// </summary>
        public Sparkline<T> NormalRangeFill(Action<Brush> action)
        {
            Brush b = new Brush();
            action(b);
            Model.NormalRangeFill = b.Model.ToJson();
            return this;
        }
        /// <summary>
        /// The visibility setters store a Visibility enum value. Each one is separate from the
        /// matching size or brush setter, so for example a marker brush can be set while its marker
        /// stays hidden.
        /// </summary>
        public Sparkline<T> HorizontalAxisVisibility(Visibility horizontalAxisVisibility)
        {
            Model.HorizontalAxisVisibility = horizontalAxisVisibility;
            return this;
        }
        public Sparkline<T> VerticalAxisVisibility(Visibility verticalAxisVisibility)
        {
            Model.VerticalAxisVisibility = verticalAxisVisibility;
            return this;
        }
        public Sparkline<T> MarkerVisibility(Visibility markerVisibility)
        {
            Model.MarkerVisibility = markerVisibility;
            return this;
        }
        public Sparkline<T> NegativeMarkerVisibility(Visibility negativeMarkerVisibility)
        {
            Model.NegativeMarkerVisibility = negativeMarkerVisibility;
            return this;
        }
        public Sparkline<T> FirstMarkerVisibility(Visibility firstMarkerVisibility)
        {
            Model.FirstMarkerVisibility = firstMarkerVisibility;
            return this;
        }
        public Sparkline<T> LastMarkerVisibility(Visibility lastMarkerVisibility)
        {
            Model.LastMarkerVisibility = lastMarkerVisibility;
            return this;
        }
        public Sparkline<T> LowMarkerVisibility(Visibility lowMarkerVisibility)
        {
            Model.LowMarkerVisibility = lowMarkerVisibility;
            return this;
        }
        public Sparkline<T> HighMarkerVisibility(Visibility highMarkerVisibility)
        {
            Model.HighMarkerVisibility = highMarkerVisibility;
            return this;
        }
        public Sparkline<T> NormalRangeVisibility(Visibility normalRangeVisibility)
        {
            Model.NormalRangeVisibility = normalRangeVisibility;
            return this;
        }
        /// <summary>
        /// A flag kept in the Model next to NormalRangeVisibility and NormalRangeFill. It is stored
        /// whether or not the normal range is visible.
        /// </summary>
        public Sparkline<T> DisplayNormalRangeInFront(bool displayNormalRangeInFront)
        {
            Model.DisplayNormalRangeInFront = displayNormalRangeInFront;
            return this;
        }
        /// <summary>
        /// Marker sizes are stored as given, with no range check, so zero, negative or NaN values
        /// reach the Model unchanged.
        /// </summary>
        public Sparkline<T> MarkerSize(double markerSize)
        {
            Model.MarkerSize = markerSize;
            return this;
        }
        public Sparkline<T> FirstMarkerSize(double firstMarkerSize)
        {
            Model.FirstMarkerSize = firstMarkerSize;
            return this;
        }
        public Sparkline<T> LastMarkerSize(double lastMarkerSize)
        {
            Model.LastMarkerSize = lastMarkerSize;
            return this;
        }
        public Sparkline<T> HighMarkerSize(double highMarkerSize)
        {
            Model.HighMarkerSize = highMarkerSize;
            return this;
        }
        public Sparkline<T> LowMarkerSize(double lowMarkerSize)
        {
            Model.LowMarkerSize = lowMarkerSize;
            return this;
        }
        public Sparkline<T> NegativeMarkerSize(double negativeMarkerSize)
        {
            Model.NegativeMarkerSize = negativeMarkerSize;
            return this;
        }
        public Sparkline<T> LineThickness(double lineThickness)
        {
            Model.LineThickness = lineThickness;
            return this;
        }
        /// <summary>
        /// The string overload stores any text. The lambda overload further down writes the same
        /// property from a member name, and whichever runs last wins.
        /// </summary>
        public Sparkline<T> ValueMemberPath(string valueMemberPath)
        {
            Model.ValueMemberPath = valueMemberPath;
            return this;
        }
        public Sparkline<T> LabelMemberPath(string labelMemberPath)
        {
            Model.LabelMemberPath = labelMemberPath;
            return this;
        }
        public Sparkline<T> TrendLineType(TrendLineType trendLineType)
        {
            Model.TrendLineType = trendLineType;
            return this;
        }
        /// <summary>
        /// Stored as a plain int, with no check against zero or negative values.
        /// </summary>
        public Sparkline<T> TrendLinePeriod(int trendLinePeriod)
        {
            Model.TrendLinePeriod = trendLinePeriod;
            return this;
        }
        public Sparkline<T> TrendLineThickness(double trendLineThickness)
        {
            Model.TrendLineThickness = trendLineThickness;
            return this;
        }
        /// <summary>
        /// The minimum and maximum are set separately and never compared here. A minimum of 10 with
        /// a maximum of 5 is stored exactly as given.
        /// </summary>
        public Sparkline<T> NormalRangeMinimum(double normalRangeMinimum)
        {
            Model.NormalRangeMinimum = normalRangeMinimum;
            return this;
        }
        public Sparkline<T> NormalRangeMaximum(double normalRangeMaximum)
        {
            Model.NormalRangeMaximum = normalRangeMaximum;
            return this;
        }
        public Sparkline<T> DisplayType(SparklineDisplayType displayType)
        {
            Model.DisplayType = displayType;
            return this;
        }
        public Sparkline<T> UnknownValuePlotting(UnknownValuePlotting unknownValuePlotting)
        {
            Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }
        public Sparkline<T> PixelScalingRatio(double pixelScalingRatio)
        {
            Model.PixelScalingRatio = pixelScalingRatio;
            return this;
        }
        /// <summary>
        /// Public and settable, so assigning a new model drops every earlier setting. Every setter
        /// dereferences it, so assigning null makes any later setter throw NullReferenceException.
        /// </summary>
        public SparklineModel Model { get; set; }

        /// <summary>
        /// Creates an empty SparklineModel straight away so the setters can write to it with no
        /// null check. The helper is only stored.
        /// </summary>
        public Sparkline(HtmlHelper helper)
        {
            _helper = helper;
            Model = new SparklineModel();
        }

        public Sparkline<T> ID(string id)
        {
            Model.ID = id;
            return this;
        }

        public Sparkline<T> LocalSchemaTransform(bool localSchemaTransform)
        {
            Model.LocalSchemaTransform = localSchemaTransform;
            return this;
        }
        
        /// <summary>
        /// Width and Height are strings, so the caller's text is kept as it is and no number is
        /// parsed or checked.
        /// </summary>
        public Sparkline<T> Width(string width)
        {
            Model.Width = width;
            return this;
        }
        
        public Sparkline<T> Height(string height)
        {
            Model.Height = height;
            return this;
        }

        /// <summary>
        /// Reads only the member name from the lambda body. x =&gt; x.Price stores "Price", and x
        /// =&gt; x.Order.Total stores just "Total". If the body is not a member access, such as x
        /// =&gt; x.GetPrice(), the "as" cast gives null and reading .Member throws
        /// NullReferenceException.
        /// </summary>
        public Sparkline<T> ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> propSpec)
        {
            string name = (propSpec.Body as MemberExpression).Member.Name;
            Model.ValueMemberPath = name;
            return this; 
        }

        /// <summary>
        /// Uses the same name extraction as the lambda ValueMemberPath, with the same single-name
        /// result and the same exception for bodies that are not member accesses.
        /// </summary>
        public Sparkline<T> LabelMemberPath<TProperty>(Expression<Func<T, TProperty>> propSpec)
        {
            string name = (propSpec.Body as MemberExpression).Member.Name;
            Model.LabelMemberPath = name;
            return this;
        }
        
        /// <summary>
        /// Forwards to Model.DataBind at the moment it is called in the chain. Settings made after
        /// this call were not on the Model when it ran.
        /// </summary>
        public Sparkline<T> DataBind()
        {
            Model.DataBind();
            return this;
        }

        /// <summary>
        /// Takes any object with no type check. What it is used for is left to the Model and the
        /// renderer.
        /// </summary>
        public Sparkline<T> DataSource(object dataSource)
        {
            Model.DataSource = dataSource;
            return this;
        }

        public Sparkline<T> DataSourceUrl(string dataSourceUrl)
        {
            Model.DataSourceUrl = dataSourceUrl;
            return this;
        }

        public Sparkline<T> DataSourceType(string dataSourceType)
        {
            Model.DataSourceType = dataSourceType;
            return this;
        }

        public Sparkline<T> ResponseDataKey(string responseDataKey)
        {
            Model.ResponseDataKey = responseDataKey;
            return this;
        }

        /// <summary>
        /// Stored as given, with no check on the value's sign.
        /// </summary>
        public Sparkline<T> MaxRecCount(int max)
        {
            Model.MaxRecCount = max;
            return this;
        }

        public Sparkline<T> ResponseTotalRecCountKey(string key)
        {
            Model.ResponseTotalRecCountKey = key;
            return this; 
        }

        public Sparkline<T> TooltipTemplate(string tooltip)
        {
            Model.TooltipTemplate = tooltip;
            return this;
        }

        public Sparkline<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public Sparkline<T> FormatLabel(string function)
        {
            Model.FormatLabel = function;
            return this;
        }

        /// <summary>
        /// Replaces the whole ClientEvents property in one assignment, unlike AddClientEvent, which
        /// passes one event name and function pair to the Model.
        /// </summary>
        public Sparkline<T> ClientEvents(Dictionary<string, string> events)
        {
            Model.ClientEvents = events;
            return this;
        }

        public Sparkline<T> AddClientEvent(string eventName, string jsFunction)
        {
            Model.AddClientEvent(eventName, jsFunction);
            return this;
        }

        /// <summary>
        /// Creates a new SparklineRenderer on each call from the Model as it is at that moment, so
        /// a second call reflects any settings made in between. MvcHtmlString.Create marks the
        /// result as already encoded, so the view writes it out without HTML-encoding it again.
        /// </summary>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new SparklineRenderer(_helper, Model).Render(false));
        }
    }
}
