/*
 * Renders a navigation bar model as an unordered list of links inside the widget's element, with
 * role name "navbar" and no resource. Each item becomes an li holding an anchor with its text, its
 * URL and its own HTML attributes. A bar-level theme is first copied onto items that have none.
 */
using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    internal class MobileNavBarRenderer : MobileRendererBase
    {
        #region Member variables

        private NavBarModel _navBar;

        #endregion // Member variables

        #region CTOR

        public MobileNavBarRenderer(HtmlHelper helper, NavBarModel model)
            : base(helper, model)
        {
            // Null is rejected here because rendering enumerates the model's items.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            this._navBar = model;
        }

        #endregion

        #region Public Props

        public override string Resource
        {
            get { return string.Empty; }
        }

        #endregion // Public Props

        #region Internal Methods

        #region BeforeRenderingElement

        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            base.BeforeRenderingElement(tag);

            TagBuilder unorderedList = new TagBuilder("ul");
            string li = "";
            foreach (var navBarItem in this._navBar.Items)
            {
                TagBuilder button = new TagBuilder("a");
                if (!string.IsNullOrEmpty(navBarItem.Text))
                {
                    button.InnerHtml = navBarItem.Text;
                }
                if (!string.IsNullOrEmpty(navBarItem.NavigateUrl))
                {
                    button.MergeAttribute("href", navBarItem.NavigateUrl);
                }
                // Writes the theme into the item itself, so it stays on the model after rendering.
                // This must come before ToHtmlAttributes for the inherited theme to appear in the
                // attributes.
                if(!string.IsNullOrEmpty(_navBar.Theme) && string.IsNullOrEmpty(navBarItem.Theme))
                {
                    navBarItem.Theme = _navBar.Theme;
                }
                button.MergeAttributes(navBarItem.ToHtmlAttributes());

                li += "<li>" + button.ToString(TagRenderMode.Normal) + "</li>";
            }
            // Assigned, not appended: the list becomes the tag's whole content.
            unorderedList.InnerHtml = li;
            tag.InnerHtml = unorderedList.ToString(TagRenderMode.Normal);
        }

        #endregion 

        #endregion // Internal Methods

        #region Overrides
        protected override string RoleName
        {
            get { return "navbar"; }
        }
        #endregion
    }
}
