using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.UI;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents data spaning across the geographic map into an area.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class GeographicScatterAreaSeries<T> :
        GeographicXYTriangulatingSeries<T, GeographicScatterAreaSeriesModel, GeographicScatterAreaSeries<T>> where T : class
	{

		#region Properties
		#region Public

		/// <summary>
		/// Sets the <see cref="GeographicScatterAreaSeriesModel.ColorMemberPath"/> property.
		/// </summary>
		/// <param name="colorMemberPath">The color member path.</param>
		/// <returns>The radial series object</returns>
		public GeographicScatterAreaSeries<T> ColorMemberPath(string colorMemberPath)
		{
			this.Model.ColorMemberPath = colorMemberPath;
			return this;
		}
		#endregion
		#endregion

		#region Methods
		#region Public

		/// <summary>
		/// Sets the <see cref="GeographicScatterAreaSeriesModel.ColorMemberPath"/> property.
		/// </summary>
		/// <param name="expr">The expression selecting the color member.</param>
		/// <returns>The radial series object</returns>
		public GeographicScatterAreaSeries<T> ColorMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			// Takes only the final property name from the expression, like the latitude and
			// longitude overloads.
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.ColorMemberPath = metadata.PropertyName;
			return this;
		}

		/// <summary>
		/// Sets the color scale.
		/// </summary>
		/// <param name="builder">The builder.</param>
		/// <returns>The series builder.</returns>
		public GeographicScatterAreaSeries<T> ColorScale(Action<ColorScaleBuilder> builder)
		{
			// A new color scale replaces any earlier one on each call.
			ColorScaleBuilder colorScaleBuilder = new ColorScaleBuilder();
			builder(colorScaleBuilder);
			// Assigned after the builder runs, so everything configured in the callback is stored.
			this.Model.ColorScale = colorScaleBuilder.ColorScale;
			return this;
		}
		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicScatterAreaSeries&lt;T&gt;"/> class.
		/// </summary>
		public GeographicScatterAreaSeries() : base() { }
		#endregion
	}
}
