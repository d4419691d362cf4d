/*
 * ListViewBindings records which data field feeds each part of a list item, keeping every key as a
 * string under a fixed camel-case name through the MobileModelBase getters and setters.
 * ListViewBindingsWrapper<T> is the fluent builder around one ListViewBindings instance: each
 * method writes one key and returns the wrapper, and the XFor overloads take the key from a lambda
 * over T instead of a literal string. Callers read the result back through the Bindings property,
 * then use AllKeys for the mapped field names, GetDataType for a field's type string and IsEmpty
 * to see whether anything was mapped. Custom bindings add extra named fields with their own data
 * types.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    #region using

    using System;
    using System.Collections.Generic;
    using Infragistics.Web.Mvc;

    #endregion //using

    #region ListViewBindings Class
    /// <summary>
    /// Holds ten single-field keys plus an optional custom binding list; AllKeys, GetDataType and
    /// IsEmpty are worked out from them again on every call, so nothing is cached.
    /// </summary>
    public class ListViewBindings : MobileModelBase
	{
        #region Constructor
        public ListViewBindings()
            : base()
        {
        }
        #endregion // Constructor

        #region Properties

        #region TextKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string TextKey
		{
            get
			{
                // Each key property reads and writes its value under one fixed name, here
                // "textKey"; the getter and setter must use the same literal or the value set
                // would never be read back.
                return this.GetString("textKey");
            }
            set
			{
                this.SetString("textKey", value);
            }
        }
        #endregion // TextKey

        #region ImageUrlKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string ImageUrlKey
		{
            get
			{
                return this.GetString("imageUrlKey");
            }
            set
			{
                this.SetString("imageUrlKey", value);
            }
        }
        #endregion // ImageUrlKey

        #region NavigateUrlKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string NavigateUrlKey
		{
            get
			{
                return this.GetString("navigateUrlKey");
            }
            set
			{
                this.SetString("navigateUrlKey", value);
            }
        }
        #endregion // NavigateUrlKey

        #region CountKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string CountKey
		{
            get
			{
                return this.GetString("countKey");
            }
            set
			{
                this.SetString("countKey", value);
            }
        }
        #endregion // CountKey		

        #region HeaderKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string HeaderKey
		{
            get
			{
                return this.GetString("headerKey");
            }
            set
			{
                this.SetString("headerKey", value);
            }
        }
        #endregion // HeaderKey

        #region DescriptionKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string DescriptionKey
		{
            get
			{
                return this.GetString("descriptionKey");
            }
            set
			{
                this.SetString("descriptionKey", value);
            }
        }
        #endregion // DescriptionKey

        #region IsDividerKey
        /// <summary>
        /// Gets / sets..
        /// </summary>
        public string IsDividerKey
		{
            get
			{
                return this.GetString("isDividerKey");
            }
            set
			{
                this.SetString("isDividerKey", value);
            }
        }
        #endregion // IsDividerKey

		#region PrimaryKey
		/// <summary>
		/// Gets / sets..
		/// </summary>
		public string PrimaryKey
		{
			get
			{
				return this.GetString("primaryKey");
			}
			set
			{
				this.SetString("primaryKey", value);
			}
		}
		#endregion // PrimaryKey

		#region ForeignKey
		/// <summary>
		/// Gets / sets..
		/// </summary>
		public string ForeignKey
		{
			get
			{
				return this.GetString("foreignKey");
			}
			set
			{
				this.SetString("foreignKey", value);
			}
		}
		#endregion // ForeignKey

		#region DetailsTitleKey
		/// <summary>
		/// Gets / sets..
		/// </summary>
		public string DetailsTitleKey
		{
			get
			{
				return this.GetString("detailsTitleKey");
			}
			set
			{
				this.SetString("detailsTitleKey", value);
			}
		}
		#endregion // DetailsTitleKey

		#region CustomBindings
		/// <summary>
		/// Gets / sets..
		/// </summary>
		public List<ListViewCustomBinding> CustomBindings
		{
			get
			{
				// Null until something assigns a list. AllKeys, IsEmpty and GetDataType check for
				// null, and the wrapper's CustomBinding methods assign a list when none exists.
				return this.GetIEnumerable<List<ListViewCustomBinding>>("customBindings");
			}
			set
			{
				this.SetIEnumerable<List<ListViewCustomBinding>>("customBindings", value);
			}
		}
        #endregion // CustomBindings

        #region AllKeys
        /// <summary>
        /// Gets a list of all the mapped keys
        /// </summary>
        public List<string> AllKeys
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the result
                // leaves the bindings unchanged.
                List<string> all = new List<string>();

                // Keys are appended in a fixed order that differs from declaration order
                // (NavigateUrlKey before ImageUrlKey). Null or empty keys are skipped and
                // duplicates are kept: with TextKey and HeaderKey both "Name", the result holds
                // "Name" twice.
                if ( !string.IsNullOrEmpty(this.TextKey) )
                {
                    all.Add(this.TextKey);
                }
                if ( !string.IsNullOrEmpty( this.NavigateUrlKey) )
                {
                    all.Add(this.NavigateUrlKey);
                }
                if ( !string.IsNullOrEmpty(this.ImageUrlKey) )
                {
                    all.Add(this.ImageUrlKey);
                }
                if ( !string.IsNullOrEmpty( this.CountKey) )
                {
                    all.Add(this.CountKey);
                }
                if ( !string.IsNullOrEmpty( this.HeaderKey) )
                {
                    all.Add(this.HeaderKey);
                }
                if ( !string.IsNullOrEmpty( this.DescriptionKey) )
                {
                    all.Add(this.DescriptionKey);
                }
                if ( !string.IsNullOrEmpty( this.DetailsTitleKey) )
                {
                    all.Add(this.DetailsTitleKey);
                }
                if ( !string.IsNullOrEmpty(this.IsDividerKey) )
                {
                    all.Add(this.IsDividerKey);
                }
                if ( !string.IsNullOrEmpty(this.PrimaryKey) )
                {
                    all.Add(this.PrimaryKey);
                }
                if ( !string.IsNullOrEmpty(this.ForeignKey) )
                {
                    all.Add(this.ForeignKey);
                }

                // Custom binding field names come after all ten fixed keys, in list order; a
                // binding whose FieldName is null or empty is left out.
                if ( this.CustomBindings != null )
                {
                    foreach (ListViewCustomBinding binding in this.CustomBindings)
                    {
                        if ( !string.IsNullOrEmpty( binding.FieldName ) )
                        {
                            all.Add(binding.FieldName);
                        }
                    }
                }

                // Example: TextKey "Title", CountKey "Total" and one custom binding "Price" give
                // ["Title", "Total", "Price"].
                return all;
            }
        }
        #endregion // AllKeys

        #region GetDataType
        /// <summary>
        /// Finds the type string for a field by case-sensitive string equality with the mapped
        /// keys, checked in a fixed priority order.
        /// </summary>
        internal string GetDataType( string fieldName )
        {
            // IsDividerKey is tested first, so if IsDividerKey and CountKey are both "Flag",
            // GetDataType("Flag") returns "bool", not "number".
            if (fieldName == this.IsDividerKey)
            {
                return "bool";
            }
            // A CountKey match wins over any custom binding with the same field name.
            if ( fieldName == this.CountKey )
            {
                return "number";
            }

            // Custom bindings are only searched when a list has been assigned.
            if ( this.CustomBindings != null )
            {
                foreach ( ListViewCustomBinding binding in this.CustomBindings )
                {
                    // The first custom binding with a matching name decides the type; duplicates
                    // appended later by repeated CustomBinding calls are never reached.
                    if ( binding.FieldName == fieldName )
                    {
                        return binding.DataType;
                    }
                }
            }

            // Any field not matched above, including TextKey, HeaderKey and the other fixed keys,
            // is reported as "string".
            return "string";
        }
        #endregion // GetDataType

        #region IsEmpty
        internal bool IsEmpty
        {
            get
            {
                // True only when all ten keys are null or empty and the custom list is null or has
                // no items. A custom binding with an empty FieldName still makes this false
                // although AllKeys leaves it out, so IsEmpty being false does not promise a
                // non-empty AllKeys.
                return
                    string.IsNullOrEmpty(this.TextKey)
                    && string.IsNullOrEmpty(this.NavigateUrlKey)
                    && string.IsNullOrEmpty(this.ImageUrlKey)
                    && string.IsNullOrEmpty(this.CountKey)
                    && string.IsNullOrEmpty(this.HeaderKey)
                    && string.IsNullOrEmpty(this.DescriptionKey)
                    && string.IsNullOrEmpty(this.DetailsTitleKey)
                    && string.IsNullOrEmpty(this.IsDividerKey)
                    && string.IsNullOrEmpty(this.PrimaryKey)
                    && string.IsNullOrEmpty(this.ForeignKey)
                    && (this.CustomBindings == null || this.CustomBindings.Count == 0);
            }
        }
        #endregion // IsEmpty

        #endregion // Properties
    }
    #endregion // ListViewBindings class

    #region ListViewBindingsWrapper Class

    /// <summary>
    /// Fluent builder over a single ListViewBindings; T is the row type that the XFor lambdas are
    /// written against.
    /// </summary>
    public class ListViewBindingsWrapper<T>
        where T : class
	{
        #region Constructor
        public ListViewBindingsWrapper()
        {
            // The one ListViewBindings this wrapper writes to for its whole life; Bindings hands
            // out this same instance, so calls made after reading it still change what the reader
            // holds.
            this._bindings = new ListViewBindings();
        }
        #endregion // Constructor

        #region Methods

        #region TextKey
        /// <summary>
        /// Gets / Sets TextKey
        /// </summary>
        public ListViewBindingsWrapper<T> TextKey(string textKey)
        {
            // Overwrites any earlier TextKey, so TextKey("A").TextKey("B") leaves "B"; returning
            // this lets calls chain.
            this._bindings.TextKey = textKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets TextKey
        /// </summary>
        public ListViewBindingsWrapper<T> TextKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            // The lambda body must be a direct member access such as x => x.Title; any other body
            // makes the as cast yield null, and the next line then throws NullReferenceException.
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            // Only the last member name is taken, so x => x.Address.City maps the key "City", not
            // a path.
            var key = expr.Member.Name;
            this._bindings.TextKey = key;
            return this;
        }
        #endregion // TextKey

        #region ImageUrlKey
        /// <summary>
        /// Gets / Sets ImageUrlKey
        /// </summary>
        public ListViewBindingsWrapper<T> ImageUrlKey(string imgUrlKey)
        {
            this._bindings.ImageUrlKey = imgUrlKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets ImageUrlKey
        /// </summary>
        public ListViewBindingsWrapper<T> ImageUrlKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            // The same member-access rule and last-name-only result hold for this and every other
            // XFor overload below.
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            var key = expr.Member.Name;
            this._bindings.ImageUrlKey = key;
            return this;
        }
        #endregion // ImageUrlKey

        #region NavigateUrlKey
        /// <summary>
        /// Gets / Sets NavigateUrlKey
        /// </summary>
        public ListViewBindingsWrapper<T> NavigateUrlKey(string navigateUrlKey)
        {
            this._bindings.NavigateUrlKey = navigateUrlKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets NavigateUrlKey
        /// </summary>
        public ListViewBindingsWrapper<T> NavigateUrlKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            var key = expr.Member.Name;
            this._bindings.NavigateUrlKey = key;
            return this;
        }
        #endregion // NavigateUrlKey

        #region CountKey
        /// <summary>
        /// Gets / Sets CountKey
        /// </summary>
        public ListViewBindingsWrapper<T> CountKey(string countKey)
        {
            this._bindings.CountKey = countKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets CountKey
        /// </summary>
        public ListViewBindingsWrapper<T> CountKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            var key = expr.Member.Name;
            this._bindings.CountKey = key;
            return this;
        }
        #endregion // CountKey

		#region HeaderKey
		/// <summary>
		/// Gets / Sets HeaderKey
		/// </summary>
		public ListViewBindingsWrapper<T> HeaderKey(string headerKey)
		{
			this._bindings.HeaderKey = headerKey;
			return this;
		}

		/// <summary>
		/// Gets / Sets HeaderKey
		/// </summary>
		public ListViewBindingsWrapper<T> HeaderKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
			var key = expr.Member.Name;
			this._bindings.HeaderKey = key;
			return this;
		}
		#endregion // HeaderKey

        #region DescriptionKey
        /// <summary>
        /// Gets / Sets DescriptionKey
        /// </summary>
        public ListViewBindingsWrapper<T> DescriptionKey(string descriptionKey)
        {
            this._bindings.DescriptionKey = descriptionKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets DescriptionKey
        /// </summary>
        public ListViewBindingsWrapper<T> DescriptionKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            var key = expr.Member.Name;
            this._bindings.DescriptionKey = key;
            return this;
        }
        #endregion // DescriptionKey

        #region DetailsTitleKey
        /// <summary>
        /// Gets / Sets DetailsTitleKey
        /// </summary>
        public ListViewBindingsWrapper<T> DetailsTitleKey(string detailsTitleKey)
        {
            this._bindings.DetailsTitleKey = detailsTitleKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets DetailsTitleKey
        /// </summary>
        public ListViewBindingsWrapper<T> DetailsTitleKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            var key = expr.Member.Name;
            this._bindings.DetailsTitleKey = key;
            return this;
        }
        #endregion // DetailsTitleKey

        #region IsDividerKey
        /// <summary>
        /// Gets / Sets IsDividerKey
        /// </summary>
        public ListViewBindingsWrapper<T> IsDividerKey(string isDividerKey)
        {
            this._bindings.IsDividerKey = isDividerKey;
            return this;
        }

        /// <summary>
        /// Gets / Sets IsDividerKey
        /// </summary>
        public ListViewBindingsWrapper<T> IsDividerKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            var key = expr.Member.Name;
            this._bindings.IsDividerKey = key;
            return this;
        }
        #endregion // IsDividerKey

		#region PrimaryKey
		/// <summary>
		/// Gets / Sets PrimaryKey
		/// </summary>
		public ListViewBindingsWrapper<T> PrimaryKey(string primaryKey)
		{
			this._bindings.PrimaryKey = primaryKey;
			return this;
		}

		/// <summary>
		/// Gets / Sets PrimaryKey
		/// </summary>
		public ListViewBindingsWrapper<T> PrimaryKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
			var key = expr.Member.Name;
			this._bindings.PrimaryKey = key;
			return this;
		}
		#endregion // PrimaryKey

		#region ForeignKey
		/// <summary>
		/// Gets / Sets ForeignKey
		/// </summary>
		public ListViewBindingsWrapper<T> ForeignKey(string foreignKey)
		{
			this._bindings.ForeignKey = foreignKey;
			return this;
		}

		/// <summary>
		/// Gets / Sets ForeignKey
		/// </summary>
		public ListViewBindingsWrapper<T> ForeignKeyFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
		{
			System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
			var key = expr.Member.Name;
			this._bindings.ForeignKey = key;
			return this;
		}
		#endregion // ForeignKey

		#region CustomBinding
		/// <summary>
		/// Gets / Sets CustomBinding
		/// </summary>
		public ListViewBindingsWrapper<T> CustomBinding(string dataFieldName, string dataType)
        {
            // Each call appends a new binding even if dataFieldName is already present;
            // GetDataType then returns the type of the first one.
            ListViewCustomBinding binding = new ListViewCustomBinding( dataFieldName, dataType );
            // Adds to the existing CustomBindings list, or to a new one when none was assigned.
            List<ListViewCustomBinding> list = this._bindings.CustomBindings ?? new List<ListViewCustomBinding>();
            list.Add(binding);
            // Assigning back is what stores a list created by the ?? branch; without it the first
            // custom binding would be lost.
            this._bindings.CustomBindings = list;
            return this;
        }

        /// <summary>
        /// Gets / Sets CustomBinding
        /// </summary>
        public ListViewBindingsWrapper<T> CustomBindingFor<TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propSpec)
        {
            System.Linq.Expressions.MemberExpression expr = propSpec.Body as System.Linq.Expressions.MemberExpression;
            // The type passed on is the lambda's result type TProperty, so x => x.Price with a
            // decimal Price passes typeof(decimal) to DataUtils.GetBindingType.
            Type dataType = typeof(TProperty);
            var key = expr.Member.Name;
            ListViewCustomBinding binding = new ListViewCustomBinding(key, DataUtils.GetBindingType(dataType));
            List<ListViewCustomBinding> list = this._bindings.CustomBindings ?? new List<ListViewCustomBinding>();
            list.Add(binding);
            this._bindings.CustomBindings = list;
            return this;
        }
        #endregion // CustomBinding
        #endregion // Methods

        #region Properties
        /// <summary>
        /// Exposes the wrapped instance itself, not a copy.
        /// </summary>
        public ListViewBindings Bindings
        {
            get
            {
                return this._bindings;
            }
        }
        #endregion // Properties

        #region Private Members
        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private ListViewBindings _bindings;
        #endregion // Private Members		
	}

    #endregion // ListViewBindingsWrapper Class
}
