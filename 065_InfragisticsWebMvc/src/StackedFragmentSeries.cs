using System;
using System.Text;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a series that displays the data in a data source as a stacking fragment area type chart where the data fragment areas are arranged in a stack one on top of another.
	/// </summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class StackedFragmentSeries<T> : StackedFragmentSeriesBase<T>
		where T : class
    {

		/**
		 * Series model.
		 */
		private StackedFragmentSeriesModel _model = new StackedFragmentSeriesModel();

		/// <summary>
		/// Series Model
		/// </summary>
		public StackedFragmentSeriesModel Model {
			// The model is created once with the series and never replaced, so every setter below
			// writes into this same instance.
			get { return _model; }
		}

		/// <summary>
		/// Hands the base class this series' own model; it is the same object that Model returns,
		/// not a copy.
		/// </summary>
		public override StackedFragmentSeriesModel SeriesModel {
			get {
				return Model;
			}
		}

		/// <summary>
		/// Sets the title of the series.
		/// </summary>
		public StackedFragmentSeries<T> Title(string title)
		{
			Model.Title = title;
			// Each setter returns this for chaining; this class has no self-type parameter, so the
			// chain is always typed StackedFragmentSeries<T>.
			return this;
		}

		public StackedFragmentSeries<T> ShowTooltip(bool showToolTip)
		{
			Model.ShowTooltip = showToolTip;
			return this;
		}

		public StackedFragmentSeries<T> TooltipTemplate(string tooltipTemplate)
		{
			Model.TooltipTemplate = tooltipTemplate;
			return this;
		}

		/// <summary>
		/// Sets the series brush for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Brush(string brush)
		{
			// This overload and Brush(Action<Brush>) write the same property, so whichever is
			// called last wins.
			Model.Brush = brush;
			return this;
		}

		/// <summary>
		/// Sets the series brush for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Brush(Action<Brush> action)
		{
			// A fresh Brush is made on every call, so nothing from an earlier call carries over.
			Brush brush = new Brush();
			// The action runs once, synchronously, before anything is stored; a null action throws
			// NullReferenceException and leaves the model unchanged.
			action(brush);
			// Only the serialized text is kept, so later changes to the Brush object do not reach
			// the model.
			Model.Brush = brush.Model.ToJson();
			return this;
		}

		/// <summary>
		/// Sets the dash cap for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> DashCap(PenLineCap dashCap)
		{
			// Passing a value here always sets the option; clearing it needs a null assigned to
			// Model.DashCap directly.
			Model.DashCap = dashCap;
			return this;
		}

		/// <summary>
		/// Sets whether the drop shadow is enabled for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> IsDropShadowEnabled(bool isDropShadowEnabled)
		{
			Model.IsDropShadowEnabled = isDropShadowEnabled;
			return this;
		}

		/// <summary>
		/// Sets the amount to blur the drop shadow for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> ShadowBlur(double shadowBlur)
		{
			Model.ShadowBlur = shadowBlur;
			return this;
		}

		/// <summary>
		/// Indictates if a single shadow should be used for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> UseSingleShadow(bool useSingleShadow)
		{
			Model.UseSingleShadow = useSingleShadow;
			return this;
		}

		/// <summary>
		/// Sets the horizontal offset for the dropshadow used for the stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> ShadowOffsetX(double shadowOffsetX)
		{
			Model.ShadowOffsetX = shadowOffsetX;
			return this;
		}

		/// <summary>
		/// Sets the vertical offset for the dropshadow used for the stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> ShadowOffsetY(double shadowOffsetY)
		{
			Model.ShadowOffsetY = shadowOffsetY;
			return this;
		}

		/// <summary>
		/// Gets or sets the end cap type for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> EndCap(PenLineCap endCap)
		{
			Model.EndCap = endCap;
			return this;
		}

		/// <summary>
		/// Sets dictates whether the stacked fragment series can be used for hit testing
		/// </summary>
		public StackedFragmentSeries<T> IsHitTestVisible(bool isHitTestVisible)
		{
			Model.IsHitTestVisible = isHitTestVisible;
			return this;
		}

		/// <summary>
		/// Sets whether the visibility behavior for the legend item set in the legend item model
		/// </summary>
		public StackedFragmentSeries<T> LegendItemVisibility(Visibility legendItemVisibility)
		{
			// Written under its own key, separate from the series' own visibility set by
			// Visibility below.
			Model.LegendItemVisibility = legendItemVisibility;
			return this;
		}

		/// <summary>
		/// Sets teh brush for the marker for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> MarkerBrush(string markerBrush)
		{
			// The string overload and MarkerBrush(Action<Brush>) write the same property; the last
			// call wins.
			Model.MarkerBrush = markerBrush;
			return this;
		}

		/// <summary>
		/// Sets the brush for the marker for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> MarkerBrush(Action<Brush> action)
		{
			// Same steps as Brush(Action<Brush>): new Brush per call, action invoked once, JSON
			// text stored.
			Brush brush = new Brush();
			action(brush);
			Model.MarkerBrush = brush.Model.ToJson();

			return this;
		}

		/// <summary>
		/// Sets the brush for the marker outline for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> MarkerOutline(string markerOutline)
		{
			// Shares its property with MarkerOutline(Action<Brush>), so the later of the two calls
			// is kept.
			Model.MarkerOutline = markerOutline;
			return this;
		}

		/// <summary>
		/// Sets the brush for the marker outline for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> MarkerOutline(Action<Brush> action)
		{
			// Builds, fills and serializes a new Brush exactly as the other brush overloads do.
			Brush brush = new Brush();
			action(brush);
			Model.MarkerOutline = brush.Model.ToJson();
			return this;
		}

		/// <summary>
		/// Sets the type of marker to be used for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> MarkerType(MarkerType markerType)
		{
			Model.MarkerType = markerType;
			return this;
		}

		/// <summary>
		/// Sets the name for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Name(string name)
		{
			Model.Name = name;
			return this;
		}

		/// <summary>
		/// Sets the opacity for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Opacity(double opacity)
		{
			Model.Opacity = opacity;
			return this;
		}

		/// <summary>
		/// Sets the opacity mask for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> OpacityMask(string opacityMask)
		{
			// The string overload and OpacityMask(Action<Brush>) write the same property; the
			// later call wins.
			Model.OpacityMask = opacityMask;
			return this;
		}

		/// <summary>
		/// Sets the opacity mask for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> OpacityMask(Action<Brush> action)
		{
			// Same build-then-serialize steps as Brush(Action<Brush>).
			Brush brush = new Brush();
			action(brush);
			Model.OpacityMask = brush.Model.ToJson();
			return this;
		}

		/// <summary>
		/// Sets the outline for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Outline(string outline)
		{
			// Shares its property with Outline(Action<Brush>), so only the later of the two calls
			// is kept.
			Model.Outline = outline;
			return this;
		}

        /// <summary>
        /// Sets the outline for the ig stacked fragment series
        /// </summary>
        public StackedFragmentSeries<T> Outline(Action<Brush> action)
        {
            // Same build-then-serialize steps as Brush(Action<Brush>); a null action throws before
            // the model changes.
            Brush brush = new Brush();
            action(brush);
            Model.Outline = brush.Model.ToJson();
            return this;
        }

		/// <summary>
		/// Sets the opacity for the ig stacked fragment series's area fill
		/// </summary>
		public StackedFragmentSeries<T> AreaFillOpacity(double areaFillOpacity)
		{
			Model.AreaFillOpacity = areaFillOpacity;
			return this;
		}

		/// <summary>
		/// Sets  the  x radius (in pixels) to use for the corners of the inner portion of the bar
		/// </summary>
		public StackedFragmentSeries<T> RadiusX(double radiusX)
		{
			// Written under the same "radiusX" key the stacked bar and column models use.
			Model.RadiusX = radiusX;
			return this;
		}

		/// <summary>
		/// Sets the y radius to use for the corners of the inner portion of the bar 
		/// </summary>
		public StackedFragmentSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}

		/// <summary>
		/// Sets the value of the start cap type for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> StartCap(PenLineCap startCap)
		{
			Model.StartCap = startCap;
			return this;
		}

		/// <summary>
		/// Sets the thickness for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Thickness(double thickness)
		{
			Model.Thickness = thickness;
			return this;
		}

		/// <summary>
		/// Set whether markers are created as lightweight <code> SVGPath</code>s or as true <code>dom</code> elements
		/// </summary>
		public StackedFragmentSeries<T> UseLightweightMarkers(bool useLightweightMarkers)
		{
			Model.UseLightweightMarkers = useLightweightMarkers;
			return this;
		}

		/// <summary>
		/// Sets the value to use for the data member path for the ig stacked fragment series.
		/// </summary>
		public StackedFragmentSeries<T> ValueMemberPath(string valueMemberPath)
		{
			// The path is stored as plain text; nothing here checks it against the properties of
			// T.
			Model.ValueMemberPath = valueMemberPath;
			return this;
		}

		/// <summary>
		/// Sets the set the visibility value for the ig stacked fragment series
		/// </summary>
		public StackedFragmentSeries<T> Visibility(Visibility visibility)
		{
			// Separate from LegendItemVisibility, which has its own key.
			Model.Visibility = visibility;
			return this;
		}

	}

    /// <summary>
    /// A model for the <code>StackedFragmentSeries</code> object options.
    /// </summary>
    public class StackedFragmentSeriesModel : ModelBase
    {

		/// <summary>
		/// Creates new series model.
		/// </summary>
		public StackedFragmentSeriesModel()
        {
			// The type key is written at construction, so every instance carries "stackedFragment"
			// even if no setter is ever called.
			SetString("type", "stackedFragment");
        }

		/// <summary>
		/// Flag indicating whether tooltip shall be displayed on mouse moves over specific slices.
		/// </summary>
		public bool? ShowTooltip
		{
			// Nullable so an unset flag stays distinct from an explicit false.
			get { return this.GetBool("showTooltip"); }
			set { this.SetBool("showTooltip", value); }
		}

		/// <summary>
		/// Sets the string defining the format of the tooltip for the series.
		/// </summary>
		public string TooltipTemplate
		{
			get { return this.GetString("tooltipTemplate"); }
			set { this.SetString("tooltipTemplate", value); }
		}

		/// <summary>
		/// Sets the title of the series.
		/// </summary>
		public string Title
		{
			get { return this.GetString("title"); }
			set { this.SetString("title", value); }
		}


		/// <summary>
		/// Gets or sets the brush of the item. 
		/// </summary>
		[JsonProperty("brush")]
		public string Brush 
		{
			// Read back through GetJSLiteral while written through SetBrush; all four brush
			// options of this model use this pairing.
			get { return this.GetJSLiteral("brush"); }
			set { this.SetBrush("brush", value); }
		}

		/// <summary>
		/// Gets or sets the dash cap for the series. 
		/// </summary>
		[JsonProperty("dashCap")]
		public PenLineCap? DashCap {
			// The getter parses the stored string back into the enum; the setter stores it through
			// the camel-casing helper.
			get { return this.GetStringEnum<PenLineCap>("dashCap"); }
			set { this.SetCamelizedStringEnum<PenLineCap>("dashCap", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the drop shadow is enabled.
		/// </summary>
		[JsonProperty("isDropShadowEnabled")]
		public bool? IsDropShadowEnabled
		{
			get { return this.GetBool("isDropShadowEnabled"); }
			set { this.SetBool("isDropShadowEnabled", value); }
		}

		/// <summary>
		/// Gets or sets the amount to shade the drop shadow for the series. 
		/// </summary>
		[JsonProperty("shadowBlur")]
		public double? ShadowBlur
		{
			get { return this.GetDouble("shadowBlur"); }
			set { this.SetDouble("shadowBlur", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating if a single shadow should be used for the series rather than a drop shadow for each item.
		/// </summary>
		[JsonProperty("useSingleShadow")]
		public bool? UseSingleShadow
		{
			get { return this.GetBool("useSingleShadow"); }
			set { this.SetBool("useSingleShadow", value); }
		}

		/// <summary>
		/// Gets or sets the horizontal offset for the drop shadow for the series. 
		/// </summary>
		[JsonProperty("shadowOffsetX")]
		public double? ShadowOffsetX
		{
			get { return this.GetDouble("shadowOffsetX"); }
			set { this.SetDouble("shadowOffsetX", value); }
		}

		/// <summary>
		/// Gets or sets the vertical offset for the drop shadow for the series. 
		/// </summary>
		[JsonProperty("shadowOffsetY")]
		public double? ShadowOffsetY
		{
			get { return this.GetDouble("shadowOffsetY"); }
			set { this.SetDouble("shadowOffsetY", value); }
		}

		/// <summary>
		/// Gets or sets the endcap for the series. 
		/// </summary>
		[JsonProperty("endCap")]
		public PenLineCap? EndCap {
			get { return this.GetStringEnum<PenLineCap>("endCap"); }
			set { this.SetCamelizedStringEnum<PenLineCap>("endCap", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this series should support hit testing.
		/// </summary>
		[JsonProperty("isHitTestVisible")]
		public bool? IsHitTestVisible
		{
			get { return this.GetBool("isHitTestVisible"); }
			set { this.SetBool("isHitTestVisible", value); }
		}

		/// <summary>
		/// Gets or sets the visibility behavior for the legend item set in legendItem.
		/// </summary>
		[JsonProperty("legendItemVisibility")]
		public Visibility? LegendItemVisibility {
			// Kept under "legendItemVisibility", apart from the "visibility" key further down.
			get { return this.GetStringEnum<Visibility>("legendItemVisibility"); }
			set { this.SetCamelizedStringEnum<Visibility>("legendItemVisibility", value); }
		}

		/// <summary>
		/// Gets or sets the brush of the marker. 
		/// </summary>
		[JsonProperty("markerBrush")]
		public string MarkerBrush 
		{
			get { return this.GetJSLiteral("markerBrush"); }
			set { this.SetBrush("markerBrush", value); }
		}

		/// <summary>
		/// Gets or sets the brush of the marker outline for items that are markers.
		/// </summary>
		[JsonProperty("markerOutline")]
		public string MarkerOutline 
		{
			get { return this.GetJSLiteral("markerOutline"); }
			set { this.SetBrush("markerOutline", value); }
		}

		/// <summary>
		/// Gets or sets the type of markerType to be used.
		/// </summary>
		[JsonProperty("markerType")]
		public Infragistics.Web.Mvc.MarkerType? MarkerType {
			get { return this.GetStringEnum<Infragistics.Web.Mvc.MarkerType>("markerType"); }
			set { this.SetCamelizedStringEnum<Infragistics.Web.Mvc.MarkerType>("markerType", value); }
		}

		/// <summary>
		/// Gets or sets the name of the series.
		/// </summary>
		[JsonProperty("name")]
		public string Name
		{
			get { return this.GetString("name"); }
			set { this.SetString("name", value); }
		}

		/// <summary>
		/// Gets or sets the opacity of the series. 
		/// </summary>
		[JsonProperty("opacity")]
		public double? Opacity
		{
			get { return this.GetDouble("opacity"); }
			set { this.SetDouble("opacity", value); }
		}

		/// <summary>
		/// Gets or sets an opacity mask that can override the series outline's opacity.
		/// </summary>
		[JsonProperty("opacityMask")]
		public string OpacityMask 
		{
			get { return this.GetJSLiteral("opacityMask"); }
			set { this.SetBrush("opacityMask", value); }
		}

		/// <summary>
		/// Gets or sets the brush of the series outline.
		/// </summary>
		[JsonProperty("outline")]
		public string Outline 
		{
			get { return this.GetJSLiteral("outline"); }
			set { this.SetBrush("outline", value); }

		}

		/// <summary>
		/// Gets or sets the opacity of the series's area fill(which default to a medium blue). 
		/// </summary>
		[JsonProperty("areaFillOpacity")]
		public double? AreaFillOpacity
		{
			get { return this.GetDouble("areaFillOpacity"); }
			set { this.SetDouble("areaFillOpacity", value); }
		}

		/// <summary>
		/// Gets or sets the radiusX to use for the corners of the inner portion of the bar.
		/// </summary>
		[JsonProperty("radiusX")]
		public double? RadiusX
		{
			// Nullable so an unset radius stays distinct from an explicit 0.
			get { return this.GetDouble("radiusX"); }
			set { this.SetDouble("radiusX", value); }
		}

		/// <summary>
		/// Gets or sets the radiusY to use for the corners of the inner portion of the bar.
		/// </summary>
		[JsonProperty("radiusY")]
		public double? RadiusY
		{
			get { return this.GetDouble("radiusY"); }
			set { this.SetDouble("radiusY", value); }
		}

		/// <summary>
		/// Gets or sets the beginning marker to use for the data.
		/// </summary>
		[JsonProperty("startCap")]
		public PenLineCap? StartCap {
			get { return this.GetStringEnum<PenLineCap>("startCap"); }
			set { this.SetCamelizedStringEnum<PenLineCap>("startCap", value); }
		}

		/// <summary>
		/// Gets or sets the thickness of the series outline.
		/// </summary>
		[JsonProperty("thickness")]
		public double? Thickness
		{
			get { return this.GetDouble("thickness"); }
			set { this.SetDouble("thickness", value); }
		}

		/// <summary>
		/// Gets or sets whether markers are created as lightweight SVGPaths or as true dom elements. 
		/// </summary>
		[JsonProperty("useLightweightMarkers")]
		public bool? UseLightweightMarkers
		{
			get { return this.GetBool("useLightweightMarkers"); }
			set { this.SetBool("useLightweightMarkers", value); }
		}

		/// <summary>
		/// Gets or sets the value of the data member path for the series. 
		/// </summary>
		[JsonProperty("valueMemberPath")]
		public string ValueMemberPath
		{
			get { return this.GetString("valueMemberPath"); }
			set { this.SetString("valueMemberPath", value); }
		}

		/// <summary>
		/// Gets or sets the set the visibility value for the series. 
		/// </summary>
		[JsonProperty("visibility")]
		public Visibility? Visibility
		{
			get { return this.GetStringEnum<Visibility>("visibility"); }
			set { this.SetCamelizedStringEnum<Visibility>("visibility", value); }
		}
    }


}
