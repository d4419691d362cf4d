using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns a TileManager helper instance.
        /// </summary>
        /// <param name="TileManagerModel">TileManager model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString TileManager(TileManagerModel TileManagerModel)
        {
            // The model is required, because it is data-bound before rendering.
            if (TileManagerModel == null)
            {
                throw new ArgumentNullException("TileManagerModel");
            }

            // When the TileManagerModel has a data source but
            // has not yet been databound, the tiles collection
            // does not get initialized, so we need databind first
            TileManagerModel.DataBind();

            return MvcHtmlString.Create(new TileManagerRenderer(Helper, TileManagerModel).Render());
        }

        /// <summary>
        /// Returns a TileManager helper instance.
        /// </summary>
        /// <param name="TileManagerModel">TileManager model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the TileManager.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString TileManager(TileManagerModel TileManagerModel,
                                         IDictionary<string, object> htmlAttributes)
        {
            if (TileManagerModel == null)
            {
                throw new ArgumentNullException("TileManagerModel");
            }

            // Attributes are assigned before DataBind and before rendering, and they replace any
            // attributes already on the model.
            TileManagerModel.HtmlAttributes = htmlAttributes;

            // When the TileManagerModel has a data source but
            // has not yet been databound, the tiles collection
            // does not get initialized, so we need databind first
            TileManagerModel.DataBind();

            return MvcHtmlString.Create(new TileManagerRenderer(Helper, TileManagerModel).Render());
        }
    }
}
