/*
 * Adapts a BigQuery table to the dataset-storage interface for server-side aggregation, where rows
 * are not loaded into local storage. The constructor captures the contexts, table name, metadata
 * and data source objects. GetQueryGenerator hands the table and metadata to a BigQueryGenerator.
 * RunColumnsQuery sends finished SQL to BigQueryClient and returns the result through a
 * LoaderToQueryResultAdapter. The loading, row, iterator and loader-query members do nothing,
 * return null or a fixed value, or report an error through the supplied handler, so callers must
 * use the query path.
 */
using System;
using System.Collections.Generic;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using Infragistics.ReportPlus.DataLayer.Providers.Composite.Cql;

namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    internal class BigQueryAggregationDatasetStorage : IDbDatasetStorage
    {
        /// <summary>
        /// Passed unchanged, together with _metadata, into each BigQueryGenerator that
        /// GetQueryGenerator creates.
        /// </summary>
        private readonly string _tableName;
        private readonly DatasetMetadata _metadata;
        /// <summary>
        /// _ds and _dsItem are only read in RunColumnsQuery, where they are forwarded to
        /// BigQueryClient.RunQuery to pick the source the SQL runs against.
        /// </summary>
        private readonly BaseDataSource _ds;
        private readonly BaseDataSourceItem _dsItem;
        private readonly IDataLayerContext _context;
        private readonly IDataLayerUserContext _userContext;


        private static readonly ILogger logger = LoggerFactory.Instance.GetLogger(nameof(BigQueryAggregationDatasetStorage));


        public BigQueryAggregationDatasetStorage(IDataLayerContext context, IDataLayerUserContext userContext, string tableName, DatasetMetadata metadata,
            BaseDataSource ds, BaseDataSourceItem dsItem)
        {
            _context = context;
            _userContext = userContext;
            _tableName = tableName;
            _metadata = metadata;
            _ds = ds;
            _dsItem = dsItem;
        }

        public string Path => null;

        public void AttachDataset(IDbDataset dataset, String alias)
        {
            
        }

        public void BeginLoading(DataLayerErrorBlock errorHandler)
        {
            // BeginLoading and EndLoading both report the same error, so a caller that tries to
            // fill this storage row by row fails at the first step.
            errorHandler.Invoke(new ReportPlusError("Data loading not supported"));
        }

        public void CloseConnection()
        {
        }

        public IDataRow CreateRow()
        {
            return null;
        }

        public bool EndLoading(DataLayerErrorBlock errorHandler)
        {
            errorHandler.Invoke(new ReportPlusError("Data loading not supported"));
            // Returns false after reporting the error, so the caller also sees the loading as
            // failed.
            return false;
        }

        public DatasetMetadata GetMetadata()
        {
            return _metadata;

        }

        public IQueryGenerator GetQueryGenerator()
        {
            // A new generator is built on every call, but all of them share the same table name
            // and metadata instance.
            return new BigQueryGenerator(_tableName, _metadata);
        }

        public DatasetStats GetStats(List<TableSchemaColumn> schema)
        {
            return null;
        }

        public void Merge(IDbDatasetStorage storage)
        {
            
        }

        public bool RowFinished(IDataRow row, DataLayerErrorBlock errorHandler)
        {
            return true;
        }

        public bool SupportsSecondaryLoaders()
        {
            return false;
        }

        public void RunColumnsQuery(IDataLayerRequestContext requestContext, string sql, List<DatasetField> fields, int maxRowsToRead, DataLayerObjectSuccessBlock handler,
            DataLayerErrorBlock errorHandler)
        {
            // The adapter is built from the storage parameters of the data-layer context and this
            // request. RunQuery feeds rows into it as a loader, and its QueryResult is read only
            // once the success callback runs.
            var loader = new LoaderToQueryResultAdapter(EngineUtility.DatasetStorageParams(_context, requestContext));

            {
                // The success callback passes the filled adapter's result to handler; failures go
                // to errorHandler instead, and handler is then not called from this lambda.
                BigQueryClient.RunQuery(_context, requestContext, sql, _ds, _dsItem, loader,
                    () => { handler.Invoke(loader.QueryResult); }, errorHandler);
            }
        }

        public void RunCqlLoaderQuery(IDataLayerRequestContext requestContext, string query, List<DatasetField> fields, IDataLoader loader, IDataRow row,
            CPList datasetsAlias,
            Dictionary<String, Object> datasetsByAlias, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // Loader-based queries, including this CQL variant, only report an error and never
            // invoke handler.
            errorHandler.Invoke(new ReportPlusError("Not implemented"));
        }

        public void RunLoaderQuery(IDataLayerRequestContext requestContext, string sql, List<DatasetField> fields, IDataLoader loader, IDataRow row,
            DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            errorHandler.Invoke(new ReportPlusError("Not implemented"));
        }

        public void KeepData()
        {
        }

        public IDatasetIterator Iterator(DataLayerErrorBlock errorHandler)
        {
            // Returns null after reporting the error, so callers must not use the result without
            // checking.
            errorHandler.Invoke(new ReportPlusError("Iterator not implemented for BigQuery storage"));
            return null;
        }
    }
}
