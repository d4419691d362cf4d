/*
 * Pages a list view's data source for load-on-demand and reports how many records exist in total.
 * TransformDataSource reads the page index and size from the query string, falling back to page 0
 * and PageSize or DEFAULT_PAGE_SIZE. It stores the unpaged count in TotalRecordsCount and returns
 * a Skip/Take query. The HandleResponse overloads then copy that count into the response, so they
 * must run after TransformDataSource on the same instance. ListViewLoadOnDemandWrapper is a fluent
 * builder that sets the same options on one instance it owns.
 */
using System;
using System.Linq;
using System.Collections.Specialized;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewLoadOnDemand : ListViewFeature, IRecordCountProvider
    {
        public const int DEFAULT_PAGE_SIZE = 10;
        public const string RECORD_COUNT_KEY = "TotalRecordsCount";
        public const string PAGE_INDEX_KEY = "page";
        public const string PAGE_SIZE_KEY = "pageSize";
        /// <summary>
        /// The URL key properties start at the constants above, so a request must use "page" and
        /// "pageSize" unless the wrapper renames them.
        /// </summary>
        public ListViewLoadOnDemand()
        {
            this.RecordCountKey = RECORD_COUNT_KEY;
            this.PageIndexUrlKey = PAGE_INDEX_KEY;
            this.PageSizeUrlKey = PAGE_SIZE_KEY;
            SetString("name", "LoadOnDemand");
        }

        /// <summary>
        /// Null makes TransformDataSource fall back to DEFAULT_PAGE_SIZE; a page size passed in the
        /// query string overrides either value.
        /// </summary>
        public int? PageSize
        {
            get
            {
                return GetInt(PAGE_SIZE_KEY);
            }
            set
            {
                SetInt(PAGE_SIZE_KEY, value);
            }
        }

        internal string RecordCountKey
        {
            get
            {
                return GetString("recordCountKey");
            }
            set
            {
                SetString("recordCountKey", value);
            }
        }
        internal string PageSizeUrlKey
        {
            get
            {
                return GetString("pageSizeUrlKey");
            }
            set
            {
                SetString("pageSizeUrlKey", value);
            }
        }
        internal string PageIndexUrlKey
        {
            get
            {
                return GetString("pageIndexUrlKey");
            }
            set
            {
                SetString("pageIndexUrlKey", value);
            }
        }

        /// <summary>
        /// Stored as the lowercase enum name, so OpType.Local becomes "local"; the getter parses
        /// case-insensitively and returns null when unset.
        /// </summary>
        public OpType? Type
        {
            get 
            {
                if (GetString("type") != null)
                {
                    return (OpType)Enum.Parse(typeof(OpType), GetString("type"), true);
                }

                return null;
            }

            set
            {
                SetString("type", value == null ? null : value.ToString().ToLower());
            }
        }

        /// <summary>
        /// Uses the same lowercase storage as Type; TransformDataSource does not read it.
        /// </summary>
        public LoadOnDemandMode? Mode
        {
            get
            {
                if (GetString("mode") != null)
                {
                    return (LoadOnDemandMode)Enum.Parse(typeof(LoadOnDemandMode), GetString("mode"), true);
                }

                return null;
            }

            set
            {
                SetString("mode", value == null ? null : value.ToString().ToLower());
            }
        }

        public bool? AutoHideButtonAtEnd
        {
            get
            {
                return GetBool("autoHideButtonAtEnd");
            }
            set
            {
                SetBool("autoHideButtonAtEnd", value);
            }
        }

        /// <summary>
        /// TransformDataSource fills this with the count of the whole unpaged source; the wrapper
        /// can also preset it.
        /// </summary>
        public int? TotalRecordsCount
        {
            get
            {
                return GetInt("totalRecordsCount");
            }
            set
            {
                SetInt("totalRecordsCount", value);
            }
        }

        /// <summary>
        /// Local mode returns the data source unpaged and leaves TotalRecordsCount untouched, so
        /// HandleResponse then reports whatever was set earlier, or 0.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out IQueryable queryable)
        {
            int page;
            int pageSize;

            if (this.Type == OpType.Local)
            {
                queryable = (IQueryable)listView.DataSource;
                return;
            }

            page = 0;
            pageSize = PageSize == null ? DEFAULT_PAGE_SIZE : PageSize.Value;

            string layoutKey = queryString["layout"];

            // Both URL keys must be present, and the request must target this list. With no
            // "layout" parameter only a top-level (non-child) list qualifies; with one, a
            // top-level list or the child whose Key equals it qualifies. Otherwise the first page
            // at the configured size is served.
            if (queryString[this.PageIndexUrlKey] != null &&
                queryString[this.PageSizeUrlKey] != null &&
                ((layoutKey == null && !(listView is IListViewChildLayoutModel)) || (layoutKey != null && (!(listView is IListViewChildLayoutModel) || layoutKey == ((IListViewChildLayoutModel)listView).Key)))
                )
            {

                // int.Parse throws a FormatException on a non-numeric value such as "page=abc".
                page = int.Parse(queryString[this.PageIndexUrlKey]);
                pageSize = int.Parse(queryString[this.PageSizeUrlKey]);
            }

            // Counted before paging, so the client gets the total number of records and not the
            // length of one page.
            this.TotalRecordsCount = PagingExtensions.Count((IQueryable)listView.DataSource);
            // The page index is zero-based: page=2 with pageSize=10 skips 20 records and takes
            // records 21 to 30.
            queryable = PagingExtensions.Take(PagingExtensions.Skip((IQueryable)listView.DataSource, page * pageSize), pageSize);
        }
        public override void HandleResponse(LargeJsonResult result)
        {
            WrappedListViewResponse wrappedResponse = result.Data as WrappedListViewResponse;

            // A count that was never set is sent as 0.
            wrappedResponse.TotalRecordsCount = this.TotalRecordsCount == null ? 0 : this.TotalRecordsCount.Value;
        }

        public override void HandleResponse(WrappedListViewResponse response)
        {
            response.TotalRecordsCount = this.TotalRecordsCount == null ? 0 : this.TotalRecordsCount.Value;
        }
    }

    /// <summary> 
    /// Provides a fluent API for defining a <see cref="ListViewLoadOnDemand"/>
    /// </summary>
    public class ListViewLoadOnDemandWrapper
    {
        /// <summary>
        /// Every fluent method below changes this one instance and returns the wrapper, so calls
        /// chain in any order and the last value set for an option wins.
        /// </summary>
        private ListViewLoadOnDemand lod = new ListViewLoadOnDemand();

        /// <summary> 
        /// Defines the number of records to be loaded at once.
        /// </summary>
        /// <param name="pageSize">The number of records.</param>
        public ListViewLoadOnDemandWrapper PageSize(int pageSize)
        {
            this.lod.PageSize = pageSize;
            return this;
        }

        public ListViewLoadOnDemandWrapper RecordCountKey(string recordCountKey)
        {
            this.lod.RecordCountKey = recordCountKey;
            return this;
        }
        public ListViewLoadOnDemandWrapper PageSizeUrlKey(string pageSizeUrlKey)
        {
            this.lod.PageSizeUrlKey = pageSizeUrlKey;
            return this;
        }
        public ListViewLoadOnDemandWrapper PageIndexUrlKey(string pageIndexUrlKey)
        {
            this.lod.PageIndexUrlKey = pageIndexUrlKey;
            return this;
        }

        /// <summary> 
        /// Defines the way that data is retrieved.
        /// </summary>
        /// <param name="type">Can be Server or Local, depending on the way you want to retrieve your records.</param>
        public ListViewLoadOnDemandWrapper Type(OpType type)
        {
            this.lod.Type = type;
            return this;
        }

        public ListViewLoadOnDemandWrapper Mode(LoadOnDemandMode mode)
        {
            this.lod.Mode = mode;
            return this;
        }
        public ListViewLoadOnDemandWrapper AutoHideButtonAtEnd(bool autoHideButtonAtEnd)
        {
            this.lod.AutoHideButtonAtEnd = autoHideButtonAtEnd;
            return this;
        }

        public ListViewLoadOnDemandWrapper TotalRecordsCount(int totalRecordsCount)
        {
            this.lod.TotalRecordsCount = totalRecordsCount;
            return this;
        }

        /// <summary> 
        /// Gets the <see cref="ListViewLoadOnDemand"/> Defined by this wrapper.
        /// </summary>
        public ListViewLoadOnDemand LoadOnDemand { get { return this.lod; } }
    }

}
