using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A fluent interface for the LoadOnDemand feature.
	/// </summary>
	public class ListViewLoadOnDemandWrapper
	{
		/// <summary>
		/// Each wrapper owns one feature; the builder adds it when the wrapper is created, so
		/// changes made here reach the list already holding it.
		/// </summary>
		private ListViewLoadOnDemand lod = new ListViewLoadOnDemand();

		/// <summary>
		/// Sets the page's size of the next data request.
		/// </summary>
    /// <param name="pageSize">The page size.</param>
		/// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
		public ListViewLoadOnDemandWrapper PageSize(int pageSize)
		{
			// This goes to the same store entry that TransformDataSource reads to pick the default
			// page size.
			lod.PageSize = pageSize;
			return this;
		}

		/// <summary>
		/// Sets the key on the QueryString parameter containing the total count of the records the on client.
		/// </summary>
    /// <param name="recordCountKey">The QueryString parameter key.</param>
		/// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
		public ListViewLoadOnDemandWrapper RecordCountKey(string recordCountKey)
		{
			lod.RecordCountKey = recordCountKey;
			return this;
		}

		/// <summary>
		/// Sets the key on the QueryString parameter containing the size of a single load.
		/// </summary>
    /// <param name="pageSizeUrlKey">The QueryString parameter key.</param>
		/// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
		public ListViewLoadOnDemandWrapper PageSizeUrlKey(string pageSizeUrlKey)
		{
			lod.PageSizeUrlKey = pageSizeUrlKey;
			return this;
		}

		/// <summary>
		/// Sets the key on the QueryString parameter containing the index of the page being loaded on the client.
		/// </summary>
    /// <param name="pageIndexUrlKey">The QueryString parameter key.</param>
		/// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
		public ListViewLoadOnDemandWrapper PageIndexUrlKey(string pageIndexUrlKey)
		{
			lod.PageIndexUrlKey = pageIndexUrlKey;
			return this;
		}

		/// <summary>
		/// Sets the load on demand operation type.
		/// </summary>
    /// <param name="type">The op type.</param>
		/// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
		public ListViewLoadOnDemandWrapper Type(OpType type)
		{
			lod.Type = type;
			return this;
		}

    /// <summary>
    /// Sets the load on demand mode.
    /// </summary>
    /// <param name="mode">The mode.</param>
    /// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
    public ListViewLoadOnDemandWrapper Mode(LoadOnDemandMode mode)
    {
      lod.Mode = mode;
      return this;
    }

    /// <summary>
    /// Sets whether the Load More button will be visible when all data have been loaded. 
    /// </summary>
    /// <param name="autoHideButtonAtEnd">Sets whether the Load More button will be visible when all data have been loaded.</param>
    /// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
    public ListViewLoadOnDemandWrapper AutoHideButtonAtEnd(bool autoHideButtonAtEnd)
    {
      lod.AutoHideButtonAtEnd = autoHideButtonAtEnd;
      return this;
    }

    /// <summary>
    /// Sets the total count of the server data.
    /// </summary>
    /// <param name="totalRecordsCount">Sets the total count of the server data.</param>
    /// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
    public ListViewLoadOnDemandWrapper TotalRecordsCount(int totalRecordsCount)
    {
      // Any value set here is overwritten when TransformDataSource runs for a request that is not
      // local.
      lod.TotalRecordsCount = totalRecordsCount;
      return this;
    }

    /// <summary>
    /// Sets the data-theme attribute of the Load More button.
    /// </summary>
    /// <param name="loadButtonTheme">Sets the data-theme attribute of the Load More button.</param>
    /// <returns>The same instance of the ListViewLoadOnDemandWrapper.</returns>
    public ListViewLoadOnDemandWrapper LoadButtonTheme(string loadButtonTheme)
    {
      lod.LoadButtonTheme = loadButtonTheme;
      return this;
    }

		/// <summary>
		/// Gets the LoadOnDemand instance.
		/// </summary>
		public ListViewLoadOnDemand LoadOnDemand
		{
			get
			{
				return lod;
			}
		}
	}
}
