using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The base of the widget renderers: the client resource a widget needs and the wrapping of
    /// the initialization script, either run on document ready or, when the page uses the loader
    /// (HttpContext.Items["useLoader"]), run by the loader once the resource is loaded.
    /// </summary>
    public abstract class RendererBase
    {
        private const string RequestedResourcesKey = "igRequestedResources";

        protected RendererBase()
        {
        }

        /// <summary>
        /// Gives the tag its id through GenerateId, which sanitizes the id or drops one it can't
        /// take (such as one that starts with a digit), and returns the id the tag carries: the
        /// generated one, or the given id, set as it is, when GenerateId set none.
        /// </summary>
        protected static string GenerateId(TagBuilder tag, string id)
        {
            tag.GenerateId(id);
            string generatedId;
            if (tag.Attributes.TryGetValue("id", out generatedId))
                return generatedId;
            tag.MergeAttribute("id", id);
            return id;
        }

        /// <summary>
        /// The renderers pass the helper and the model they render; each keeps its own typed
        /// references to them.
        /// </summary>
        protected RendererBase(HtmlHelper helper, object model)
        {
        }

        /// <summary>
        /// The name of the client resource (widget script) the rendered widget needs.
        /// </summary>
        public virtual string Resource
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// True when the current request was marked to use the loader.
        /// </summary>
        public bool UseLoader
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context != null && context.Items["useLoader"] is bool && (bool)context.Items["useLoader"];
            }
        }

        /// <summary>
        /// True when the resource was already requested by this request.
        /// </summary>
        public static bool IsResourceRequested(string resource)
        {
            List<string> requested = RequestedResources(false);
            return requested != null && requested.Contains(resource);
        }

        /// <summary>
        /// Records that the resource was requested by this request.
        /// </summary>
        public static void RequestResource(string resource)
        {
            List<string> requested = RequestedResources(true);
            if (requested != null && !requested.Contains(resource))
            {
                requested.Add(resource);
            }
        }

        private static List<string> RequestedResources(bool create)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return null;
            }
            List<string> requested = context.Items[RequestedResourcesKey] as List<string>;
            if (requested == null && create)
            {
                requested = new List<string>();
                context.Items[RequestedResourcesKey] = requested;
            }
            return requested;
        }

        /// <summary>
        /// The opening of the initialization script.
        /// </summary>
        protected string StartString()
        {
            if (UseLoader)
            {
                string resource = Resource;
                if (!string.IsNullOrEmpty(resource))
                {
                    RequestResource(resource);
                    return "$.ig.loader('" + resource + "', function () {";
                }
                return "$.ig.loader(function () {";
            }
            return "$(function () {";
        }

        /// <summary>
        /// The closing of the initialization script.
        /// </summary>
        protected string EndString()
        {
            return "});";
        }
    }
}
