/*
 * Supplies the Postgres-specific pieces that the base SQL query generator asks for. These are a
 * PostgresQueryBuilder for each query, double-quoted identifiers and a PostgresDatasetQueryVisitor
 * for dataset expressions. Generating from a CQL statement is refused through the error handler
 * and returns null.
 */
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Providers.Composite.Cql;
using System.Collections.Generic;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
  public class PostgresQueryGenerator : BaseSqlQueryGenerator
  {
    public PostgresQueryGenerator(string table, DatasetMetadata dsMetadata)
      : base(table, dsMetadata)
    {
    }

    protected override SqlBaseQueryBuilder GetNewQueryBuilder(
      string tableName,
      List<Field> filters,
      IDataLayerContext dataLayerContext,
      IDataLayerRequestContext requestContext,
      SummarizationSpec summarizationSpec,
      DatasetMetadata metadata)
    {
      // All arguments are passed through unchanged to the Postgres builder.
      return (SqlBaseQueryBuilder) new PostgresQueryBuilder(tableName, filters, dataLayerContext, requestContext, summarizationSpec, metadata);
    }

    protected override string GetSafeIdentifier(string name)
    {
      // Uses the same quoting rule as the visitor: embedded double quotes are doubled and null
      // becomes "".
      return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
    }

    protected override BaseSqlDatasetQueryVisitor CreateDatasetQueryVisitor(
      IDataLayerContext context,
      DatasetQuery query)
    {
      return (BaseSqlDatasetQueryVisitor) new PostgresDatasetQueryVisitor(context);
    }

    public override IQuery GenerateQuery(
      IDataLayerContext context,
      CqlSelectStatementNode cqlStatement,
      DataLayerErrorBlock errorHandler)
    {
      // CQL input is not supported for Postgres, so callers receive the error and a null query.
      errorHandler.Invoke(new ReportPlusError("Not implemented"));
      return (IQuery) null;
    }
  }
}
