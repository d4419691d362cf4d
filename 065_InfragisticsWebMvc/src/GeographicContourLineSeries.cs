using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a geographic contour line series.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    public class GeographicContourLineSeries<T> : GeographicXYTriangulatingSeries<T, GeographicContourLineSeriesModel, GeographicContourLineSeries<T>> where T : class
    {
        /// <summary>
        /// Sets the value path.
        /// </summary>
        /// <param name="valueMemberPath">The value path.</param>
        /// <returns>The geographic contour line series instance.</returns>
        public GeographicContourLineSeries<T> ValueMemberPath(string valueMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.ValueMemberPath = valueMemberPath;
            return this;
        }

        /// <summary>
        /// Sets the value path from expression.
        /// </summary>
        /// <typeparam name="TProperty">The property type.</typeparam>
        /// <param name="expr">The property expression.</param>
        /// <returns>The geographic contour line series instance.</returns>
        public GeographicContourLineSeries<T> ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // The view data dictionary is empty; it is needed only to satisfy the MVC API. An
            // expression that MVC cannot turn into metadata throws here.
            var metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            // PropertyName is only the last member name. For example, x => x.Reading.Value stores
            // "Value", not "Reading.Value".
            Model.ValueMemberPath = metadata.PropertyName;
            return this;
        }

        /// <summary>
        /// Configures the chart fill scale.
        /// </summary>
        /// <param name="builder">The fill scale builder callback.</param>
        /// <returns>The geographic contour line series instance.</returns>
        public GeographicContourLineSeries<T> FillScale(Action<FillScaleBuilder> builder)
        {
            FillScaleBuilder fillScaleBuilder = new FillScaleBuilder();
            // The callback runs before the fill scale is read, so everything it configures is
            // included.
            builder(fillScaleBuilder);
            // Replaces any fill scale assigned earlier.
            Model.FillScale = fillScaleBuilder.FillScale;
            return this;
        }

        /// <summary>
        /// Configures the contour value resolver builder.
        /// </summary>
        /// <param name="builder">The contour value resolver builder.</param>
        /// <returns>The geographic contour line series instance.</returns>
        public GeographicContourLineSeries<T> ValueResolver(Action<ContourValueResolverBuilder> builder)
        {
            ContourValueResolverBuilder resolverBuilder = new ContourValueResolverBuilder();
            // The resolver is read only after the callback returns.
            builder(resolverBuilder);
            // Replaces any resolver assigned earlier.
            Model.ValueResolver = resolverBuilder.ValueResolver;
            return this;
        }
    }
}
