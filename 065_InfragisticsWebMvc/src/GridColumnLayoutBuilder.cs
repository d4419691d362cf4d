/*
 * Gathers the child layouts of a hierarchical grid. Each For overload names a collection property
 * of the parent row type T (an IEnumerable or IQueryable of TProperty) and turns the property name
 * into the layout key. It then stores the new layout's model in the private list and returns the
 * layout for further setup. The ICollection members work on that same list, which Grids returns
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace Infragistics.Web.Mvc
{
    public class GridColumnLayoutBuilder<T> : ICollection<IGridModel> where T :class
    {
        private List<IGridModel> grids = new List<IGridModel>();


        public GridColumnLayout<TProperty> For<TProperty>(Expression<Func<T, IEnumerable<TProperty>>> propSpec) where TProperty :class
        {
            string layoutKey = null;
            // A direct member access gives the name at once. Otherwise the body must be a
            // UnaryExpression, such as a conversion, whose operand is the member access; any other
            // shape fails the casts with InvalidCastException. For x => x.Orders the key is
            // "Orders", which GridFiltering later compares with the "layout" query-string value.
            if (propSpec.Body is MemberExpression)
            {
                layoutKey = ((MemberExpression)propSpec.Body).Member.Name;
            }
            else
            {
                layoutKey = ((MemberExpression)((UnaryExpression)propSpec.Body).Operand).Member.Name;
            }
               
            GridColumnLayout<TProperty> retVal = new GridColumnLayout<TProperty>(layoutKey);
            grids.Add(retVal.Model);
            return retVal;
        }

        /// <summary>
        /// Same key extraction as the IEnumerable overload, for properties typed as IQueryable.
        /// </summary>
        public GridColumnLayout<TProperty> For<TProperty>(Expression<Func<T, IQueryable<TProperty>>> propSpec) where TProperty : class
        {
            string layoutKey = null;
            if (propSpec.Body is MemberExpression)
            {
                layoutKey = ((MemberExpression)propSpec.Body).Member.Name;
            }
            else
            {
                layoutKey = ((MemberExpression)((UnaryExpression)propSpec.Body).Operand).Member.Name;
            }

            GridColumnLayout<TProperty> retVal = new GridColumnLayout<TProperty>(layoutKey);
            grids.Add(retVal.Model);
            return retVal;
        }

        #region ICollection<IGridModel> Members

        void ICollection<IGridModel>.Add(IGridModel g)
        {
            grids.Add(g);
        }

        void ICollection<IGridModel>.Clear()
        {
            grids.Clear();
        }

        /// <summary>
        /// Returns the list itself, so changes made through it change the builder's contents.
        /// </summary>
        public List<IGridModel> Grids
        {
            get
            {
                return grids;
            }
        }

        bool ICollection<IGridModel>.Remove(IGridModel g)
        {
            return grids.Remove(g);
        }

        //This needs to be false so that the extension methods
        //eventually reference the Add that takes wrapper instances...
        bool ICollection<IGridModel>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<IGridModel>.Count
        {
            get { return grids.Count; }
        }

        bool ICollection<IGridModel>.Contains(IGridModel g)
        {
            return grids.Contains(g);
        }

        void ICollection<IGridModel>.CopyTo(IGridModel[] array, int arrayIndex)
        {
            grids.CopyTo(array, arrayIndex);
        }

        #endregion

        #region IEnumerable<IGridModel> Members

        public System.Collections.Generic.IEnumerator<IGridModel> GetEnumerator()
        {
            return grids.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return grids.GetEnumerator();
        }
        #endregion
    }
}
