/*
 * Fluent series for geographic contour lines that fills a GeographicContourLineSeriesModel. The
 * value path can be set by a string or by a property lambda. The fill scale and the value resolver
 * are each built by passing a fresh builder to a caller callback, then copying out what it picked.
 * The model keeps each setting in a camel-cased store entry.
 */
using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public class GeographicContourLineSeries<T> : GeographicXYTriangulatingSeries<T, GeographicContourLineSeriesModel, GeographicContourLineSeries<T>> where T : class
    {
        public GeographicContourLineSeries<T> ValueMemberPath(string valueMemberPath)
        {
            Model.ValueMemberPath = valueMemberPath;
            return this;
        }

        /// <summary>
        /// Only the property name is taken from the MVC metadata. For example, x =&gt; x.Depth
        /// gives "Depth", and a nested x =&gt; x.A.B gives just "B".
        /// </summary>
        public GeographicContourLineSeries<T> ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression<T, TProperty>
                                         (expr, new ViewDataDictionary<T>());
            Model.ValueMemberPath = metadata.PropertyName;
            return this;
        }

        public GeographicContourLineSeries<T> FillScale(Action<FillScaleBuilder> builder)
        {
            var b = new FillScaleBuilder();
            // The callback is not null-checked here, unlike Map.BackgroundContent, so passing null
            // throws.
            builder(b);
            Model.FillScale = b.FillScale;
            return this;
        }

        public GeographicContourLineSeries<T> ValueResolver(Action<ContourValueResolverBuilder> builder)
        {
            var b = new ContourValueResolverBuilder();
            // If the callback never calls Linear, the builder's ValueResolver is still null, and
            // null is stored.
            builder(b);
            Model.ValueResolver = b.ValueResolver;
            return this;
        }
    }

    public class GeographicContourLineSeriesModel : GeographicXYTriangulatingSeriesModel
    {
        public string ValueMemberPath
        {
            get { return GetString("valueMemberPath"); }
            set { SetString("valueMemberPath", value); }
        }

        public FillScaleBaseModel FillScale
        {
            get { return GetValue<FillScaleBaseModel>("fillScale"); }
            set { SetValue<FillScaleBaseModel>("fillScale", value); }
        }

        public ContourValueResolverModel ValueResolver
        {
            get { return GetValue<ContourValueResolverModel>("valueResolver"); }
            set { SetValue<ContourValueResolverModel>("valueResolver", value); }
        }

    }
}
