/*
 * Supplies the BigQuery-specific pieces that BaseSqlQueryGenerator needs to turn dataset queries
 * into SQL. It provides a BigQueryBuilder for query text and a BigQueryDatasetQueryVisitor for
 * walking a DatasetQuery. Blending queries, given as a CQL select statement, are rejected with an
 * error and a null result.
 */
using System;
using System.Collections.Generic;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Providers.Composite.Cql;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;

namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    internal class BigQueryGenerator : BaseSqlQueryGenerator
    {
        public BigQueryGenerator(string table, DatasetMetadata dsMetadata) : base(table, dsMetadata)
        {
        }

        public override IQuery GenerateQuery(IDataLayerContext context, CqlSelectStatementNode cqlStatement, DataLayerErrorBlock errorHandler)
        {
            errorHandler.Invoke(new ReportPlusError("Data Blending not supported"));
            // Null is returned after the error, so no query object exists for blended data.
            return null;
        }


        protected override SqlBaseQueryBuilder GetNewQueryBuilder(String tableName, List<Field> filters, IDataLayerContext dataLayerContext,
            IDataLayerRequestContext requestContext, SummarizationSpec summarizationSpec, DatasetMetadata metadata)
        {
            // Every argument is passed through unchanged, and a new builder is created for each
            // query the base class generates.
            return new BigQueryBuilder(tableName, filters, dataLayerContext, requestContext, summarizationSpec, metadata);
        }

        protected override String GetSafeIdentifier(String name)
        {
            return null;
        }

        protected override BaseSqlDatasetQueryVisitor CreateDatasetQueryVisitor(IDataLayerContext context, DatasetQuery query)
        {
            // The visitor is constructed from the context alone, and a fresh one is created for
            // each call.
            return new BigQueryDatasetQueryVisitor(context);
        }
    }
}
