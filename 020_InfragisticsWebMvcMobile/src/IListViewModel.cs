using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// State behind a list view; nullable flags keep unset settings apart from explicit false.
    /// </summary>
    public interface IListViewModel
    {
        string ID { get; set; }
        bool? Inset { get; set; }
        bool? NumberedList { get; set; }
        string ItemTemplate { get; set; }
        string ItemDetailsTemplate { get; set; }
        string ItemTemplateContainerSelector { get; set; }
        string ItemDetailsTemplateContainerSelector { get; set; }
        /// <summary>
        /// Typed as Object, so any data source can be assigned.
        /// </summary>
        Object DataSource { get; set; }
        string DataSourceUrl { get; set; }
        /// <summary>
        /// Not nullable, so this always holds a value, the enum default when unset.
        /// </summary>
        ClientDataSourceType ClientDataSourceType { get; set; }
        string ResponseDataKey { get; set; }
        string ResponseDataType { get; set; }
        /// <summary>
        /// Not nullable, so this always holds a value, the enum default when unset.
        /// </summary>
        ImageMode ImageMode { get; set; }
        bool? ShowCount { get; set; }
        /// <summary>
        /// Not nullable, so this always holds a value, the enum default when unset.
        /// </summary>
        HeadingMode ItemHeaderSize { get; set; }
        ListViewBindings Bindings { get; set; }
        bool? LocalSchemaTransform { get; set; }
        bool? GenerateCompactJSONResponse { get; set; }

        /// <summary>
        /// Holds bound data as a LargeJsonResult, distinct from the serialized configuration from
        /// ToJson.
        /// </summary>
        LargeJsonResult DataView { get; set; } 

        List<ListViewFeature> Features { get; set; }
        /// <summary>
        /// Holds a single child layout; the child layout itself extends this model, so layouts can
        /// nest.
        /// </summary>
        IListViewChildLayoutModel ChildLayout { get; set; }
        /// <summary>
        /// Enables or disables loading child collections only when they are expanded.
        /// </summary>
        bool? LoadChildrenOnDemand { get; set; }

        /// <summary>
        /// Determines if the subpages are automatically generated for each element
        /// </summary>
        bool? AutoGenerateLayouts { get; set; }

        /// <summary>
        /// A named theme to assign to list item. eg. "a", "b", "c", etc.
        /// </summary>
        string ItemTheme { get; set; }
        /// <summary>
        /// A named theme to assign to the search bar.
        /// </summary>
        string SearchTheme { get; set; }
        /// <summary>
        /// A named theme to assign to a footer item which contains the "load more" button.
        /// </summary>
        string SearchFooterTheme { get; set; }
        /// <summary>
        /// A named theme to assign to the count bubble displayed with list items populated 
        /// by in-page content. eg. "a", "s", "c", etc.
        /// </summary>
        string CountTheme { get; set; }

        /// <summary>
        /// A named theme to apply to the encompassing subpage element.
        /// </summary>
        string SubPageHeaderTheme { get; set; }
        /// <summary>
        /// A named theme to apply to a list divider when nested lists are used to automatically generate grouplists
        /// </summary>
        string ListDividerTheme { get; set; }

        /// <summary>
        /// Represents the label text for the search tray control.
        /// </summary>
        string SearchTrayExpandLabel { get; set; }

        bool? OData { get; set; }

        /// <summary>
        /// Keeps the helper of the rendering view with the model.
        /// </summary>
        HtmlHelper HtmlHelper { get; set; }
        
        /// <summary>
        /// Serializes the configuration, separate from the bound data returned by GetData.
        /// </summary>
        string ToJson();
        void DataBind();
        /// <summary>
        /// Returns bound data as a JsonResult for an action to send back.
        /// </summary>
        JsonResult GetData();

        /// <summary>
        /// Gets or sets whether to create the subpages on initialization.
        /// </summary>
        bool? CreateSubPagesOnInit { get; set; }
        bool? EnableUTCDates { get; set; }
    }
}
