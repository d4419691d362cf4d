using System;
using System.Linq;
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

    /// <summary>
    /// This interface define the required methods from the 
    /// ListView wrapper.
    /// </summary>
    public interface IListView<T>
        where T : class
    {
        /// <summary>
        /// Fluent contract for the list view builder. Most setters return IListView&lt;T&gt; for
        /// chaining.
        /// </summary>
        IListViewModel Model { get;  }

        IListView<T> ID(string id);

        /// <summary>
        /// These return the concrete ListView&lt;T&gt;, so further chaining is against that class
        /// rather than the interface.
        /// </summary>
        ListView<T> AutoGenerateLayouts(bool autoGenerateLayouts);

        IListView<T> LoadChildrenOnDemand(bool lod);

        IListView<T> Features(Action<ListViewFeatureBuilder<T>> features);

        IListView<T> Inset(bool inset);

        IListView<T> NumberedList(bool numberedList);

        IListView<T> ItemTemplate(string itemTemplate);

		IListView<T> ItemDetailsTemplate(string itemDetailsTemplate);

        IListView<T> DataSource(object dataSource);

        IListView<T> DataSourceUrl(string dataSourceUrl);

        IListView<T> ClientDataSourceType(ClientDataSourceType type);

        IListView<T> ResponseDataKey(string responseDataKey);

        IListView<T> ImageMode(ImageMode imageMode);

        IListView<T> ShowCount(bool showCount);

        IListView<T> ItemHeaderSize(HeadingMode itemHeaderSize);

        /// <summary>
        /// The callback receives a ListViewBindingsWrapper&lt;T&gt; to configure the field
        /// mappings.
        /// </summary>
        IListView<T> Bindings(Action<ListViewBindingsWrapper<T>> listBindings);

        ListView<T> ChildLayout(Action<ListViewChildLayoutBuilder<T>> layout);

        #region LocalSchemaTransform
        /// <summary>
        /// Gets/sets whether or not to allow the client to automatically transform the data into a flat local data structure
        /// so that more of the manipulation can occur in the client.
        /// </summary>
        IListView<T> LocalSchemaTransform(bool localSchemaTransform);
        #endregion // LocalSchemaTransform

        #region GenerateCompactJSONResponse
        /// <summary>
        /// Gets/sets whether or not to stream the JSON response without any added white space
        /// to make the JSON response as condensed as possible in order to save on bandwidth
        /// when data is large.
        /// </summary>
        IListView<T> GenerateCompactJSONResponse(bool compact);
        #endregion // GenerateCompactJSONResponse

        #region ItemTheme
        IListView<T> ItemTheme(string itemTheme);
        #endregion // ItemTheme

        #region SearchTheme
        IListView<T> SearchTheme(string searchTheme);
        #endregion // SearchTheme

        #region SearchFooterTheme
        IListView<T> SearchFooterTheme(string searchFooterTheme);
        #endregion // SearchFooterTheme

        #region CountTheme
        IListView<T> CountTheme(string countTheme);
        #endregion // CountTheme

        #region SubPageHeaderTheme
        IListView<T> SubPageHeaderTheme(string subPageHeaderTheme);
        #endregion // SubPageHeaderTheme

        #region ListDividerTheme
        IListView<T> ListDividerTheme(string listDividerTheme);
        #endregion // ListDividerTheme

        #region SearchTrayExpandLabel
        IListView<T> SearchTrayExpandLabel(string searchTrayExpandLabel);
        #endregion // SearchTrayExpandLabel

        #region OData
        IListView<T> OData(bool oData);
        #endregion // OData

		#region DataBind
		IListView<T> DataBind();
		#endregion // DataBind

        #region Render
        MvcHtmlString Render();
        #endregion // Render	
	}
}
