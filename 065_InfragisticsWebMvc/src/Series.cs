using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for the Series sub-classes.
    /// The Series class is the common abstract base class for all Series-derived classes in the system.
    ///
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source.
    /// </typeparam>
    public abstract class Series<T, M, A> : SeriesBase<T>
        where T : class
        where M : SeriesModel, new()
        where A : Series<T, M, A>
    {
        /// <summary>
        /// Gets or sets configuration information for how the series should be plotted in the legend. This determines whether a single series is represented by multiple legend items and also indicates whether the legend should display the span of the series along the category axis.
        /// </summary>
		/// <param name="legendItemVisibility">
		/// An instance of the Visibility enumeration.
		/// </param>
        public A LegendItemVisibility(Visibility legendItemVisibility)
        {
            // Every builder method writes into the single model owned by this instance and returns
            // (A)this. The cast throws InvalidCastException if a subclass's A is not its own type.
            Model.LegendItemVisibility = legendItemVisibility;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the duration for series animation. This value only takes effect if the Animations.Duration property for the widget is not valid. Value range is greater or equal than zero, and when zero, the animation is disabled.
        /// </summary>
		/// <param name="transitionDuration">
		/// The value to set the property to.
		/// </param>
        public A TransitionDuration(int transitionDuration)
        {
            // According to the summary, zero disables series animation. The value is stored as
            // given, and negative numbers are not rejected in this method.
            Model.TransitionDuration = transitionDuration;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the smallest difference between point values, in Category User units of resolution, for which markers are generated in each series and different tool tips are displayed. For example, for a line series, which charts data from a point with value - 0 to a point with value - 1, if you specify a resolution of 0.2, markers are generated at 0, 0.2, 0.4, 0.6, 0.8, and 1, and the series displays different tool tips for each of these marker positions.
        /// </summary>
		/// <param name="resolution">
		/// The value to set the property to.
		/// </param>
        public A Resolution(double resolution)
        {
            // Worked example from the summary: values from 0 to 1 at resolution 0.2 give markers
            // at 0, 0.2, 0.4, 0.6, 0.8 and 1, which is six positions in all.
            Model.Resolution = resolution;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the base color to fill the various series elements.
        /// </summary>
		/// <param name="brush">
		/// The string representation of the desired value for this option.
		/// </param>
        public A Brush(string brush)
        {
            // The string overload and the Action<Brush> overload share Model.Brush, so the later
            // call replaces the earlier one.
            Model.Brush = brush;
            return (A)this;
        }
        /// <summary>
        /// Gets or sets the base color to fill the various series elements.
        /// </summary>
		/// <param name="action">
		/// A lambda expression that builds the object for this option.
		/// </param>
        public A Brush(Action<Brush> action)
        {
            // A fresh Brush is built on each call, so nothing from a previous brush carries over.
            Brush temp = new Brush();
            // A null action throws NullReferenceException before the model is touched. The action
            // must finish before the brush is serialized.
            action(temp);
            // The brush is stored as JSON text, in the same string property the plain overload
            // writes.
            Model.Brush = temp.Model.ToJson();
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the base color to outline the various series elements.
        /// </summary>
		/// <param name="outline">
		/// The string representation of the desired value for this option.
		/// </param>
        public A Outline(string outline)
        {
            // Outline mirrors Brush: the string overload and the builder overload share one
            // property, and the last call wins.
            Model.Outline = outline;
            return (A)this;
        }
        /// <summary>
        /// Gets or sets the base color to outline the various series elements.
        /// </summary>
		/// <param name="action">
		/// A lambda expression that builds the object for this option.
		/// </param>
        public A Outline(Action<Brush> action)
        {
            // A new Brush is built on each call, and it is configured before serialization. A null
            // action throws NullReferenceException here, before Outline changes.
            Brush temp = new Brush();
            action(temp);
            // The outline is stored as JSON text, like the brush overload above.
            Model.Outline = temp.Model.ToJson();
            return (A)this;
        }
        /// <summary>
        /// Gets or sets the thickness of the series elements.
        /// </summary>
		/// <param name="thickness">
		/// The value to set the property to.
		/// </param>
        public A Thickness(double thickness)
        {
            Model.Thickness = thickness;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets a value indicating whether data highlighting is enabled.
        /// </summary>
		/// <param name="isHighlightingEnabled">
		/// The value to set the property to.
		/// </param>
        public A IsHighlightingEnabled(bool isHighlightingEnabled)
        {
            Model.IsHighlightingEnabled = isHighlightingEnabled;
            return (A)this;
        }

        /// <summary>
        /// optionally displays a drop shadow around the series area (i.e. the lines in a LineSeries). The DropShadowBlur property can change the blurriness of the  shadow. The DropShadowOffsetX and DropShadowOffsetY changes how far down and to  the right the shadow is shown. If your browser supports it, SVG filters will be  used for faster and better looking shadows.
        /// </summary>
		/// <param name="isDropShadowEnabled">
		/// The value to set the property to.
		/// </param>
        public A IsDropShadowEnabled(bool isDropShadowEnabled)
        {
            // Only this setter turns the shadow on. The blur, offset and single-shadow setters
            // below store their values without touching it.
            Model.IsDropShadowEnabled = isDropShadowEnabled;
            return (A)this;
        }

        /// <summary>
        /// specifies the amount of blur to apply to the drop shadow effect (indicated  with the IsDropShadowEnabled property).
        /// </summary>
		/// <param name="shadowBlur">
		/// The value to set the property to.
		/// </param>
        public A ShadowBlur(double shadowBlur)
        {
            // This method does not set IsDropShadowEnabled, so calling it alone changes nothing
            // visible, according to the summary.
            Model.ShadowBlur = shadowBlur;
            return (A)this;
        }

        /// <summary>
        /// specifies whether the drop shadow (indicated with the IsDropShadowEnabled property) should be drawn once on the series as a whole instead of around each series element individually. Defaults to false.
        /// </summary>
		/// <param name="useSingleShadow">
		/// The value to set the property to.
		/// </param>
        public A UseSingleShadow(bool useSingleShadow)
        {
            // This is independent of the shadow flag. It is stored whether or not the shadow is
            // enabled.
            Model.UseSingleShadow = useSingleShadow;
            return (A)this;
        }

        /// <summary>
        /// specifies how many pixels to the right the drop shadow shadow should be drawn. The amount of blur that is applied is determined by the DropShadowBlur property. This property only applies when the IsDropShadowEnabled property is set to true. Values less than 0 will shift the shadow to the left.
        /// </summary>
		/// <param name="shadowOffsetX">
		/// The value to set the property to.
		/// </param>
        public A ShadowOffsetX(double shadowOffsetX)
        {
            // Like the other shadow settings, this offset is stored without enabling the shadow.
            Model.ShadowOffsetX = shadowOffsetX;
            return (A)this;
        }

        /// <summary>
        /// specifies how many pixels down the drop shadow shadow should be drawn. The  amount of blur that is applied is determined by the DropShadowBlur property.  This property only applies when the IsDropShadowEnabled property is set to true. Values less than 0 will shift the shadow up.
        /// </summary>
		/// <param name="shadowOffsetY">
		/// The value to set the property to.
		/// </param>
        public A ShadowOffsetY(double shadowOffsetY)
        {
            Model.ShadowOffsetY = shadowOffsetY;
            return (A)this;
        }

        /// <summary>
        /// opacity of plotted data represented in the area of the series' shape. Only applies to area type series.
        /// </summary>
		/// <param name="areaFillOpacity">
		/// The value to set the property to.
		/// </param>
        public A AreaFillOpacity(double areaFillOpacity)
        {
            Model.AreaFillOpacity = areaFillOpacity;
            return (A)this;
        }

        /// <summary>
        /// Whether tooltips always show for a series when they are available. If true then markers must be enabled for the series and  ToolTipType should be set.
        /// </summary>
		/// <param name="isDefaultToolTipSelected">
		/// The value to set the property to.
		/// </param>
        public A IsDefaultToolTipSelected(bool isDefaultToolTipSelected)
        {
            // According to the summary, true needs markers and ToolTipType. This method neither
            // sets nor checks either of them.
            Model.IsDefaultToolTipSelected = isDefaultToolTipSelected;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the duration for series animation. This only takes effect if the  Animations.Duration property for the widget is set to InvalidValue (-1). Setting this  value to zero will disable the animation and will take the duration specified  in the Animations.Duration property of the chart,
        /// </summary>
		/// <param name="transitionInDuration">
		/// The value to set the property to.
		/// </param>
        public A TransitionInDuration(int transitionInDuration)
        {
            // This is a separate model property from TransitionDuration. Setting one leaves the
            // other as it was.
            Model.TransitionInDuration = transitionInDuration;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the speed type for series in animation.
        /// </summary>
		/// <param name="transitionInSpeedType">
		/// An instance of the TransitionInSpeedType enumeration.
		/// </param>
        public A TransitionInSpeedType(TransitionInSpeedType transitionInSpeedType)
        {
            Model.TransitionInSpeedType = transitionInSpeedType;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets whether the series expects the selection state of its markers to be provided by functions on the bound data items.
        /// </summary>
		/// <param name="expectFunctions">
		/// The value to set the property to.
		/// </param>
        public A ExpectFunctions(bool expectFunctions)
        {
            Model.ExpectFunctions = expectFunctions;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the hit test mode to use when projecting from screen points to data space.
        /// </summary>
		/// <param name="hitTestMode">
		/// An instance of the SeriesHitTestMode enumeration.
		/// </param>
        public A HitTestMode(SeriesHitTestMode hitTestMode)
        {
            Model.HitTestMode = hitTestMode;
            return (A)this;
        }
        /// <summary>
        /// Returns a model.
        /// </summary>
        public override SeriesModel SeriesModel { get { return Model; } }

        /// <summary>
        /// Returns the model.
        /// </summary>
        public M Model
        {
            // _model is created once when the builder is constructed, through M's parameterless
            // constructor, and is never replaced. SeriesModel hands out this same instance typed
            // as the base class, so changes made through either are visible through both.
            get { return _model; }
        }

        // private field to store a new model.
        private M _model = new M();

        #region common styling methods
        /// <summary>
        /// Gets or sets the program address where the application makes a request for the data.
        /// </summary>
		/// <param name="dataSourceUrl">
		/// The string representation of the desired value for this option.
		/// </param>
        public A DataSourceUrl(string dataSourceUrl)
        {
            // The data-source options are stored independently. Nothing here checks that the URL,
            // type and response keys fit together.
            Model.DataSourceUrl = dataSourceUrl;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the type of data we are requesting. Defaults to jsonp. Supports GET and jsonp requests,
        /// </summary>
		/// <param name="dataSourceType">
		/// The string representation of the desired value for this option.
		/// </param>
        public A DataSourceType(string dataSourceType)
        {
            // The jsonp default named in the summary is not applied here. Only an explicit call
            // writes DataSourceType.
            Model.DataSourceType = dataSourceType;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the Response Data Key property.
        /// </summary>
		/// <param name="responseDataKey">
		/// The string representation of the desired value for this option.
		/// </param>
        public A ResponseDataKey(string responseDataKey)
        {
            Model.ResponseDataKey = responseDataKey;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the ResponseDataType which specifies how to get enumerable data.
        /// </summary>
		/// <param name="responseDataType">
		/// The string representation of the desired value for this option.
		/// </param>
        public A ResponseDataType(string responseDataType)
        {
            Model.ResponseDataType = responseDataType;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the title of this Series.
        /// </summary>
		/// <param name="title">
		/// The string representation of the desired value for this option.
		/// </param>
        public A Title(string title)
        {
            Model.Title = title;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets whether or not to show tooltips for this Series.
        /// </summary>
		/// <param name="showToolTip">
		/// The value to set the property to.
		/// </param>
        public A ShowTooltip(bool showToolTip)
        {
            // The method name uses "Tooltip" while the parameter uses "ToolTip". Both refer to the
            // same model property.
            Model.ShowTooltip = showToolTip;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the tooltip template for this Series.
        /// </summary>
		/// <param name="tooltipTemplate">
		/// The string representation of the desired value for this option.
		/// </param>
        public A TooltipTemplate(string tooltipTemplate)
        {
            Model.TooltipTemplate = tooltipTemplate;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the Legend used by this Series.
        /// </summary>
		/// <param name="builder">
		/// A lambda expression that builds the object for this option.
		/// </param>
        public A Legend(Action<Legend<T>> builder)
        {
            // A new Legend<T> is built on each call, so calling Legend again discards the earlier
            // one instead of merging with it.
            Legend<T> temp = new Legend<T>();
            // A null builder throws NullReferenceException here, before the model changes.
            builder(temp);
            // The legend is kept as its model object, not as JSON text as the brush overloads
            // store theirs.
            Model.Legend = temp.Model;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the local schema transform option of this Series.
        /// </summary>
		/// <param name="localSchemaTransform">
		/// The value to set the property to.
		/// </param>
        public A LocalSchemaTransform(bool localSchemaTransform)
        {
            // The value is stored as passed. A later call overwrites it.
            Model.LocalSchemaTransform = localSchemaTransform;
            return (A)this;
        }

        #endregion // common methods
    }
}
