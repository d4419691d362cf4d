using System;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// Load-on-demand feature: when handled remotely it slices the grid's data source to one chunk
    /// and reports the total count.
    /// </summary>
    public class GridLoadOnDemand : GridInheritableFeature {
        /// <summary>
        /// The default chunk size when no chunk size is specified
        /// </summary>
        public const int DEFAULT_CHUNK_SIZE = 25;

        /// <summary>
        /// The default key for the total records count.
        /// Use in conjunction with <see cref="GridLoadOnDemand.ChunkIndexUrlKey"/> and <see cref="GridLoadOnDemand.RecordCountKey"/>
        /// </summary>
        public const string RECORD_COUNT_KEY = "TotalRecordsCount";

        /// <summary>
        /// The url key to take the chunk index from. Use in conjunction with <see cref="GridLoadOnDemand.ChunkSizeUrlKey"/> and <see cref="GridLoadOnDemand.RecordCountKey"/>
        /// </summary>
        public const string CHUNK_INDEX_KEY = "page";

        /// <summary>
        /// The url key to take the chunk size from. Use in conjunction with <see cref="GridLoadOnDemand.ChunkIndexUrlKey"/> and <see cref="GridLoadOnDemand.RecordCountKey"/>.
        /// </summary>
        public const string CHUNK_SIZE_KEY = "pageSize";

        /// <summary>
        /// The URL keys default to "page" and "pageSize", so requests use those parameter names
        /// unless reconfigured.
        /// </summary>
        public GridLoadOnDemand() {
            // set default values
            this.RecordCountKey = RECORD_COUNT_KEY;
            this.ChunkIndexUrlKey = CHUNK_INDEX_KEY;
            this.ChunkSizeUrlKey = CHUNK_SIZE_KEY;

            SetString("name", "LoadOnDemand");
        }

        public override string Name {
            get {
                return GetString("name");
            }
        }

        public OpType? Type {
            get {
                // Stored lowercase by the setter, so parsing ignores case.
                return GetString("type") != null ? (OpType?)Enum.Parse(typeof(OpType), GetString("type"), true) : null;
            }
            set {
                SetString("type", (value == null) ? null : value.ToString().ToLower());
            }
        }

        public int? ChunkSize {
            get {
                return GetInt("chunkSize");
            }
            set {
                SetInt("chunkSize", value);
            }
        }

        /// <summary>
        /// Gets/sets the key for the total records count
        /// </summary>
        public string RecordCountKey {
            get {
                return GetString("recordCountKey");
            }
            set {
                SetString("recordCountKey", value);
            }
        }

        /// <summary>
        /// Gets/sets the url key to search for the ChunkSize
        /// </summary>
        public string ChunkSizeUrlKey {
            get {
                return GetString("chunkSizeUrlKey");
            }
            set {
                SetString("chunkSizeUrlKey", value);
            }
        }

        /// <summary>
        /// Gets/sets the url key to seach for the ChunkIndex
        /// </summary>
        public string ChunkIndexUrlKey {
            get {
                return GetString("chunkIndexUrlKey");
            }
            set {
                SetString("chunkIndexUrlKey", value);
            }
        }

        /// <summary>
        /// Gets/sets the default chunk index
        /// </summary>
        public int? DefaultChunkIndex {
            get {
                return GetInt("defaultChunkIndex");
            }
            set {
                SetInt("defaultChunkIndex", value);
            }
        }

        /// <summary>
        /// Gets/sets the current chunk index
        /// </summary>
        public int? CurrentChunkIndex {
            get {
                return GetInt("currentChunkIndex");
            }
            set {
                SetInt("currentChunkIndex", value);
            }
        }

        /// <summary>
        /// Gets/sets how the grid requests new pages.
        /// </summary>
        public LoadTrigger? LoadTrigger {
            get {
                return GetString("loadTrigger") != null ? (LoadTrigger?)Enum.Parse(typeof(LoadTrigger), GetString("loadTrigger"), true) : null;
            }
            set {
                SetString("loadTrigger", (value == null) ? null : value.ToString().ToLower());
            }
        }

        /// <summary>
        /// Gets/sets the text of the button when <see cref="GridLoadOnDemand.LoadTrigger"/>=Button
        /// </summary>
        public string LoadMoreDataButtonText {
            get {
                return GetString("loadMoreDataButtonText");
            }
            set {
                SetString("loadMoreDataButtonText", value);
            }
        }

        public int? TotalRecordsCount {
            get {
                return GetInt("totalRecordsCount");
            }
            set {
                SetInt("totalRecordsCount", value);
            }
        }

        /// <summary>
        /// Transform the data source for the Load on Demand. When set to remote, the data source is sliced based on the request
        /// </summary>
        /// <param name="queryString">The NameValueCollection of the url parameters</param>
        /// <param name="grid">The grid the LoadOnDemand is on</param>
        /// <param name="queryable">The original data source of the grid</param>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable) {
            // A missing or invalid index falls back to the first chunk, not to DefaultChunkIndex.
            int chunkIndex = 0;
            int chunkSize = ChunkSize ?? DEFAULT_CHUNK_SIZE;

            // the hashmap contains the layout solution:
            string layoutParam = queryString["layout"];

            // A chunkIndex param was provided:
            bool chunkIndexProvided = false;
            // Paging parameters count only when both keys are present and, for a grid with a
            // column layout, the "layout" parameter is present and equals its Key; a grid without
            // a layout accepts them only if no "layout" is given.
            if (queryString[ChunkIndexUrlKey] != null && queryString[ChunkSizeUrlKey] != null &&
                (layoutParam != null || !(grid is IGridColumnLayoutModel)) &&
                (layoutParam == null || !(grid is IGridColumnLayoutModel) || layoutParam == ((IGridColumnLayoutModel)grid).Key)) {
                // the request is only using LOD, or the layout solution is requesting the right layout
                chunkIndexProvided = true;
                int requestedIndex, requestedSize;
                // Negative or non-numeric values are ignored and the defaults kept.
                if (int.TryParse(queryString[ChunkIndexUrlKey], out requestedIndex) && requestedIndex >= 0) {
                    chunkIndex = requestedIndex;
                }
                // A size of zero is accepted and yields an empty chunk.
                if (int.TryParse(queryString[ChunkSizeUrlKey], out requestedSize) && requestedSize >= 0) {
                    chunkSize = requestedSize;
                }
            }

            // Without an explicit type, the data is left whole only if no paging parameters were
            // matched and no data source URL is set.
            if (Type == OpType.Local || (Type == null && !chunkIndexProvided && String.IsNullOrEmpty(grid.DataSourceUrl))) {
                // no remote request. the grid is handling the LOD
                queryable = (IQueryable)grid.DataSource;
                return;
            } else {
                // need to get total count to make it easy to identify how many chunks there are.
                TotalRecordsCount = ((IQueryable)grid.DataSource).Count();

                // Multiplied as long so a large index times size cannot overflow; e.g. index
                // 100000000 with size 25 gives 2500000000, clamped below to int.MaxValue.
                long skip = (long)chunkIndex * chunkSize;
                int skipCount = skip > int.MaxValue ? int.MaxValue : (int)skip;
                queryable = ((IQueryable)grid.DataSource).Skip(skipCount).Take(chunkSize);
            }
        }


        public override void HandleResponse(LargeJsonResult result) {
            WrappedGridResponse wrapper = result.Data as WrappedGridResponse;

            // The "as" cast gives null for any other data type, so this expects a
            // WrappedGridResponse; an unset count is sent as 0.
            wrapper.TotalRecordsCount = (TotalRecordsCount == null) ? 0 : (int)TotalRecordsCount;
        }

        public override void HandleResponse(WrappedGridResponse response) {
            // respond so the grid knows how much data it should be expecting
            response.TotalRecordsCount = (TotalRecordsCount == null) ? 0 : (int)TotalRecordsCount;
        }

    }
}
