using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web.UI;
using System.Linq.Expressions;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents data spaning across the geographic map.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    /// <typeparam name="M">The model type of the series.</typeparam>
    /// <typeparam name="A">The actual object type that builds the series.</typeparam>
    public abstract class GeographicXYTriangulatingSeries<T, M, A>:
        GeographicMapSeriesHost<T, M, A>
        where T : class
        where M : GeographicXYTriangulatingSeriesModel, new()
        where A : GeographicXYTriangulatingSeries<T, M, A>
	{

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.LongitudeMemberPath"/> property.
		/// </summary>
		/// <param name="longitudeMemberPath">The longitude member path.</param>
		/// <returns>The radial series object</returns>
		public A LongitudeMemberPath(string longitudeMemberPath)
		{
			M model = this.Model;
			model.LongitudeMemberPath = longitudeMemberPath;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.LatitudeMemberPath"/> property.
		/// </summary>
		/// <param name="latitudeMemberPath">The latitude member path.</param>
		/// <returns>The radial series object</returns>
		public A LatitudeMemberPath(string latitudeMemberPath)
		{
			M model = this.Model;
			model.LatitudeMemberPath = latitudeMemberPath;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.TriangleVertexMemberPath1"/> property.
		/// </summary>
		/// <param name="triangleVertexMemberPath1">The first triangle vertex member path path.</param>
		/// <returns>The radial series object</returns>
		public A TriangleVertexMemberPath1(string triangleVertexMemberPath1)
		{
			M model = this.Model;
			model.TriangleVertexMemberPath1 = triangleVertexMemberPath1;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.TriangleVertexMemberPath2"/> property.
		/// </summary>
		/// <param name="triangleVertexMemberPath2">The second triangle vertex member path path.</param>
		/// <returns>The radial series object</returns>
		public A TriangleVertexMemberPath2(string triangleVertexMemberPath2)
		{
			M model = this.Model;
			model.TriangleVertexMemberPath2 = triangleVertexMemberPath2;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.TriangleVertexMemberPath3"/> property.
		/// </summary>
		/// <param name="triangleVertexMemberPath3">The third triangle vertex member path path.</param>
		/// <returns>The radial series object</returns>
		public A TriangleVertexMemberPath3(string triangleVertexMemberPath3)
		{
			M model = this.Model;
			model.TriangleVertexMemberPath3 = triangleVertexMemberPath3;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.LatitudeMemberPath"/> property.
		/// </summary>
		/// <param name="expr">The expression selecting the latitude member.</param>
		/// <returns>The radial series object</returns>
		public A LatitudeMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			// Only the last member name of the expression is kept, so nested paths lose their
			// leading parts.
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			M model = this.Model;
			model.LatitudeMemberPath = metadata.PropertyName;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.LongitudeMemberPath"/> property.
		/// </summary>
		/// <param name="expr">The expression selecting the longitude member.</param>
		/// <returns>The radial series object</returns>
		public A LongitudeMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			M model = this.Model;
			model.LongitudeMemberPath = metadata.PropertyName;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.TriangleVertexMemberPath1"/> property.
		/// </summary>
		/// <param name="expr">The expression selecting the first triangle vertex member.</param>
		/// <returns>The radial series object</returns>
		public A TriangleVertexMemberPath1<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			M model = this.Model;
			model.TriangleVertexMemberPath1 = metadata.PropertyName;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.TriangleVertexMemberPath2"/> property.
		/// </summary>
		/// <param name="expr">The expression selecting the second triangle vertex member.</param>
		/// <returns>The radial series object</returns>
		public A TriangleVertexMemberPath2<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			M model = this.Model;
			model.TriangleVertexMemberPath2 = metadata.PropertyName;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="GeographicXYTriangulatingSeriesModel.TriangleVertexMemberPath3"/> property.
		/// </summary>
		/// <param name="expr">The expression selecting the third triangle vertex member.</param>
		/// <returns>The radial series object</returns>
		public A TriangleVertexMemberPath3<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			M model = this.Model;
			model.TriangleVertexMemberPath3 = metadata.PropertyName;
			return (A)this;
		}

		/// <summary>
		/// Sets the TriangulationDataSource.
		/// </summary>
		/// <param name="triangulationDataSource">The triangulation data source.</param>
		/// <returns>The radial series object</returns>
        public A TriangulationDataSource(string triangulationDataSource)
        {
            // The data source name is stored as given; the map resolves it in the browser.
            M model = this.Model;
            model.TriangulationDataSource = triangulationDataSource;
			return (A)this;
        }

		/// <summary>
		/// Sets the TrianglesSource.
		/// </summary>
		/// <remarks>
		/// Use this property with the XYTriangulatingSeriesModel.VertexMemberPath properties to 
		/// render the faces of a triangle enclosed by the coordinates of the vertices from the points specified by Latitude/Longitude pairs.
		/// </remarks>
		/// <param name="trianglesSource">The triangles source.</param>
		/// <returns>The radial series object</returns>
        public A TrianglesSource(string trianglesSource)
        {
            M model = this.Model;
            model.TrianglesSource = trianglesSource;
			return (A)this;
        }

		/// <summary>
		/// Sets the ItemsSource property.
		/// </summary>
		/// <param name="itemsSource">The items source.</param>
		/// <returns>The radial series object</returns>
        public A ItemsSource(string itemsSource)
        {
            M model = this.Model;
            // The items source is stored as a string name, not as the data itself.
            model.ItemsSource = itemsSource;
			return (A)this;
        }

	}
}
