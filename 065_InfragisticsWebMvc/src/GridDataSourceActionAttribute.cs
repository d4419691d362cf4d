using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This ActionFilter transforms the output of the ViewResult by converting it into JSON and packing it in a wrapper.
    /// </summary>
    public class GridDataSourceActionAttribute : FilterAttribute, IActionFilter
    {
        /// <summary>
        /// Create a GridModel instance.
        /// Override if you want to use our utilities like AutoGenerator in the grid model. 
        /// </summary>
        /// <returns>GridModel instance that will be used to render the grid.</returns>
        internal virtual GridModel InstantiateGridModel()
        {
            return new InternalGridModel();
        }

        /// <summary>
        /// Infers the features applied on the grid from query string.
        /// </summary>
        /// <param name="queryString">QueryString from which to infer features</param>
        internal virtual List<GridFeature> GetFeaturesFromQueryString(NameValueCollection queryString)
        {
            return InferFeatures(queryString);
        }

        /// <summary>
        /// Sets the model properties from query string for compatibility reasons.
        /// </summary>
        /// <param name="model">GridModel instance</param>
        /// <param name="queryString">QueryString</param>
        internal virtual void SetModelPropertiesFromQueryString(GridModel model, NameValueCollection queryString)
        {
        }

        /// <summary>Called by the MVC framework after the action method executes.</summary>
        /// <param name="filterContext">The filter context.</param>
        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            // Only background requests are turned into grid data; any other request keeps the
            // action's own result unchanged.
            if (filterContext.HttpContext.Request.IsAjaxRequest())
            {
                GridModel model = InstantiateGridModel();
                // DataTable and DataSet are checked before IQueryable. A model of another type
                // ends up as a null data source, and a null model throws here.
                if (typeof(DataTable).IsAssignableFrom(filterContext.Controller.ViewData.Model.GetType()))
                {
                    model.DataSource = filterContext.Controller.ViewData.Model as DataTable;
                }
                else if (typeof(DataSet).IsAssignableFrom(filterContext.Controller.ViewData.Model.GetType()))
                {
                    model.DataSource = filterContext.Controller.ViewData.Model as DataSet;
                }
                else
                {
                    model.DataSource = filterContext.Controller.ViewData.Model as IQueryable;
                }

                var queryString = filterContext.HttpContext.Request.QueryString;
                if (HttpContext.Current != null && HttpContext.Current.Request.HttpMethod == "POST")
                {
                    var inputStream = filterContext.HttpContext.Request.InputStream;
                    // The body may already have been read by model binding, so the stream is
                    // rewound before the JSON parameters are read.
                    inputStream.Seek(0, SeekOrigin.Begin);

                    // The POST body must be a flat JSON object of string values. An empty body
                    // yields null and leaves the query string as it was.
                    var queryStringFromRequest = JsonConvert.DeserializeObject<Dictionary<string, string>>(new StreamReader(inputStream).ReadToEnd());
                    if (queryStringFromRequest != null)
                    {
                        // Body values are added on top of a copy of the query string. A key
                        // present in both then holds both values, which the collection joins with
                        // a comma.
                        queryString = queryStringFromRequest.Aggregate<
                            KeyValuePair<string, string>,
                            NameValueCollection
                        >(
                            new NameValueCollection(queryString),
                            (seed, current) =>
                            {
                                seed.Add(current.Key, current.Value);
                                return seed;
                            }
                        );
                    }
                }

                SetModelPropertiesFromQueryString(model, queryString);

                // Only the presence of "dbdepth" matters here; its value is ignored.
                if (queryString.AllKeys.Contains("dbdepth"))
                {
                    model.AutoGenerateLayouts = true;
                }

                // Features are inferred only for the root request. A request naming a layout keeps
                // whatever features the model already had.
                if (queryString["layout"] == null)
                {
                    model.Features = GetFeaturesFromQueryString(queryString);
                }

                if (queryString["pk"] != null)
                {
                    model.PrimaryKey = queryString["pk"];
                }

                // Compact JSON is switched off only when the action stored an explicit false. A
                // missing entry keeps the model default, and a non-bool value throws on the cast.
                if (filterContext.Controller.ViewData["GenerateCompactJSONResponse"] != null
                    && !((bool)filterContext.Controller.ViewData["GenerateCompactJSONResponse"]))
                {
                    model.GenerateCompactJSONResponse = false;
                }

                // The action's own result is replaced by the grid data result.
                filterContext.Result = model.GetData();
            }
        }

        /// <summary></summary>
        /// <param name="filterContext"></param>
        public void OnActionExecuting(ActionExecutingContext filterContext)
        {

        }

        /// <summary>
        /// Adds feature name to list if not already added.
        /// </summary>
        /// <param name="listFeatures">List of features currently in list</param>
        /// <param name="featureName">Name of feature to be added</param>
        private static void CheckExistAndAddGridFeature(List<GridFeature> listFeatures, string featureName, BaseGridFeatureFactory gridFeatureFactory)
        {
            // A null or empty name is ignored, as is a name already in the list.
            if (string.IsNullOrEmpty(featureName))
            {
                return;
            }

            featureName = featureName.ToLower();
            // Names are compared without regard to case, so each feature is added at most once
            // however many matching keys the request holds.
            if (listFeatures.Where(f => f.Name.ToLower() == featureName).Count() > 0)
            {
                return;
            }

            // create feature instance
            var grigFeatureInstance = gridFeatureFactory.CreateGridFeatureInstance(featureName);
            // The factory may return null for a name it does not know, and nothing is added then.
            if (grigFeatureInstance == null)
            {
                return;
            }

            listFeatures.Add(grigFeatureInstance);
        }

        /// <summary>
        /// Wrapped features are inferred from query string (e.g. sorting from 'sort' param (legacy) and 'sort[n]' params),
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public static List<GridFeature> InferFeatures(NameValueCollection queryString, BaseGridFeatureFactory gridFeatureFactory = null)
        {
            // Each key only needs to start with the prefix, so "sort", "sort[0]" and "sortBy" all
            // count. The prefix match is case sensitive, and "Summaries" needs a capital S.
            List<GridFeature> features = new List<GridFeature>();

            gridFeatureFactory = gridFeatureFactory ?? new GridFeatureFactory();

            // we rely on existence of sort and filter keys only in query string
            foreach (string paramName in queryString.Keys)
            {
                if (paramName != null && paramName.StartsWith("sort"))
                {
                    // Any sort key also adds group by, which works from the same sort parameters.
                    CheckExistAndAddGridFeature(features, "sorting", gridFeatureFactory);
                    CheckExistAndAddGridFeature(features, "groupby", gridFeatureFactory);
                }
                else if (paramName != null && paramName.StartsWith("filter"))
                {
                    CheckExistAndAddGridFeature(features, "filtering", gridFeatureFactory);
                }
                else if (paramName != null && paramName.StartsWith("Summaries"))
                {
                    CheckExistAndAddGridFeature(features, "summaries", gridFeatureFactory);
                }
            }

            // for paging use pageSize and page
            if (queryString["pageSize"] != null && queryString["page"] != null)
            {
                // Paging needs both "pageSize" and "page". Either one alone adds no paging.
                CheckExistAndAddGridFeature(features, "paging", gridFeatureFactory);
            }
            return features;
        }
    }

    /// <summary>
    /// This is the grid model used for background data requests, with its queryable turned into
    /// rows by DataUtils.
    /// </summary>
    internal class InternalGridModel : GridModel
    {
        /// <summary>
        /// Method used to transform query instance <see cref="IQueryable"/> to array of 
        /// object array. 
        /// </summary>
        /// <param name="queryable">Instance of <see cref="IQueryable"/> to transform.</param>
        /// <returns>Instance of List of object arrays</returns>
        internal override List<object[]> ToArrays(IQueryable queryable)
        {
            return DataUtils.QueryableToArrays(queryable);
        }
    }
}
