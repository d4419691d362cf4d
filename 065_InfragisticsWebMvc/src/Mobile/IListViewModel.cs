/*
 * Contract for the model behind a list view, with its options as properties and methods to
 * serialize the model, bind data and get data. Most on/off switches are bool?, so null can stay
 * apart from an explicit false, while ImageMode, ItemHeaderSize and ClientDataSourceType are plain
 * enums that always hold a value. ChildLayout holds an IListViewChildLayoutModel, which extends
 * this interface with a Key, so child layouts can nest level under level, each with its own
 * bindings, data source and themes. The model also carries the HtmlHelper, a ListViewBindings
 * object for field mapping and a list of features.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

    /// <summary>
    /// This interface outlines the properties that a ListView Model has. 
    /// These serve as getters / setters for the options you will be able to set using the ListView function wrapper.
    /// </summary>
    public interface IListViewModel
    {
        #region ID
        string ID
        {
            get;
            set;
        }
        #endregion // ID

        #region Inset
        /// <summary>
        /// Being bool?, Inset and the other nullable switches have three states: null, true and
        /// false.
        /// </summary>
        bool? Inset
        {
            get;
            set;
        }
        #endregion // Inset

        #region NumberedList
        bool? NumberedList
        {
            get;
            set;
        }
        #endregion // NumberedList

        #region ItemTemplate
        string ItemTemplate
        {
            get;
            set;
        }
        #endregion // ItemTemplate

		#region ItemDetailsTemplate
		string ItemDetailsTemplate
		{
			get;
			set;
		}
		#endregion // ItemDetailsTemplate

        #region DataSource
        object DataSource
        {
            get;
            set;
        }
        #endregion // DataSource

        #region DataSourceUrl
        string DataSourceUrl
        {
            get;
            set;
        }
        #endregion // DataSourceUrl

        #region ClientDataSourceType
        ClientDataSourceType ClientDataSourceType
        {
            get;
            set;
        }
        #endregion // ClientDataSourceType

        #region ResponseDataKey
        string ResponseDataKey
        {
            get;
            set;
        }
        #endregion // ResponseDataKey

        #region ImageMode
        /// <summary>
        /// An unset ImageMode is ImageMode.None, the enum's 0 value.
        /// </summary>
        ImageMode ImageMode
        {
            get;
            set;
        }
        #endregion // ImageMode

        #region ShowCount
        bool? ShowCount
        {
            get;
            set;
        }
        #endregion // ShowCount		

        #region ItemHeaderSize
        /// <summary>
        /// HeadingMode runs None = 0, then H1 to H6 as 1 to 6, so an unset size is None and H3 has
        /// the value 3.
        /// </summary>
        HeadingMode ItemHeaderSize
        {
            get;
            set;
        }
        #endregion // ItemHeaderSize

        #region Bindings
        /// <summary>
        /// AllKeys, GetDataType and IsEmpty on this object report which fields are mapped and what
        /// type string each has.
        /// </summary>
        ListViewBindings Bindings
        {
            get;
            set;
        }
        #endregion // Bindings

        #region LocalSchemaTransform
        bool? LocalSchemaTransform
        {
            get;
            set;
        }
        #endregion // LocalSchemaTransform

        #region GenerateCompactJSONResponse
        bool? GenerateCompactJSONResponse
        {
            get;
            set;
        }
        #endregion // GenerateCompactJSONResponse

        #region DataView
        LargeJsonResult DataView
        {
            get;
            set;
        }
        #endregion // DataView

        #region Features
        /// <summary>
        /// A settable List rather than a read-only sequence, so features can be added in place or
        /// the whole list can be replaced.
        /// </summary>
        List<ListViewFeature> Features
        {
            get;
            set;
        }
        #endregion // Features

        #region ChildLayout
        /// <summary>
        /// Gets/sets a delegate to define the ChildLayout of the ListView
        /// </summary>
        IListViewChildLayoutModel ChildLayout
        {
            // Each level is a full IListViewModel, so it has its own ChildLayout property for the
            // next level down.
            get;
            set;
        }
        #endregion // ChildLayout

        #region LoadChildrenOnDemand
        bool? LoadChildrenOnDemand
        {
            get;
            set;
        }
        #endregion // LoadChildrenOnDemand
        #region AutoGenerateLayouts
            /// <summary>
            /// Gets / sets whether or not to automatically generate child list views for related data
            /// </summary>
            bool? AutoGenerateLayouts { get;set; }
        #endregion AutoGenerateLayouts 

        #region ItemTheme
        string ItemTheme
        {
            get;
            set;
        }
        #endregion // ItemTheme

        #region SearchTheme
        string SearchTheme
        {
            get;
            set;
        }
        #endregion // SearchTheme

        #region SearchFooterTheme
        string SearchFooterTheme
        {
            get;
            set;
        }
        #endregion // SearchFooterTheme

        #region CountTheme
        string CountTheme
        {
            get;
            set;
        }
        #endregion // CountTheme

        #region SubPageHeaderTheme
        string SubPageHeaderTheme
        {
            get;
            set;
        }
        #endregion // SubPageHeaderTheme

        #region ListDividerTheme
        string ListDividerTheme
        {
            get;
            set;
        }
        #endregion // ListDividerTheme

        #region SearchTrayExpandLabel
        string SearchTrayExpandLabel
        {
            get;
            set;
        }
        #endregion // SearchTrayExpandLabel

        #region OData
        bool? OData
        {
            get;
            set;
        }
        #endregion // OData

        #region HtmlHelper
        /// <summary>
        /// Lets code that holds only the model reach the HtmlHelper it carries.
        /// </summary>
        HtmlHelper HtmlHelper
        {
            get;
            set;
        }
        #endregion // HtmlHelper		

        #region Methods

        #region ToJson
        /// <summary>
        /// Serializes the model to a string; what goes into it is up to the implementation.
        /// </summary>
        string ToJson();
		#endregion // ToJson

		#region DataBind
		/// <summary>
		/// Manually fetches and binds data to the list view.  Use this to control when the data is fetched from the server,
		/// or clear this and call DataBind again to re-fetch.
		/// </summary>
		void DataBind();
		#endregion // DataBind


        #region GetData
        System.Web.Mvc.JsonResult GetData();
        #endregion // GetData

        #endregion // Methods
    }
}
