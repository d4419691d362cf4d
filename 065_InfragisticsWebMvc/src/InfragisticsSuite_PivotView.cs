using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="pivotViewModel">PivotView model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotView(PivotViewModel pivotViewModel)
        {
            // This overload renders the model unchanged and keeps whatever ID and attributes it
            // already has.
            if (pivotViewModel == null)
            {
                throw new ArgumentNullException("pivotViewModel");
            }

            return MvcHtmlString.Create(new PivotViewRenderer(Helper, pivotViewModel).Render());
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="pivotViewModel">PivotView model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotView.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotView(PivotViewModel pivotViewModel, IDictionary<string, object> htmlAttributes)
        {
            if (pivotViewModel == null)
            {
                throw new ArgumentNullException("pivotViewModel");
            }

            // Replaces any attributes already on the model, and a null argument clears them.
            pivotViewModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PivotViewRenderer(Helper, pivotViewModel).Render());
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="pivotViewModel">PivotView model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotView.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotView(PivotViewModel pivotViewModel, object htmlAttributes)
        {
            if (pivotViewModel == null)
            {
                throw new ArgumentNullException("pivotViewModel");
            }

            // The anonymous object is converted to a dictionary, which overwrites the model's
            // HtmlAttributes.
            pivotViewModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new PivotViewRenderer(Helper, pivotViewModel).Render());
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotViewModel">PivotView model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotView(string id,
                                               PivotViewModel pivotViewModel)
        {
            // The null check runs before the empty check, so null gives ArgumentNullException and
            // "" gives ArgumentException.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotViewModel == null)
            {
                throw new ArgumentNullException("pivotViewModel");
            }

            // Changes the caller's model in place, so a reused model keeps this id.
            pivotViewModel.ID = id;

            return MvcHtmlString.Create(new PivotViewRenderer(Helper, pivotViewModel).Render());
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotViewModel">PivotView model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotView.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotView(string id,
                                               PivotViewModel pivotViewModel,
                                               IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotViewModel == null)
            {
                throw new ArgumentNullException("pivotViewModel");
            }

            pivotViewModel.ID = id;
            // The dictionary is stored by reference without a copy.
            pivotViewModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PivotViewRenderer(Helper, pivotViewModel).Render());
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotViewModel">PivotView model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotView.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotView(string id,
                                               PivotViewModel pivotViewModel,
                                               object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotViewModel == null)
            {
                throw new ArgumentNullException("pivotViewModel");
            }

            pivotViewModel.ID = id;
            // ID and attributes must both be set before the renderer is built.
            pivotViewModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new PivotViewRenderer(Helper, pivotViewModel).Render());
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <returns>PivotViewWrapper</returns>
        public PivotViewWrapper PivotView()
        {
            // Returns a builder; the caller renders it later.
            return new PivotViewWrapper(Helper);
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotView.</param>
        /// <returns>PivotViewWrapper</returns>
        public PivotViewWrapper PivotView(IDictionary<string, object> htmlAttributes)
        {
            return new PivotViewWrapper(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a PivotView helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotView.</param>
        /// <returns>PivotViewWrapper</returns>
        public PivotViewWrapper PivotView(object htmlAttributes)
        {
            // The anonymous attributes are converted once, when the wrapper is created.
            return new PivotViewWrapper(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }
    }
}
