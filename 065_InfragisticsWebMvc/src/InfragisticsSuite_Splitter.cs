using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="splitterModel">Splitter model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Splitter(SplitterModel splitterModel)
        {
            // This overload renders the model as it is, keeping its existing ID and attributes.
            if (splitterModel == null)
            {
                throw new ArgumentNullException("splitterModel");
            }

            return MvcHtmlString.Create(new SplitterRenderer(Helper, splitterModel).Render());
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="splitterModel">Splitter model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Splitter.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Splitter(SplitterModel splitterModel, IDictionary<string, object> htmlAttributes)
        {
            if (splitterModel == null)
            {
                throw new ArgumentNullException("splitterModel");
            }

            // Replaces the model's attributes; a null argument clears them.
            splitterModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new SplitterRenderer(Helper, splitterModel).Render());
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="splitterModel">Splitter model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Splitter.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Splitter(SplitterModel splitterModel, Object htmlAttributes)
        {
            if (splitterModel == null)
            {
                throw new ArgumentNullException("splitterModel");
            }

            // The converted dictionary overwrites any attributes already on the model.
            splitterModel.HtmlAttributes =
                HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new SplitterRenderer(Helper, splitterModel).Render());
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="splitterModel">Splitter model instance.</param>
        /// <returns>MvcHtmlString</returns>
		public MvcHtmlString Splitter(string id, SplitterModel splitterModel)
        {
            // Null is checked first (ArgumentNullException), then empty (ArgumentException).
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (splitterModel == null)
            {
                throw new ArgumentNullException("splitterModel");
            }

            // Changes the caller's model in place.
            splitterModel.ID = id;

            return MvcHtmlString.Create(new SplitterRenderer(Helper, splitterModel).Render());
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="splitterModel">Splitter model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Splitter.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Splitter(string id,
                                               SplitterModel splitterModel,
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

            if (splitterModel == null)
            {
                throw new ArgumentNullException("splitterModel");
            }

            splitterModel.ID = id;
            // The dictionary is stored by reference, with no copy.
            splitterModel.HtmlAttributes = htmlAttributes;

            return MvcHtmlString.Create(new SplitterRenderer(Helper, splitterModel).Render());
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="splitterModel">Splitter model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Splitter.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Splitter(string id,
                                               SplitterModel splitterModel,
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

            if (splitterModel == null)
            {
                throw new ArgumentNullException("splitterModel");
            }

            splitterModel.ID = id;
            // Both values are set before the renderer is built.
            splitterModel.HtmlAttributes =
                HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return MvcHtmlString.Create(new SplitterRenderer(Helper, splitterModel).Render());
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <returns>SplitterWrapper</returns>
		public SplitterWrapper Splitter()
        {
            // Returns a builder; the caller renders it later.
            return new SplitterWrapper(Helper);
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Splitter.</param>
        /// <returns>SplitterWrapper</returns>
        public SplitterWrapper Splitter(IDictionary<string, object> htmlAttributes)
        {
            return new SplitterWrapper(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a Splitter helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Splitter.</param>
        /// <returns>SplitterWrapper</returns>
        public SplitterWrapper Splitter(object htmlAttributes)
        {
            // Attributes are converted once, when the builder is created.
            return new SplitterWrapper(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }
    }
}
