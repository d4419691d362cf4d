using System.Linq;
using System.Web.Mvc;
using System;
using System.Collections.Specialized;

namespace Infragistics.Web.Mvc.Mobile
{
  /// <summary>
  /// Class representing a Load On Demand feature in igListView.
  /// </summary>
  public class ListViewLoadOnDemand : ListViewFeature, IRecordCountProvider
  {

    /// <summary>
    /// The default page size for the igListView when loading data on demand.
    /// </summary>
    public const int DEFAULT_PAGE_SIZE = 10;
    
    /// <summary>
    /// The parameter name for the record count.
    /// </summary>
    public const string RECORD_COUNT_KEY = "TotalRecordsCount";

    /// <summary>
    /// The parameter name for the index of the page being loaded.
    /// </summary>
    public const string PAGE_INDEX_KEY = "page";

    /// <summary>
    /// The parameter name for the size of the page being loaded.
    /// </summary>
    public const string PAGE_SIZE_KEY = "pageSize";

    ///<summary>
    /// Initializes the ListViewLoadOnDemand instance.
    ///</summary>
    public ListViewLoadOnDemand()
    {
        // The three URL key defaults must match the names InferFeatures looks for, or inferred
        // paging would read other parameters.
        this.RecordCountKey = RECORD_COUNT_KEY;
        this.PageIndexUrlKey = PAGE_INDEX_KEY;
        this.PageSizeUrlKey = PAGE_SIZE_KEY;
        this.SetString("name", "LoadOnDemand");
    }

    /// <summary>
    /// Gets or sets the page size for one load of data.
    /// </summary>
    public int? PageSize
    {
        // PageSize shares its store key with the pageSize query parameter name.
        get { return this.GetInt(PAGE_SIZE_KEY); }
        set { this.SetInt(PAGE_SIZE_KEY, value); }
    }

    /// <summary> 
    /// Gets or sets the key on the QueryString parameter
    /// containing the total count of the records the on client.
    /// </summary> 
    public string RecordCountKey
    {
      get { return this.GetString("recordCountKey"); }
      set { this.SetString("recordCountKey", value); }
    }

    /// <summary>
    /// Gets or sets the key on the QueryString parameter
    /// containing the size of a single load.
    /// </summary>
    public string PageSizeUrlKey
    {
      get { return this.GetString("pageSizeUrlKey"); }
      set { this.SetString("pageSizeUrlKey", value); }
    }

    /// <summary>
    /// Gets or sets the key on the QueryString parameter
    /// containing the index of the page being loaded on the client.
    /// </summary>
    public string PageIndexUrlKey
    {
      get { return this.GetString("pageIndexUrlKey"); }
      set { this.SetString("pageIndexUrlKey", value); }
    }

    /// <summary>
    /// Gets or sets the load on demand operation type. 
    /// If the operation type is "local" the data source should contain all records.
    /// Only matters when FeatureOptions.Mode is set to "append".
    /// </summary>
    public OpType? Type
    {
      // Stored lowercase for the client and parsed back without regard to case; an unknown stored
      // value makes Enum.Parse throw.
      get { return this.GetString("type") != null ? (OpType)Enum.Parse(typeof(OpType), this.GetString("type"), true) : (OpType?)null; }
      set { this.SetString("type", value == null ? null : value.ToString().ToLower()); }
    }

    /// <summary> 
    /// Gets or sets the LoadOnDemand mode.
    /// </summary> 
    public LoadOnDemandMode? Mode
    {
      get { return this.GetString("mode") != null ? (LoadOnDemandMode)Enum.Parse(typeof(LoadOnDemandMode), this.GetString("mode"), true) : (LoadOnDemandMode?)null; }
      set { this.SetString("mode", value == null ? null : value.ToString().ToLower()); }
    }

    /// <summary> 
    /// Gets or sets whether the Load More button will be visible when all data have been loaded.
    /// </summary> 
    public bool? AutoHideButtonAtEnd
    {
      get { return this.GetBool("autoHideButtonAtEnd"); }
      set { this.SetBool("autoHideButtonAtEnd", value); }
    }

    /// <summary> 
    /// Gets or sets the total count of the server data. 
    /// If this value is not set an additional roundrip to the 
    /// server would be done when all data have been loaded 
    /// in order to get the total count of the data. 
    /// </summary> 
    public int? TotalRecordsCount
    {
      get { return this.GetInt("totalRecordsCount"); }
      set { this.SetInt("totalRecordsCount", value); }
    }

    /// <summary> 
    /// Gets or sets the data-theme attribute of the Load More button. 
    /// </summary>
    public string LoadButtonTheme
    {
      get { return this.GetString("loadButtonTheme"); }
      set { this.SetString("loadButtonTheme", value); }
    }

    ///<summary>
    /// Resolves the collection of elements to be sent to the client based on the query string from a jQueryMobile igListView widget.
    ///</summary>
    ///<param name="queryString">The query string sent from jQueryMobile igListView.</param>
    ///<param name="listView">The ListViewModel instance for the igListView.</param>
    ///<param name="queryable">The output data.</param>
    public override void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out IQueryable queryable)
    {
      if (this.Type == OpType.Local)
      {
        // Local mode returns every record and leaves TotalRecordsCount unchanged.
        queryable = (IQueryable)listView.DataSource;
      }
      else
      {
        int pageIndex = 0;
        // The default of 10 is used when neither PageSize nor a valid request gives a size.
        int pageSize = this.PageSize == null ? DEFAULT_PAGE_SIZE : (int)this.PageSize;

        string layout = queryString["layout"];

        if (queryString[this.PageIndexUrlKey] != null && queryString[this.PageSizeUrlKey] != null)
        {
          // The requested page applies to a root list only when no layout is named, and to a child
          // only when the named layout equals its key.
          if (layout != null || !(listView is IListViewChildLayoutModel))
          {
            if (!(layout != null && listView is IListViewChildLayoutModel && (layout != (listView as IListViewChildLayoutModel).Key)))
            {
              int requestedIndex;
              int requestedSize;
              // Non-numeric or negative values are ignored and the defaults stay; a size of 0 is
              // accepted and returns no records.
              if (int.TryParse(queryString[this.PageIndexUrlKey], out requestedIndex) && requestedIndex >= 0
                && int.TryParse(queryString[this.PageSizeUrlKey], out requestedSize) && requestedSize >= 0)
              {
                pageIndex = requestedIndex;
                pageSize = requestedSize;
              }
            }
          }
        }

        // The offset is worked out in long and capped at int.MaxValue; for example, page 300000 of
        // size 10000 gives 3000000000, which is capped so Skip gets no negative or wrapped value.
        long skip = (long)pageIndex * pageSize;
        int skipCount = skip > int.MaxValue ? int.MaxValue : (int)skip;

        // The count is taken before the page is cut, so it covers the whole source, and it is kept
        // on the feature for HandleResponse.
        this.TotalRecordsCount = (((IQueryable)listView.DataSource).Count());
        queryable = ((IQueryable)listView.DataSource).Skip(skipCount).Take(pageSize);
      }
    }

    ///<summary>
    /// Writes the total records count into the wrapped response of the result.
    ///</summary>
    ///<param name="result">The JSON result holding the wrapped response.</param>
    public override void HandleResponse(LargeJsonResult result)
    {
      // Assumes the result holds a WrappedListViewResponse; anything else gives null and the next
      // line throws.
      WrappedListViewResponse r = result.Data as WrappedListViewResponse;
      // A count that was never set is reported as 0.
      r.TotalRecordsCount = this.TotalRecordsCount == null ? 0 : (int)this.TotalRecordsCount;
    }

    ///<summary>
    /// Writes the total records count into the response.
    ///</summary>
    ///<param name="response">The wrapped response.</param>
    public override void HandleResponse(WrappedListViewResponse response)
    {
      response.TotalRecordsCount = this.TotalRecordsCount == null ? 0 : (int)this.TotalRecordsCount;
    }
  }
}
