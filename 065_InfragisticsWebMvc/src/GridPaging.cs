using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Infragistics.Web.Mvc.Grid.Paging;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Paging of the grid. With remote paging (Type Remote, or a request that carries both the
    /// page index and the page size) the data action answers with one page of the data and the
    /// count of all records.
    /// </summary>
    public class GridPaging : GridInheritableFeature, IRecordCountProvider
    {
        /// <summary>
        /// The default request keys of the page index and the page size.
        /// </summary>
        public const string DEFAULT_PAGE_INDEX_KEY = "page";
        public const string DEFAULT_PAGE_SIZE_KEY = "pageSize";

        /// <summary>
        /// The page size when none is configured and the request gives none.
        /// </summary>
        public const int DEFAULT_PAGE_SIZE = 25;

        public GridPaging()
        {
            SetString("name", "Paging");
            PageIndexUrlKey = DEFAULT_PAGE_INDEX_KEY;
            PageSizeUrlKey = DEFAULT_PAGE_SIZE_KEY;
        }

        public new PagingLocale Locale
        {
            get { return GetValue<PagingLocale>("locale"); }
            set { SetValue<PagingLocale>("locale", value); }
        }

        public OpType? Type
        {
            get { return GetStringEnum<OpType>("type"); }
            set { SetStringEnum<OpType>("type", value); }
        }

        public string PageIndexUrlKey
        {
            get { return GetString("pageIndexUrlKey"); }
            set { SetString("pageIndexUrlKey", value); }
        }

        public string PageSizeUrlKey
        {
            get { return GetString("pageSizeUrlKey"); }
            set { SetString("pageSizeUrlKey", value); }
        }

        /// <summary>
        /// The count of all records before the page was cut, set by TransformDataSource.
        /// </summary>
        public int? TotalRecordsCount
        {
            get { return GetInt("totalRecordsCount"); }
            set { SetInt("totalRecordsCount", value); }
        }

        public int? PageSize
        {
            get { return GetInt("pageSize"); }
            set { SetInt("pageSize", value); }
        }

        public string RecordCountKey
        {
            get { return GetString("recordCountKey"); }
            set { SetString("recordCountKey", value); }
        }

        public int? CurrentPageIndex
        {
            get { return GetInt("currentPageIndex"); }
            set { SetInt("currentPageIndex", value); }
        }

        public bool? ShowPageSizeDropDown
        {
            get { return GetBool("showPageSizeDropDown"); }
            set { SetBool("showPageSizeDropDown", value); }
        }

        public string PageSizeDropDownLocation
        {
            get { return GetString("pageSizeDropDownLocation"); }
            set { SetString("pageSizeDropDownLocation", value); }
        }

        public bool? ShowPagerRecordsLabel
        {
            get { return GetBool("showPagerRecordsLabel"); }
            set { SetBool("showPagerRecordsLabel", value); }
        }

        public string PrevPageLabelText
        {
            get { return GetString("prevPageLabelText"); }
            set { SetString("prevPageLabelText", value); }
        }

        public bool? ShowFirstLastPages
        {
            get { return GetBool("showFirstLastPages"); }
            set { SetBool("showFirstLastPages", value); }
        }

        public bool? ShowPrevNextPages
        {
            get { return GetBool("showPrevNextPages"); }
            set { SetBool("showPrevNextPages", value); }
        }

        public List<int> PageSizeList
        {
            get { return GetIEnumerable<List<int>>("pageSizeList"); }
            set { SetIEnumerable<List<int>>("pageSizeList", value); }
        }

        public int? PageCountLimit
        {
            get { return GetInt("pageCountLimit"); }
            set { SetInt("pageCountLimit", value); }
        }

        public int? VisiblePageCount
        {
            get { return GetInt("visiblePageCount"); }
            set { SetInt("visiblePageCount", value); }
        }

        public string DefaultDropDownWidth
        {
            get { return GetString("defaultDropDownWidth"); }
            set { SetString("defaultDropDownWidth", value); }
        }

        public bool? Persist
        {
            get { return GetBool("persist"); }
            set { SetBool("persist", value); }
        }

        /// <summary>
        /// Cuts one page out of the data when paging is remote. The page index and size are read
        /// from the request when it carries both; they must be integers (Int32.Parse throws a
        /// FormatException otherwise). Without them the configured
        /// CurrentPageIndex and PageSize are used. Local paging leaves the data whole.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            bool requested = queryString[PageIndexUrlKey] != null && queryString[PageSizeUrlKey] != null;
            if (!requested && Type != OpType.Remote)
            {
                queryable = (IQueryable)grid.DataSource;
                return;
            }

            int pageIndex = CurrentPageIndex ?? 0;
            int pageSize = PageSize ?? DEFAULT_PAGE_SIZE;
            if (requested)
            {
                pageIndex = Int32.Parse(queryString[PageIndexUrlKey]);
                pageSize = Int32.Parse(queryString[PageSizeUrlKey]);
            }

            TotalRecordsCount = ((IQueryable)grid.DataSource).Count();
            queryable = DataUtils.GetDataPerPage((IQueryable)grid.DataSource, pageIndex, pageSize);
        }

        public override void HandleResponse(LargeJsonResult result)
        {
            HandleResponse(result.Data as WrappedGridResponse);
        }

        /// <summary>
        /// Tells the client how many records there are in all, so it can draw the pager.
        /// </summary>
        public override void HandleResponse(WrappedGridResponse response)
        {
            if (response != null && TotalRecordsCount != null)
            {
                response.TotalRecordsCount = TotalRecordsCount.Value;
            }
        }
    }
}
