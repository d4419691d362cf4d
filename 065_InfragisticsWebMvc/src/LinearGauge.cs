/*
 * Builds the server-side option set for a linear gauge and for the coloured ranges drawn on its
 * scale. LinearGaugeModel and LinearGraphRangeModel hold each option as a value in their base
 * class's keyed store, reading and writing it with a camelCase key through typed helpers for
 * doubles, ints, bools, strings, enums, brushes and lists. LinearGraphRange is a fluent builder
 * that owns one LinearGraphRangeModel, writes into it on each call and returns itself so that
 * calls chain. The models' `Ranges`, `RangeBrushes` and `RangeOutlines` properties hold lists of
 * these values. Only `ID` and `HtmlAttributes` sit outside the keyed store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    #region LinearGaugeModel
    /// <summary>
    /// Each keyed property passes the same key string to its getter and its setter. If you rename
    /// the key on one side only, the read no longer finds what the write stored. New options should
    /// follow the same pattern, using the helper that matches the property's type.
    /// </summary>
    public class LinearGaugeModel : ModelWidgetBase
    {
        /// <summary>
        /// Enum options are written with `SetCamelizedStringEnum` and read back with
        /// `GetStringEnum`. The read and write helpers differ, so keep this pair together when you
        /// add or change an enum-valued option.
        /// </summary>
        public Nullable<LinearScaleOrientation> Orientation
        {
            get { return   GetStringEnum<LinearScaleOrientation>( "orientation" ); }
            set { SetCamelizedStringEnum<LinearScaleOrientation>( "orientation", value ); }
        }
        /// <summary>
        /// `MinimumValue`, `MaximumValue` and `Value` are independent keys. Nothing here checks
        /// that `Value` lies between the other two or that the minimum is below the maximum.
        /// </summary>
        public Nullable<double> MinimumValue
        {
            get { return   GetDouble( "minimumValue" ); }
            set { SetDouble( "minimumValue", value ); }
        }
        public Nullable<double> MaximumValue
        {
            get { return   GetDouble( "maximumValue" ); }
            set { SetDouble( "maximumValue", value ); }
        }
        public Nullable<double> Value
        {
            get { return   GetDouble( "value" ); }
            set { SetDouble( "value", value ); }
        }
        /// <summary>
        /// The needle shape uses the same enum helper pair as `Orientation`, under its own key.
        /// </summary>
        public Nullable<LinearGraphNeedleShape> NeedleShape
        {
            get { return   GetStringEnum<LinearGraphNeedleShape>( "needleShape" ); }
            set { SetCamelizedStringEnum<LinearGraphNeedleShape>( "needleShape", value ); }
        }
        /// <summary>
        /// A plain string option, stored and read with the string helpers and no conversion.
        /// </summary>
        public string NeedleName
        {
            get { return   GetString( "needleName" ); }
            set { SetString( "needleName", value ); }
        }
        /// <summary>
        /// The extent options from here on are each a separate double under its own key. None of
        /// them is compared with any other in this class.
        /// </summary>
        public Nullable<double> RangeInnerExtent
        {
            get { return   GetDouble( "rangeInnerExtent" ); }
            set { SetDouble( "rangeInnerExtent", value ); }
        }
        public Nullable<double> ScaleInnerExtent
        {
            get { return   GetDouble( "scaleInnerExtent" ); }
            set { SetDouble( "scaleInnerExtent", value ); }
        }
        public Nullable<double> RangeOuterExtent
        {
            get { return   GetDouble( "rangeOuterExtent" ); }
            set { SetDouble( "rangeOuterExtent", value ); }
        }
        public Nullable<double> ScaleOuterExtent
        {
            get { return   GetDouble( "scaleOuterExtent" ); }
            set { SetDouble( "scaleOuterExtent", value ); }
        }
        public Nullable<double> NeedleInnerExtent
        {
            get { return   GetDouble( "needleInnerExtent" ); }
            set { SetDouble( "needleInnerExtent", value ); }
        }
        public Nullable<double> NeedleOuterExtent
        {
            get { return   GetDouble( "needleOuterExtent" ); }
            set { SetDouble( "needleOuterExtent", value ); }
        }
        public Nullable<double> NeedleInnerBaseWidth
        {
            get { return   GetDouble( "needleInnerBaseWidth" ); }
            set { SetDouble( "needleInnerBaseWidth", value ); }
        }
        public Nullable<double> NeedleOuterBaseWidth
        {
            get { return   GetDouble( "needleOuterBaseWidth" ); }
            set { SetDouble( "needleOuterBaseWidth", value ); }
        }
        public Nullable<double> NeedleInnerPointWidth
        {
            get { return   GetDouble( "needleInnerPointWidth" ); }
            set { SetDouble( "needleInnerPointWidth", value ); }
        }
        public Nullable<double> NeedleOuterPointWidth
        {
            get { return   GetDouble( "needleOuterPointWidth" ); }
            set { SetDouble( "needleOuterPointWidth", value ); }
        }
        public Nullable<double> NeedleInnerPointExtent
        {
            get { return   GetDouble( "needleInnerPointExtent" ); }
            set { SetDouble( "needleInnerPointExtent", value ); }
        }
        public Nullable<double> NeedleOuterPointExtent
        {
            get { return   GetDouble( "needleOuterPointExtent" ); }
            set { SetDouble( "needleOuterPointExtent", value ); }
        }
        /// <summary>
        /// `Interval` and `LabelInterval` are separate keys, so setting one leaves the other unset
        /// in this model.
        /// </summary>
        public Nullable<double> Interval
        {
            get { return   GetDouble( "interval" ); }
            set { SetDouble( "interval", value ); }
        }
        public Nullable<double> TicksPostInitial
        {
            get { return   GetDouble( "ticksPostInitial" ); }
            set { SetDouble( "ticksPostInitial", value ); }
        }
        public Nullable<double> TicksPreTerminal
        {
            get { return   GetDouble( "ticksPreTerminal" ); }
            set { SetDouble( "ticksPreTerminal", value ); }
        }
        public Nullable<double> LabelInterval
        {
            get { return   GetDouble( "labelInterval" ); }
            set { SetDouble( "labelInterval", value ); }
        }
        public Nullable<double> LabelExtent
        {
            get { return   GetDouble( "labelExtent" ); }
            set { SetDouble( "labelExtent", value ); }
        }
        public Nullable<double> LabelsPostInitial
        {
            get { return   GetDouble( "labelsPostInitial" ); }
            set { SetDouble( "labelsPostInitial", value ); }
        }
        public Nullable<double> LabelsPreTerminal
        {
            get { return   GetDouble( "labelsPreTerminal" ); }
            set { SetDouble( "labelsPreTerminal", value ); }
        }
        /// <summary>
        /// `MinorTickCount` uses the double helpers like the other numeric options, not the int
        /// helpers that `TransitionDuration` uses.
        /// </summary>
        public Nullable<double> MinorTickCount
        {
            get { return   GetDouble( "minorTickCount" ); }
            set { SetDouble( "minorTickCount", value ); }
        }
        public Nullable<double> TickStartExtent
        {
            get { return   GetDouble( "tickStartExtent" ); }
            set { SetDouble( "tickStartExtent", value ); }
        }
        public Nullable<double> TickEndExtent
        {
            get { return   GetDouble( "tickEndExtent" ); }
            set { SetDouble( "tickEndExtent", value ); }
        }
        public Nullable<double> TickStrokeThickness
        {
            get { return   GetDouble( "tickStrokeThickness" ); }
            set { SetDouble( "tickStrokeThickness", value ); }
        }
        /// <summary>
        /// Brush options are written with `SetBrush` but read with `GetJSLiteral`. Every brush
        /// property in this file, including `Brush` and `Outline` on the range model, keeps this
        /// pairing, so copy it for any new brush option.
        /// </summary>
        public string TickBrush
        {
            get { return   GetJSLiteral( "tickBrush" ); }
            set { SetBrush( "tickBrush", value ); }
        }
        /// <summary>
        /// `FontBrush` uses the same `SetBrush` and `GetJSLiteral` pairing as `TickBrush`, under
        /// its own key.
        /// </summary>
        public string FontBrush
        {
            get { return   GetJSLiteral( "fontBrush" ); }
            set { SetBrush( "fontBrush", value ); }
        }
        public Nullable<double> NeedleBreadth
        {
            get { return   GetDouble( "needleBreadth" ); }
            set { SetDouble( "needleBreadth", value ); }
        }
        /// <summary>
        /// `NeedleBrush` and `NeedleOutline` are separate brush keys, so the needle's fill and
        /// outline can be set independently.
        /// </summary>
        public string NeedleBrush
        {
            get { return   GetJSLiteral( "needleBrush" ); }
            set { SetBrush( "needleBrush", value ); }
        }
        public string NeedleOutline
        {
            get { return   GetJSLiteral( "needleOutline" ); }
            set { SetBrush( "needleOutline", value ); }
        }
        public Nullable<double> NeedleStrokeThickness
        {
            get { return   GetDouble( "needleStrokeThickness" ); }
            set { SetDouble( "needleStrokeThickness", value ); }
        }
        public Nullable<double> MinorTickStartExtent
        {
            get { return   GetDouble( "minorTickStartExtent" ); }
            set { SetDouble( "minorTickStartExtent", value ); }
        }
        public Nullable<double> MinorTickEndExtent
        {
            get { return   GetDouble( "minorTickEndExtent" ); }
            set { SetDouble( "minorTickEndExtent", value ); }
        }
        public Nullable<double> MinorTickStrokeThickness
        {
            get { return   GetDouble( "minorTickStrokeThickness" ); }
            set { SetDouble( "minorTickStrokeThickness", value ); }
        }
        /// <summary>
        /// `MinorTickBrush` is separate from `TickBrush`, so setting one does not colour the other
        /// kind of tick.
        /// </summary>
        public string MinorTickBrush
        {
            get { return   GetJSLiteral( "minorTickBrush" ); }
            set { SetBrush( "minorTickBrush", value ); }
        }
        /// <summary>
        /// Bool options use `GetBool`/`SetBool` and are typed `Nullable&lt;bool&gt;`, so a caller
        /// can assign null as well as true or false.
        /// </summary>
        public Nullable<bool> IsScaleInverted
        {
            get { return   GetBool( "isScaleInverted" ); }
            set { SetBool( "isScaleInverted", value ); }
        }
        /// <summary>
        /// The backing has its own fill, outline, stroke and extents, each held under a distinct
        /// key.
        /// </summary>
        public string BackingBrush
        {
            get { return   GetJSLiteral( "backingBrush" ); }
            set { SetBrush( "backingBrush", value ); }
        }
        public string BackingOutline
        {
            get { return   GetJSLiteral( "backingOutline" ); }
            set { SetBrush( "backingOutline", value ); }
        }
        public Nullable<double> BackingStrokeThickness
        {
            get { return   GetDouble( "backingStrokeThickness" ); }
            set { SetDouble( "backingStrokeThickness", value ); }
        }
        public Nullable<double> BackingInnerExtent
        {
            get { return   GetDouble( "backingInnerExtent" ); }
            set { SetDouble( "backingInnerExtent", value ); }
        }
        public Nullable<double> BackingOuterExtent
        {
            get { return   GetDouble( "backingOuterExtent" ); }
            set { SetDouble( "backingOuterExtent", value ); }
        }
        public Nullable<double> ScaleStartExtent
        {
            get { return   GetDouble( "scaleStartExtent" ); }
            set { SetDouble( "scaleStartExtent", value ); }
        }
        public Nullable<double> ScaleEndExtent
        {
            get { return   GetDouble( "scaleEndExtent" ); }
            set { SetDouble( "scaleEndExtent", value ); }
        }
        /// <summary>
        /// The scale's brush and outline follow the same brush helper pairing as the other brush
        /// options.
        /// </summary>
        public string ScaleBrush
        {
            get { return   GetJSLiteral( "scaleBrush" ); }
            set { SetBrush( "scaleBrush", value ); }
        }
        public string ScaleOutline
        {
            get { return   GetJSLiteral( "scaleOutline" ); }
            set { SetBrush( "scaleOutline", value ); }
        }
        public Nullable<double> ScaleStrokeThickness
        {
            get { return   GetDouble( "scaleStrokeThickness" ); }
            set { SetDouble( "scaleStrokeThickness", value ); }
        }
        public Nullable<bool> IsNeedleDraggingEnabled
        {
            get { return   GetBool( "isNeedleDraggingEnabled" ); }
            set { SetBool( "isNeedleDraggingEnabled", value ); }
        }
        /// <summary>
        /// `TransitionDuration` and `ShowToolTipTimeout` are the only options here that use the int
        /// helpers. Any fractional value must be rounded by the caller before it is assigned.
        /// </summary>
        public Nullable<int> TransitionDuration
        {
            get { return   GetInt( "transitionDuration" ); }
            set { SetInt( "transitionDuration", value ); }
        }
        public Nullable<int> ShowToolTipTimeout
        {
            get { return   GetInt( "showToolTipTimeout" ); }
            set { SetInt( "showToolTipTimeout", value ); }
        }
        public Nullable<bool> ShowToolTip
        {
            get { return   GetBool( "showToolTip" ); }
            set { SetBool( "showToolTip", value ); }
        }
        /// <summary>
        /// `Font` is kept as plain text through the string helpers, unlike the brush options, which
        /// go through `SetBrush`.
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
        /// <summary>
        /// The tooltip template is stored as a plain string; this class does not parse or check it.
        /// </summary>
        public string NeedleToolTipTemplate
        {
            get { return GetString( "needleToolTipTemplate" ); }
            set { SetString( "needleToolTipTemplate", value ); }
        }
        /// <summary>
        /// `RangeBrushes` and `RangeOutlines` are lists of strings stored through the `IEnumerable`
        /// helpers. The generic argument `List&lt;string&gt;` must match on the get and the set.
        /// </summary>
        public List<string> RangeBrushes
        {
            get { return   GetIEnumerable<List<string>>( "rangeBrushes" ); }
            set { SetIEnumerable<List<string>>( "rangeBrushes", value ); }
        }
        public List<string> RangeOutlines
        {
            get { return   GetIEnumerable<List<string>>( "rangeOutlines" ); }
            set { SetIEnumerable<List<string>>( "rangeOutlines", value ); }
        }
        /// <summary>
        /// Each element of `Ranges` has the type that `LinearGraphRange` fills through its `Model`
        /// property. The `List&lt;LinearGraphRangeModel&gt;` argument must be the same on read and
        /// write.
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
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public string Width
        {
            // `Width` and `Height` are kept as strings in the keyed store, whereas `ID` and
            // `HtmlAttributes` are auto-properties with their own backing fields and are not read
            // or written through the keyed helpers.
            get { return GetString( "width" ); }
            set { SetString( "width", value ); }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public string Height
        {
            get { return GetString( "height" ); }
            set { SetString( "height", value ); }
        }

        /// <summary>
        /// Gets or sets the collection of html attributes.
        /// </summary>
        /// <value>The collection of html attributes.</value>
        public IDictionary<string, object> HtmlAttributes { get; set; }
    }
    #endregion
    #region LinearGraphRange

    /// <summary>
    /// Each method writes one option into the owned model and returns this same builder, so calls
    /// chain. For example, `.StartValue(10).EndValue(30).Brush(b)` sets `startValue` to 10 and
    /// `endValue` to 30, and then stores b's serialized brush on the same model. If an option is
    /// set twice, the later call replaces the earlier value.
    /// </summary>
    public class LinearGraphRange<T> where T : class
    {
        /// <summary>
        /// The builder creates this model once and never replaces it, so `Model` always hands back
        /// the instance that every chained call has written into.
        /// </summary>
        private LinearGraphRangeModel _model = new LinearGraphRangeModel( );

        /// <summary>
        /// Sets Name of the LinearGraph.
        /// </summary>
        /// <param name="name">The Name.</param>
        public LinearGraphRange<T> Name( string name )
        {
            // The name is stored as given, including null, through the model's string setter.
            Model.Name = name;
            return this;
        }
        /// <summary>
        /// Sets Brush of the LinearGraph.
        /// </summary>
        /// <param name="brush">The Brush.</param>
        public LinearGraphRange<T> Brush( string brush )
        {
            // The string overload passes the text straight to the model, where `SetBrush` stores
            // it under the `brush` key.
            Model.Brush = brush;
            return this;
        }
        /// <summary>
        /// Sets Brush of the LinearGraph.
        /// </summary>
        /// <param name="action">The action.</param>
        public LinearGraphRange<T> Brush( Action<Brush> action )
        {
            // This overload builds a new `Brush` on every call and lets the caller configure it.
            // It then stores the brush model's JSON text, so the caller's `Brush` object is not
            // kept afterwards. A null action makes the `Invoke` call throw before anything is
            // written.
            Brush brush = new Brush( );
            action.Invoke( brush );
            Model.Brush = brush.Model.ToJson( );
            return this;
        }
        /// <summary>
        /// Sets Outline of the LinearGraph.
        /// </summary>
        /// <param name="outline">The Outline.</param>
        public LinearGraphRange<T> Outline( string outline )
        {
            // This writes the same `outline` key as the action overload below, so whichever of the
            // two runs last decides the stored value.
            Model.Outline = outline;
            return this;
        }
        /// <summary>
        /// Sets Outline of the LinearGraph.
        /// </summary>
        /// <param name="action">The action.</param>
        public LinearGraphRange<T> Outline( Action<Brush> action )
        {
            // This works like the action overload of `Brush`: it configures a fresh `Brush` and
            // serializes it with `ToJson`, but stores the result under the `outline` key.
            Brush brush = new Brush( );
            action.Invoke( brush );
            Model.Outline = brush.Model.ToJson( );
            return this;
        }
        /// <summary>
        /// Sets StartValue of the LinearGraph.
        /// </summary>
        /// <param name="startValue">The StartValue.</param>
        public LinearGraphRange<T> StartValue( double startValue )
        {
            // The double parameter converts implicitly to the model's `Nullable<double>`, so this
            // builder can set a value but cannot reset it to null.
            Model.StartValue = startValue;
            return this;
        }

        /// <summary>
        /// Sets EndValue of the LinearGraph.
        /// </summary>
        /// <param name="endValue">The EndValue.</param>
        public LinearGraphRange<T> EndValue( double endValue )
        {
            // The end value is stored as given and is not compared with any start value already
            // set on the model.
            Model.EndValue = endValue;
            return this;
        }

        /// <summary>
        /// Sets InnerStartExtent of the LinearGraph.
        /// </summary>
        /// <param name="innerStartExtent">The InnerStartExtent.</param>
        public LinearGraphRange<T> InnerStartExtent( double innerStartExtent )
        {
            // The four extent setters each write their own key, so the inner and outer edges can
            // differ at the start and end of the range.
            Model.InnerStartExtent = innerStartExtent;
            return this;
        }

        /// <summary>
        /// Sets InnerEndExtent of the LinearGraph.
        /// </summary>
        /// <param name="innerEndExtent">The InnerEndExtent.</param>
        public LinearGraphRange<T> InnerEndExtent( double innerEndExtent )
        {
            Model.InnerEndExtent = innerEndExtent;
            return this;
        }

        /// <summary>
        /// Sets OuterStartExtent of the LinearGraph.
        /// </summary>
        /// <param name="outerStartExtent">The OuterStartExtent.</param>
        public LinearGraphRange<T> OuterStartExtent( double outerStartExtent )
        {
            Model.OuterStartExtent = outerStartExtent;
            return this;
        }

        /// <summary>
        /// Sets OuterEndExtent of the LinearGraph.
        /// </summary>
        /// <param name="outerEndExtent">The OuterEndExtent.</param>
        public LinearGraphRange<T> OuterEndExtent( double outerEndExtent )
        {
            Model.OuterEndExtent = outerEndExtent;
            return this;
        }

        /// <summary>
        /// Sets StrokeThickness of the LinearGraph.
        /// </summary>
        /// <param name="strokeThickness">The StrokeThickness.</param>
        public LinearGraphRange<T> StrokeThickness( double strokeThickness )
        {
            // The stroke thickness is stored as given; no range is enforced here.
            Model.StrokeThickness = strokeThickness;
            return this;
        }
        /// <summary>
        /// A read-only accessor over the model field, so callers can read and change the model but
        /// cannot swap it for another instance.
        /// </summary>
        public LinearGraphRangeModel Model
        {
            get
            {
                return _model;
            }
        }
    }
    #endregion
    #region LinearGraphRangeModel

    /// <summary>
    /// This model holds the same kind of keyed options as the gauge model, but it derives from
    /// `ModelBase` rather than `ModelWidgetBase`. Its `Brush` and `Outline` properties receive the
    /// strings that the builder's overloads produce.
    /// </summary>
    public class LinearGraphRangeModel : ModelBase
    {
        public string Name
        {
            get { return GetString( "name" ); }
            set { SetString( "name", value ); }
        }

        public string Brush
        {
            // The read goes through `GetJSLiteral` and the write through `SetBrush`, matching the
            // gauge model's brush options.
            get { return GetJSLiteral( "brush" ); }
            set { SetBrush( "brush", value ); }
        }

        public string Outline
        {
            get { return GetJSLiteral( "outline" ); }
            set { SetBrush( "outline", value ); }
        }

        /// <summary>
        /// `StartValue` and `EndValue` are independent keys, so either can be set without the
        /// other.
        /// </summary>
        public Nullable<double> StartValue
        {
            get { return GetDouble( "startValue" ); }
            set { SetDouble( "startValue", value ); }
        }

        public Nullable<double> EndValue
        {
            get { return GetDouble( "endValue" ); }
            set { SetDouble( "endValue", value ); }
        }

        public Nullable<double> InnerStartExtent
        {
            get { return GetDouble( "innerStartExtent" ); }
            set { SetDouble( "innerStartExtent", value ); }
        }

        public Nullable<double> InnerEndExtent
        {
            get { return GetDouble( "innerEndExtent" ); }
            set { SetDouble( "innerEndExtent", value ); }
        }

        public Nullable<double> OuterStartExtent
        {
            get { return GetDouble( "outerStartExtent" ); }
            set { SetDouble( "outerStartExtent", value ); }
        }

        public Nullable<double> OuterEndExtent
        {
            get { return GetDouble( "outerEndExtent" ); }
            set { SetDouble( "outerEndExtent", value ); }
        }

        public Nullable<double> StrokeThickness
        {
            get { return GetDouble( "strokeThickness" ); }
            set { SetDouble( "strokeThickness", value ); }
        }
    }
    #endregion
}
