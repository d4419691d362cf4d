/*
 * Collects per-field custom bindings for a ListView's model type. For() reads the property name
 * from a lambda and the property's CLR type from TProperty. It wraps both in a
 * ListViewCustomBindingWrapper, adds the wrapped binding to the list, and then returns the
 * wrapper. The wrapper's DataType call can replace the inferred type on that same binding object.
 * The list is exposed directly through CustomBindings and the explicit ICollection members.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewCustomBindingBuilder<T> : ICollection<ListViewCustomBinding>  where T : class
    {
        private List<ListViewCustomBinding> bindings = new List<ListViewCustomBinding>();

        public ListViewCustomBindingWrapper<T> For<TProperty>(Expression<Func<T, TProperty>> propSpec)
        {
            // The lambda must be a direct member access; any other body shape leaves body null,
            // and reading Member throws. For x => x.Price with a decimal Price, keyPath is "Price"
            // and type is typeof(decimal).
            var body = propSpec.Body as MemberExpression;
            var type = typeof(TProperty);
            string keyPath = body.Member.Name;
            var binding = new ListViewCustomBindingWrapper<T>(keyPath, type);
            bindings.Add(binding.CustomBinding);
            return binding;
        }

        public IEnumerator<ListViewCustomBinding> GetEnumerator()
        {
            return bindings.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return bindings.GetEnumerator();
        }

        void ICollection<ListViewCustomBinding>.Add(ListViewCustomBinding c)
        {
            bindings.Add(c);
        }

        void ICollection<ListViewCustomBinding>.Clear()
        {
            bindings.Clear();
        }

        public System.Collections.Generic.List<ListViewCustomBinding> CustomBindings
        {
            get { return bindings; }
        }

        bool ICollection<ListViewCustomBinding>.Remove(ListViewCustomBinding column)
        {
            return bindings.Remove(column);
        }

        bool ICollection<ListViewCustomBinding>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<ListViewCustomBinding>.Count
        {
            get { return bindings.Count; }
        }

        bool ICollection<ListViewCustomBinding>.Contains(ListViewCustomBinding column)
        {
            return bindings.Contains(column);
        }

        void ICollection<ListViewCustomBinding>.CopyTo(ListViewCustomBinding[] array, int arrayIndex)
        {
            bindings.CopyTo(array, arrayIndex);
        }
    }

    /// <summary>
    /// Defines a custom binding for a property in the model
    /// </summary>
    /// <typeparam name="T">The type of the model for the ListView</typeparam>
    [Serializable]
    public class ListViewCustomBindingWrapper<T> where T : class
    {
        /// <summary>
        /// Created once in the constructor. The builder's list holds this same instance, so every
        /// change made through this wrapper reaches the list.
        /// </summary>
        private ListViewCustomBinding c;

        public ListViewCustomBindingWrapper(string key, Type dataType)
        {
            this.c = new ListViewCustomBinding();
            this.c.FieldName = key;
            // The initial type string comes from DataUtils.GetBindingType, so For() needs no
            // explicit type. DataType(string) below overwrites this value.
            this.c.DataType = DataUtils.GetBindingType(dataType);
        }

        public ListViewCustomBindingWrapper<T> DataType(string dataType)
        {
            this.c.DataType = dataType;
            return this;
        }

        public ListViewCustomBinding CustomBinding
        {
            get { return c; }
        }
    }
}
