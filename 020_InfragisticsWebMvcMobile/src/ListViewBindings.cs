/*
 * Holds the mapping from list-item roles (text, count, header, description, image, navigation,
 * divider, keys, details title) to data field names. The values sit in MobileModelBase storage
 * under fixed names such as "textKey". Text, count, header and description are nested
 * ListViewCustomBinding objects carrying a field name, data type and format; the other roles are
 * plain strings, and extra fields go in a CustomBindings list. ListViewBindingsWrapper<T> fills
 * one instance, either from literal names or from lambdas whose member name becomes the field
 * name. AllKeys, GetDataType and IsEmpty then read the stored values back.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using System.Collections;

namespace Infragistics.Web.Mvc.Mobile
{
	public class ListViewBindings : MobileModelBase
    {
		/// <summary>
		/// This is created lazily by NullableFields on first read. Nothing in these files writes
		/// entries into it.
		/// </summary>
		private Hashtable _nullableFields;
        /// <summary>
        /// The obsolete string properties, AllKeys, GetDataType and IsEmpty read FieldName straight
        /// from the four binding objects. They rely on this constructor having created them.
        /// </summary>
        public ListViewBindings()
        {
            // The bindings wrapper sets the field, type and format of these four in place, and
            // adds custom bindings to the list.
            TextKeyBinding = new ListViewCustomBinding();
            CountKeyBinding = new ListViewCustomBinding();
            HeaderKeyBinding = new ListViewCustomBinding();
            DescriptionKeyBinding = new ListViewCustomBinding();
            CustomBindings = new List<ListViewCustomBinding>();
        }

        /// <summary>
        /// Reads and writes only TextKeyBinding.FieldName. The binding's DataType and Format are
        /// left as they were.
        /// </summary>
        [Obsolete()]
		public string TextKey
		{
			get { return TextKeyBinding.FieldName; }
			set { TextKeyBinding.FieldName = value; }
		}

        /// <summary>
        /// Stored as a nested model under "textKey", not as a string, so that a data type and
        /// format can travel with the field name.
        /// </summary>
        public ListViewCustomBinding TextKeyBinding
        {
            get { return this.GetModel<ListViewCustomBinding>("textKey"); }
            set { this.SetModel<ListViewCustomBinding>("textKey", value); }
        }

		public string ImageUrlKey
        {
            get { return GetString("imageUrlKey"); }
            set { SetString("imageUrlKey", value); }
        }

		public string NavigateUrlKey
		{
			get { return GetString("navigateUrlKey"); }
			set { SetString("navigateUrlKey", value); }
		}

        [Obsolete()]
		public string CountKey
        {
			get { return CountKeyBinding.FieldName; }
			set { CountKeyBinding.FieldName = value; }
        }

        public ListViewCustomBinding CountKeyBinding
        {
            get { return this.GetModel<ListViewCustomBinding>("countKey"); }
            set { this.SetModel<ListViewCustomBinding>("countKey", value); }
        }

        [Obsolete()]
		public string HeaderKey
		{
			get { return HeaderKeyBinding.FieldName; }
			set { HeaderKeyBinding.FieldName = value; }
		}

        public ListViewCustomBinding HeaderKeyBinding
        {
            get { return this.GetModel<ListViewCustomBinding>("headerKey"); }
            set { this.SetModel<ListViewCustomBinding>("headerKey", value); }
        }

        [Obsolete()]
		public string DescriptionKey
        {
			get { return DescriptionKeyBinding.FieldName; }
			set { DescriptionKeyBinding.FieldName = value; }
        }

        public ListViewCustomBinding DescriptionKeyBinding
        {
            get { return this.GetModel<ListViewCustomBinding>("descriptionKey"); }
            set { this.SetModel<ListViewCustomBinding>("descriptionKey", value); }
        }

        public string IsDividerKey
        {
            get { return GetString("isDividerKey"); }
            set { SetString("isDividerKey", value); }
        }

        public string PrimaryKey
        {
            get { return GetString("primaryKey"); }
            set { SetString("primaryKey", value); }
        }

        public string ForeignKey
        {
            get { return GetString("foreignKey"); }
            set { SetString("foreignKey", value); }
        }

        public string DetailsTitleKey
        {
            get { return GetString("detailsTitleKey"); }
            set { SetString("detailsTitleKey", value); }
        }

        public List<ListViewCustomBinding> CustomBindings
        {
            get { return this.GetIEnumerable<List<ListViewCustomBinding>>("customBindings"); }
            set { this.SetIEnumerable<List<ListViewCustomBinding>>("customBindings", value); }
        }

		/// <summary>
		/// Names are added in a fixed order, and null or empty ones are skipped. Duplicates are
		/// kept: if TextKey and HeaderKey are both "Name", the list contains "Name" twice. Custom
		/// bindings come last, in the order they were added.
		/// </summary>
		public List<string> AllKeys
		{
			get
			{
				List<string> keys = new List<string>();

				if (!String.IsNullOrEmpty(TextKeyBinding.FieldName))
					keys.Add(TextKeyBinding.FieldName);
				if (!String.IsNullOrEmpty(NavigateUrlKey))
					keys.Add(NavigateUrlKey);
				if (!String.IsNullOrEmpty(ImageUrlKey))
					keys.Add(ImageUrlKey);
				if (!String.IsNullOrEmpty(CountKeyBinding.FieldName))
					keys.Add(CountKeyBinding.FieldName);
				if (!String.IsNullOrEmpty(HeaderKeyBinding.FieldName))
					keys.Add(HeaderKeyBinding.FieldName);
				if (!String.IsNullOrEmpty(DescriptionKeyBinding.FieldName))
					keys.Add(DescriptionKeyBinding.FieldName);
				if (!String.IsNullOrEmpty(DetailsTitleKey))
					keys.Add(DetailsTitleKey);
				if (!String.IsNullOrEmpty(IsDividerKey))
					keys.Add(IsDividerKey);
				if (!String.IsNullOrEmpty(PrimaryKey))
					keys.Add(PrimaryKey);
				if (!String.IsNullOrEmpty(ForeignKey))
					keys.Add(ForeignKey);

				if (CustomBindings != null)
					foreach (ListViewCustomBinding cb in CustomBindings)
						if (!String.IsNullOrEmpty(cb.FieldName))
							keys.Add(cb.FieldName);

				return keys;
			}
		}

		/// <summary>
		/// Checks run in priority order. The divider field gives "bool" and the count field gives
		/// "number", whatever a custom binding says. Text, description and header return their own
		/// DataType only when it is non-empty; otherwise the search moves on. Then the first custom
		/// binding with a matching name wins, even when its DataType is empty, and anything else is
		/// "string". Example: with CountKey "Qty" and a custom binding ("Qty", "string"), the
		/// result for "Qty" is "number".
		/// </summary>
		internal string GetDataType(string fieldName)
		{
			if (fieldName == IsDividerKey)
				return "bool";

			if (fieldName == CountKeyBinding.FieldName)
				return "number";

			if (fieldName == TextKeyBinding.FieldName && !string.IsNullOrEmpty(TextKeyBinding.DataType))
				return TextKeyBinding.DataType;
			if (fieldName == DescriptionKeyBinding.FieldName && !string.IsNullOrEmpty(DescriptionKeyBinding.DataType))
				return DescriptionKeyBinding.DataType;
			if (fieldName == HeaderKeyBinding.FieldName && !string.IsNullOrEmpty(HeaderKeyBinding.DataType))
				return HeaderKeyBinding.DataType;
			foreach (ListViewCustomBinding lvBinding in CustomBindings)
			{
				if (lvBinding.FieldName == fieldName)
				{
					return lvBinding.DataType;
				}
			}

			return "string";
		}

		/// <summary>
		/// True only when every role key is null or empty and there are no custom bindings. One
		/// custom binding with an empty field name makes this false, even though AllKeys would skip
		/// it.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return String.IsNullOrEmpty(TextKeyBinding.FieldName) &&
					String.IsNullOrEmpty(NavigateUrlKey) &&
					String.IsNullOrEmpty(ImageUrlKey) &&
					String.IsNullOrEmpty(CountKeyBinding.FieldName) &&
					String.IsNullOrEmpty(HeaderKeyBinding.FieldName) &&
					String.IsNullOrEmpty(DescriptionKeyBinding.FieldName) &&
					String.IsNullOrEmpty(DetailsTitleKey) &&
					String.IsNullOrEmpty(IsDividerKey) &&
					String.IsNullOrEmpty(PrimaryKey) &&
					String.IsNullOrEmpty(ForeignKey) &&
					( CustomBindings == null || CustomBindings.Count == 0 );
			}
		}

		/// <summary>
		/// The table is created on first access, so callers never receive null.
		/// </summary>
		internal Hashtable NullableFields
		{
			get
			{
				if (_nullableFields == null)
					_nullableFields = new System.Collections.Hashtable();

				return _nullableFields;
			}
		}
    }

	/// <summary>
	/// Fluent setter used by ListView.Bindings, built around one ListViewBindings object. The Key
	/// overloads take a name directly. The KeyFor overloads take a lambda, and its member name
	/// becomes the field name.
	/// </summary>
	public class ListViewBindingsWrapper<T> where T : class
	{
		/// <summary>
		/// Created once per wrapper. Every method changes this same object, and Bindings returns
		/// it.
		/// </summary>
		ListViewBindings _bindings;

		public ListViewBindingsWrapper()
		{
			_bindings = new ListViewBindings();
		}

		/// <summary>
		/// Sets only the field name, so a DataType or Format set earlier on the text binding is
		/// kept.
		/// </summary>
		public ListViewBindingsWrapper<T> TextKey(string textKey)
		{
			_bindings.TextKeyBinding.FieldName = textKey;
			return this;
		}

		public ListViewBindingsWrapper<T> TextKey(string textKey, string dataType, string format)
		{
			_bindings.TextKeyBinding.FieldName = textKey;
			_bindings.TextKeyBinding.DataType = dataType;
			_bindings.TextKeyBinding.Format = format;
			return this;
		}

		/// <summary>
		/// Delegates with an empty format string, not null.
		/// </summary>
		public ListViewBindingsWrapper<T> TextKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			return TextKeyFor(propSpec, "");
		}

		/// <summary>
		/// The lambda body must be a direct member access such as x =&gt; x.Name; otherwise the
		/// as-cast yields null and reading me.Member throws. Only the last member name is used, so
		/// x =&gt; x.Address.City gives "City". A boxing lambda such as x =&gt; (object)x.Id has a
		/// conversion node as its body, so it also fails. DataType is taken from
		/// DataUtils.GetBindingType on TProperty.
		/// </summary>
		public ListViewBindingsWrapper<T> TextKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec, string format)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			Type pType = typeof(TProperty);
			string propName = me.Member.Name;
			this._bindings.TextKeyBinding.FieldName = propName;
			this._bindings.TextKeyBinding.DataType = DataUtils.GetBindingType(pType);
            this._bindings.TextKeyBinding.Format = format;
			return this;
		}

		public ListViewBindingsWrapper<T> ImageUrlKey(string imgUrlKey)
		{
			this._bindings.ImageUrlKey = imgUrlKey;
			return this;
		}

		/// <summary>
		/// Records only the member name. The image and navigation roles have no data type or
		/// format.
		/// </summary>
		public ListViewBindingsWrapper<T> ImageUrlKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			this._bindings.ImageUrlKey = propName;
			return this;

		}

		public ListViewBindingsWrapper<T> NavigateUrlKey(string navigateUrlKey)
		{
			this._bindings.NavigateUrlKey = navigateUrlKey;
			return this;
		}

		public ListViewBindingsWrapper<T> NavigateUrlKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			this._bindings.NavigateUrlKey = propName;
			return this;

		}

		/// <summary>
		/// The count binding's DataType is never set here. GetDataType reports "number" for the
		/// count field regardless.
		/// </summary>
		public ListViewBindingsWrapper<T> CountKey(string countKey)
		{
			this._bindings.CountKeyBinding.FieldName = countKey;
			return this;
		}

		public ListViewBindingsWrapper<T> CountKey(string countKey, string format)
		{
			this._bindings.CountKeyBinding.FieldName = countKey;
			this._bindings.CountKeyBinding.Format = format;
			return this;
		}


		public ListViewBindingsWrapper<T> CountKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
            return CountKeyFor(propSpec, "");
		}

		/// <summary>
		/// Unlike TextKeyFor and HeaderKeyFor, this sets no DataType from TProperty; only the name
		/// and format are stored.
		/// </summary>
		public ListViewBindingsWrapper<T> CountKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec, string format)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			this._bindings.CountKeyBinding.FieldName = propName;
			this._bindings.CountKeyBinding.Format = format;
			return this;

		}

		public ListViewBindingsWrapper<T> HeaderKey(string headerKey)
		{
			_bindings.HeaderKeyBinding.FieldName = headerKey;
			return this;
		}

		/// <summary>
		/// Despite the parameter name textKey, this sets the header binding.
		/// </summary>
		public ListViewBindingsWrapper<T> HeaderKey(string textKey, string dataType, string format)
		{
			_bindings.HeaderKeyBinding.FieldName = textKey;
			_bindings.HeaderKeyBinding.DataType = dataType;
			_bindings.HeaderKeyBinding.Format = format;
			return this;
		}

		public ListViewBindingsWrapper<T> HeaderKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
            return HeaderKeyFor(propSpec, "");
		}
		public ListViewBindingsWrapper<T> HeaderKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec, string format)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			Type pType = typeof(TProperty);
			string propName = me.Member.Name;
			this._bindings.HeaderKeyBinding.FieldName = propName;
			this._bindings.HeaderKeyBinding.DataType = DataUtils.GetBindingType(pType);
            this._bindings.HeaderKeyBinding.Format = format;
			return this;
		}

		public ListViewBindingsWrapper<T> DescriptionKey(string descriptionKey)
		{
			_bindings.DescriptionKeyBinding.FieldName = descriptionKey;
			return this;
		}

		/// <summary>
		/// Despite the parameter name textKey, this sets the description binding.
		/// </summary>
		public ListViewBindingsWrapper<T> DescriptionKey(string textKey, string dataType, string format)
		{
			_bindings.DescriptionKeyBinding.FieldName = textKey;
			_bindings.DescriptionKeyBinding.DataType = dataType;
			_bindings.DescriptionKeyBinding.Format = format;
			return this;
		}

		public ListViewBindingsWrapper<T> DescriptionKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
            return DescriptionKeyFor(propSpec, "");
		}

		public ListViewBindingsWrapper<T> DescriptionKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec, string format)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			Type pType = typeof(TProperty);
			string propName = me.Member.Name;
			this._bindings.DescriptionKeyBinding.FieldName = propName;
			this._bindings.DescriptionKeyBinding.DataType = DataUtils.GetBindingType(pType);
            this._bindings.DescriptionKeyBinding.Format = format;
			return this;
		}

		public ListViewBindingsWrapper<T> DetailsTitleKey(string detailsTitleKey)
		{
			_bindings.DetailsTitleKey = detailsTitleKey;
			return this;
		}

		/// <summary>
		/// Same member-access rule as TextKeyFor. Only the name is stored.
		/// </summary>
		public ListViewBindingsWrapper<T> DetailsTitleKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			_bindings.DetailsTitleKey = propName;
			return this;
		}

		public ListViewBindingsWrapper<T> IsDividerKey(string isDividerKey)
		{
			_bindings.IsDividerKey = isDividerKey;
			return this;
		}

		public ListViewBindingsWrapper<T> IsDividerKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			_bindings.IsDividerKey = propName;
			return this;
		}

		public ListViewBindingsWrapper<T> PrimaryKey(string primaryKey)
		{
			_bindings.PrimaryKey = primaryKey;
			return this;
		}

		public ListViewBindingsWrapper<T> PrimaryKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			_bindings.PrimaryKey = propName;
			return this;
		}

		public ListViewBindingsWrapper<T> ForeignKey(string foreignKey)
		{
			_bindings.ForeignKey = foreignKey;
			return this;
		}

		public ListViewBindingsWrapper<T> ForeignKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			string propName = me.Member.Name;
			_bindings.ForeignKey = propName;
			return this;
		}

		public ListViewBindingsWrapper<T> CustomBinding(string dataFieldName, string dataType)
		{
            return CustomBinding(dataFieldName, dataType, "");
		}

        /// <summary>
        /// Each call appends a binding, even for a field name that is already listed. GetDataType
        /// then uses the first matching entry.
        /// </summary>
        public ListViewBindingsWrapper<T> CustomBinding(string dataFieldName, string dataType, string format)
		{
			ListViewCustomBinding customBinding = new ListViewCustomBinding(dataFieldName, dataType, format);
			_bindings.CustomBindings.Add(customBinding);
			return this;
		}

		/// <summary>
		/// Passes a null format. The overload below sets Format only when it is non-empty, so null
		/// and "" both leave the binding's constructor default in place.
		/// </summary>
		public ListViewBindingsWrapper<T> CustomBindingFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			return CustomBindingFor(propSpec, null);
		}

		public ListViewBindingsWrapper<T> CustomBindingFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec, string format)
		{
			System.Linq.Expressions.MemberExpression me = propSpec.Body as System.Linq.Expressions.MemberExpression;
			Type pType = typeof(TProperty);
			string propName = me.Member.Name;
			// The data type comes from TProperty, for example the type of x.Price in x => x.Price.
			// The field name comes from the member name.
			ListViewCustomBinding customBinding = new ListViewCustomBinding(propName, DataUtils.GetBindingType(pType));
			if (!String.IsNullOrEmpty(format))
				customBinding.Format = format;
			_bindings.CustomBindings.Add(customBinding);
			return this;
		}

		/// <summary>
		/// Returns the live object. ListView.Bindings assigns it to the model only after the
		/// caller's delegate has finished.
		/// </summary>
		public ListViewBindings Bindings
		{
			get { return _bindings; }
		}
	}
}
