using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Fluent interface class for building custom bindings.
	/// </summary>
	/// <typeparam name="T">The data source item type.</typeparam>
	public class ListViewCustomBindingBuilder<T> : ICollection<ListViewCustomBinding> where T : class
	{
		List<ListViewCustomBinding> bindings = new List<ListViewCustomBinding>();

		/// <summary>
		/// Registers the property.
		/// </summary>
		/// <typeparam name="TProperty">The type of the property.</typeparam>
		/// <param name="propSpec">A lambda expression which points to the property.</param>
		/// <returns></returns>
		public ListViewCustomBindingWrapper<T> For<TProperty>(Expression<System.Func<T, TProperty>> propSpec)
		{
			// Only a plain member access such as x => x.Name yields a MemberExpression; any other
			// lambda body leaves this null and the next member access throws.
			MemberExpression body = propSpec.Body as MemberExpression;
			System.Type dataType = typeof(TProperty);
			string fieldName = body.Member.Name;

			// The wrapper's binding is added to the list at once, so later fluent calls on the
			// wrapper change the entry already held here.
			ListViewCustomBindingWrapper<T> wrapper = new ListViewCustomBindingWrapper<T>(fieldName, dataType);
			this.bindings.Add(wrapper.CustomBinding);

			return wrapper;
		}

        /// <summary>
        /// Returns an enumerator over the custom bindings.
        /// </summary>
        public IEnumerator<ListViewCustomBinding> GetEnumerator()
        {
            return this.bindings.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.bindings.GetEnumerator();
        }

        /// <summary>
        /// The ICollection members are implemented explicitly, so callers reach them only through
        /// the interface; CustomBindings exposes the same live list for direct use.
        /// </summary>
        void ICollection<ListViewCustomBinding>.Add(ListViewCustomBinding c)
        {
            this.bindings.Add(c);
        }

        void ICollection<ListViewCustomBinding>.Clear()
        {
            this.bindings.Clear();
        }

        /// <summary>
        /// Returns a List containing the custom bindings for this ListViewCustomBindingBuilder.
        /// </summary>
        public List<ListViewCustomBinding> CustomBindings
        {
            get { return this.bindings; }
        }

        bool ICollection<ListViewCustomBinding>.Remove(ListViewCustomBinding column)
        {
            return this.bindings.Remove(column);
        }

        bool ICollection<ListViewCustomBinding>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<ListViewCustomBinding>.Count
        {
            get { return this.bindings.Count; }
        }

        bool ICollection<ListViewCustomBinding>.Contains(ListViewCustomBinding column)
        {
            return this.bindings.Contains(column);
        }

        void ICollection<ListViewCustomBinding>.CopyTo(ListViewCustomBinding[] array, int arrayIndex)
        {
            this.bindings.CopyTo(array, arrayIndex);
        }
	}

	/// <summary>
	/// Helper class for registering properties.
	/// </summary>
	/// <typeparam name="T">The data source item type.</typeparam>
	[System.Serializable]
	public class ListViewCustomBindingWrapper<T> where T : class
	{
		private ListViewCustomBinding c;

		/// <summary>
		/// Initializes an instance of the ListViewCustomBindingWrapper.
		/// </summary>
		/// <param name="key">The field name.</param>
		/// <param name="dataType">The type of the field's data.</param>
		public ListViewCustomBindingWrapper(string key, System.Type dataType)
		{
			// The CLR type is turned into a binding type name here; the DataType method can later
			// overwrite it with any string.
			c = new ListViewCustomBinding();

			c.FieldName = key;
			c.DataType = DataUtils.GetBindingType(dataType);
		}

		/// <summary>
		/// Sets the data type of the field's data.
		/// </summary>
		/// <param name="dataType">The type of the data.</param>
		/// <returns>The same instance of the ListViewCustomBindingWrapper.</returns>
		public ListViewCustomBindingWrapper<T> DataType(string dataType)
		{
			c.DataType = dataType;

			return this;
		}

		/// <summary>
		/// Gets the ListViewCustomBinding instance.
		/// </summary>
		public ListViewCustomBinding CustomBinding
		{
			get
			{
				return c;
			}
		}
	}
}
