/*
 * Fluent builder for a navigation bar. Each option call writes to one NavBarModel and returns the
 * wrapper. Render passes that model, with the stored HtmlHelper, to a new renderer and returns its
 * markup as an MvcHtmlString.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;


namespace Infragistics.Web.Mvc.Mobile
{
    public class NavBarWrapper
    {
        #region Members
        private HtmlHelper _helper;
        #endregion

        #region Ctor
        public NavBarWrapper(HtmlHelper helper)
        {
            _helper = helper;
            Model = new NavBarModel();
        }
        #endregion

        #region Public Properties
        public NavBarModel Model { get; set; }
        #endregion

        #region Options
        public NavBarWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

        public NavBarWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }

        public NavBarWrapper IconPosition(string iconPosition)
        {
            Model.IconPosition = iconPosition;
            return this;
        }

        public NavBarWrapper Items(Action<NavBarItemsBuilder> itemsBuilder)
        {
            NavBarItemsBuilder builder = new NavBarItemsBuilder();
            itemsBuilder.Invoke(builder);

            // Replaces the whole item list with the builder's items, so a second call discards the
            // first call's items.
            Model.Items = builder.NavItems;
            return this;
        }

        public NavBarWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }
 
        public NavBarWrapper Defaults(bool? defaults)
        {
            Model.Defaults = defaults;
            return this;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Each call renders afresh from the current model. Rendering fills in item themes from the
        /// bar theme, which changes the model.
        /// </summary>
        public MvcHtmlString Render()
        {
            var renderer = new MobileNavBarRenderer(_helper, Model);
            return MvcHtmlString.Create(renderer.Render());
        }
        #endregion
    }
}
