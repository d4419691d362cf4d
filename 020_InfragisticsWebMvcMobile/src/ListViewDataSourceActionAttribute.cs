using System.Web.Mvc;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System;

namespace Infragistics.Web.Mvc.Mobile
{
  /// <summary>
  /// This custom ActionFilter is used to wrap the processing logic of queries sent from jQueryMobile igListView widgets.
  /// </summary>
  public class ListViewDataSourceActionAttribute : FilterAttribute, IActionFilter
  {

    /// <summary>
    /// Post execute ActionFilter method that creates an instance of the InternalListViewModel based on the result data, 
    /// and calculates JSON for it based the query string parameters sent by igListView and the applied ListViewFeatures.
    /// </summary>
    /// <param name="filterContext">The ActionExecutedContext instance.</param>
    public void OnActionExecuted(ActionExecutedContext filterContext)
    {
      // Only background requests are answered here; a normal page request keeps the action's own
      // result.
      if (filterContext.HttpContext.Request.IsAjaxRequest())
      {
        // The action must put an IQueryable in ViewData.Model; any other model leaves DataSource
        // null.
        IQueryable data = filterContext.Controller.ViewData.Model as IQueryable;
        InternalListViewModel model = new InternalListViewModel();

        NameValueCollection req = filterContext.HttpContext.Request.QueryString;

        // Features are inferred only when no layout parameter is sent, so a request for a child
        // layout gets none inferred here.
        if (req["layout"] == null)
        {
          model.Features = InferFeatures(req);
        }

        model.DataSource = data;

        // Compact JSON is turned off only when the flag is present and false; a missing flag keeps
        // the model default, and a flag of another type makes the cast throw.
        if (filterContext.Controller.ViewData["GenerateCompactJSONResponse"] != null && !(bool)filterContext.Controller.ViewData["GenerateCompactJSONResponse"])
        {
          model.GenerateCompactJSONResponse = false;
        }

        // Replacing the result means the action's own view is never rendered for this request.
        filterContext.Result = model.GetData();
      }
    }
    ///<summary>
    /// Pre execute ActionFilter method currently not used.
    ///</summary>
    ///<param name="filterContext">The ControllerContext instance.</param>
    public void OnActionExecuting(ActionExecutingContext filterContext)
    {
    }

    /// <summary>
    /// Infers the igListView features from the query string parameters.
    /// </summary>
    /// <param name="queryString">The query string sent from igListView.</param>
    /// <returns>The list of inferred features.</returns>
    public static List<ListViewFeature> InferFeatures(NameValueCollection queryString)
    {      
      // Each feature is added at most once, so keys such as sort[Name] and sort[Age] yield a
      // single sorting feature.
      List<ListViewFeature> features = new List<ListViewFeature>();
      bool sortingProcessed = false;
      bool filteringProcessed = false;

      foreach (string key in queryString.Keys)
      {
        if (!sortingProcessed && key != null && key.StartsWith("sort"))
        {
          features.Add(new ListViewSorting());
          sortingProcessed = true;
        }
        else if (!filteringProcessed && key != null && key.StartsWith("filter"))
        {
          features.Add(new ListViewFiltering());
          filteringProcessed = true;
        }
      }

      // Paging is inferred only when both page and pageSize are present; either one alone adds
      // nothing.
      if (queryString["pageSize"] != null && queryString["page"] != null)
      {
        features.Add(new ListViewLoadOnDemand());
      }

      // Filtering is also inferred from the allCondition and allValue pair, but only if no filter
      // key already added it.
      if (!filteringProcessed && queryString["allCondition"] != null && queryString["allValue"] != null)
      {
        features.Add(new ListViewFiltering());
      }

      return features;
    }
  }  
} //Infragistics.Web.Mvc.Mobile
