using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.Web.Mvc.Html;
using System.Web.UI;
using System.IO;
using System.Web;
using System.Collections;
using System.Reflection;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Proxy class for creating Igniteui com components.
	/// </summary>
	/// <typeparam name="TModel">The strongly-typed model class the view inherits.</typeparam>
	public partial class InfragisticsSuite<TModel>
	{
        #region Percent Editor

        /// <summary>
        /// Returns an HTML input element for each property in the object that is represented by the specified expression.
        /// </summary>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString PercentEditor(PercentEditorModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The model is rendered as supplied; no name qualification or data annotations are
            // applied.
            return MvcHtmlString.Create(new BaseEditorRenderer<PercentEditorModel>(this.Helper, model).Render(false));
        }

        /// <summary>
        /// Returns an input element for a percent editor.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString PercentEditor(string id, PercentEditorModel model)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The input name is prefixed with the template's field prefix, while the ID stays as
            // given. Both are set before annotations so that those adjustments apply to the final
            // names.
            model.InputName = this.Helper.GetFullName(id);
            model.ID = id;

            // The boolean flags match the currency editor's. Date-style editors pass false for the
            // second flag.
            AdjustForDataAnnotations(this.Helper, model, id, true, true, false);

            return MvcHtmlString.Create(new BaseEditorRenderer<PercentEditorModel>(this.Helper, model).Render(false));
        }

        #endregion

		#region CurrencyEditor

		/// <summary>
		/// Returns an HTML input element for each property in the object that is represented by the specified expression.
		/// </summary>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditor()
		{
			return new CurrencyEditorWrapper(this.Helper);
		}

		/// <summary>
		/// Returns an input element for a currency editor.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditor(string id)
		{
			// ViewData.Eval resolves the id as a model or ViewData key. A missing key yields null,
			// and then no value is set.
			object value = this.Helper.ViewData.Eval(id);
			return this.InternalCurrencyEditor(this.Helper.GetFullName(id), id, value);
		}

		/// <summary>
		/// Returns an input element for a currency editor, using the specified value to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditor(string id, string name)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			// The value and input name come from name, while id only sets the element ID.
			object value = this.Helper.ViewData.Eval(name);
			return this.InternalCurrencyEditor(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a currency editor, using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditor(string id, string name, object value)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			return this.InternalCurrencyEditor(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a currency editor, passing in the IDictionary to set the properties of the specified HTML tag and 
		/// using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditor(string id, string name, object value, IDictionary<string, object> htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			return this.InternalCurrencyEditor(this.Helper.GetFullName(name), id, value, htmlAttributes);
		}

		/// <summary>
		/// Returns an input element for a currency editor, passing in the properties of the specified HTML tag and 
		/// using the specified value param to set the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditor(string id, string name, object value, object htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			return this.InternalCurrencyEditor(this.Helper.GetFullName(name), id, value, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for the property that is represented by the model class and the specified expression
		/// .
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression is a delegate that specifies the identifier. The generically typed 
		/// parameter s defines a property on a listing model.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
		{
			return this.CurrencyEditorFor<TProperty>(expression, (IDictionary<string, object>)null);
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes)
		{
			return this.CurrencyEditorFor<TProperty>(expression, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public CurrencyEditorWrapper CurrencyEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
		{
			if (expression == null)
			{
				throw new ArgumentNullException("expression");
			}

			string fullName;
			object value;
			// The full name serves as both input name and id, so the id carries any HTML field
			// prefix.
			this.Helper.GetNameValueFromExpression(expression, out fullName, out value);

			return this.InternalCurrencyEditor(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression(expression, this.Helper.ViewData));
		}

		/// <summary>
		/// Name, ID and attributes are applied only when present, so an empty id or name leaves the
		/// wrapper's defaults in place. Annotations run last, after the value is set.
		/// </summary>
		private CurrencyEditorWrapper InternalCurrencyEditor(string fullName, string id, object value, IDictionary<string, object> htmlAttributes = null, ModelMetadata metadata = null)
		{
			CurrencyEditorWrapper wrapper = new CurrencyEditorWrapper(this.Helper);
			if (!String.IsNullOrEmpty(id))
			{
				wrapper.ID(id);
			}

			if (!String.IsNullOrEmpty(fullName))
			{
				wrapper.InputName(fullName);
			}

			if (htmlAttributes != null)
			{
				wrapper.HtmlAttributes(htmlAttributes);
			}
			string str;
			// The value is set only when it converts to string. If conversion fails, for example
			// for a type with no string conversion, no value is set, and a null is not turned into
			// an empty string.
			if (ConvertUtils.TryChangeType<string>(value, out str))
			{
				wrapper.Value(str);
			}

			// Unlike the date-style editors, the currency editor ignores the text mode returned by
			// AdjustForDataAnnotations.
			AdjustForDataAnnotations(this.Helper, wrapper.Model, id, true, true, false, metadata);

			return wrapper;
		}

        /// <summary>
        /// Returns an input element for a currency editor using a CurrencyEditorModel.
        /// </summary>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString CurrencyEditor(CurrencyEditorModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            return MvcHtmlString.Create(new BaseEditorRenderer<CurrencyEditorModel>(this.Helper, model).Render(false));
        }

        /// <summary>
        /// Returns an input element for a currency editor using a CurrencyEditorModel.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString CurrencyEditor(string id, CurrencyEditorModel model)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            model.InputName = this.Helper.GetFullName(id);
            model.ID = id;

            AdjustForDataAnnotations(this.Helper, model, id, true, true, false);

            return MvcHtmlString.Create(new BaseEditorRenderer<CurrencyEditorModel>(this.Helper, model).Render(false));
        }

		#endregion

		#region DateEditor

		/// <summary>
		/// Returns an HTML input element for each property in the object that is represented by the specified expression.
		/// </summary>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditor()
		{
			return new DateEditorWrapper(this.Helper);
		}

		/// <summary>
		/// Returns an input element for a date editor.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditor(string id)
		{
			object value = this.Helper.ViewData.Eval(id);
			return this.InternalDateEditor(this.Helper.GetFullName(id), id, value);

		}

		/// <summary>
		/// Returns an input element for a date editor, using the specified value to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditor(string id, string name)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			object value = this.Helper.ViewData.Eval(name);
			return this.InternalDateEditor(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a date editor, using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditor(string id, string name, object value)
		{
			if (string.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			return this.InternalDateEditor(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a date editor, passing in the IDictionary to set the properties of the specified HTML tag and 
		/// using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditor(string id, string name, object value, IDictionary<string, object> htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}

			return this.InternalDateEditor(this.Helper.GetFullName(name), id, value, htmlAttributes);
		}

		/// <summary>
		/// Returns an input element for a date editor, passing in the properties of the specified HTML tag and 
		/// using the specified value param to set the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditor(string id, string name, object value, object htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}

			return this.InternalDateEditor(this.Helper.GetFullName(name), id, value, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for the property that is represented by the model class and the specified expression
		/// .
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression is a delegate that specifies the identifier. The generically typed 
		/// parameter s defines a property on a listing model.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
		{
			return this.DateEditorFor<TProperty>(expression, (IDictionary<string, object>)null);
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes)
		{
			return this.DateEditorFor<TProperty>(expression, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DateEditorWrapper DateEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
		{
			if (expression == null)
			{
				throw new ArgumentNullException("expression");
			}

			string fullName;
			object value;
			this.Helper.GetNameValueFromExpression(expression, out fullName, out value);

			return this.InternalDateEditor(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression(expression, this.Helper.ViewData));
		}

		/// <summary>
		/// The raw value is passed through without string conversion, unlike the currency editor,
		/// so a DateTime keeps its type.
		/// </summary>
		private DateEditorWrapper InternalDateEditor(string fullName, string id, object value, IDictionary<string, object> htmlAttributes = null, ModelMetadata metadata = null)
		{
			DateEditorWrapper wrapper = new DateEditorWrapper(this.Helper);
			if (!String.IsNullOrEmpty(id))
			{
				wrapper.ID(id);
			}

			if (!String.IsNullOrEmpty(fullName))
			{
				wrapper.InputName(fullName);
			}

			if (htmlAttributes != null)
			{
				wrapper.HtmlAttributes(htmlAttributes);
			}
			wrapper.Value(value);

			// A non-null result that is a TextEditorTextMode means the annotations asked for a
			// particular text mode. Any other result is ignored.
			var textMode = AdjustForDataAnnotations(this.Helper, wrapper.Model, id, true, false, false, metadata);
			if (textMode != null && textMode is TextEditorTextMode)
			{
				wrapper.Model.TextMode = (TextEditorTextMode)textMode;
			}

			return wrapper;
		}

        /// <summary>
        /// Returns an input element for an date editor.
        /// </summary>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString DateEditor(DateEditorModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            return MvcHtmlString.Create(new BaseEditorRenderer<DateEditorModel>(this.Helper, model).Render(false));
        }

        /// <summary>
        /// Returns an input element for an date editor.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString DateEditor(string id, DateEditorModel model)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            model.InputName = this.Helper.GetFullName(id);
            model.ID = id;

            var textMode = AdjustForDataAnnotations(this.Helper, model, id, true, false, false);
            if (textMode != null && textMode is TextEditorTextMode)
            {
                    model.TextMode = (TextEditorTextMode)textMode;
            }

            return MvcHtmlString.Create(new BaseEditorRenderer<DateEditorModel>(this.Helper, model).Render(false));
        }
		
        #endregion

        #region DatePicker
		/// <summary>
		/// Returns an HTML input element for each property in the object that is represented by the specified expression.
		/// </summary>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePicker()
		{
			return new DatePickerWrapper(this.Helper);
		}

		/// <summary>
		/// Returns an input element for a inputType  of type date with the enhanced dropdown.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePicker(string id)
		{
			object value = this.Helper.ViewData.Eval(id);
			return this.InternalDatePicker(this.Helper.GetFullName(id), id, value);

		}

		/// <summary>
		/// Returns an input element for a datepicker, using the specified value to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePicker(string id, string name)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			object value = this.Helper.ViewData.Eval(name);
			return this.InternalDatePicker(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a datepicker, using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePicker(string id, string name, object value)
		{
			if (string.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			return this.InternalDatePicker(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a datepicker, passing in the IDictionary to set the properties of the specified HTML tag and 
		/// using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePicker(string id, string name, object value, IDictionary<string, object> htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}

			return this.InternalDatePicker(this.Helper.GetFullName(name), id, value, htmlAttributes);
		}

		/// <summary>
		/// Returns an input element for an datepicker, passing in the properties of the specified HTML tag and 
		/// using the specified value param to set the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePicker(string id, string name, object value, object htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}

			return this.InternalDatePicker(this.Helper.GetFullName(name), id, value, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for the property that is represented by the model class and the specified expression
		/// .
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression is a delegate that specifies the identifier. The generically typed 
		/// parameter s defines a property on a listing model.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePickerFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
		{
			return this.DatePickerFor<TProperty>(expression, (IDictionary<string, object>)null);
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePickerFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes)
		{
			return this.DatePickerFor<TProperty>(expression, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public DatePickerWrapper DatePickerFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
		{
			if (expression == null)
			{
				throw new ArgumentNullException("expression");
			}

			string fullName;
			object value;
			this.Helper.GetNameValueFromExpression(expression, out fullName, out value);

			return this.InternalDatePicker(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression(expression, this.Helper.ViewData));
		}

		private DatePickerWrapper InternalDatePicker(string fullName, string id, object value, IDictionary<string, object> htmlAttributes = null, ModelMetadata metadata = null)
		{
			DatePickerWrapper wrapper = new DatePickerWrapper(this.Helper);
			if (!String.IsNullOrEmpty(id))
			{
				wrapper.ID(id);
			}

			if (!String.IsNullOrEmpty(fullName))
			{
				wrapper.InputName(fullName);
			}

			if (htmlAttributes != null)
			{
				wrapper.HtmlAttributes(htmlAttributes);
			}
			wrapper.Value(value);

			var textMode = AdjustForDataAnnotations(this.Helper, wrapper.Model, id, true, false, false, metadata);
			if (textMode != null && textMode is TextEditorTextMode)
			{
				wrapper.Model.TextMode = (TextEditorTextMode)textMode;
			}

			return wrapper;
		}

		/// <summary>
		/// Returns an input element for an datepicker.
		/// </summary>
		/// <param name="model">The model class attribute.</param>
		/// <returns>The MvcHtmlString.</returns>
		public MvcHtmlString DatePicker(DatePickerModel model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			return MvcHtmlString.Create(new BaseEditorRenderer<DatePickerModel>(this.Helper, model).Render(false));
		}

		/// <summary>
		/// Returns an input element for an datepicker.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="model">The model class attribute.</param>
		/// <returns>The MvcHtmlString.</returns>
		public MvcHtmlString DatePicker(string id, DatePickerModel model)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}
			
			model.InputName = this.Helper.GetFullName(id);
			model.ID = id;

			var textMode = AdjustForDataAnnotations(this.Helper, model, id, true, false, false);
			if (textMode != null && textMode is TextEditorTextMode)
			{
				model.TextMode = (TextEditorTextMode)textMode;
			}

			return MvcHtmlString.Create(new BaseEditorRenderer<DatePickerModel>(this.Helper, model).Render(false));
		}

		#endregion

        #region CheckBoxEditor

        /// <summary>
        /// Returns an HTML input element for each property in the object that is represented by the specified expression.
        /// </summary>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor()
        {
            return new CheckBoxEditorWrapper(this.Helper);
        }

        /// <summary>
        /// Returns an input element for a checkbox editor.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id)
        {
            object value = this.Helper.ViewData.Eval(id);
            // A ViewData value that is not a bool, including null, leaves the checked state unset
            // rather than false.
            bool? isChecked = value is bool ? (bool?)value : null;
            return this.InternalCheckBoxEditor(id, id, isChecked);
        }

        /// <summary>
        /// Returns an input element for a checkbox editor, using the specified value to load the checked value of the input object.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, string name)
        {
            // Passes no checked state, so the box is not bound to the ViewData value under name.
            // Only the single-id overload reads it.
            return this.InternalCheckBoxEditor(id, name, null);
        }

        /// <summary>
        /// Returns an input element for a checkbox editor, using the specified value to load the checked value of the input object.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="isChecked">If set to <c>true</c> [is checked].</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, string name, bool isChecked)
        {
            return this.InternalCheckBoxEditor(id, name, isChecked);
        }

        /// <summary>
        /// Returns an input element for a select option element.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, object htmlAttributes)
        {
            // With a null name, InternalCheckBoxEditor sets no input name and does not apply data
            // annotations.
            return this.InternalCheckBoxEditor(id, null, null, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        /// <summary>
        /// Returns an input element for a select element.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, IDictionary<string, object> htmlAttributes)
        {
            return this.InternalCheckBoxEditor(id, null, null, htmlAttributes);
        }

        /// <summary>
        /// Returns an input element for a select element.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, string name, object htmlAttributes)
        {
            // Here name is passed raw; InternalCheckBoxEditor itself qualifies it with
            // GetFullName.
            return this.InternalCheckBoxEditor(id, name, null, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        /// <summary>
        /// Returns an input element for a select element.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, string name, IDictionary<string, object> htmlAttributes)
        {
            return this.InternalCheckBoxEditor(id, name, null, htmlAttributes);
        }

        /// <summary>
        /// Returns an input element for a select element, using the specified value to load the checked value of the input object.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="isChecked">If set to <c>true</c> [is checked].</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, string name, bool isChecked, object htmlAttributes)
        {
            return this.InternalCheckBoxEditor(id, name, isChecked, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        /// <summary>
        /// Returns an input element for a select element, using the specified value to load the checked value of the input object.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="isChecked">If set to <c>true</c> [is checked].</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditor(string id, string name, bool isChecked, IDictionary<string, object> htmlAttributes)
        {
            return this.InternalCheckBoxEditor(id, name, isChecked, htmlAttributes);
        }

        /// <summary>
        /// Returns an HTML input element for the property that is represented by the model class and the specified expression
        /// .
        /// </summary>
        /// <typeparam name="TProperty">The type.</typeparam>
        /// <param name="expression">The expression is a delegate that specifies the identifier. The generically typed 
        /// parameter s defines a property on a listing model.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            return this.CheckBoxEditorFor<TProperty>(expression, (IDictionary<string, object>)null);
        }

        /// <summary>
        /// Returns an HTML input element for a property that is represented by the model class and the specified expression 
        /// and properties of the specified HTML tag.
        /// </summary>
        /// <typeparam name="TProperty">The type.</typeparam>
        /// <param name="expression">The expression value represented by the html markup.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes)
        {
            return this.CheckBoxEditorFor<TProperty>(expression, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        /// <summary>
        /// Returns an HTML input element for a property that is represented by the model class and the specified expression 
        /// and properties of the specified HTML tag.
        /// </summary>
        /// <typeparam name="TProperty">The type.</typeparam>
        /// <param name="expression">The expression value represented by the html markup.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>The MvcHtmlString.</returns>
        public CheckBoxEditorWrapper CheckBoxEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            string fullName;
            object value;
            this.Helper.GetNameValueFromExpression(expression, out fullName, out value);

            bool? isChecked = value is bool ? (bool?)value : null;

            // The id is the prefixed full name, while the bare expression text is passed as name.
            // InternalCheckBoxEditor prefixes that name exactly once.
            return this.InternalCheckBoxEditor(fullName, ExpressionHelper.GetExpressionText(expression), isChecked, htmlAttributes, ModelMetadata.FromLambdaExpression(expression, this.Helper.ViewData));
        }

        /// <summary>
        /// Argument order differs from the other Internal* helpers: id comes first, then name.
        /// Attributes are applied before Checked and InputName, so those later calls take
        /// precedence over any matching keys in htmlAttributes.
        /// </summary>
        private CheckBoxEditorWrapper InternalCheckBoxEditor(string id, string name, bool? isChecked, IDictionary<string, object> htmlAttributes = null, ModelMetadata metadata = null)
        {
            CheckBoxEditorWrapper wrapper = new CheckBoxEditorWrapper(this.Helper).ID(id);;
            if (htmlAttributes != null)
            {
                wrapper.HtmlAttributes(htmlAttributes);
            }

            if (isChecked.HasValue)
            {
                wrapper.Checked(isChecked.Value);
            }

            if (!String.IsNullOrEmpty(name))
            {
                wrapper.InputName(this.Helper.GetFullName(name));
                // Annotations are applied only when the input has a name to bind to, and they are
                // keyed by the unprefixed name.
                AdjustForDataAnnotations(this.Helper, wrapper.Model, name, true, false, false, metadata);
            }

            // A bool? property lets the checkbox hold a third, null state. A plain bool, or no
            // metadata at all, never enables that state.
            if (metadata != null && metadata.IsNullableValueType)
            {
                wrapper.AllowNullValue(true);
            }

            return wrapper;
        }

        /// <summary>
        /// Returns an input element for a checkbox editor.
        /// </summary>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString CheckBoxEditor(CheckBoxEditorModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            return MvcHtmlString.Create(new BaseEditorRenderer<CheckBoxEditorModel>(this.Helper, model).Render(false));
        }

        /// <summary>
        /// Returns an input element for a checkbox editor.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="model">The model class attribute.</param>
        /// <returns>The MvcHtmlString.</returns>
        public MvcHtmlString CheckBoxEditor(string id, CheckBoxEditorModel model)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            model.ID = id;

            // Unlike the other model overloads, this one leaves InputName as the caller set it. It
            // applies annotations only when the model already carries an input name.
            if( !String.IsNullOrEmpty( model.InputName ) )
            {
                AdjustForDataAnnotations(this.Helper, model, model.InputName, true, false, false);
            }

            return MvcHtmlString.Create(new BaseEditorRenderer<CheckBoxEditorModel>(this.Helper, model).Render(false));
        }

        #endregion

		#region TimePicker
		/// <summary>
		/// Returns an HTML input element for each property in the object that is represented by the specified expression.
		/// </summary>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePicker()
		{
			return new TimePickerWrapper(this.Helper);
		}

		/// <summary>
		/// Returns an input element for a inputType  of type datetime with the enhanced dropdown.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePicker(string id)
		{
			object value = this.Helper.ViewData.Eval(id);
			return this.InternalTimePicker(this.Helper.GetFullName(id), id, value);

		}

		/// <summary>
		/// Returns an input element for an timepicker, using the specified value to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePicker(string id, string name)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			object value = this.Helper.ViewData.Eval(name);
			return this.InternalTimePicker(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a timepicker, using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePicker(string id, string name, object value)
		{
			if (string.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			return this.InternalTimePicker(this.Helper.GetFullName(name), id, value);
		}

		/// <summary>
		/// Returns an input element for a timepicker, passing in the IDictionary to set the properties of the specified HTML tag and 
		/// using the specified value param to load the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePicker(string id, string name, object value, IDictionary<string, object> htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}

			return this.InternalTimePicker(this.Helper.GetFullName(name), id, value, htmlAttributes);
		}

		/// <summary>
		/// Returns an input element for an timepicker, passing in the properties of the specified HTML tag and 
		/// using the specified value param to set the value of the input object.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePicker(string id, string name, object value, object htmlAttributes)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}

			return this.InternalTimePicker(this.Helper.GetFullName(name), id, value, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for the property that is represented by the model class and the specified expression
		/// .
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression is a delegate that specifies the identifier. The generically typed 
		/// parameter s defines a property on a listing model.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePickerFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
		{
			return this.TimePickerFor<TProperty>(expression, (IDictionary<string, object>)null);
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePickerFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes)
		{
			return this.TimePickerFor<TProperty>(expression, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <typeparam name="TProperty">The type.</typeparam>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public TimePickerWrapper TimePickerFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
		{
			if (expression == null)
			{
				throw new ArgumentNullException("expression");
			}

			string fullName;
			object value;
			this.Helper.GetNameValueFromExpression(expression, out fullName, out value);

			return this.InternalTimePicker(fullName, fullName, value, htmlAttributes, ModelMetadata.FromLambdaExpression(expression, this.Helper.ViewData));
		}

		private TimePickerWrapper InternalTimePicker(string fullName, string id, object value, IDictionary<string, object> htmlAttributes = null, ModelMetadata metadata = null)
		{
			TimePickerWrapper wrapper = new TimePickerWrapper(this.Helper);
			if (!String.IsNullOrEmpty(id))
			{
				wrapper.ID(id);
			}

			if (!String.IsNullOrEmpty(fullName))
			{
				wrapper.InputName(fullName);
			}

			if (htmlAttributes != null)
			{
				wrapper.HtmlAttributes(htmlAttributes);
			}
			wrapper.Value(value);

			var textMode = AdjustForDataAnnotations(this.Helper, wrapper.Model, id, true, false, false, metadata);
			if (textMode != null && textMode is TextEditorTextMode)
			{
				wrapper.Model.TextMode = (TextEditorTextMode)textMode;
			}

			return wrapper;
		}

		/// <summary>
		/// Returns an input element for a timepicker.
		/// </summary>
		/// <param name="model">The model class attribute.</param>
		/// <returns>The MvcHtmlString.</returns>
		public MvcHtmlString TimePicker(TimePickerModel model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			return MvcHtmlString.Create(new BaseEditorRenderer<TimePickerModel>(this.Helper, model).Render(false));
		}

		/// <summary>
		/// Returns an input element for a timepicker.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="model">The model class attribute.</param>
		/// <returns>The MvcHtmlString.</returns>
		public MvcHtmlString TimePicker(string id, TimePickerModel model)
		{
			if (String.IsNullOrEmpty(id))
			{
				throw new ArgumentNullException("id");
			}
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}
			
			model.InputName = this.Helper.GetFullName(id);
			model.ID = id;

			var textMode = AdjustForDataAnnotations(this.Helper, model, id, true, false, false);
			if (textMode != null && textMode is TextEditorTextMode)
			{
				model.TextMode = (TextEditorTextMode)textMode;
			}
			return MvcHtmlString.Create(new BaseEditorRenderer<TimePickerModel>(this.Helper, model).Render(false));
		}
		#endregion

		#region EditorFor<T>

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public MvcHtmlString EditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, object htmlAttributes = null)
		{
			// The default null attributes still go through AnonymousObjectToAttributes, so the
			// dictionary overload receives whatever it returns for null.
			return this.EditorFor<TProperty>(expression, this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Returns an HTML input element for a property that is represented by the model class and the specified expression 
		/// and properties of the specified HTML tag.
		/// </summary>
		/// <param name="expression">The expression value represented by the html markup.</param>
		/// <param name="htmlAttributes">The HTML attributes.</param>
		/// <returns>The MvcHtmlString.</returns>
		public MvcHtmlString EditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
		{
			if (expression == null)
			{
				throw new ArgumentNullException("expression");
			}
			// Metadata is built once for the root expression. It drives the single-editor choice
			// and supplies the child Properties enumerated below.
			var metadata = ModelMetadata.FromLambdaExpression(expression, this.Helper.ViewData);
			var type = String.Empty;
			var id = String.Empty;

			type = TryEvaluateType(metadata);
			if (type != null)
			{
				// A scalar or collection property gets a single editor. Only complex types that
				// map to nothing fall through to the per-property loop below.
				return this.RenderEditorByType<TProperty>(expression, htmlAttributes, type, out id);
			}
			else
			{
				var sb = new StringBuilder();
				foreach (var prop in metadata.Properties)
				{
					type = TryEvaluateType(prop);
					// "Skip" marks enumerables that no editor supports. Null marks types with no
					// mapping at all. Both are left out of the composite output.
					if (type != null && type != "Skip")
					{						
						// Builds the lambda model => model.Body.Prop from the outer expression's
						// body. This assumes the body is the lambda's own parameter (for example m
						// => m); for a member access, the cast to ParameterExpression yields null
						// and building the lambda fails.
						Type pType = typeof(Func<,>).MakeGenericType(typeof(TModel), prop.ModelType);
						var property = Expression.Property(expression.Body, prop.PropertyName);
						var lambda = Expression.Lambda(pType, property, expression.Body as ParameterExpression);
						// RenderEditorByType is private and generic, so reflection is the only way
						// to close it over a property type that is known only at runtime from the
						// metadata.
						MethodInfo method = this.GetType().GetMethod("RenderEditorByType", BindingFlags.NonPublic | BindingFlags.Instance);
						var genericMethod = method.MakeGenericMethod(new Type[] { prop.ModelType });
						object[] parameters = new object[] { lambda, htmlAttributes, type, id };
						var html = genericMethod.Invoke(this, parameters) as MvcHtmlString;
						// The out parameter comes back through the parameters array after Invoke,
						// so id has to be read back from index 3. RenderEditorByType always
						// assigns it, so ToString does not see null here.
						id = parameters[3].ToString();

						// A null result means RenderEditorByType found no editor for the type.
						// Such properties produce no label and no wrapper divs.
						if (html != null)
						{
							// The id is used both as the label's target and as its visible text.
							// It is concatenated without HTML encoding, so the property path is
							// written into the markup exactly as given.
							sb.Append("<div class='igeditor-label'><label for='" + id + "'>" + id + "</label></div><div class='igeditor-field'>");
							sb.Append(html.ToHtmlString());
							sb.AppendLine("</div>");
						}
					}
				}

				return MvcHtmlString.Create(sb.ToString());
			}
		}

		#pragma warning disable 693

		/// <summary>
		/// Maps a property's metadata to an editor kind: "File", a _typeMap entry, "Collection",
		/// "Skip" or null. Nullable&lt;T&gt; is unwrapped first, so int? resolves the same as int.
		/// </summary>
		private static string TryEvaluateType(ModelMetadata metadata)
		{
			string type = null;

			var arrayType = Nullable.GetUnderlyingType(metadata.ModelType) ?? metadata.ModelType;
			if (!metadata.IsComplexType)
			{
				// Uploaded files are checked before the name map, so HttpPostedFileBase never
				// reaches the _typeMap lookup.
				if (typeof(HttpPostedFileBase) == arrayType)
				{
					return "File";
				}
				// The lookup uses the CLR short type name, for example "Int32" or "DateTime", not
				// the full name. Two types that share a short name therefore map to the same
				// editor.
				_typeMap.TryGetValue(arrayType.Name, out type);
				if (type != null)
				{
					return type;
				}
			}

			// This is reached for complex types and for simple types that are missing from the
			// map. String is IEnumerable<char>, so an unmapped string would also land here.
			if (typeof(IEnumerable).IsAssignableFrom(arrayType))
			{
				Type arrayInterface = null;

				// if parm is array, we can find the underlying type
				if (arrayType.HasElementType)
				{
					arrayInterface = arrayType.GetElementType();
				}
				else
				{
					// For a type that is not an array, the element type is taken from its
					// IEnumerable<T> interface. If several such interfaces exist, the last one
					// found wins.
					foreach (var innerType in arrayType.GetInterfaces())
					{
						if (innerType.IsGenericType
							&& innerType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
							&& innerType.GetGenericArguments().Length == 1)
						{
							arrayInterface = innerType.GetGenericArguments()[0];
							arrayInterface = Nullable.GetUnderlyingType(arrayInterface) ?? arrayInterface;
						}
					}
				}
				if (arrayInterface != null)
				{
					// Tests whether SelectListItem fits the element type. This also holds for
					// object, so an IEnumerable<object> is treated as a combo collection.
					if (arrayInterface.IsAssignableFrom(typeof(SelectListItem)))
					{
						return "Collection";
					}
					// otherwise see if IEnumerable<T> is of primitive type
					if (_typeMap.TryGetValue(arrayInterface.Name, out type))
					{
						// Only numeric or text element types become a combo. Enumerables of dates,
						// bools and similar types fall through to "Skip".
						if (type == "Numeric" || type== "Text")
						{							
							return "Collection";
						}
					}
				}		
				// Any enumerable that matches none of the cases is marked "Skip" instead of null.
				// This keeps EditorFor from rendering it as one editor and from treating it as a
				// complex type to expand.
				type = "Skip";		
			}
			return type;
		}

		/// <summary>
		/// The out id reports the ID the chosen editor was given so the caller can label it. When
		/// no case matches it is empty and the result is null.
		/// </summary>
		private MvcHtmlString RenderEditorByType<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes, string type, out string id)
		{
			switch (type)
			{
				case "Date":
				// "Date" and "DateTime" share the date editor. The time picker is never picked
				// automatically.
				case "DateTime":
					// The caller's attributes are applied after the *For helper has already set up
					// the wrapper, so they are layered on top of whatever that setup produced.
					var dWrapper = this.DateEditorFor<TProperty>(expression).HtmlAttributes(htmlAttributes);
					id = dWrapper.Model.ID;
					return dWrapper.Render(false);
				case "Numeric":					
					var numWrapper = this.NumericEditorFor<TProperty>(expression).HtmlAttributes(htmlAttributes);
					id = numWrapper.Model.ID;
					return numWrapper.Render(false);
				case "Bool":
					var boolWrapper = this.CheckBoxEditorFor<TProperty>(expression).HtmlAttributes(htmlAttributes);
					id = boolWrapper.Model.ID;
					return boolWrapper.Render(false);
				case "Text":
					var txtWrapper = this.TextEditorFor<TProperty>(expression).HtmlAttributes(htmlAttributes);
					id = txtWrapper.Model.ID;
					return txtWrapper.Render(false);
				case "Collection":
					var cmbWrapper = this.ComboFor<TProperty>(expression).HtmlAttributes(htmlAttributes);
					id = cmbWrapper.Model.ID;
					// The combo is rendered with the no-argument Render, unlike the other editors,
					// which call Render(false).
					return cmbWrapper.Render();
				default:
					id = String.Empty;
					return null;
			}
		}

		#pragma warning restore 693
        #endregion
    }
}
