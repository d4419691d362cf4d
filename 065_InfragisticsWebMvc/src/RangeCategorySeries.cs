using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for the Series sub-classes.
    /// The Series class is the common abstract base class for all Series-derived classes in the system.
    ///
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source.
    /// </typeparam>
    public abstract class RangeCategorySeries<T, M, A> : CategorySeries<T, M, A>
        where T : class
        where M : RangeCategorySeriesModel, new()
        where A : RangeCategorySeries<T, M, A>
    {
        /// <summary>
        /// Gets or sets the member path to be used for the value of the lower point in the range. Typically used in conjunction with HighMemberPath to fully define the range geometry.
        /// </summary>
		/// <param name="lowMemberPath">
		/// The string representation of the desired value for this option.
		/// </param>
        public A LowMemberPath(string lowMemberPath)
        {
            // The low and high paths are set independently. Nothing here checks that both are
            // given, or that the low member's values lie below the high member's.
            Model.LowMemberPath = lowMemberPath;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the member path to be used for the value of the higher point in the range. Typically used in conjunction with LowMemberPath to fully define the range geometry.
        /// </summary>
		/// <param name="highMemberPath">
		/// The string representation of the desired value for this option.
		/// </param>
        public A HighMemberPath(string highMemberPath)
        {
            // As with the low path, a later string call or expression call replaces this value.
            Model.HighMemberPath = highMemberPath;
            return (A)this;
        }
        #region MemberPath Expressions

        /// <summary>
        /// Gets or sets the member path to be used for the value of the lower point in the range. Typically used in conjunction with HighMemberPath to fully define the range geometry.
        /// </summary>
        public A LowMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // Only the last member name from the lambda is stored, so x => x.Bounds.Low becomes
            // "Low". An unsupported expression makes MVC throw before the model changes. The
            // detour through object below gives the same run-time-checked cast as (A)this.
            var metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            Model.LowMemberPath = metaData.PropertyName;
            
            return (A)(object)this;
        }
        /// <summary>
        /// Gets or sets the member path to be used for the value of the higher point in the range. Typically used in conjunction with LowMemberPath to fully define the range geometry.
        /// </summary>
        public A HighMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // This uses the same extraction as LowMemberPath: final member name only, with no
            // dotted path.
            var metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            Model.HighMemberPath = metaData.PropertyName;
            
            return (A)(object)this;
        }
        #endregion //MemberPath Expressions
    }
}
