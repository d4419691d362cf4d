using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a geographic scatter area series.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    public class GeographicScatterAreaSeries<T> : GeographicXYTriangulatingSeries<T, GeographicScatterAreaSeriesModel, GeographicScatterAreaSeries<T>> where T : class
    {
        /// <summary>
        /// Sets the color path.
        /// </summary>
        /// <param name="colorMemberPath">The color path.</param>
        /// <returns>The scatter area series instance.</returns>
        public GeographicScatterAreaSeries<T> ColorMemberPath(string colorMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.ColorMemberPath = colorMemberPath;
            return this;
        }

        /// <summary>
        /// Sets the color path from expression.
        /// </summary>
        /// <typeparam name="TProperty">The property type.</typeparam>
        /// <param name="expr">The property expression.</param>
        /// <returns>The scatter area series instance.</returns>
        public GeographicScatterAreaSeries<T> ColorMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // The view data dictionary is empty; it is needed only to satisfy the MVC API. An
            // expression that MVC cannot turn into metadata throws here.
            var metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            // Only the last member name is kept. For example, x => x.Reading.Value stores "Value".
            Model.ColorMemberPath = metadata.PropertyName;
            return this;
        }

        /// <summary>
        /// Configures the chart color scale.
        /// </summary>
        /// <param name="builder">The color scale builder callback.</param>
        /// <returns>The chart instance.</returns>
        public GeographicScatterAreaSeries<T> ColorScale(Action<ColorScaleBuilder> builder)
        {
            ColorScaleBuilder colorScaleBuilder = new ColorScaleBuilder();
            // The callback runs before the color scale is read, so everything it configures is
            // included.
            builder(colorScaleBuilder);
            // Replaces any color scale assigned earlier.
            Model.ColorScale = colorScaleBuilder.ColorScale;
            return this;
        }
    }
    
}
