using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;



namespace Infragistics.Web.Mvc
{    
    /// <summary>
    /// DefaultFilterExpressionBuilder is used to create List of DefaultFilterExpression objects.
    /// </summary>
    /// <typeparam name="T">The data source type of the grid.</typeparam>
    public class DefaultFilterExpressionBuilder<T> : ICollection<DefaultFilterExpression> where T : class
    {
        /// <summary>
        /// The builder owns this list; Expressions returns the same instance, not a copy.
        /// </summary>
        List<DefaultFilterExpression> expressions = new List<DefaultFilterExpression>();
        /// <summary>
        /// Returns the list of DefaultExpression to configure.
        /// </summary>
        public List<DefaultFilterExpression> Expressions
        {
            get
            {
                // The live list is returned, so changes a caller makes to it show up in the
                // builder.
                return this.expressions;
            }
        }
        /// <summary>
        /// Creates a new instance of DefaultFilterExpression and returns a wrapper around the new instance.
        /// </summary>
        /// <returns></returns>
        public DefaultFilterExpressionWrapper DefaultExpression()
        {
            // The expression is added before the wrapper is returned, so it stays in the list even
            // if the caller sets nothing on it.
            var exp = new DefaultFilterExpressionWrapper();
            this.expressions.Add(exp.DefaultExpression);
            return exp;
        }

        #region IEnumerable<DefaultFilterExpression> Members

        /// <summary>
        /// Returns the DefaultFilterExpression enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<DefaultFilterExpression> GetEnumerator()
        {
            return this.expressions.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns the DefaultFilterExpression enumerator.
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.expressions.GetEnumerator();
        }

        #endregion

        #region ICollection<DefaultFilterExpression> Members

        /// <summary>
        /// Adds new DefaultFilterExpression in the collection of DefaultFilterExpressions
        /// </summary>
        /// <param name="s"></param>
        void ICollection<DefaultFilterExpression>.Add(DefaultFilterExpression s)
        {
            // Explicit interface members are reachable only through an ICollection cast; the
            // public way to add one is DefaultExpression.
            this.expressions.Add(s);
        }

        /// <summary>
        /// clear the collection of DefaultFilterExpression
        /// </summary>
        void ICollection<DefaultFilterExpression>.Clear()
        {
            this.expressions.Clear();
        }

        /// <summary>
        /// removing the particular item of the collection
        /// returns whether the item was removed
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        bool ICollection<DefaultFilterExpression>.Remove(DefaultFilterExpression s)
        {
            return this.expressions.Remove(s);
        }

        /// <summary>
        /// returns the boolean constant reflecting the readonly state
        /// </summary>
        bool ICollection<DefaultFilterExpression>.IsReadOnly
        {
            // Always false, since every mutating member is passed to the list.
            get { return false; }
        }

        /// <summary>
        /// returns integer type of constant denoting the count of the expressions
        /// </summary>
        int ICollection<DefaultFilterExpression>.Count
        {
            get { return this.expressions.Count; }
        }

        /// <summary>
        /// Checking for an existing element in the expressions collection
        /// Returns boolean constant.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        bool ICollection<DefaultFilterExpression>.Contains(DefaultFilterExpression s)
        {
            // List.Contains uses the default equality, which is reference equality unless the
            // element type overrides it.
            return this.expressions.Contains(s);
        }

        /// <summary>
        /// Copies the expressions to the given array, starting at the given index
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        void ICollection<DefaultFilterExpression>.CopyTo(DefaultFilterExpression[] array, int arrayIndex)
        {
            this.expressions.CopyTo(array, arrayIndex);
        }

        #endregion
    }
}
