/*
 * Runs PostgreSQL and Redshift queries for the data layer through Npgsql. Each public entry point
 * first resolves authentication through ProvidersHelper, then calls a private twin that checks the
 * credential type and builds a connection string with GetConnectionString. It then does the
 * database work in a delegate queued on context.TaskExecutor. Results and failures come back only
 * through the handler and errorHandler callbacks, never as return values. The returned TaskHandle
 * cancels by setting a flag that the background delegate checks between rows. Every exception
 * caught there is turned into a ReportPlusError by HandleException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using Infragistics.ReportPlus.Core.Logging;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Common;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using Npgsql;
using NpgsqlTypes;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
	public class PostgresClient : Infragistics.ReportPlus.DataLayer.Providers.Sql.ISqlClient
	{
		private const int ConnectionTimeoutDefault = 45;

		/// <summary>
		/// Keyed by the lower-cased CLR type names that ResolveActualColumType produces, plus
		/// "date". For example, a System.Int64 column resolves to "int64" and maps to Number, while
		/// System.String resolves to "string", is absent here, and becomes Any in GetDataType.
		/// </summary>
		public static readonly IDictionary<string, DashboardDataType> TypeMapping = new Dictionary<string, DashboardDataType>
		{
			["bigint"] = DashboardDataType.Number,
			["bit"] = DashboardDataType.Number,
			["decimal"] = DashboardDataType.Number,
			["single"] = DashboardDataType.Number,
			["double"] = DashboardDataType.Number,
			["boolean"] = DashboardDataType.Number,
			["int"] = DashboardDataType.Number,
			["int16"] = DashboardDataType.Number,
			["int32"] = DashboardDataType.Number,
			["int64"] = DashboardDataType.Number,
			["money"] = DashboardDataType.Number,
			["numeric"] = DashboardDataType.Number,
			["smallint"] = DashboardDataType.Number,
			["smallmoney"] = DashboardDataType.Number,
			["tinyint"] = DashboardDataType.Number,
			["float"] = DashboardDataType.Number,
			["date"] = DashboardDataType.Date,
			["time"] = DashboardDataType.Time,
			["timespan"] = DashboardDataType.Time,
			["datetime"] = DashboardDataType.DateTime,
			["datetime2"] = DashboardDataType.DateTime,
			["datetimeoffset"] = DashboardDataType.Time,
			["smalldatetime"] = DashboardDataType.DateTime,
			["timestamp"] = DashboardDataType.DateTime
		};

		/// <summary>
		/// When set, this overrides the data source's own database property in GetConnectionString.
		/// </summary>
		public string Database
		{
			get;
			set;
		}

		public virtual TaskHandle RunMetadataQuery(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			string query,
			bool isDatabasesQuery,
			DataLayerListSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			return ProvidersHelper.RunWithAuthenticationInfo(context, requestContext, ds, true, (authenticationInfo)
				=> RunMetadataQuery(context, requestContext, ds, authenticationInfo, query,
					handler, errorHandler), errorHandler);
		}

		/// <summary>
		/// Null authenticationInfo is accepted and leads to null credentials, so
		/// GetConnectionString falls back to integrated security. Any other type than
		/// AuthenticationCredentials is reported through errorHandler synchronously.
		/// </summary>
		private TaskHandle RunMetadataQuery(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			AuthenticationInfo authenticationInfo,
			string query,
			DataLayerListSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			if (authenticationInfo != null && !(authenticationInfo is AuthenticationCredentials))
			{
				errorHandler(new ReportPlusError("Invalid credentials type for Postgres provider"));
				return new TaskHandle();
			}

			AuthenticationCredentials credentials = (AuthenticationCredentials)authenticationInfo;

			string connectionString = GetConnectionString(context, ds, credentials, errorHandler);
			if (connectionString == null)
			{
				// Could also just return null, but the problem is that the API is not nice. In this code's context,
				// there's no way to find whether this is a synchronous error; the RunMetadataQuery() always returns a non-null task.
				return new TaskHandle();
			}

			// Captured by both the queued delegate and the returned handle's cancel action;
			// setting it stops the row loop and suppresses the success callback.
			bool cancelled = false;
			context.TaskExecutor.ExecuteAsync(
				() =>
			{
				try
				{
					using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
					using (NpgsqlCommand cmd = new NpgsqlCommand(query, connection))
					{
						connection.Open();
						NpgsqlDataReader reader = cmd.ExecuteReader(CommandBehavior.Default);
						// The schema table has one row per result column, so its row count is the
						// number of fields read from each data row.
						int num = reader.GetSchemaTable().Rows.Count;
						CPList cPList = new CPList();
						while (reader.Read() && !cancelled)
						{
							CPList cPList2 = new CPList();
							for (int i = 0; i < num; i++)
							{
								object obj = reader[i];
								// Null and DBNull both become an empty string, so every inner list
								// has exactly num entries and none is null.
								string item = (obj != null && !(obj is DBNull)) ? obj.ToString() : "";
								cPList2.Add(item);
							}
							cPList.Add(cPList2);
						}

						if (!cancelled)
						{
							handler(cPList);
						}
					}
				}
				catch (Exception e)
				{
					// The host is read only for HandleException's signature; the error still
					// reaches errorHandler on the worker thread.
					string host = (string)ds.Properties.GetObjectValue(EngineConstants.HostPropertyName);
					HandleException(context, e, host, ds.Id.ToString(), errorHandler);
				}
			}, errorHandler);
			return new TaskHandle(() => {
				cancelled = true;
			});
		}

		public virtual TaskHandle RunDataQuery(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			Infragistics.ReportPlus.DashboardModel.BaseDataSourceItem dsItem,
			string query,
			List<Field> fieldList,
			IDataLoader loader,
			DataLayerSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			return ProvidersHelper.RunWithAuthenticationInfo(context, requestContext, ds, true, (authenticationInfo)
				=> RunDataQuery(context, requestContext, ds, dsItem, authenticationInfo, query, loader,
					handler, errorHandler), errorHandler);
		}

		/// <summary>
		/// Streams rows into loader rather than building a list: Prepare gives one reusable
		/// IDataRow, each column is written into it by type, and AppendRow commits it.
		/// </summary>
		private TaskHandle RunDataQuery(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			Infragistics.ReportPlus.DashboardModel.BaseDataSourceItem dsItem,
			AuthenticationInfo authenticationInfo,
			string query,
			IDataLoader loader,
			DataLayerSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			if (authenticationInfo != null && !(authenticationInfo is AuthenticationCredentials))
			{
				errorHandler(new ReportPlusError("Invalid credentials type for Postgres provider"));
				return new TaskHandle();
			}

			AuthenticationCredentials credentials = (AuthenticationCredentials)authenticationInfo;

			string connectionString = GetConnectionString(context, ds, credentials, errorHandler);
			if (connectionString == null)
			{
				// Could also just return null, but the problem is that the API is not nice. In this code's context,
				// there's no way to find whether this is a synchronous error; the RunDataQuery() always returns a non-null task.
				return new TaskHandle();
			}

			bool cancelled = false;
			context.TaskExecutor.ExecuteAsync(
				 () =>
				 {
					 try
					 {
						 using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
						 {
							 using (NpgsqlCommand cmd = new NpgsqlCommand(query, connection))
							 {
								 connection.Open();
								 NpgsqlDataReader reader = cmd.ExecuteReader(CommandBehavior.Default);
								 DataTable dbSchema = reader.GetSchemaTable();

								 List<TableSchemaColumn> schema = GetSchema(dbSchema);
								 int numCols = schema.Count;

								 // Set the schema for the first time
								 DashboardDataType[] colTypeModels = new DashboardDataType[numCols];
								 for (int i = 0; i < numCols; i++) {
									 colTypeModels[i] = schema[i].Type;
								 }

								 IDataRow dataRow = loader.Prepare(schema, context, errorHandler);
								 // A null row means Prepare could not set up the load; the method
								 // stops without calling handler or Finished.
								 if (dataRow == null) {
									 return;
								 }

								 // On cancellation the loop ends early, but loader.Finished is
								 // still called below; only handler is skipped.
								 while (reader.Read() && !cancelled) {
									 for (int i = 0; i < numCols; ++i) {
										 object obj = reader[i];
										 if (obj == null || obj is DBNull) {
											 dataRow.SetNullValue(i);
										 } else {
											 switch (colTypeModels[i]) {
											 case DashboardDataType.Number: {
												 double? doubleValue =
													 TypeHelperObject.ConvertToNullableDouble(obj);
												 // A value that cannot be converted to double is
												 // stored as null instead of raising an error.
												 if (doubleValue != null) {
													 dataRow.SetNumericValue(i, (double)doubleValue);
												 } else {
													 dataRow.SetNullValue(i);
												 }
											 } break;
											 case DashboardDataType.Date:
											 case DashboardDataType.DateTime:
											 case DashboardDataType.Time: {
												 DateTime? dateTimeValue = (DateTime?)TypeHelperObject.ConvertTo(obj, colTypeModels[i]);
												 if (dateTimeValue == null) {
													 dataRow.SetNullValue(i);
												 } else {
													 DateTime d = (DateTime)dateTimeValue;
													 // Local times are shifted to UTC before storage,
													 // while Utc and Unspecified values are stored
													 // unchanged.
													 d = (d.Kind == DateTimeKind.Local) ? d.ToUniversalTime() : d;

													 dataRow.SetDateValue(i, d);
												 }
											 } break;
											 // Covers Any and every other type not handled above;
											 // for example, a text column is stored as its string,
											 // and other objects use ToString().
											 default: {
												 string text = obj as string;
												 if (text == null) {
													 text = obj.ToString();
												 }

												 dataRow.SetStringValue(i, text);
											 } break;
											 }
										 }
									 }
									 // A false return means the loader rejected the row, so
									 // reading stops and neither Finished nor handler is called.
									 if (!loader.AppendRow(errorHandler)) {
										 return;
									 }
								 }
								 if (!loader.Finished(false, errorHandler)) {
									 return;
								 }
							 }
						 }
						 if (!cancelled) {
							 handler();
						 }
					 }
					 catch (Exception e)
					 {
						 string host = (string)ds.Properties.GetObjectValue(EngineConstants.HostPropertyName);
						 HandleException(context, e, host, ds.Id.ToString(), errorHandler);
					 }
				 }, errorHandler);
			return new TaskHandle(() => {
				cancelled = true;
			});
		}

		public virtual TaskHandle VerifyConnection(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			AuthenticationInfo authenticationInfo,
			DataLayerSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			// With no credentials supplied, the stored ones are resolved first; supplied
			// credentials go through UnwrapEmptyCredentials before use.
			if (authenticationInfo == null)
			{
				return ProvidersHelper.RunWithAuthenticationInfo(context, requestContext, ds, true, (authInfo)
					=> VerifyConnectionImpl(context, requestContext, ds, authInfo, handler, errorHandler), errorHandler);
			}

			return VerifyConnectionImpl(context, requestContext, ds, ProvidersHelper.UnwrapEmptyCredentials(authenticationInfo),
				handler, errorHandler);
		}

		public virtual TaskHandle RunWithConnection(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			Infragistics.ReportPlus.DashboardModel.BaseDataSourceItem dsItem,
			DataLayerObjectSuccessBlock block,
			DataLayerErrorBlock errorHandler)
		{
			return ProvidersHelper.RunWithAuthenticationInfo(context, requestContext, ds, false,
				(authenticationInfo)
				=> RunWithConnectionInternal(context, requestContext, ds, dsItem, authenticationInfo,
					block, errorHandler), errorHandler);
		}

		/// <summary>
		/// Unlike the query methods, the caller's block receives the open connection while running
		/// impersonated with the credentials. The connection is disposed as soon as the block
		/// returns, so the block must finish its work synchronously.
		/// </summary>
		private TaskHandle RunWithConnectionInternal(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			Infragistics.ReportPlus.DashboardModel.BaseDataSourceItem dsItem,
			AuthenticationInfo authenticationInfo,
			DataLayerObjectSuccessBlock block,
			DataLayerErrorBlock errorHandler)
		{
			if (authenticationInfo != null && !(authenticationInfo is AuthenticationCredentials))
			{
				errorHandler(new ReportPlusError("Invalid credentials type for Postgres provider"));
				return new TaskHandle();
			}

			AuthenticationCredentials credentials = (AuthenticationCredentials)authenticationInfo;
			string connectionString = GetConnectionString(context, ds, credentials, errorHandler);
			if (connectionString == null)
			{
				// Could also just return null, but the problem is that the API is not nice. In this code's context,
				// there's no way to find whether this is a synchronous error; the RunWithConnection() always returns a non-null task.
				return new TaskHandle();
			}

			bool cancelled = false;
			context.TaskExecutor.ExecuteAsync(() => {
				try
				{
					context.Impersonation.RunImpersonated(requestContext.UserContext, credentials, () =>
					{
						using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
						{
							// A cancel that arrives before the delegate runs means the connection
							// is never opened and block is never called.
							if (!cancelled)
							{
								connection.Open();
								block(connection);
							}
						}
					});
				}
				catch (Exception e)
				{
					string host = (string)ds.Properties.GetObjectValue(EngineConstants.HostPropertyName);
					HandleException(context, e, host, ds.Id.ToString(), errorHandler);
				}
			}, errorHandler);
			return new TaskHandle(() => {
				cancelled = true;
			});
		}

		private TaskHandle VerifyConnectionImpl(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			Infragistics.ReportPlus.DashboardModel.BaseDataSource ds,
			AuthenticationInfo authenticationInfo,
			DataLayerSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			if (authenticationInfo != null && !(authenticationInfo is AuthenticationCredentials))
			{
				errorHandler(new ReportPlusError("Invalid credentials type for Postgres provider"));
				return new TaskHandle();
			}

			AuthenticationCredentials credentials = (AuthenticationCredentials)authenticationInfo;

			string connectionString = GetConnectionString(context, ds, credentials, errorHandler);
			if (connectionString == null)
			{
				// Could also just return null, but the problem is that the API is not nice. In this code's context,
				// there's no way to find whether this is a synchronous error; the VerifyConnection() always returns a non-null task.
				return new TaskHandle();
			}

			// Cancellation here uses the handle's own IsCancelled state instead of a captured
			// flag; a cancelled check still opens the connection, then reports
			// TaskCanceledException instead of success.
			TaskHandle task = new TaskHandle();

			context.TaskExecutor.ExecuteAsync(() => {
				try
				{
					using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
					{
						connection.Open();
					}

					if (task.IsCancelled)
					{
						errorHandler(ReportPlusError.CreateError(new TaskCanceledException()));
					}
					else
					{
						handler();
					}
				}
				catch (Exception e)
				{
					string host = (string)ds.Properties.GetObjectValue(EngineConstants.HostPropertyName);
					HandleException(context, e, host, ds.Id.ToString(), errorHandler);
				}

			}, errorHandler);

			return task;
		}

		/// <summary>
		/// The database comes from Database, then the data source's database property, then
		/// "template1". The port comes from the port property, else 5439 for Redshift or 5432.
		/// </summary>
		protected virtual string GetConnectionString(IDataLayerContext context, BaseDataSource ds,
			AuthenticationCredentials credentials, DataLayerErrorBlock errorHandler)
		{
			string host = (string) ds.Properties.GetObjectValue(EngineConstants.HostPropertyName);
			string database = this.Database;
			if (string.IsNullOrEmpty(database))
			{
				database = (string)ds.Properties.GetObjectValue(EngineConstants.DatabasePropertyName);
			}

			database = string.IsNullOrEmpty(database) ? "template1" : database;
			int port = ds.Properties.ContainsKey(EngineConstants.PortPropertyName) ? ds.Properties.GetIntValue(EngineConstants.PortPropertyName) : GetDefaultPort(ds);

			NpgsqlConnectionStringBuilder connectionStringBuilder = new NpgsqlConnectionStringBuilder
			{
				Host = host,
				Port = port,
				// Set only when no user is given (the block below decides otherwise): setting it at
				// all throws NotSupportedException on Mono.
				IntegratedSecurity = string.IsNullOrEmpty(credentials?.User),
				Timeout = ConnectionTimeoutDefault,
				Database = database
			};

			if (port != -1)
			{
				connectionStringBuilder.Port = port;
			}
			else
			{
				connectionStringBuilder.Port = GetDefaultPort(ds);
			}

			if (!string.IsNullOrEmpty(credentials?.User)) {

				connectionStringBuilder.IntegratedSecurity = !string.IsNullOrEmpty(credentials.Domain);

				connectionStringBuilder.Username = !string.IsNullOrEmpty(credentials.Domain) ?
					credentials.Domain + "\\" + credentials.User : credentials.User;

				connectionStringBuilder.Password = credentials.Password;
				connectionStringBuilder.Database = database;
			}

			// Redshift mode is chosen either by provider key or by a host ending in
			// ".redshift.amazonaws.com", so a Postgres-keyed source pointing at Redshift still
			// gets it.
			if (ds.Provider == ProviderKeys.RedshiftProviderKey || host.EndsWith(".redshift.amazonaws.com"))
			{
				connectionStringBuilder.ServerCompatibilityMode = ServerCompatibilityMode.Redshift;
			}

			return connectionStringBuilder.ToString();
		}

		/// <summary>
		/// Only the provider key decides the default, so a Redshift host under the Postgres key
		/// defaults to 5432.
		/// </summary>
		private static int GetDefaultPort(BaseDataSource ds)
		{
			if (ds.Provider == Infragistics.ReportPlus.DataLayer.Api.ProviderKeys.RedshiftProviderKey)
			{
				return 5439;
			}

			return 5432;
		}

		/// <summary>
		/// Builds one TableSchemaColumn per schema-table row, in column order, which RunDataQuery
		/// relies on when indexing reader values by position.
		/// </summary>
		private List<TableSchemaColumn> GetSchema(DataTable dbSchema)
		{
			List<TableSchemaColumn> result = new List<TableSchemaColumn>();
			foreach (DataRow dataRow in dbSchema.Rows)
			{
				var columnSchema = new TableSchemaColumn();
				columnSchema.Name = dataRow["ColumnName"] as string;
				columnSchema.Label = columnSchema.Name;

				string actualColumType = ResolveActualColumType(dataRow);
				columnSchema.Type = this.GetDataType(actualColumType);

				NativeTypedDictionary colNativeProps = new NativeTypedDictionary();
				if (actualColumType != null)
				{
					// The resolved type name is kept as a native property, and the normalized type
					// is added only for the boolean type name.
					colNativeProps.SetObjectValue("DataType", actualColumType);
					string normType = NormalizeDataType(actualColumType);
					if (normType != null)
					{
						colNativeProps.SetObjectValue(EngineConstants.NormalizedDataTypePropertyName, normType);
					}
				}
				columnSchema.Properties = colNativeProps;

				result.Add(columnSchema);
			}
			return result;
		}

		protected virtual DashboardDataType GetDataType(string dbType)
		{
			if (!TypeMapping.ContainsKey(dbType))
			{
				return DashboardDataType.Any;
			}
			return TypeMapping[dbType];
		}

		/// <summary>
		/// DateTime columns are reported as "date" when Npgsql exposes them as NpgsqlDate or with a
		/// ProviderType value of 7; otherwise the CLR type name is lower-cased, so DateTime becomes
		/// "datetime".
		/// </summary>
		private string ResolveActualColumType(DataRow dataRow)
		{
			Type type;
			if ((type = dataRow["DataType"] as Type) == typeof(DateTime))
			{
				if (dataRow["ProviderSpecificDataType"] as Type == typeof(NpgsqlDate))
				{
					return "date";
				}
				int? num = dataRow["ProviderType"] as int?;
				if (num.HasValue && num.Value == 7)
				{
					return "date";
				}
			}
			return type.Name.ToLowerInvariant();
		}

		/// <summary>
		/// Postgres errors keep their SQLSTATE-derived code, and query errors also carry the data
		/// source id. Socket failures become Connection errors, and anything else goes through
		/// ReportPlusError.CreateError.
		/// </summary>
		protected virtual void HandleException(
			IDataLayerContext context,
			Exception exc,
			string host,
			string dsId,
			DataLayerErrorBlock errorHandler)
		{
			if (exc is PostgresException)
			{
				PostgresException ex = exc as PostgresException;
				var error = new ReportPlusError(PostgresMetadataProvider.GetRPErrorCodeFromProviderErrorCode(ex.SqlState), ex.Message, exc);
				if (error.ErrorCode == ReportPlusErrorCode.QueryError)
				{
					error.AddAdditionalInfo(ReportPlusError.ADDITIONAL_INFO_DS_ID, dsId);
				}
				errorHandler(error);
			}
			else if (exc is System.Net.Sockets.SocketException)
			{
				errorHandler(new ReportPlusError(ReportPlusErrorCode.Connection, exc.Message, exc));
			}
			else
			{
				errorHandler(ReportPlusError.CreateError(exc));
			}
		}


		/// <summary>
		/// Returns the name unchanged only for the boolean type field and null for every other
		/// type, in which case GetSchema adds no normalized property.
		/// </summary>
		private string NormalizeDataType(string dataTypeName)
		{
			if (dataTypeName == EngineConstants.BooleanDataTypeField)
			{
				return dataTypeName;
			}
			else
			{
				return null;
			}
		}
	}


}
