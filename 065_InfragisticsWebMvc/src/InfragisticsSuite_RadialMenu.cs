using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Every model-based RadialMenu overload goes through this method, so any step that must
        /// apply to all of them belongs here.
        /// </summary>
        private MvcHtmlString SetupRadialMenu(RadialMenuModel RadialMenuModel)
        {
            return MvcHtmlString.Create(new RadialMenuRenderer(Helper, RadialMenuModel).Render());
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="RadialMenu">RadialMenu model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString RadialMenu(string id,
                               RadialMenuModel RadialMenu)
        {
            // The null and empty checks are chained; either one stops the call before the model is
            // touched.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            // The exception names the parameter "RadialMenu", which matches the parameter name as
            // spelled.
            if (RadialMenu == null)
            {
                throw new ArgumentNullException("RadialMenu");
            }

            // Overwrites any ID already on the model, and the change stays on the caller's object.
            RadialMenu.ID = id;

            return SetupRadialMenu(RadialMenu);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="RadialMenu">RadialMenu model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString RadialMenu(RadialMenuModel RadialMenu,
                                        IDictionary<string, object> htmlAttributes)
        {
            if (RadialMenu == null)
            {
                throw new ArgumentNullException("RadialMenu");
            }

            // Replaces the model's attributes; there is no id check because this overload does not
            // set an ID.
            RadialMenu.HtmlAttributes = htmlAttributes;

            return SetupRadialMenu(RadialMenu);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="RadialMenu">RadialMenu model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString RadialMenu(RadialMenuModel RadialMenu,
                                        object htmlAttributes)
        {
            if (RadialMenu == null)
            {
                throw new ArgumentNullException("RadialMenu");
            }

            // The anonymous object is converted to a dictionary, which overwrites any attributes
            // already on the model.
            RadialMenu.HtmlAttributes =
                HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupRadialMenu(RadialMenu);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="RadialMenu">RadialMenu model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString RadialMenu(string id,
                                        RadialMenuModel RadialMenu,
                                        IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (RadialMenu == null)
            {
                throw new ArgumentNullException("RadialMenu");
            }

            // The id and the attributes are both assigned before the shared render step.
            RadialMenu.ID = id;
            RadialMenu.HtmlAttributes = htmlAttributes;

            return SetupRadialMenu(RadialMenu);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="RadialMenu">RadialMenu model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString RadialMenu(string id,
                                        RadialMenuModel RadialMenu,
                                        object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (RadialMenu == null)
            {
                throw new ArgumentNullException("RadialMenu");
            }

            RadialMenu.ID = id;
            RadialMenu.HtmlAttributes =
                HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupRadialMenu(RadialMenu);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <returns>RadialMenu</returns>
        public RadialMenu<T> RadialMenu<T>() where T : class
        {
            // The generic builder constrains T to reference types; no markup is produced here.
            return new RadialMenu<T>(Helper);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>RadialMenu</returns>
        public RadialMenu<T> RadialMenu<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new RadialMenu<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>RadialMenu</returns>
        public RadialMenu<T> RadialMenu<T>(object htmlAttributes) where T : class
        {
            return new RadialMenu<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <returns>RadialMenu</returns>
        public RadialMenu<object> RadialMenu()
        {
            // The non-generic overloads use object as the type argument.
            return new RadialMenu<object>(Helper);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>RadialMenu</returns>
        public RadialMenu<object> RadialMenu(IDictionary<string, object> htmlAttributes)
        {
            return new RadialMenu<object>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a RadialMenu helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the RadialMenu.</param>
        /// <returns>RadialMenu</returns>
        public RadialMenu<object> RadialMenu(object htmlAttributes)
        {
            // Attributes are converted once, when the builder is created.
            return new RadialMenu<object>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }
    }
}
