/*
 * Connects BigQuery to the shared SQL provider pipeline. Queries are built by a BigQueryBuilder
 * and run through this same object, which serves as its own SQL client and passes execution to
 * BigQueryClient. A connection is verified by listing projects, and metadata queries are rejected.
 * Aggregation is always reported as supported. It is served by a DbDataset over
 * BigQueryAggregationDatasetStorage, after calculated fields are turned into BigQuery SQL
 * expressions.
 */
using System.Collections.Generic;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Db;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using Infragistics.ReportPlus.DataLayer.Providers.Sql;


namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    public class BigQueryDataProvider : SqlBaseProvider
        , ISqlClient
        , ITableAggregationDataProvider
    {
        /// <summary>
        /// A single metadata provider instance is created per data provider and returned by every
        /// GetMetadataProvider call.
        /// </summary>
        private readonly BigQueryMetadataProvider metadataProvider = new BigQueryMetadataProvider();

        /// <summary>
        /// Identifiers in the generated SQL are quoted with double quotes, the delimiter handed to
        /// the base class.
        /// </summary>
        public BigQueryDataProvider()
        : base( SqlIdentifierDelimiterType.DoubleQuote )
        {
        }


        public override string ProviderKey
        {
            get
            {
                return Api.ProviderKeys.BigQueryProviderKey;
            }
        }

        public override Api.IMetadataProvider GetMetadataProvider()
        {
            return metadataProvider;
        }
        public override string GetProviderId()
        {
            return this.ProviderKey;
        }

        /// <summary>
        /// Both arguments are ignored, so the same instance acts as the client for every data
        /// source and item.
        /// </summary>
        protected override ISqlClient CreateClient(BaseDataSource ds, BaseDataSourceItem dsItem)
        {
            return this;
        }

        /// <summary>
        /// Execution is passed to BigQueryClient, and fieldList is not forwarded.
        /// </summary>
        public Api.TaskHandle RunDataQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, BaseDataSourceItem dsItem, string query, List<Field> fieldList, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {

            return BigQueryClient.RunQuery(context, requestContext, query, ds, dsItem, loader, handler, errorHandler);
        }
        public Api.TaskHandle RunMetadataQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, string query, bool isDatabasesQuery, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // Metadata queries are not supported here. The error handler is called before
            // returning, and the returned handle is empty.
            errorHandler(new ReportPlusError("Metadata query doesn't apply for this provider"));
            return new Api.TaskHandle();
        }

        public Api.TaskHandle VerifyConnection(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, AuthenticationInfo authenticationInfo, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // A successful project listing counts as a valid connection. The listed items are
            // discarded, and authenticationInfo is not used.
            return BigQueryClient.Projects(context, requestContext, ds, (List<Api.MetadataItem> items) => { handler(); }, errorHandler);
        }
        public override bool IsAggregationSupported(BaseDataSource ds, BaseDataSourceItem dsItem, SummarizationSpec summarization)
        {
            return true;
        }

        /// <summary>
        /// Builds the dataset without running a query. Metadata for the selected fields, plus one
        /// field per calculated field, is wrapped in a DbDataset and passed to handler
        /// synchronously, and then an empty handle is returned.
        /// </summary>
        public override Api.TaskHandle GetAggregationDataset(IDataLayerContext context, ProviderDataRequest request, List<Field> sortedCalculatedFields, DataLayerObjectSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            string tableName = GetTableNameOrSubQuery(request.DataSource, request.DataSourceItem, false);
            DatasetMetadata aggMetadata = Engine.Util.EngineUtility.GetMetadataFromFields(tableName, request.SelectedFields);

            int calculatedFieldCount = sortedCalculatedFields == null ? 0 : sortedCalculatedFields.Count;
            if (calculatedFieldCount > 0)
            {
                // The expressions come back in the same order as sortedCalculatedFields, and the
                // loop below relies on that to pair cfExpressions[idx] with field idx. A null list
                // counts as zero calculated fields, so this step is skipped.
                List<string> cfExpressions = new Engine.Transformations.CalculatedFieldsTransformation(sortedCalculatedFields, sortedCalculatedFields).GetSelectClause(context, aggMetadata, new BigQueryGenerator(tableName, aggMetadata), null, errorHandler);
                if (cfExpressions == null)
                {
                    // A null result means expression generation failed, so handler is never
                    // called.
                    return new Api.TaskHandle();
                }
                for (int idx = 0; idx < calculatedFieldCount; ++idx)
                {
                    Field sortedCalculatedField = sortedCalculatedFields[idx];
                    DatasetField datasetCalcField = new DatasetField(sortedCalculatedField.FieldName, sortedCalculatedField.FieldType);
                    datasetCalcField.Expression = cfExpressions[idx];

                    aggMetadata.Fields.Add(datasetCalcField);
                }
            }

            // request.RequestContext must be a BaseRequestContext, because its UserContext is read
            // through a cast that throws otherwise.
            var ds = new DbDataset(new BigQueryAggregationDatasetStorage(context, ((BaseRequestContext)request.RequestContext).UserContext, tableName, aggMetadata, request.DataSource, request.DataSourceItem));

            handler(ds);

            return new Api.TaskHandle();
        }
        protected override SqlBaseQueryBuilder GetQueryBuilder(string tableName, List<Field> selectedFields, List<Field> filters, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext)
        {
            return new BigQueryBuilder(tableName, filters, dataLayerContext, requestContext)
            {
                SelectedFields = selectedFields
            };
        }
        protected override string GetTableName(BaseDataSource dataSource, BaseDataSourceItem dsItem)
        {
            return BigQueryProviderModel.TableName(dsItem);
        }
    }
}
