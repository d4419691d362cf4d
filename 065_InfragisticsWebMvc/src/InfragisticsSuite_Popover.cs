using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="popoverModel">Popover model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Popover(PopoverModel popoverModel)
        {
            // This overload renders the model as it is, keeping its existing ID and attributes.
            if (popoverModel == null)
            {
                throw new ArgumentNullException("popoverModel");
            }

            return MvcHtmlString.Create(new PopoverRenderer(Helper, popoverModel).Render());
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="popoverModel">Popover model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Popover.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Popover(PopoverModel popoverModel, IDictionary<string, object> htmlAttributes)
        {
            if (popoverModel == null)
            {
                throw new ArgumentNullException("popoverModel");
            }

            // Replaces the model's attributes instead of merging them; a null argument clears
            // them.
            popoverModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PopoverRenderer(Helper, popoverModel).Render());
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="popoverModel">Popover model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Popover.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Popover(PopoverModel popoverModel, object htmlAttributes)
        {
            if (popoverModel == null)
            {
                throw new ArgumentNullException("popoverModel");
            }

            // The anonymous object is converted, and the result overwrites the model's existing
            // attributes.
            popoverModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new PopoverRenderer(Helper, popoverModel).Render());
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="popoverModel">Popover model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Popover(string id,
                                               PopoverModel popoverModel)
        {
            // Null is rejected with ArgumentNullException before the separate empty-string check.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (popoverModel == null)
            {
                throw new ArgumentNullException("popoverModel");
            }

            // The id is written onto the caller's model, so it stays there after this call
            // returns.
            popoverModel.ID = id;

            return MvcHtmlString.Create(new PopoverRenderer(Helper, popoverModel).Render());
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="popoverModel">Popover model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Popover.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Popover(string id,
                                               PopoverModel popoverModel,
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

            if (popoverModel == null)
            {
                throw new ArgumentNullException("popoverModel");
            }

            popoverModel.ID = id;
            // The dictionary reference is stored without a copy.
            popoverModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new PopoverRenderer(Helper, popoverModel).Render());
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="popoverModel">Popover model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Popover.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Popover(string id,
                                               PopoverModel popoverModel,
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

            if (popoverModel == null)
            {
                throw new ArgumentNullException("popoverModel");
            }

            popoverModel.ID = id;
            // Both values are set before rendering, because the renderer reads them from the
            // model.
            popoverModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new PopoverRenderer(Helper, popoverModel).Render());
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <returns>PopoverWrapper</returns>
        public PopoverWrapper Popover()
        {
            // Returns a builder; no markup is produced until the wrapper is rendered.
            return new PopoverWrapper(Helper);
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Popover.</param>
        /// <returns>PopoverWrapper</returns>
        public PopoverWrapper Popover(IDictionary<string, object> htmlAttributes)
        {
            return new PopoverWrapper(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a Popover helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Popover.</param>
        /// <returns>PopoverWrapper</returns>
        public PopoverWrapper Popover(object htmlAttributes)
        {
            // Attributes are converted once, when the wrapper is created.
            return new PopoverWrapper(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }
    }
}
