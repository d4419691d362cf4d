/*
 * Declares a fluent builder for a list view over items of a reference type T. Each setter takes
 * one setting and returns the builder, so calls chain in one expression. Model gives access to the
 * configured list view model, DataBind returns the builder for further chaining, and Render
 * produces the markup as an MvcHtmlString.
 */
using System;

using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public interface IListView<T>
        where T : class
    {
        IListViewModel Model { get; }

        IListView<T> ID(string id);
        /// <summary>
        /// Returns the concrete ListView&lt;T&gt; rather than the interface, so a chain continues
        /// with the class's own members.
        /// </summary>
        ListView<T> AutoGenerateLayouts(bool autoGenerateLayouts);
        IListView<T> LoadChildrenOnDemand(bool lod);
        IListView<T> Features(Action<ListViewFeatureBuilder<T>> features);
        IListView<T> Inset(bool inset);
        IListView<T> NumberedList(bool numberedList);
        IListView<T> ItemTemplate(string itemTemplate);
        IListView<T> ItemDetailsTemplate(string itemDetailsTemplate);

        IListView<T> ItemTemplateContainerSelector(string itemTemplateContainerSelector);
        IListView<T> ItemDetailsTemplateContainerSelector(string itemDetailsTemplateContainerSelector);
        /// <summary>
        /// Takes any object, so the data's shape is not checked by this signature.
        /// </summary>
        IListView<T> DataSource(Object dataSource);
        IListView<T> DataSourceUrl(string dataSourceUrl);
        IListView<T> ClientDataSourceType(ClientDataSourceType type);
        IListView<T> ResponseDataKey(string responseDataKey);
        IListView<T> ResponseDataType(string responseDataType);
        IListView<T> ImageMode(ImageMode imageMode);
        IListView<T> ShowCount(bool showCount);
        IListView<T> ItemHeaderSize(HeadingMode itemHeaderSize);
        IListView<T> Bindings(Action<ListViewBindingsWrapper<T>> listBindings);        
        /// <summary>
        /// The action receives a child layout builder for configuring nested items. Like
        /// AutoGenerateLayouts, it returns the concrete ListView&lt;T&gt;.
        /// </summary>
        ListView<T> ChildLayout(Action<ListViewChildLayoutBuilder<T>> layout);
        IListView<T> LocalSchemaTransform(bool localSchemaTransform);
        IListView<T> GenerateCompactJSONResponse(bool compact);

        IListView<T> ItemTheme(string itemTheme);
        IListView<T> SearchTheme(string searchTheme);
        IListView<T> SearchFooterTheme(string searchFooterTheme);
        IListView<T> CountTheme(string countTheme);
        IListView<T> SubPageHeaderTheme(string subPageHeaderTheme);
        IListView<T> ListDividerTheme(string listDividerTheme);
        IListView<T> SearchTrayExpandLabel(string searchTrayExpandLabel);

        IListView<T> CreateSubPagesOnInit(bool createSubPagesOnInit);
        IListView<T> OData(bool oData);

        /// <summary>
        /// Returns the builder, so binding can sit in the chain just before Render.
        /// </summary>
        IListView<T> DataBind();
        MvcHtmlString Render();

        /// <summary>
        /// Unlike the other boolean setters, this one takes a nullable flag, so null can be passed.
        /// </summary>
        IListView<T> EnableUTCDates(bool? enableUTCDates);
    }
}
