using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a geographic high density scatter series.
    /// </summary>
    /// <typeparam name="T">The data model type.</typeparam>
    public class GeographicHighDensityScatterSeries<T> : GeographicMapSeriesHost<T, GeographicHighDensityScatterSeriesModel, GeographicHighDensityScatterSeries<T>> where T : class
    {
        /// <summary>
        /// Sets the latitude member path.
        /// </summary>
        /// <param name="latitudeMemberPath">The latitude member path.</param>
        /// <returns>The geographic high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> LatitudeMemberPath(string latitudeMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.LatitudeMemberPath = latitudeMemberPath;
            return this;
        }

        /// <summary>
        /// Sets the longitude member path.
        /// </summary>
        /// <param name="longitudeMemberPath">The longitude member path.</param>
        /// <returns>The geographic high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> LongitudeMemberPath(string longitudeMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.LongitudeMemberPath = longitudeMemberPath;
            return this;
        }

        /// <summary>
        /// Indicates whether to use brute force to compute the heat map.
        /// </summary>
        /// <param name="useBruteForce">Indicates whether to use brute force to compute the heat map.</param>
        /// <returns>The geographic high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> UseBruteForce(bool useBruteForce)
        {
            // A non-nullable argument, so calling this always stores an explicit true or false.
            Model.UseBruteForce = useBruteForce;
            return this;
        }

        /// <summary>
        /// Indicates whether to load the heat map progressively.
        /// </summary>
        /// <param name="progressiveLoad">Indicates whether to load the heat map progressively.</param>
        /// <returns>The geographic high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> ProgressiveLoad(bool progressiveLoad)
        {
            // A non-nullable argument, so calling this always stores an explicit true or false.
            Model.ProgressiveLoad = progressiveLoad;
            return this;
        }

        /// <summary>
        /// Indicates whether mouse over is enabled.
        /// </summary>
        /// <param name="mouseOverEnabled">Indicates whether mouse over is enabled.</param>
        /// <returns>The geographic high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> MouseOverEnabled(bool mouseOverEnabled)
        {
            // A non-nullable argument, so calling this always stores an explicit true or false.
            Model.MouseOverEnabled = mouseOverEnabled;
            return this;
        }

        /// <summary>
        /// Indicates the heat map minimum value.
        /// </summary>
        /// <param name="heatMinimum">The minimum value.</param>
        /// <returns>The high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> HeatMinimum(double heatMinimum)
        {
            // Nothing here checks that this is below HeatMaximum; the two values are stored
            // independently.
            Model.HeatMinimum = heatMinimum;
            return this;
        }

        /// <summary>
        /// Indicates the heat map maximum value.
        /// </summary>
        /// <param name="heatMaximum">The maximum value.</param>
        /// <returns>The high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> HeatMaximum(double heatMaximum)
        {
            // Nothing here checks that this is above HeatMinimum.
            Model.HeatMaximum = heatMaximum;
            return this;
        }

        /// <summary>
        /// Sets the point extent.
        /// </summary>
        /// <param name="pointExtent">The point extent.</param>
        /// <returns>The high density scatter series instance.</returns>
        public GeographicHighDensityScatterSeries<T> PointExtent(int pointExtent)
        {
            // Stored as an integer and not range-checked.
            Model.PointExtent = pointExtent;
            return this;
        }

    }
}
