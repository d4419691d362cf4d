using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the base for series of shapes rendered on the geographic map.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    /// <typeparam name="M">The model type of the series.</typeparam>
    /// <typeparam name="A">The actual object type that builds the series.</typeparam>
    public abstract class GeographicShapeSeriesBase<T, M, A> :
        GeographicMapSeriesHost<T, M, A>
        where T : class
        where M : GeographicShapeSeriesBaseModel, new()
        where A : GeographicShapeSeriesBase<T, M, A>
    {
        /// <summary>
        /// Sets the <see cref="GeographicShapeSeriesBaseModel.ShapeMemberPath"/> property.
        /// </summary>
        /// <param name="shapeMemberPath">The shape member path.</param>
        /// <returns>The series object</returns>
        public A ShapeMemberPath(string shapeMemberPath)
        {
            M model = this.Model;
            model.ShapeMemberPath = shapeMemberPath;
            return (A)this;
        }

        /// <summary>
        /// Sets the <see cref="GeographicShapeSeriesBaseModel.ShapeFilterResolution"/> property.
        /// </summary>
        /// <param name="shapeFilterResolution">The shape filter resolution.</param>
        /// <returns>The series object</returns>
        public A ShapeFilterResolution(double shapeFilterResolution)
        {
            M model = this.Model;
            model.ShapeFilterResolution = shapeFilterResolution;
            return (A)this;
        }

        /// <summary>
        /// Sets the <see cref="GeographicShapeSeriesBaseModel.ShapeMemberPath"/> property.
        /// </summary>
        /// <param name="expr">The expression selecting the shape member.</param>
        /// <returns>The series object</returns>
        public A ShapeMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // Only the property name is taken from the expression, so a nested path such as x =>
            // x.A.B stores just "B".
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            M model = this.Model;
            model.ShapeMemberPath = metadata.PropertyName;
            return (A)this;
        }

        /// <summary>
        /// Sets the <see cref="GeographicShapeSeriesBaseModel.ShapeDataSource"/> property.
        /// </summary>
        /// <param name="shapeDataSource">The shape data source.</param>
        /// <returns>The series object</returns>
        public A ShapeDataSource(string shapeDataSource)
        {
            M model = this.Model;
            model.ShapeDataSource = shapeDataSource;
            return (A)this;
        }

        /// <summary>
        /// Sets the <see cref="GeographicShapeSeriesBaseModel.DatabaseSource"/> property.
        /// </summary>
        /// <param name="databaseSource">The database source.</param>
        /// <returns>The series object</returns>
        public A DatabaseSource(string databaseSource)
        {
            M model = this.Model;
            model.DatabaseSource = databaseSource;
            return (A)this;
        }

        /// <summary>
        /// Sets the <see cref="GeographicShapeSeriesBaseModel.ShapeStyleSelector"/> property.
        /// </summary>
        /// <param name="shapeStyleSelector">The shape style selector.</param>
        /// <returns>The series object</returns>
        public A ShapeStyleSelector(string shapeStyleSelector)
        {
            M model = this.Model;
            model.ShapeStyleSelector = shapeStyleSelector;
            return (A)this;
        }

        /// <summary>
        /// Sets the shape style.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <returns>The series object</returns>
        public A ShapeStyle(Action<ShapeStyle> builder)
        {
            // A fresh style is built on each call and replaces any earlier one; nothing from a
            // previous ShapeStyle call is kept.
            ShapeStyle shapeStyle = new ShapeStyle();
            // The caller's builder runs before the model is assigned, so settings made inside it
            // are included in what gets stored.
            builder(shapeStyle);
            M model = this.Model;
            model.ShapeStyle = shapeStyle.Model;
            return (A)this;
        }
    }
}
