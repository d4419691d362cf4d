using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="pivotGridModel">PivotGrid model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotGrid(PivotGridModel pivotGridModel)
        {
            // This overload renders the model as it is, without touching its ID or HtmlAttributes.
            if (pivotGridModel == null)
            {
                throw new ArgumentNullException("pivotGridModel");
            }

            return MvcHtmlString.Create(new PivotGridRenderer(Helper, pivotGridModel).Render());
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="pivotGridModel">PivotGrid model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotGrid.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotGrid(PivotGridModel pivotGridModel, IDictionary<string, object> htmlAttributes)
        {
            if (pivotGridModel == null)
            {
                throw new ArgumentNullException("pivotGridModel");
            }

            // Any HtmlAttributes already on the model are replaced, not merged, and a null
            // argument clears them.
            pivotGridModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PivotGridRenderer(Helper, pivotGridModel).Render());
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="pivotGridModel">PivotGrid model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotGrid.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotGrid(PivotGridModel pivotGridModel, object htmlAttributes)
        {
            if (pivotGridModel == null)
            {
                throw new ArgumentNullException("pivotGridModel");
            }

            // The anonymous object becomes an attribute dictionary, which replaces the model's
            // existing attributes.
            pivotGridModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new PivotGridRenderer(Helper, pivotGridModel).Render());
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotGridModel">PivotGrid model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotGrid(string id,
                                               PivotGridModel pivotGridModel)
        {
            // A null id throws ArgumentNullException; an empty string is checked next and throws
            // ArgumentException with a localized message.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotGridModel == null)
            {
                throw new ArgumentNullException("pivotGridModel");
            }

            // The caller's model is changed in place, so the id stays on it for any later render.
            pivotGridModel.ID = id;

            return MvcHtmlString.Create(new PivotGridRenderer(Helper, pivotGridModel).Render());
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotGridModel">PivotGrid model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotGrid.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotGrid(string id,
                                               PivotGridModel pivotGridModel,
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

            if (pivotGridModel == null)
            {
                throw new ArgumentNullException("pivotGridModel");
            }

            pivotGridModel.ID = id;
            // The dictionary reference is stored without a copy, so changes made to it before
            // Render still show up in the markup.
            pivotGridModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PivotGridRenderer(Helper, pivotGridModel).Render());
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotGridModel">PivotGrid model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotGrid.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString PivotGrid(string id,
                                               PivotGridModel pivotGridModel,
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

            if (pivotGridModel == null)
            {
                throw new ArgumentNullException("pivotGridModel");
            }

            pivotGridModel.ID = id;
            // Both the id and the attributes are assigned before rendering, because the renderer
            // reads them from the model.
            pivotGridModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new PivotGridRenderer(Helper, pivotGridModel).Render());
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <returns>PivotGridWrapper</returns>
        public PivotGridWrapper PivotGrid()
        {
            // Returns a builder; no markup is produced until the caller renders the wrapper.
            return new PivotGridWrapper(Helper);
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotGrid.</param>
        /// <returns>PivotGridWrapper</returns>
        public PivotGridWrapper PivotGrid(IDictionary<string, object> htmlAttributes)
        {
            return new PivotGridWrapper(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a PivotGrid helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotGrid.</param>
        /// <returns>PivotGridWrapper</returns>
        public PivotGridWrapper PivotGrid(object htmlAttributes)
        {
            // Anonymous-object attributes are converted once, when the wrapper is created.
            return new PivotGridWrapper(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }
    }
}
