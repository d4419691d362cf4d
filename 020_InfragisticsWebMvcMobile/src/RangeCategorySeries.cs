using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Base class for range category series.
	/// </summary>
	/// <typeparam name="T">The type of the data items in the <see cref="Series.ItemsSource"/>.</typeparam>
	public abstract class RangeCategorySeries<T, M, A> 
		: CategorySeries<T, M, A>
		where T : class
		where M : RangeCategorySeriesModel, new()
		where A : RangeCategorySeries<T, M, A>
	{
		/// <summary>
		/// Sets the name of the function or property path that provides the low data member for the series.
		/// </summary>
		/// <param name="lowMemberPath"></param>
		/// <returns></returns>
		public A LowMemberPath(string lowMemberPath)
		{
			// The cast through object is needed because C# cannot convert this directly to the
			// self-referencing type parameter A; it holds only while each subclass passes itself
			// as A.
			M m = this.Model;
			m.LowMemberPath = lowMemberPath;
			return (A)(object)this;
		}

		/// <summary>
		/// Sets the name of the function or property path that provides the high data member for the series.
		/// </summary>
		/// <param name="highMemberPath"></param>
		/// <returns></returns>
		public A HighMemberPath(string highMemberPath)
		{
			M m = this.Model;
			m.HighMemberPath = highMemberPath;
			return (A)(object)this;
		}

        /// <summary>
        /// Gets or sets the low column of the input from a property expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the return value of the lambda expression but typically also the type of the property identified by the lambda expression.</typeparam>
        /// <param name="expr">A lambda expression of the form <c>m => m.Property</c></param>
        /// <returns></returns>
        public A LowMemberPath<TProperty>(
            Expression<Func<T, TProperty>> expr)
        {
            // As elsewhere, only the final property name is kept, so nested member expressions
            // lose their leading path.
            var modelMetadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            M m = this.Model;
            m.LowMemberPath = modelMetadata.PropertyName;
            return (A)(object)this;
        }

        /// <summary>
        /// Gets or sets the high column of the input from a property expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the return value of the lambda expression but typically also the type of the property identified by the lambda expression.</typeparam>
        /// <param name="expr">A lambda expression of the form <c>m => m.Property</c></param>
        /// <returns></returns>
        public A HighMemberPath<TProperty>(
            Expression<Func<T, TProperty>> expr)
        {
            var modelMetadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            M m = this.Model;
            m.HighMemberPath = modelMetadata.PropertyName;
            return (A)(object)this;
        }
	}
}
