using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents one part of the data from a Stacked Series that can be considered for calculations and displayed as a piece on an axis-bound chart.
    /// </summary>
    public abstract class StackedFragmentSeriesBase<T>
    {
        /// <summary>
        /// Gets the Series Model.
        /// </summary>
        /// <value>
        /// The Series Model.
        /// </value>
        public abstract StackedFragmentSeriesModel SeriesModel { get; }
    }

    /// <summary>
    /// Represents one part of the data from a Stacked Series that can be considered for calculations and displayed as a piece on an axis-bound chart.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class StackedFragmentSeries<T> : StackedFragmentSeriesBase<T>
    where T: class 
    {
        #region Fields

        /// <summary>
        /// Each fragment builder owns one model, created with the builder; every fluent setter
        /// below writes into this same instance.
        /// </summary>
        private StackedFragmentSeriesModel _model = new StackedFragmentSeriesModel();

        #endregion
  

        #region Methods

            #region Public

		/// <summary>
		/// Sets the Brush property.
		/// </summary>
		/// <param name="brush">The brush.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> Brush(string brush)
        {
            // Every setter returns this builder so calls can be chained; the last call for a
            // property wins because each one overwrites the model value.
            this.Model.Brush = brush;
            return this;
        }

		/// <summary>
		/// Sets the IsHitTestVisible property.
		/// </summary>
		/// <param name="isHitTestVisible">The is hit test visible.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> IsHitTestVisible(bool isHitTestVisible)
        {
            // Stored as a nullable bool, so a property never set stays out of the model and the
            // widget keeps its own default.
            this.Model.IsHitTestVisible = isHitTestVisible;
            return this;
        }

		/// <summary>
		/// Sets the LegendItemVisibility property.
		/// </summary>
		/// <param name="legendItemVisibility">The legend item visibility.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> LegendItemVisibility(Visibility legendItemVisibility)
        {
            // The enum is written as a camel-cased string, so the widget receives the name of the
            // value rather than its number.
            this.Model.LegendItemVisibility = legendItemVisibility;
            return this;
        }

		/// <summary>
		/// Sets the MarkerBrush property.
		/// </summary>
		/// <param name="markerBrush">The marker brush.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> MarkerBrush(string markerBrush)
        {
            this.Model.MarkerBrush = markerBrush;
            return this;
        }

		/// <summary>
		/// Sets the MarkerOutline property.
		/// </summary>
		/// <param name="markerOutline">The marker outline.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> MarkerOutline(string markerOutline)
        {
            this.Model.MarkerOutline = markerOutline;
            return this;
        }

		/// <summary>
		/// Sets the MarkerType property.
		/// </summary>
		/// <param name="markerType">The marker type.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> MarkerType(MarkerType markerType)
        {
            this.Model.MarkerType = markerType;
            return this;
        }

		/// <summary>
		/// Sets the Name of the series.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> Name(string name)
        {
            // The model text says names must be unique among the series of one chart; nothing here
            // checks that.
            this.Model.Name = name;
            return this;
        }

		/// <summary>
		/// Sets the Opacity property.
		/// </summary>
		/// <param name="opacity">The opacity.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> Opacity(double opacity)
        {
            // The value is passed through as given; no range check is made on the server side.
            this.Model.Opacity = opacity;
            return this;
        }

		/// <summary>
		/// Sets the OpacityMask property.
		/// </summary>
		/// <param name="opacityMask">The opacity mask.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> OpacityMask(string opacityMask)
        {
            this.Model.OpacityMask = opacityMask;
            return this;
        }

		/// <summary>
		/// Sets the Outline property.
		/// </summary>
		/// <param name="outline">The outline.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> Outline(string outline)
        {
            this.Model.Outline = outline;
            return this;
        }

		/// <summary>
		/// Sets the RadiusX property.
		/// </summary>
		/// <param name="radiusX">The radius X.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> RadiusX(double radiusX)
        {
            this.Model.RadiusX = radiusX;
            return this;
        }

		/// <summary>
		/// Sets the RadiusY property.
		/// </summary>
		/// <param name="radiusY">The radius Y.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> RadiusY(double radiusY)
        {
            this.Model.RadiusY = radiusY;
            return this;
        }

		/// <summary>
		/// Sets the Thickness property.
		/// </summary>
		/// <param name="thickness">The thickness.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> Thickness(double thickness)
        {
            this.Model.Thickness = thickness;
            return this;
        }

		/// <summary>
		/// Sets the UseLightweightMarkers property.
		/// </summary>
		/// <param name="useLightweightMarkers">The use lightweight markers flag.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> UseLightweightMarkers(bool useLightweightMarkers)
        {
            this.Model.UseLightweightMarkers = useLightweightMarkers;
            return this;
        }

		/// <summary>
		/// Sets the ValueMemberPath property.
		/// </summary>
		/// <param name="valueMemberPath">The value member path.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> ValueMemberPath(string valueMemberPath)
        {
            // Takes the member name as a plain string; unlike the map series there is no
            // expression-based overload here.
            this.Model.ValueMemberPath = valueMemberPath;
            return this;
        }

		/// <summary>
		/// Sets the Visibility of the StackedFragmentSeries.
		/// </summary>
		/// <param name="visibility">The visibility.</param>
		/// <returns>The series object</returns>
        public StackedFragmentSeries<T> Visibility(Visibility visibility)
        {
            this.Model.Visibility = visibility;
            return this;
        }
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Exposes the same instance on every call, so changes made through it show up in what
        /// SeriesModel returns.
        /// </summary>
        public StackedFragmentSeriesModel Model
        {
            get
            {
                return this._model;
            }
        }
        /// <summary>
        /// Lets code that holds only the base type reach the fragment model without knowing the
        /// item type.
        /// </summary>
        public override StackedFragmentSeriesModel SeriesModel
        {
            get
            {
                return this.Model;
            }
        }
        #endregion

        /// <summary>
        /// Sets the Title property.
        /// </summary>
        /// <param name="title">Gets the title of the series.The title will appear as the header of the ToolTip for all points in the series.</param>
        /// <returns>The series object</returns>
        public StackedFragmentSeries<T> Title(string title)
        {
            this.Model.Title = title;
            return this;
        }

        /// <summary>
        /// Sets the ShowToolTip property.
        /// <param name="showToolTip">Gets or sets a value whether the ToolTip is displayed for each point in the series.</param>
        /// </summary>
        /// <returns>The series object</returns>
        public StackedFragmentSeries<T> ShowTooltip(bool showToolTip)
        {
            // The builder method is spelled ShowTooltip while its parameter is showToolTip; the
            // model key is "showTooltip".
            this.Model.ShowTooltip = showToolTip;
            return this;
        }
        
        
        /// <summary>
        /// Sets the ToolTipTemplate property.
        /// </summary>
        /// <param name="tooltipTemplate">Gets and sets the default tooltip template.</param>
        /// <returns>The series object</returns>
        public StackedFragmentSeries<T> TooltipTemplate(string tooltipTemplate)
        {
            // The template is stored as a plain string under "tooltipTemplate" and is not checked
            // here.
            this.Model.TooltipTemplate = tooltipTemplate;
            return this;
        }

    }
}
