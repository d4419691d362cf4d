using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.Mvc.Grid;
using System.Web.Mvc;
using Infragistics.JsonNet;
using Newtonsoft.Json;
using Infragistics.Serialization;
using Newtonsoft.Json.Serialization;
using System.Numerics;
using System.Web;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid.Paging;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a common base class for paging feature wrappers
    /// </summary>
    /// <typeparam name="T">The grid paging type.</typeparam>
    /// <typeparam name="TOut">The type returned from the grid paging methods.</typeparam>
    public abstract class BaseGridPagingWrapper<T, TOut> : LocalizationFeatureWrapper<T, TOut>
        where T : GridPaging, new()
        where TOut : BaseGridPagingWrapper<T, TOut>
    {


        /// <summary>
        /// Set the culture settings.
        /// </summary>
        public TOut Locale(Action<Grid.Paging.PagingLocaleBuilder<Grid.Paging.PagingLocale>> builder)
        {

            // A new locale builder is created per call, so a later Locale call replaces the
            // earlier paging locale.
            var locale = new Grid.Paging.PagingLocaleBuilder<Grid.Paging.PagingLocale>();
            builder(locale);
            _component.Locale = locale.Locale;

            // The cast to TOut holds because of the self-referencing constraint, so chained calls
            // keep the derived wrapper type.
            return this as TOut;
        }

        /// <summary>
        /// Sets the size.
        /// </summary>
        /// <param name="pageSize">Specifiec the size of the page</param>
        public TOut PageSize(int pageSize)
        {
            // For remote paging the page size is also sent under PageSizeUrlKey, so the
            // server-side slicing depends on this value.
            _component.PageSize = pageSize;
            return this as TOut;
        }

        /// <summary>
        /// RecordCountKey for server request
        /// </summary>
        /// <param name="recordCountKey"></param>
        public TOut RecordCountKey(string recordCountKey)
        {
            _component.RecordCountKey = recordCountKey;
            return this as TOut;
        }

        /// <summary>
        /// PageSizeUrlKey for server request
        /// </summary>
        /// <param name="pageSizeUrlKey"></param>
        public TOut PageSizeUrlKey(string pageSizeUrlKey)
        {
            // The server reads the page size under this name, so it must match on both sides.
            _component.PageSizeUrlKey = pageSizeUrlKey;
            return this as TOut;
        }

        /// <summary>
        /// PageIndexUrlKey for server request
        /// </summary>
        /// <param name="pageIndexUrlKey"></param>
        public TOut PageIndexUrlKey(string pageIndexUrlKey)
        {
            // The server reads the page index under this name, so it must match on both sides.
            _component.PageIndexUrlKey = pageIndexUrlKey;
            return this as TOut;
        }

        /// <summary>
        /// CurrentPageIndex for server request
        /// </summary>
        /// <param name="currentPageIndex"></param>
        public TOut CurrentPageIndex(int currentPageIndex)
        {
            _component.CurrentPageIndex = currentPageIndex;
            return this as TOut;
        }


        /// <summary>
        /// Type of the operation.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public TOut Type(OpType type)
        {
            // Selects local or remote paging for this feature.
            _component.Type = type;
            return this as TOut;
        }

        /// <summary>
        /// Sets a value indicating whether this instance is child.
        /// </summary>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        public TOut Inherit(bool? inherit)
        {
            // Null leaves the setting unset, so the client-side default applies instead of an
            // explicit false.
            _component.Inherit = inherit;
            return this as TOut;
        }

        /// <summary>
        /// Whether page size dropdown should be visible
        /// </summary>
        /// <param name="showPageSizeDropDown"></param>
        /// <returns></returns>
        public TOut ShowPageSizeDropDown(bool showPageSizeDropDown)
        {
            _component.ShowPageSizeDropDown = showPageSizeDropDown;
            return this as TOut;
        }

         /// <summary>
        /// Gets or sets the location of the dropdown button (bottom/top)
        /// </summary>
        /// <param name="pageSizeDropDownLocation"></param>
        /// <returns></returns>
        public TOut PageSizeDropDownLocation(string pageSizeDropDownLocation)
        {
            _component.PageSizeDropDownLocation = pageSizeDropDownLocation;
            return this as TOut;
        }

        /// <summary>
        /// Enable the built-in grid record count
        /// </summary>
        /// <param name="showPagerRecordsLabel">Label next to the dropdown containing page size or next to pager displaying the first and last pages of the current visible page index. </param>
        public TOut ShowPagerRecordsLabel(bool showPagerRecordsLabel)
        {
            _component.ShowPagerRecordsLabel = showPagerRecordsLabel;
            return this as TOut;
        }

        /// <summary>
        /// String that is used to represent the action of going to the prev page. Default value is ‘Prev’
        /// </summary>
        /// <param name="prevPageLabelText">Used for grid pager</param>
        /// <returns></returns>
        public TOut PrevPageLabelText(string prevPageLabelText)
        {
            _component.PrevPageLabelText = prevPageLabelText;
            return this as TOut;
        }

        /// <summary>
        /// The value that determines if the pager will include buttons for first and last pages
        /// </summary>
        /// <param name="showFirstLastPages">Used for the grid pager</param>
        /// <returns></returns>
        public TOut ShowFirstLastPages(bool showFirstLastPages)
        {
            _component.ShowFirstLastPages = showFirstLastPages;
            return this as TOut;
        }

        /// <summary>
        /// The value that determines if the pager will include buttons for next and previous pages
        /// </summary>
        /// <param name="showPrevNextPages">Used for the grid pager</param>
        /// <returns></returns>
        public TOut ShowPrevNextPages(bool showPrevNextPages)
        {
            _component.ShowPrevNextPages = showPrevNextPages;
            return this as TOut;
        }

        /// <summary>
        /// The available page sizes configured for grid with a combo editor
        /// </summary>
        /// <param name="pageSizeList">Used for the grid pager</param>
        /// <returns></returns>
        public TOut PageSizeList(List<System.Int32> pageSizeList)
        {
            _component.PageSizeList = pageSizeList;
            return this as TOut;
        }

        /// <summary>
        /// The number of buttons displayed on the next and previous action buttons. If omitted the buttons are named Next and Prev and if specified they are named N, P with the number appended immediately.
        /// </summary>
        /// <param name="pageCountLimit">Used for the grid pager</param>
        /// <returns></returns>
        public TOut PageCountLimit(System.Int32 pageCountLimit)
        {
            _component.PageCountLimit = pageCountLimit;
            return this as TOut;
        }

        /// <summary>
        /// The maximum number of page index buttons visible in the pager
        /// </summary>
        /// <param name="visiblePageCount">Used for the grid pager</param>
        /// <returns></returns>
        public TOut VisiblePageCount(System.Int32 visiblePageCount)
        {
            _component.VisiblePageCount = visiblePageCount;
            return this as TOut;
        }

        /// <summary>
        /// The items count in the underlying collection
        /// </summary>
        /// <param name="totalRecordsCount">Used for controlling whether the grid should connect to the server.</param>
        /// <returns></returns>
        internal TOut TotalRecordsCount(int totalRecordsCount)
        {
            // Internal so that page code cannot set it; the server-side data transform supplies
            // the real count.
            _component.TotalRecordsCount = totalRecordsCount;
            return this as TOut;
        }

        /// <summary>
        /// The width of the dropdown box for the page size. If omitted it assumes a width of 40px
        ///  </summary>
        /// <param name="defaultDropDownWidth">Used for the grid pager</param>
        /// <returns></returns>
        public TOut DefaultDropDownWidth(string defaultDropDownWidth)
        {
            _component.DefaultDropDownWidth = defaultDropDownWidth;
            return this as TOut;
        }

        /// <summary>
        /// Set this to true to enable persistence of Paging settings
        /// </summary>
        /// <param name="persist">Used for the grid pager</param>
        /// <returns></returns>
        public TOut Persist(bool persist)
        {
            _component.Persist = persist;
            return this as TOut;
        }

        /// <summary>
        /// Sets a values indicating the event need to be fired while excuting client events
        /// </summary>
        /// <param name="clientEvents" ></param>
        /// <returns></returns>
        public TOut ClientEvents(Dictionary<string, string> clientEvents)
        {
            // This replaces the whole handler dictionary; AddClientEvent adds a single handler.
            _component.ClientEvents = clientEvents;
            return this as TOut;
        }


        /// <summary>
        /// Adds the client event for specific event.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="eventHandler">The event handler.</param>
        public TOut AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this as TOut;
        }

        /// <summary>
        /// Returns the underlying <see cref="GridPaging"/> component.
        /// </summary>
        /// <value>The paging component.</value>
        public T Paging
        {
            get
            {
                // Returns the live component, so changes made through it affect the same
                // configuration as the fluent calls.
                return this._component;
            }
        }
    }
}
