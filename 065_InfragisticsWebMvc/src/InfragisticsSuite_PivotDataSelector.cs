using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <param name="pivotDataSelectorModel">PivotDataSelector model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the PivotDataSelector.</param>
        /// <returns>MvcHtmlString that represents the PivotDataSelector</returns>
        public MvcHtmlString PivotDataSelector(PivotDataSelectorModel pivotDataSelectorModel, object htmlAttributes)
        {
            // The model is required; the overload without an id keeps whatever ID the model
            // already carries.
            if (pivotDataSelectorModel == null)
            {
                throw new ArgumentNullException("pivotDataSelectorModel");
            }

            // The anonymous object is turned into an attribute dictionary here, and the result
            // replaces any HtmlAttributes already on the model rather than merging with them.
            pivotDataSelectorModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);
            // Rendering happens now, so every change to the model has to be made before this call;
            // later changes to the model do not reach the returned markup.
            return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, pivotDataSelectorModel).Render());
        }

        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotDataSelectorModel">PivotDataSelector model instance.</param>
        /// <returns>MvcHtmlString that represents the PivotDataSelector</returns>
        public MvcHtmlString PivotDataSelector(string id, PivotDataSelectorModel pivotDataSelectorModel)
        {
            // A null id and an empty id are rejected separately, so callers get
            // ArgumentNullException for null and ArgumentException for an empty string.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotDataSelectorModel == null)
            {
                throw new ArgumentNullException("pivotDataSelectorModel");
            }

            // The id overwrites any ID already set on the model, and the model passed in is
            // changed in place, so a reused model keeps this id afterwards.
            pivotDataSelectorModel.ID = id;
            return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, pivotDataSelectorModel).Render());
        }

        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotDataSelectorModel">PivotDataSelector model instance.</param>
        /// <param name="htmlAttributes"> Dictionary that contains the HTML attributes of the PivotDataSelector.</param>
        /// <returns>MvcHtmlString that represents the PivotDataSelector</returns>
        public MvcHtmlString PivotDataSelector(string id, PivotDataSelectorModel pivotDataSelectorModel, IDictionary<string, Object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotDataSelectorModel == null)
            {
                throw new ArgumentNullException("pivotDataSelectorModel");
            }

            // ID and attributes are written before the renderer is built, because the renderer
            // reads them from the model.
            pivotDataSelectorModel.ID = id;
            // The dictionary is stored as given, with no copy, and it replaces any HtmlAttributes
            // already on the model.
            pivotDataSelectorModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, pivotDataSelectorModel).Render());
        }

        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="pivotDataSelectorModel">PivotDataSelector model instance.</param>
        /// <param name="htmlAttributes"> Dictionary that contains the HTML attributes of the PivotDataSelector.</param>
        /// <returns>MvcHtmlString that represents the PivotDataSelector</returns>
        public MvcHtmlString PivotDataSelector(string id, PivotDataSelectorModel pivotDataSelectorModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pivotDataSelectorModel == null)
            {
                throw new ArgumentNullException("pivotDataSelectorModel");
            }

            pivotDataSelectorModel.ID = id;
            pivotDataSelectorModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);
            return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, pivotDataSelectorModel).Render());
        }

        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <returns>PivotDataSelectorWrapper</returns>
        public PivotDataSelectorWrapper PivotDataSelector()
        {
            // Fluent form: nothing is rendered here, and the caller configures and renders the
            // returned wrapper.
            return new PivotDataSelectorWrapper(Helper);
        }

        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <param name="htmlAttributes"> Dictionary that contains the HTML attributes of the PivotDataSelector.</param>
        /// <returns>PivotDataSelectorWrapper</returns>
        public PivotDataSelectorWrapper PivotDataSelector(IDictionary<string, object> htmlAttributes)
        {
            return new PivotDataSelectorWrapper(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a PivotDataSelector helper instance.
        /// </summary>
        /// <param name="htmlAttributes"> Dictionary that contains the HTML attributes of the PivotDataSelector.</param>
        /// <returns>PivotDataSelectorWrapper</returns>
        public PivotDataSelectorWrapper PivotDataSelector(object htmlAttributes)
        {
            // Attributes are converted once, when the wrapper is created.
            return new PivotDataSelectorWrapper(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }
    }
}
