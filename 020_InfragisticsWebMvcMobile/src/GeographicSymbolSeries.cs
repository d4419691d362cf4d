using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
	/// Renders a geographic series that displays a marker for each data item.
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public class GeographicSymbolSeries<T> 
        : GeographicMapSeriesHost<T, GeographicSymbolSeriesModel, GeographicSymbolSeries<T>>
        where T : class
    {

        /// <summary>
		/// Gets or sets the geographic latitude for the markers
		/// </summary>
		/// <param name="latitudeMemberPath"></param>
        /// <returns></returns>
        public GeographicSymbolSeries<T> LatitudeMemberPath(string latitudeMemberPath)
        {
			// Latitude and longitude paths must both be set for markers to be placed; neither
			// setter checks the other.
			this.Model.LatitudeMemberPath = latitudeMemberPath;
            return this;
        }
		/// <summary>
		/// Gets or sets the geographic longitude for the markers
		/// </summary>
		/// <param name="longitudeMemberPath"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> LongitudeMemberPath(string longitudeMemberPath)
        {
			this.Model.LongitudeMemberPath = longitudeMemberPath;
            return this;
        }
		/// <summary>
		/// Gets or sets the HTML code object that uses data item in the data context to generate a dynamic marker based on universal binding syntax.
		/// </summary>
		/// <param name="markerTemplate"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> MarkerTemplate(string markerTemplate)
        {
			this.Model.MarkerTemplate = markerTemplate;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating the built-in marker type for markers in the series.
		/// </summary>
		/// <param name="markerType"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> MarkerType(MarkerType markerType)
        {
			this.Model.MarkerType = markerType;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating the built-in marker collision avoidance strategy for markers in the series.
		/// </summary>
		/// <param name="markerCollisionAvoidance"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> MarkerCollisionAvoidance(CollisionAvoidanceType markerCollisionAvoidance)
        {
			this.Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
            return this;
        }
		/// <summary>
		/// Gets or sets the brush used to fill the markers.
		/// </summary>
		/// <param name="markerBrush"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> MarkerBrush(string markerBrush)
        {
			this.Model.MarkerBrush = markerBrush;
            return this;
        }
		/// <summary>
		/// Gets or sets the outline color of the rendered markers.
		/// </summary>
		/// <param name="markerOutline"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> MarkerOutline(string markerOutline)
        {
			this.Model.MarkerOutline = markerOutline;
            return this;
        }
		/// <summary>
		/// Gets or sets a maximum number of markers to be displayed within a single tile of geographic map series.
		/// </summary>
		/// <param name="maximumMarkers"></param>
		/// <returns></returns>
		public GeographicSymbolSeries<T> MaximumMarkers(int maximumMarkers)
        {
			// The count applies per map tile, not to the whole series.
			this.Model.MaximumMarkers = maximumMarkers;
            return this;
        }

        /// <summary>
        /// Gets or sets the geographic latitude for the markers from a property expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the return value of the lambda expression but typically also the type of the property identified by the lambda expression.</typeparam>
        /// <param name="expr">A lambda expression of the form <c>m => m.Property</c></param>
        /// <returns></returns>
        public GeographicSymbolSeries<T> LatitudeMemberPath<TProperty>(
            Expression<Func<T, TProperty>> expr)
        {
            // Only the property name of the lambda is used, so a nested expression such as m =>
            // m.A.B yields "B", not the full path.
            var modelMetadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.LatitudeMemberPath = modelMetadata.PropertyName;
            return this;
        }

        /// <summary>
        /// Gets or sets the geographic longitude for the markers from a property expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the return value of the lambda expression but typically also the type of the property identified by the lambda expression.</typeparam>
        /// <param name="expr">A lambda expression of the form <c>m => m.Property</c></param>
        /// <returns></returns>
        public GeographicSymbolSeries<T> LongitudeMemberPath<TProperty>(
            Expression<Func<T, TProperty>> expr)
        {
            // A fresh, empty ViewDataDictionary is enough because only metadata for the expression
            // is needed, not any model value.
            var modelMetadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.LongitudeMemberPath = modelMetadata.PropertyName;
            return this;
        }		
	}
}
