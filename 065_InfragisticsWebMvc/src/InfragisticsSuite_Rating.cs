using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <returns>RatingWrapper</returns>
        public RatingWrapper Rating()
        {
            return new RatingWrapper(Helper);
        }

        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <returns>RatingWrapper</returns>
        public RatingWrapper Rating(string id)
        {
            // The cast picks the dictionary overload; without it, a bare null would be ambiguous
            // between the dictionary and object overloads.
            return Rating(id, (IDictionary<string, object>)null);
        }

        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Rating.</param>
        /// <returns>RatingWrapper</returns>
        public RatingWrapper Rating(string id, IDictionary<string, object> htmlAttributes)
        {
            // Null and empty id are both reported as ArgumentNullException here, unlike the
            // overloads for the other controls.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            // The id doubles as the ViewData key, so the initial value comes from the view data.
            object value = Helper.ViewData.Eval(id);
            // The input name is the full, prefixed field name, while the element id stays the id
            // as given.
            return InternalRating(HelperExtensions.GetFullName(Helper, id), id, value, htmlAttributes, null);
        }

        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <param name="expression">Lambda expression pointing to the field bound to the Rating.</param>
        /// <returns>RatingWrapper</returns>
        public RatingWrapper RatingFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            // The parenthesized null resolves to the dictionary overload, which is the only
            // two-argument RatingFor.
            return RatingFor(expression, (null));
        }

        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <param name="expression">Lambda expression pointing to the field bound to the Rating.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Rating.</param>
        /// <returns>RatingWrapper</returns>
        public RatingWrapper RatingFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> htmlAttributes)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            string name;
            object value;
            // Name and value are taken from the expression; metadata is also passed on, so data
            // annotations on the bound property apply.
            HelperExtensions.GetNameValueFromExpression(Helper, expression, out name, out value);
            return InternalRating(HelperExtensions.GetFullName(Helper, name), name, value, htmlAttributes, ModelMetadata.FromLambdaExpression(expression, Helper.ViewData));
        }

        private RatingWrapper InternalRating(string fullName, string name, object value, IDictionary<string, object> htmlAttributes, ModelMetadata metadata)
        {
            // The field name is used as the input name and the short name as the element id.
            RatingWrapper ratingWrapper = new RatingWrapper(Helper).InputName(fullName).ID(name);

            // When no attributes are given, the wrapper keeps its own defaults instead of having
            // them set to null.
            if (htmlAttributes != null)
            {
                ratingWrapper.HtmlAttributes(htmlAttributes);
            }

            double valueDouble;
            // The value is applied only when it converts to double; null or non-numeric values
            // leave the wrapper's value unset, with no error.
            if (ConvertUtils.TryChangeType<double>(value, out valueDouble))
            {
                ratingWrapper.Value(valueDouble);
            }

            // The annotation adjustments run after the value is set; the model-less overloads pass
            // null metadata.
            AdjustForDataAnnotations(Helper, ratingWrapper.Model, name, false, true, false, metadata);

            return ratingWrapper;
        }

        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <param name="model">RatingModel instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Rating(RatingModel model)
        {
            // This overload renders the model unchanged, with no annotation handling.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            return MvcHtmlString.Create(new RatingRenderer(Helper, model).Render());
        }

        /// <summary>
        /// Returns Rating helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="model">RatingModel instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Rating(string id, RatingModel model)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The input name gets the prefixed full name, while ID keeps the raw id; posted form
            // data binds by that input name.
            model.InputName = HelperExtensions.GetFullName(Helper, id);
            model.ID = id;

            // Annotation adjustments must run before rendering, because the renderer reads the
            // adjusted model.
            AdjustForDataAnnotations(Helper, model, id, false, true, false);
            return MvcHtmlString.Create(new RatingRenderer(Helper, model).Render());
        }
    }
}
