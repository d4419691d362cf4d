/*
 * Offers a chained builder over a new LoaderModel. Each setter stores one value on Model and
 * returns the same wrapper so calls can be chained. Render hands the finished model to
 * LoaderRenderer and wraps the markup in an MvcHtmlString, so the view writes it out without
 * HTML-encoding it.
 */
using System;
using System.Web.Mvc;
using System.Web;
using System.Web.Script.Serialization;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public class LoaderWrapper
    {
        private HtmlHelper _helper;

        public LoaderModel Model
        {
            get;
            set;
        }

        public LoaderWrapper(HtmlHelper helper)
        {
            _helper = helper;

            Model = new LoaderModel();
        }

        public LoaderWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

        public LoaderWrapper ScriptPath(string scriptPath)
        {
            Model.ScriptPath = scriptPath;
            return this;
        }

        public LoaderWrapper CssPath(string cssPath)
        {
            Model.CssPath = cssPath;
            return this;
        }

        public LoaderWrapper Resources(string resources)
        {
            Model.Resources = resources;
            // The list is split on commas and each piece is passed to RendererBase.RequestResource
            // untrimmed, so "a, b" requests "a" and " b". A null argument throws here because
            // Split is called on it.
            var resourcesArray = resources.Split(',');
            foreach (string resource in resourcesArray)
            {
                RendererBase.RequestResource(resource);
            }
            return this;
        }

        public LoaderWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }

        public LoaderWrapper Locale(string locale)
        {
            Model.Locale = locale;
            return this;
        }

        public LoaderWrapper LocalePath(string localePath)
        {
            Model.LocalePath = localePath;
            return this;
        }

        public LoaderWrapper AutoDetectLocale(bool autoDetectLocale)
        {
            Model.AutoDetectLocale = autoDetectLocale;
            return this;
        }

        public LoaderWrapper Regional(string regional)
        {
            Model.Regional = regional;
            return this;
        }

        /// <summary>
        /// Model is a public settable property, so the markup reflects whichever model it holds at
        /// the moment of this call.
        /// </summary>
        public MvcHtmlString Render()
        {
            string markup = new LoaderRenderer(_helper, Model).Render();
            return MvcHtmlString.Create(markup);
        }
    }
}
