using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Settings for the bullet graph, written from the BulletGraph builder that fills it: each
    /// option is one entry of the store under its client option name, with the brushes stored as
    /// brush literals and the enums camel-cased, as in LinearGaugeModel. ID and HtmlAttributes
    /// belong to the element and stay out of the store.
    /// </summary>
    public class BulletGraphModel : ModelWidgetBase
    {
        /// <summary>
        /// This is a plain auto-property, so it is never written into the option store.
        /// </summary>
        public string ID { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        /// <summary>
        /// The tooltip templates are stored as given through SetString, unlike ComboModel's
        /// templates, which go through SetStringWithEscapeFilter.
        /// </summary>
        public string ValueToolTipTemplate
        {
            get { return GetString( "valueToolTipTemplate" ); }
            set { SetString( "valueToolTipTemplate", value ); }
        }
        /// <summary>
        /// RangeBrushes and RangeOutlines are stored through SetIEnumerable and not SetBrush. Their
        /// entries therefore skip the brush handling that the single brush options get.
        /// </summary>
        public List<string> RangeBrushes
        {
            get { return GetIEnumerable<List<string>>( "rangeBrushes" ); }
            set { SetIEnumerable<List<string>>( "rangeBrushes", value ); }
        }
        public List<string> RangeOutlines
        {
            get { return GetIEnumerable<List<string>>( "rangeOutlines" ); }
            set { SetIEnumerable<List<string>>( "rangeOutlines", value ); }
        }
        /// <summary>
        /// The range models are stored as one list under "ranges". Each getter and setter pair must
        /// use the same key, or a set value reads back under a different entry.
        /// </summary>
        public List<LinearGraphRangeModel> Ranges
        {
            get { return GetIEnumerable<List<LinearGraphRangeModel>>( "ranges" ); }
            set { SetIEnumerable<List<LinearGraphRangeModel>>( "ranges", value ); }
        }
        public string RangeToolTipTemplate
        {
            get { return GetString( "rangeToolTipTemplate" ); }
            set { SetString( "rangeToolTipTemplate", value ); }
        }
        public string TargetValueToolTipTemplate
        {
            get { return GetString( "targetValueToolTipTemplate" ); }
            set { SetString( "targetValueToolTipTemplate", value ); }
        }
        /// <summary>
        /// Width and Height are strings, so the text is passed to the client as given and is not
        /// checked as a number here.
        /// </summary>
        public string Width
        {
            get { return GetString( "width" ); }
            set { SetString( "width", value ); }
        }
        public string Height
        {
            get { return GetString( "height" ); }
            set { SetString( "height", value ); }
        }
        /// <summary>
        /// The getter parses the stored name back into the enum. The setter stores the camel-cased
        /// member name, as the other enum options of these models do.
        /// </summary>
        public Nullable<LinearScaleOrientation> Orientation
        {
            get { return GetStringEnum<LinearScaleOrientation>( "orientation" ); }
            set { SetCamelizedStringEnum<LinearScaleOrientation>( "orientation", value ); }
        }
        /// <summary>
        /// Brushes are written with SetBrush but read with GetJSLiteral. The getter therefore
        /// returns the stored literal, which need not match the exact string passed to the setter.
        /// </summary>
        public string ScaleBackgroundBrush
        {
            get { return GetJSLiteral( "scaleBackgroundBrush" ); }
            set { SetBrush( "scaleBackgroundBrush", value ); }
        }
        public string ScaleBackgroundOutline
        {
            get { return GetJSLiteral( "scaleBackgroundOutline" ); }
            set { SetBrush( "scaleBackgroundOutline", value ); }
        }
        public Nullable<double> ScaleBackgroundThickness
        {
            get { return GetDouble( "scaleBackgroundThickness" ); }
            set { SetDouble( "scaleBackgroundThickness", value ); }
        }
        /// <summary>
        /// Minimum, maximum, value and target value are stored independently. Nothing here checks
        /// that the minimum is below the maximum or that the values lie between them.
        /// </summary>
        public Nullable<double> MinimumValue
        {
            get { return GetDouble( "minimumValue" ); }
            set { SetDouble( "minimumValue", value ); }
        }
        public Nullable<double> MaximumValue
        {
            get { return GetDouble( "maximumValue" ); }
            set { SetDouble( "maximumValue", value ); }
        }
        public Nullable<double> TargetValue
        {
            get { return GetDouble( "targetValue" ); }
            set { SetDouble( "targetValue", value ); }
        }
        public string TargetValueName
        {
            get { return GetString( "targetValueName" ); }
            set { SetString( "targetValueName", value ); }
        }
        public Nullable<double> Value
        {
            get { return GetDouble( "value" ); }
            set { SetDouble( "value", value ); }
        }
        public string ValueName
        {
            get { return GetString( "valueName" ); }
            set { SetString( "valueName", value ); }
        }
        /// <summary>
        /// Every extent pair (range, value, backing, tick, scale, target value) is a plain double
        /// stored as given. No check keeps an inner or start extent below its outer or end extent.
        /// </summary>
        public Nullable<double> RangeInnerExtent
        {
            get { return GetDouble( "rangeInnerExtent" ); }
            set { SetDouble( "rangeInnerExtent", value ); }
        }
        public Nullable<double> RangeOuterExtent
        {
            get { return GetDouble( "rangeOuterExtent" ); }
            set { SetDouble( "rangeOuterExtent", value ); }
        }
        public Nullable<double> ValueInnerExtent
        {
            get { return GetDouble( "valueInnerExtent" ); }
            set { SetDouble( "valueInnerExtent", value ); }
        }
        public Nullable<double> ValueOuterExtent
        {
            get { return GetDouble( "valueOuterExtent" ); }
            set { SetDouble( "valueOuterExtent", value ); }
        }
        public Nullable<double> Interval
        {
            get { return GetDouble( "interval" ); }
            set { SetDouble( "interval", value ); }
        }
        /// <summary>
        /// The post-initial and pre-terminal counts for ticks and labels are doubles, like the
        /// intervals, and are passed through unchanged.
        /// </summary>
        public Nullable<double> TicksPostInitial
        {
            get { return GetDouble( "ticksPostInitial" ); }
            set { SetDouble( "ticksPostInitial", value ); }
        }
        public Nullable<double> TicksPreTerminal
        {
            get { return GetDouble( "ticksPreTerminal" ); }
            set { SetDouble( "ticksPreTerminal", value ); }
        }
        public Nullable<double> LabelInterval
        {
            get { return GetDouble( "labelInterval" ); }
            set { SetDouble( "labelInterval", value ); }
        }
        public Nullable<double> LabelExtent
        {
            get { return GetDouble( "labelExtent" ); }
            set { SetDouble( "labelExtent", value ); }
        }
        public Nullable<double> LabelsPostInitial
        {
            get { return GetDouble( "labelsPostInitial" ); }
            set { SetDouble( "labelsPostInitial", value ); }
        }
        public Nullable<double> LabelsPreTerminal
        {
            get { return GetDouble( "labelsPreTerminal" ); }
            set { SetDouble( "labelsPreTerminal", value ); }
        }
        /// <summary>
        /// The minor tick count is held as a double, not an int, and is stored through SetDouble
        /// like the extents.
        /// </summary>
        public Nullable<double> MinorTickCount
        {
            get { return GetDouble( "minorTickCount" ); }
            set { SetDouble( "minorTickCount", value ); }
        }
        public Nullable<double> TickStartExtent
        {
            get { return GetDouble( "tickStartExtent" ); }
            set { SetDouble( "tickStartExtent", value ); }
        }
        public Nullable<double> TickEndExtent
        {
            get { return GetDouble( "tickEndExtent" ); }
            set { SetDouble( "tickEndExtent", value ); }
        }
        public Nullable<double> TickStrokeThickness
        {
            get { return GetDouble( "tickStrokeThickness" ); }
            set { SetDouble( "tickStrokeThickness", value ); }
        }
        public string TickBrush
        {
            get { return GetJSLiteral( "tickBrush" ); }
            set { SetBrush( "tickBrush", value ); }
        }
        public string FontBrush
        {
            get { return GetJSLiteral( "fontBrush" ); }
            set { SetBrush( "fontBrush", value ); }
        }
        public string ValueBrush
        {
            get { return GetJSLiteral( "valueBrush" ); }
            set { SetBrush( "valueBrush", value ); }
        }
        public string ValueOutline
        {
            get { return GetJSLiteral( "valueOutline" ); }
            set { SetBrush( "valueOutline", value ); }
        }
        public Nullable<double> ValueStrokeThickness
        {
            get { return GetDouble( "valueStrokeThickness" ); }
            set { SetDouble( "valueStrokeThickness", value ); }
        }
        public Nullable<double> MinorTickStartExtent
        {
            get { return GetDouble( "minorTickStartExtent" ); }
            set { SetDouble( "minorTickStartExtent", value ); }
        }
        public Nullable<double> MinorTickEndExtent
        {
            get { return GetDouble( "minorTickEndExtent" ); }
            set { SetDouble( "minorTickEndExtent", value ); }
        }
        public Nullable<double> MinorTickStrokeThickness
        {
            get { return GetDouble( "minorTickStrokeThickness" ); }
            set { SetDouble( "minorTickStrokeThickness", value ); }
        }
        public string MinorTickBrush
        {
            get { return GetJSLiteral( "minorTickBrush" ); }
            set { SetBrush( "minorTickBrush", value ); }
        }
        public Nullable<bool> IsScaleInverted
        {
            get { return GetBool( "isScaleInverted" ); }
            set { SetBool( "isScaleInverted", value ); }
        }
        public string BackingBrush
        {
            get { return GetJSLiteral( "backingBrush" ); }
            set { SetBrush( "backingBrush", value ); }
        }
        public string BackingOutline
        {
            get { return GetJSLiteral( "backingOutline" ); }
            set { SetBrush( "backingOutline", value ); }
        }
        public Nullable<double> BackingStrokeThickness
        {
            get { return GetDouble( "backingStrokeThickness" ); }
            set { SetDouble( "backingStrokeThickness", value ); }
        }
        public Nullable<double> BackingInnerExtent
        {
            get { return GetDouble( "backingInnerExtent" ); }
            set { SetDouble( "backingInnerExtent", value ); }
        }
        public Nullable<double> BackingOuterExtent
        {
            get { return GetDouble( "backingOuterExtent" ); }
            set { SetDouble( "backingOuterExtent", value ); }
        }
        public Nullable<double> ScaleStartExtent
        {
            get { return GetDouble( "scaleStartExtent" ); }
            set { SetDouble( "scaleStartExtent", value ); }
        }
        public Nullable<double> ScaleEndExtent
        {
            get { return GetDouble( "scaleEndExtent" ); }
            set { SetDouble( "scaleEndExtent", value ); }
        }
        public string TargetValueBrush
        {
            get { return GetJSLiteral( "targetValueBrush" ); }
            set { SetBrush( "targetValueBrush", value ); }
        }
        public Nullable<double> TargetValueBreadth
        {
            get { return GetDouble( "targetValueBreadth" ); }
            set { SetDouble( "targetValueBreadth", value ); }
        }
        public Nullable<double> TargetValueInnerExtent
        {
            get { return GetDouble( "targetValueInnerExtent" ); }
            set { SetDouble( "targetValueInnerExtent", value ); }
        }
        public Nullable<double> TargetValueOuterExtent
        {
            get { return GetDouble( "targetValueOuterExtent" ); }
            set { SetDouble( "targetValueOuterExtent", value ); }
        }
        public string TargetValueOutline
        {
            get { return GetJSLiteral( "targetValueOutline" ); }
            set { SetBrush( "targetValueOutline", value ); }
        }
        public Nullable<double> TargetValueStrokeThickness
        {
            get { return GetDouble( "targetValueStrokeThickness" ); }
            set { SetDouble( "targetValueStrokeThickness", value ); }
        }
        /// <summary>
        /// TransitionDuration and ShowToolTipTimeout are the only int options, stored through
        /// SetInt. Every other number here is a double.
        /// </summary>
        public Nullable<int> TransitionDuration
        {
            get { return GetInt( "transitionDuration" ); }
            set { SetInt( "transitionDuration", value ); }
        }
        public Nullable<int> ShowToolTipTimeout
        {
            get { return GetInt( "showToolTipTimeout" ); }
            set { SetInt( "showToolTipTimeout", value ); }
        }
        public Nullable<bool> ShowToolTip
        {
            get { return GetBool( "showToolTip" ); }
            set { SetBool( "showToolTip", value ); }
        }
        /// <summary>
        /// The font is a single string option passed to the client unchanged.
        /// </summary>
        public string Font
        {
            get { return GetString( "font" ); }
            set { SetString( "font", value ); }
        }
        public Nullable<double> PixelScalingRatio
        {
            get { return GetDouble( "pixelScalingRatio" ); }
            set { SetDouble( "pixelScalingRatio", value ); }
        }
    }
}
