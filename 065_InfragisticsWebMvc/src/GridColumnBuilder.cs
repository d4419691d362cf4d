/*
 * Collects a grid's columns in the order they are declared. MultiColumnHeader, Unbound and For
 * each create a wrapper, append its column to the private list at once, and return the wrapper so
 * the caller keeps configuring that same column. The ICollection members act on the same list, and
 * Columns returns it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class GridColumnBuilder<T> : ICollection<GridColumn> where T : class
    {
        private List<GridColumn> cols = new List<GridColumn>();

        /// <summary>
        /// A null or empty key leaves the column's Key unset; child columns are then added through
        /// the wrapper's Group.
        /// </summary>
        public GridColumnWrapper<T> MultiColumnHeader(string key = null)
        {
            GridColumnWrapper<T> retVal = new GridColumnWrapper<T>(key,false);
            cols.Add(retVal.Column);
            return retVal;
        }

        public UnboundColumnWrapper<T> Unbound(string key)
        {
            UnboundColumnWrapper<T> retVal = new UnboundColumnWrapper<T>(key);
            cols.Add((GridColumn)retVal.Column);
            return retVal;
        }


        /// <summary>
        /// The lambda body must be a plain member access such as x =&gt; x.Price; any other body
        /// leaves m null, and the Member lookup then fails. The key is the member name, and the
        /// data type comes from TProperty.
        /// </summary>
        public GridColumnWrapper<T> For<TProperty>(Expression<Func<T,TProperty>> propSpec)
        {
            MemberExpression m = propSpec.Body as MemberExpression;
            Type propType = typeof(TProperty);
            string key = m.Member.Name;

            GridColumnWrapper<T> retVal = new GridColumnWrapper<T>(key,propType);

            var viewData = new ViewDataDictionary<T>();
                     
            var modelData = ModelMetadata.FromLambdaExpression(propSpec, viewData);
            
            // A display name on the property becomes the header; with none, the header is the
            // property name, so x => x.UnitPrice shows "UnitPrice".
            if (modelData != null && !string.IsNullOrEmpty(modelData.DisplayName))
            {
                retVal.HeaderText(modelData.DisplayName);                
            }
            else
            {
                retVal.HeaderText(key);
            }

            cols.Add(retVal.Column);

            return retVal;
        }

        #region ICollection<GridColumn> Members

        void ICollection<GridColumn>.Add(GridColumn c)
        {
            cols.Add(c);
        }

        void ICollection<GridColumn>.Clear()
        {
            cols.Clear();
        }

        /// <summary>
        /// Returns the live list, not a copy; GridColumnWrapper.Group assigns it as a column's
        /// children.
        /// </summary>
        public List<GridColumn> Columns
        {
            get
            {
                return cols;
            }
        }

        bool ICollection<GridColumn>.Remove(GridColumn column)
        {
            return cols.Remove(column);
        }

        //This needs to be false so that the extension methods
        //eventually reference the Add that takes wrapper instances...
        bool ICollection<GridColumn>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<GridColumn>.Count
        {
            get { return cols.Count; }
        }

        /// <summary>
        /// Contains and Remove go through GridColumn.Equals, so any column with the same Key counts
        /// as a match.
        /// </summary>
        bool ICollection<GridColumn>.Contains(GridColumn column)
        {
            return cols.Contains(column);
        }

        void ICollection<GridColumn>.CopyTo(GridColumn[] array, int arrayIndex)
        {
            cols.CopyTo(array, arrayIndex);
        }

        #endregion


        #region IEnumerable<GridColumn> Members

        public System.Collections.Generic.IEnumerator<GridColumn> GetEnumerator()
        {
            return cols.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return cols.GetEnumerator();
        }

        #endregion
    }
}
