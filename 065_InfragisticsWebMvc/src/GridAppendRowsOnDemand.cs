using System;
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Grid;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json.Serialization;
using System.ComponentModel.Design;
using System.Collections.Specialized;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A grid feature that enables appending rows to the grid as needed by loading data from the data source in chunks using paging.
    /// </summary>
    public class GridAppendRowsOnDemand : GridInheritableFeature
    {
        /// <summary>
        /// Default chunk size in rows. Set to 25 rows per chunk
        /// </summary>
        public const int DEFAULT_CHUNK_SIZE = 25;

        /// <summary>
        /// Record Count property key
        /// </summary>
        public const string RECORD_COUNT_KEY = "TotalRecordsCount";

        /// <summary>
        /// Chunk index URL parameter key
        /// </summary>
        public const string CHUNK_INDEX_KEY = "page";

        /// <summary>
        /// Chunk size URL parameter key
        /// </summary>
        public const string CHUNK_SIZE_KEY = "pageSize";


        /// <summary>
        /// Initializes a new instance of the <see cref="GridAppendRowsOnDemand"/> class
        /// </summary>
        public GridAppendRowsOnDemand()
        {
            // The URL and record-count keys start at the public defaults, so a page that never
            // calls the key setters still reads "page" and "pageSize" from the query string.
            RecordCountKey = RECORD_COUNT_KEY;
            ChunkIndexUrlKey = CHUNK_INDEX_KEY;
            ChunkSizeUrlKey = CHUNK_SIZE_KEY;
            // Name reads this entry back, so the feature identifies itself without a separate
            // field.
            SetString("name", "AppendRowsOnDemand");
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        public override string Name
        {
            get { return GetString("name"); }
        }

        /// <summary>
        /// Gets or sets the locale.
        /// </summary>
        public Grid.AppendRowsOnDemand.AppendRowsOnDemandLocale Locale
        {
            get
            {
                return this.GetValue<Grid.AppendRowsOnDemand.AppendRowsOnDemandLocale>("locale");
            }
            set
            {
                this.SetValue<Grid.AppendRowsOnDemand.AppendRowsOnDemandLocale>("locale", value);
            }
        }



        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to select the way in which the append-rows operation is performed.
        /// </p>
        /// </remarks>
        public Nullable<OpType> Type
        {
            // A null entry maps to a null Type, meaning "not chosen"; TransformDataSource then
            // decides local or remote from the request. Enum.Parse ignores case because the setter
            // stores the name in lower case.
            get { return GetString("type") == null ? null : (Nullable<OpType>)Enum.Parse(typeof(OpType), GetString("type"), ignoreCase: true); }
            // The enum name is stored in lower case, so Type.Local is stored as "local".
            set { SetString("type", value == null ? null : value.ToString().ToLower()); }
        }

        /// <summary>
        /// Gets or sets the size of the chunk.
        /// </summary>
        /// <value>
        /// The size of the chunk.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to configure the number of rows loaded when appending.
        /// </p>
        /// </remarks>
        public int? ChunkSize
        {
            get { return GetInt("chunkSize"); }
            set { SetInt("chunkSize", value); }
        }

        /// <summary>
        /// Gets or sets the record count key.
        /// </summary>
        /// <value>
        /// The record count key.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to define the key name under which the total number of records is returned.
        /// </p>
        /// </remarks>
        public string RecordCountKey
        {
            get { return GetString("recordCountKey"); }
            set { SetString("recordCountKey", value); }
        }


        /// <summary>
        /// Gets or sets the chunk size URL key.
        /// </summary>
        /// <value>
        /// The chunk size URL key.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to define the key name of the URL parameter through which a chunked load operation can access the amount of rows per chunk.
        /// </p>
        /// </remarks>
        public string ChunkSizeUrlKey
        {
            get { return GetString("chunkSizeUrlKey"); }
            set { SetString("chunkSizeUrlKey", value); }
        }

        /// <summary>
        /// Gets or sets the chunk index URL key.
        /// </summary>
        /// <value>
        /// The chunk index URL key.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to define the key name of the URL parameter through which a chunked load operation can access the index of the currently appended chunk.
        /// </p>
        /// </remarks>
        public string ChunkIndexUrlKey
        {
            get { return GetString("chunkIndexUrlKey"); }
            set { SetString("chunkIndexUrlKey", value); }
        }

        /// <summary>
        /// Gets or sets the index of the default chunk.
        /// </summary>
        /// <value>
        /// The index of the default chunk.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to determine which chunk should be loaded automatically when the grid is loaded.
        /// </p>
        /// </remarks>
        public int? DefaultChunkIndex
        {
            get { return GetInt("defaultChunkIndex"); }
            set { SetInt("defaultChunkIndex", value); }
        }

        /// <summary>
        /// Gets or sets the index of the current chunk.
        /// </summary>
        /// <value>
        /// The index of the chunk.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to keep track of the currently loaded chunk index. The user does not need to initialize this value or manage it after that.
        /// </p>
        /// </remarks>
        public int? CurrentChunkIndex
        {
            get { return GetInt("currentChunkIndex"); }
            set { SetInt("currentChunkIndex", value); }
        }

        /// <summary>
        /// Gets or sets the load trigger.
        /// </summary>
        /// <value>
        /// The load trigger.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to select which user action will trigger a chunk load. For example, when selecting the scrollbottom trigger, the grid will load a chunk of data when reaching the bottom of the grid.
        /// </p>
        /// </remarks>
        public LoadTrigger? LoadTrigger
        {
            // Same round trip as Type: a missing entry gives null, otherwise the lower-cased name
            // is parsed back without regard to case.
            get { return GetString("loadTrigger") == null ? null : (LoadTrigger?)Enum.Parse(typeof(LoadTrigger), GetString("loadTrigger"), ignoreCase: true); }
            set { SetString("loadTrigger", value == null ? null : value.ToString().ToLower()); }
        }

        /// <summary>
        /// Gets or sets the text that should be displayed in the Load More Results button
        /// </summary>
        /// <value>
        /// The load more data text.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property allows the user to override the locale-driven text for that button for each instance of the grid.
        /// </p>
        /// </remarks>
        public string LoadMoreDataButtonText
        {
            get
            {
                return GetString("loadMoreDataButtonText");
            }
            set
            {
                SetString("loadMoreDataButtonText", value);
            }
        }


        /// <summary>
        /// Gets or sets the total records count.
        /// </summary>
        /// <value>
        /// The total records count.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to retrieve the number of records in the data source. This will indicate to the AROD feature when it has reached the end of the data source and that no new records will be appended.
        /// </p>
        /// </remarks>
        public int? TotalRecordsCount
        {
            get { return GetInt("totalRecordsCount"); }
            set { SetInt("totalRecordsCount", value); }
        }


        /// <summary>
        /// Transforms the data source based on available query string values.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        /// <param name="grid">The grid.</param>
        /// <param name="queryable">The queryable.</param>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // Without chunk keys in the request, the first chunk (index 0) is used, with ChunkSize
            // or else DEFAULT_CHUNK_SIZE rows.
            int chunkIndex = 0;
            int chunkSize = ChunkSize == null ? DEFAULT_CHUNK_SIZE : ChunkSize.Value;

            // Check for CHUNK_INDEX_KEY, CHUNK_SIZE_KEY
            string layoutKey = queryString["layout"];
            bool hasChunkKeys = false;
            // Both keys must be present. A request with only one of them keeps the defaults and is
            // treated as having no chunk keys.
            if (queryString[ChunkIndexUrlKey] != null && queryString[ChunkSizeUrlKey] != null)
            {

                // A grid with column layouts accepts chunk keys only when the request names a
                // layout, so a request meant for a child layout does not page the root grid.
                if (layoutKey != null || !(grid is IGridColumnLayoutModel))
                {

                    // When a layout is named and this grid has layouts, its Key must match. A
                    // request for another layout is ignored here.
                    if (layoutKey == null || !(grid is IGridColumnLayoutModel) || layoutKey == (grid as IGridColumnLayoutModel).Key)
                    {
                        hasChunkKeys = true;
                        // int.Parse throws FormatException on a non-numeric value and
                        // OverflowException on an out-of-range one. Neither is caught here, so a
                        // bad query string fails the request.
                        chunkIndex = int.Parse(queryString[ChunkIndexUrlKey]);
                        chunkSize = int.Parse(queryString[ChunkSizeUrlKey]);
                    }

                }
            }

            // Data is returned unsliced when Type is Local, or when Type is unset and there are
            // neither chunk keys nor a DataSourceUrl. In every other case it is sliced, even with
            // the default index 0.
            if (this.Type == OpType.Local || (this.Type == null && !hasChunkKeys && string.IsNullOrEmpty(grid.DataSourceUrl)))
            {
                queryable = (IQueryable)grid.DataSource;
            }
            else
            {
                // The count is taken before slicing so it covers the whole source. HandleResponse
                // later copies it into the response so the client can tell when no more rows
                // remain.
                TotalRecordsCount = ((IQueryable)grid.DataSource).Count();
                // Chunk index is zero-based. For example, index 2 with size 25 skips 50 rows and
                // takes rows 50–74. A last chunk that is short just returns fewer rows.
                queryable = ((IQueryable)grid.DataSource).Skip(chunkIndex * chunkSize).Take(chunkSize);
            }
        }

        /// <summary>
        /// Handles the response.
        /// </summary>
        /// <param name="result">The result.</param>
        public override void HandleResponse(LargeJsonResult result)
        {
            (result.Data as WrappedGridResponse).TotalRecordsCount = TotalRecordsCount == null ? 0 : TotalRecordsCount.Value;
        }

        /// <summary>
        /// Handles the response.
        /// </summary>
        /// <param name="response">The response.</param>
        public override void HandleResponse(WrappedGridResponse response)
        {
            // If TransformDataSource never set the count (for example on the local path), the
            // response reports 0 instead of null.
            response.TotalRecordsCount = TotalRecordsCount == null ? 0 : TotalRecordsCount.Value;
        }

    }
}
