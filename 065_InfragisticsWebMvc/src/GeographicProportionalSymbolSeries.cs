using System;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a geographic proportional symbol series.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    public class GeographicProportionalSymbolSeries<T> : GeographicMapSeriesHost<T, GeographicProportionalSymbolSeriesModel, GeographicProportionalSymbolSeries<T>> where T : class
    {

        /// <summary>
        /// Sets the latitude member path.
        /// </summary>
        /// <param name="latitudeMemberPath">The latitude member path.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> LatitudeMemberPath(string latitudeMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.LatitudeMemberPath = latitudeMemberPath;
            return this;
        }

        /// <summary>
        /// Sets the longitude input column name.
        /// </summary>
        /// <param name="longitudeMemberPath">The longitude member path.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> LongitudeMemberPath(string longitudeMemberPath)
        {
            Model.LongitudeMemberPath = longitudeMemberPath;
            return this;
        }

        /// <summary>
        /// Sets type of marker.
        /// </summary>
        /// <param name="markerType">Type of marker.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> MarkerType(MarkerType markerType)
        {
            // Stored through the model, which keeps it as a camelized string.
            Model.MarkerType = markerType;
            return this;
        }

        /// <summary>
        /// Sets marker brush string.
        /// </summary>
        /// <param name="markerBrush">The markerBrush.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> MarkerBrush(string markerBrush)
        {
            // Shares the stored option with the Brush overload below; the last call wins.
            Model.MarkerBrush = markerBrush;
            return this;
        }

        /// <summary>
        ///  Sets the markerBrush from brush action.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> MarkerBrush(Action<Brush> action)
        {
            Brush brush = new Brush();
            // A null delegate throws here, before the marker brush is changed.
            action(brush);

            // The brush's JSON text is written through the same setter as a colour string.
            Model.MarkerBrush = brush.Model.ToJson();

            return this;
        }


        /// <summary>
        /// Sets marker outline string
        /// </summary>
        /// <param name="markerOutline">The marker outline.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> MarkerOutline(string markerOutline)
        {
            Model.MarkerOutline = markerOutline;
            return this;
        }

        /// <summary>
        /// Sets markerOutline from brush action.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> MarkerOutline(Action<Brush> action)
        {
            Brush brush = new Brush();
            // A null delegate throws here, before the marker outline is changed.
            action(brush);

            // Replaces any outline set earlier; changing the brush later has no effect.
            Model.MarkerOutline = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets maximum markers.
        /// </summary>
        /// <param name="maximumMarkers">The maximum markers.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> MaximumMarkers(int maximumMarkers)
        {
            // Not range-checked, so zero or negative values are passed on as given.
            Model.MaximumMarkers = maximumMarkers;
            return this;
        }

        /// <summary>
        /// Sets input column name for radius.
        /// </summary>
        /// <param name="radiusMemberPath">The radius Member Path.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> RadiusMemberPath(string radiusMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.RadiusMemberPath = radiusMemberPath;
            return this;
        }

        /// <summary>
        /// Sets input column name for label.
        /// </summary>
        /// <param name="labelMemberPath">The label Member Path.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> LabelMemberPath(string labelMemberPath)
        {
            Model.LabelMemberPath = labelMemberPath;
            return this;
        }

        /// <summary>
        /// Sets input column name for fill
        /// </summary>
        /// <param name="fillMemberPath">The fill Member Path.</param>
        /// <returns>The geographic proportional symbol series instance.</returns>
        public GeographicProportionalSymbolSeries<T> FillMemberPath(string fillMemberPath)
        {
            Model.FillMemberPath = fillMemberPath;
            return this;
        }

    }
}
