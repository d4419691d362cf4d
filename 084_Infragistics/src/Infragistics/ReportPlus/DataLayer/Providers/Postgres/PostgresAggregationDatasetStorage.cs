/*
 * Exposes a Postgres table as a dataset storage that only answers queries and never holds rows.
 * The loading calls (BeginLoading, EndLoading, CreateRow, RowFinished) do not load anything, and
 * the two begin/end calls report "Data loading not supported" through the error handler. Queries
 * are built by a PostgresQueryGenerator over the stored table name and metadata. The two SQL run
 * methods obtain a connection through PostgresClient.RunWithConnection, log the SQL, cast the
 * connection to NpgsqlConnection and hand it to the base class's DbConnection overload. The fields
 * set by the constructor are not reassigned anywhere in the class.
 */
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Engine;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
  public class PostgresAggregationDatasetStorage : BaseQueryableStorage, IDbDatasetStorage
  {
    protected string _tableName;
    protected DatasetMetadata _metadata;
    /// <summary>
    /// Used by both run methods to obtain a connection for the stored data source and item.
    /// </summary>
    private PostgresClient _client;
    private BaseDataSource _ds;
    private BaseDataSourceItem _dsItem;
    private IDataLayerContext _context;
    private IDataLayerUserContext _userContext;
    private static readonly ILogger logger = LoggerFactory.Instance.GetLogger(nameof (PostgresAggregationDatasetStorage));

    public PostgresAggregationDatasetStorage(
      IDataLayerContext context,
      IDataLayerUserContext userContext,
      string tableName,
      PostgresClient client,
      DatasetMetadata metadata,
      BaseDataSource ds,
      BaseDataSourceItem dsItem)
      : base(context, userContext)
    {
      this._context = context;
      this._userContext = userContext;
      this._tableName = tableName;
      this._client = client;
      this._metadata = metadata;
      this._ds = ds;
      this._dsItem = dsItem;
    }

    protected override DateTime ReadDateValue(DbDataReader reader, int column)
    {
      DateTime dateTime = reader.GetDateTime(column);
      // An Unspecified Kind is relabelled as UTC with the same wall-clock fields, while Local or
      // Utc values pass through unchanged. Rebuilding from year through millisecond drops any
      // ticks below one millisecond.
      return dateTime.Kind == DateTimeKind.Unspecified ? new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, DateTimeKind.Utc) : dateTime;
    }

    public string Path
    {
      get
      {
        // Path is the table name given to the constructor.
        return this._tableName;
      }
    }

    public void AttachDataset(IDbDataset dataset, string alias)
    {
    }

    public void BeginLoading(DataLayerErrorBlock errorHandler)
    {
      // Loading into this storage is not supported, so the error is reported as soon as loading
      // begins.
      errorHandler.Invoke(new ReportPlusError("Data loading not supported"));
    }

    public void CloseConnection()
    {
    }

    public IDataRow CreateRow()
    {
      // No rows are ever created because nothing is loaded into this storage.
      return (IDataRow) null;
    }

    public bool EndLoading(DataLayerErrorBlock errorHandler)
    {
      errorHandler.Invoke(new ReportPlusError("Data loading not supported"));
      // Returns false after reporting the error, so callers see loading as unsuccessful.
      return false;
    }

    public DatasetMetadata GetMetadata()
    {
      return this._metadata;
    }

    public virtual IQueryGenerator GetQueryGenerator()
    {
      // A new generator is built on each call from the same table name and metadata.
      return (IQueryGenerator) new PostgresQueryGenerator(this._tableName, this._metadata);
    }

    public DatasetStats GetStats(List<TableSchemaColumn> schema)
    {
      return (DatasetStats) null;
    }

    public void Merge(IDbDatasetStorage storage)
    {
    }

    public bool RowFinished(IDataRow row, DataLayerErrorBlock errorHandler)
    {
      return true;
    }

    public void RunColumnsQuery(
      IDataLayerRequestContext requestContext,
      string sql,
      List<DatasetField> fields,
      int maxRowsToRead,
      DataLayerObjectSuccessBlock handler,
      DataLayerErrorBlock errorHandler)
    {
      // RunWithConnection invokes the callback with a connection object and is given errorHandler
      // for failures in obtaining it.
      this._client.RunWithConnection(this._context, requestContext, this._ds, this._dsItem, (DataLayerObjectSuccessBlock) (connectionObject =>
      {
        PostgresAggregationDatasetStorage.logger.Debug("[Postgres] running query: {}", (object) sql);
        NpgsqlConnection connection = (NpgsqlConnection) connectionObject;
        try
        {
          QueryResult queryResult = this.RunColumnsQuery((DbConnection) connection, sql, fields, maxRowsToRead, errorHandler);
          // The handler is called only when the base overload returns a result, and a null result
          // ends the call here.
          if (queryResult == null)
            return;
          handler((object) queryResult);
        }
        catch (Exception ex)
        {
          // Any exception thrown while running the query goes to errorHandler, and ToString stands
          // in when the message is null.
          errorHandler(ReportPlusError.CreateError(ex, ex.Message ?? ex.ToString()));
        }
      }), errorHandler);
    }

    public void RunCqlLoaderQuery(
      IDataLayerRequestContext requestContext,
      string query,
      List<DatasetField> fields,
      IDataLoader loader,
      IDataRow row,
      CPList datasetsAlias,
      Dictionary<string, object> datasetsByAlias,
      DataLayerSuccessBlock handler,
      DataLayerErrorBlock errorHandler)
    {
      // CQL loader queries are refused outright.
      errorHandler.Invoke(new ReportPlusError("Not implemented"));
    }

    public void RunLoaderQuery(
      IDataLayerRequestContext requestContext,
      string sql,
      List<DatasetField> fields,
      IDataLoader loader,
      IDataRow row,
      DataLayerSuccessBlock handler,
      DataLayerErrorBlock errorHandler)
    {
      this._client.RunWithConnection(this._context, requestContext, this._ds, this._dsItem, (DataLayerObjectSuccessBlock) (connectionObject =>
      {
        PostgresAggregationDatasetStorage.logger.Debug("[Postgres] running query: {}", (object) sql);
        NpgsqlConnection connection = (NpgsqlConnection) connectionObject;
        // The loader and target row are passed unchanged to the base overload, which receives both
        // handler and errorHandler.
        this.RunLoaderQuery((DbConnection) connection, sql, fields, loader, row, handler, errorHandler);
      }), errorHandler);
    }

    public bool SupportsSecondaryLoaders()
    {
      // Reports to callers that this storage has no secondary-loader support.
      return false;
    }

    public void KeepData()
    {
    }
  }
}
