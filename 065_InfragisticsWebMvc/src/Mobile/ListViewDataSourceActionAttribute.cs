using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using Infragistics.JSON;
using Infragistics.JSON.Converters;
using System.Collections.Generic;
using System.Web;


namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// An action filter used for returning ListView specific JSON data.
    /// </summary>
    public class ListViewDataSourceActionAttribute : FilterAttribute, IActionFilter
    {
        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            // Only AJAX requests are changed. Normal requests keep the action's view result.
            bool isAjaxRequest = filterContext.HttpContext.Request.IsAjaxRequest();

            if (isAjaxRequest)
            {
                // A model that is not IQueryable gives a null data source.
                IQueryable dataSource = filterContext.Controller.ViewData.Model as IQueryable;

                var internalListViewModel = new InternalListViewModel();

                var qs = filterContext.HttpContext.Request.QueryString;
                // Features are inferred from the query only when there is no layout parameter.
                if (qs["layout"] == null)
                {
                    internalListViewModel.Features = InferFeatures(qs);
                }

                internalListViewModel.DataSource = dataSource;

                // Compact JSON is turned off only when the flag is explicitly false. A missing
                // flag keeps the default. A non-bool value makes the cast throw.
                if (filterContext.Controller.ViewData["GenerateCompactJSONResponse"] != null 
                    && !((bool)filterContext.Controller.ViewData["GenerateCompactJSONResponse"]))
                {
                    internalListViewModel.GenerateCompactJSONResponse = false;
                }

                filterContext.Result = internalListViewModel.GetData();
            }
        }

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {

        }

        // this method will be a little flawed because parsing the query string we will no longer get IDs... we will just get column names.
        // this will mean that we will not be creating the features exactly as declared in the markup.  That said, we probably just need to return new
        // feature objects, rather than complete objects.
        public static List<ListViewFeature> InferFeatures(NameValueCollection queryString)
        {
            List<ListViewFeature> features = new List<ListViewFeature>();
            foreach (string key in queryString.Keys)
            {
                // Any key beginning with sort or filter adds a feature. Several such keys add
                // several feature objects.
                if (key != null && key.StartsWith("sort"))
                {
                    features.Add(new ListViewSorting());
                }
                else if (key != null && key.StartsWith("filter"))
                {
                    features.Add(new ListViewFiltering());
                }
            }
            
            // Load on demand needs both pageSize and page. Either one alone adds no paging.
            if (queryString["pageSize"] != null && queryString["page"] != null)
            {
                features.Add(new ListViewLoadOnDemand());
            }
            return features;
        }
    }
}
