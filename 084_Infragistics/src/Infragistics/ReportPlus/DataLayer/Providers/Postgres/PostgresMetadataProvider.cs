/*
 * Answers metadata requests for a PostgreSQL data source by building catalog queries as SQL text
 * and running them through a PostgresClient. Database names come from pg_database. Tables, views
 * and functions that have parameters come from three queries handed together to the base class,
 * and AddDbElements turns result rows into SqlElementInfo objects. Schema and function names are
 * hex-encoded before they enter a query and are compared against encode(...,'hex') of the catalog
 * column. GetParameters reads a function's parameters in ordinal order, and PostgresProvider calls
 * it before it calls a function.
 */
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using Infragistics.ReportPlus.DataLayer.Providers.Sql;
using System;
using System.Text;
using System.Collections.Generic;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DashboardModel;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
	public class PostgresMetadataProvider : SqlBaseMetadataProvider
	{
		/// <summary>
		/// Built on the first call of GetAuthenticationErrorCodes and then reused by every later
		/// caller, across instances.
		/// </summary>
		static CPList _authenticationErrorCodes;

		private static CPList GetAuthenticationErrorCodes()
		{
			if (_authenticationErrorCodes == null)
			{
				// Reference taken from https://www.postgresql.org/docs/current/static/errcodes-appendix.html 
				_authenticationErrorCodes = new CPList();
				_authenticationErrorCodes.Add("28P01"); // invalid_password
				_authenticationErrorCodes.Add("08001"); // sqlclient_unable_to_establish_sqlconnection
			}

			return _authenticationErrorCodes;
		}

		/// <summary>
		/// Maps a PostgreSQL SQLSTATE code to a ReportPlus error: either of the two listed codes
		/// gives AuthenticationFailed, and any other code gives GeneralError.
		/// </summary>
		public static ReportPlusErrorCode GetRPErrorCodeFromProviderErrorCode(string code)
		{
			if (GetAuthenticationErrorCodes().Contains(code)) return ReportPlusErrorCode.AuthenticationFailed;

			return ReportPlusErrorCode.GeneralError;
		}

		protected override TaskHandle GetDatabases(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler)
		{
			string query = "SELECT datname FROM pg_database";
			// CreateClient(null) leaves the client's Database unset, because listing databases
			// needs no particular one; each returned row becomes one SqlDatabaseInfo through
			// CreateDatabases.
			return this.CreateClient(null).RunMetadataQuery(context, requestContext, ds, query, true, (databases) =>
			{
				handler(CreateDatabases(databases));
			}, errorHandler);
		}

		protected override int GetDefaultPort()
		{
			return 5432;
		}

		protected override string GetMainProviderIcon()
		{
			return PostgreSqlDesignerConstants.PostgresIcon;
		}

		protected override string GetProviderId()
		{
			return ProviderKeys.PostgresProviderKey;
		}

		/// <summary>
		/// Appends one WHERE condition on schemaColumnName. A non-blank schema must already be
		/// hex-encoded, because the column is converted to hex text and compared with it as a
		/// string literal. A blank schema instead excludes the two system schemas, so every user
		/// schema is listed.
		/// </summary>
		private void GenerateSchemaFilter(string schema, string schemaColumnName, StringBuilder builder)
		{
			if (!NativeStringUtility.IsNullOrWhiteSpace(schema))
			{
				builder.Append("encode(");
				builder.Append(schemaColumnName);
				builder.Append("::bytea,'hex') = '");
				builder.Append(schema);
				builder.Append("'");
			}
			else
			{
				builder.Append(schemaColumnName);
				builder.Append(" NOT IN ('information_schema', 'pg_catalog')");
			}
		}

		protected override TaskHandle GetTablesAndViews(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, string database, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler)
		{
			// The schema property is optional; when present it is hex-encoded once here and reused
			// by all three filters below.
			string schema = (string)ds.Properties.GetObjectValue(EngineConstants.SchemaPropertyName);

			if (!NativeStringUtility.IsNullOrWhiteSpace(schema))
				schema = EngineUtility.HexEncodeString(schema, false);

			StringBuilder tableQueryBuilder = new StringBuilder();
			tableQueryBuilder.Append("SELECT schemaname, tablename FROM pg_tables WHERE ");
			GenerateSchemaFilter(schema, "schemaname", tableQueryBuilder);
			string tableQuery = NativeDataLayerUtility.GetStringFromBuilder(tableQueryBuilder);

			StringBuilder viewQueryBuilder = new StringBuilder();
			viewQueryBuilder.Append("SELECT schemaname, viewname FROM pg_views WHERE ");
			GenerateSchemaFilter(schema, "schemaname", viewQueryBuilder);
			string viewQuery = NativeDataLayerUtility.GetStringFromBuilder(viewQueryBuilder);

			var functionQueryBuilder = new StringBuilder();
			// select functions with at least one input parameter.
			functionQueryBuilder.Append("SELECT routines.specific_schema, routines.routine_name\n");
			functionQueryBuilder.Append("FROM information_schema.routines\n");
			functionQueryBuilder.Append("WHERE ");
			GenerateSchemaFilter(schema, "specific_schema", functionQueryBuilder);
			// The correlated subquery counts parameter rows with a non-null parameter_mode for the
			// same schema and routine name, so routines with no parameters are left out.
			functionQueryBuilder.Append("\nAND (\n");
			functionQueryBuilder.Append("SELECT COUNT(*) FROM information_schema.routines r\n");
			functionQueryBuilder.Append("LEFT JOIN information_schema.parameters ON routines.specific_name = parameters.specific_name\n");
			functionQueryBuilder.Append("WHERE r.specific_schema = routines.specific_schema AND r.routine_name = routines.routine_name\n");
			functionQueryBuilder.Append("AND parameters.parameter_mode IS NOT NULL) > 0\n");
			string functionQuery = NativeDataLayerUtility.GetStringFromBuilder(functionQueryBuilder);

			PostgresClient client = CreateClient(database);

			// The three QueryInfo entries go to the base GetDbElements starting at index 0 with an
			// empty error list; each entry tags its rows with its own element type.
			CPList errors = new CPList();
			CPList queryInfos = new CPList();
			queryInfos.Add(new QueryInfo(tableQuery, SqlElementType.Table));
			queryInfos.Add(new QueryInfo(viewQuery, SqlElementType.View));
			queryInfos.Add(new QueryInfo(functionQuery, SqlElementType.TableValuedFunction));

			return this.GetDbElements(context, requestContext, ds, client, database, queryInfos, 0, errors, (list) =>
			{
				handler(list);
			}, errorHandler);
		}

		public override TaskHandle GetParameters(IDataLayerContext context, MetadataProviderParametersRequest request, DataLayerPropertyDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler)
		{
			return GetParameters(context, request.Context, request.DataSource, request.DataSourceItem, false, handler, errorHandler);
		}

		public TaskHandle GetParameters(
			IDataLayerContext context,
			IDataLayerRequestContext requestContext,
			BaseDataSource dataSource,
			BaseDataSourceItem dsItem,
			bool includeOutputParams,
			DataLayerPropertyDescriptorListSuccessBlock handler,
			DataLayerErrorBlock errorHandler)
		{
			// Unlike GetTablesAndViews, a blank schema falls back to public rather than to all
			// user schemas, because this query must name a single routine; both schema and
			// function name are hex-encoded for the comparisons below.
			var dbSchema = (string)dsItem.Properties.GetObjectValue(EngineConstants.SchemaPropertyName);

			if (NativeStringUtility.IsNullOrWhiteSpace(dbSchema))
				dbSchema = EngineUtility.HexEncodeString("public", false); // "public" is the default PostgreSQL schema
			else
				dbSchema = EngineUtility.HexEncodeString(dbSchema, false);

			var functionName = (string)dsItem.Properties.GetObjectValue("Function");

			if (NativeStringUtility.IsNullOrWhiteSpace(functionName))
				functionName = "";
			else
				functionName = EngineUtility.HexEncodeString(functionName, false);

			var query = new StringBuilder();

			query.Append("SELECT parameters.parameter_name, parameters.data_type, parameters.parameter_mode\n");
			query.Append("FROM information_schema.routines\n");
			query.Append("LEFT JOIN information_schema.parameters ON routines.specific_name = parameters.specific_name\n");
			query.Append("WHERE encode(routines.specific_schema::bytea,'hex') = '");
			query.Append(dbSchema);
			query.Append("' AND ");
			query.Append(" encode(routines.routine_name::bytea,'hex') = '");
			query.Append(functionName);
			query.Append("' AND ");
			// This condition drops the null rows that the LEFT JOIN yields for routines without
			// parameters, and ORDER BY ordinal_position keeps the list in call order, which
			// RunStoredProcedure follows when writing arguments.
			query.Append("parameters.parameter_mode IS NOT NULL\n");
			query.Append("ORDER BY parameters.ordinal_position");
			var strQuery = NativeDataLayerUtility.GetStringFromBuilder(query);

			var client = CreateClient((string)dsItem.Properties.GetObjectValue("Database"));
			// Set by the returned TaskHandle; the result callback checks it on each row and
			// returns without calling handler once it is set.
			bool cancelled = false;
			client.RunMetadataQuery(context, requestContext, dataSource, strQuery, false, (dbResult) =>
			{
				var parameters = new List<PropertyDescriptor>();
				var dbResultCount = dbResult.Count;
				for (int i = 0; i < dbResultCount; i++)
				{
					if (cancelled)
						return;

					// Each row is parameter_name, data_type, parameter_mode, in the order of the
					// SELECT above.
					var item = (CPList)dbResult[i];

					string parameterMode = (string)item[2];

					// Only OUT counts as output, so IN and INOUT parameters are kept as inputs;
					// output parameters are added only when includeOutputParams is true.
					bool isOutputParameter = parameterMode == "OUT";
					if (!isOutputParameter || includeOutputParams)
					{
						string paramName = (string)item[0];
						string paramSqlType = (string)item[1];
						bool paramRequired = false;

						var prop = new PropertyDescriptor();
						prop.Name = paramName;
						// paramRequired is always false, so every descriptor returned here is
						// marked required.
						prop.IsRequired = !paramRequired;
						prop.MultiValued = false;
						prop.Type = GetParameterType(paramSqlType);
						prop.HasDynamicValidValues = false;
						// Stored as a property so that RunStoredProcedure can skip output
						// parameters when it writes the argument list.
						prop.Properties.SetBoolValue("IsOutputParameter", isOutputParameter);
						
						parameters.Add(prop);
					}
				}

				handler.Invoke(parameters);
			}, errorHandler);

			// Cancelling only sets the flag read inside the callback above.
			return new TaskHandle(() =>
			{
				cancelled = true;
			});
		}

		/// <summary>
		/// Maps a data_type name by exact match or prefix, and null, character types and unlisted
		/// types give String. For example, timestamp without time zone matches the timestamp prefix
		/// and gives DateTime, while time without time zone is not equal to time and gives String.
		/// </summary>
		private static PropertyDescriptorType GetParameterType(string sqlType)
		{
			if (sqlType == null || sqlType.StartsWith("character"))
				return PropertyDescriptorType.String;

			if (sqlType == "smallint" || sqlType == "bigint" || sqlType == "int" || sqlType == "integer")
				return PropertyDescriptorType.Integer;

			if (sqlType == "real" || sqlType == "double" || sqlType == "real" || sqlType == "numeric" || sqlType == "double precision")
				return PropertyDescriptorType.Number;

			if (sqlType == "date")
				return PropertyDescriptorType.Date;

			if (sqlType == "datetime" || sqlType.StartsWith("timestamp"))
				return PropertyDescriptorType.DateTime;

			if (sqlType == "time")
				return PropertyDescriptorType.Time;

			return PropertyDescriptorType.String;
		}

		/// <summary>
		/// A null database leaves the client's default database in place; this method and
		/// CreatePostgresClient are virtual and can be overridden to supply another client.
		/// </summary>
		protected virtual PostgresClient CreateClient(string database)
		{
			PostgresClient client = CreatePostgresClient();
			if (database != null)
				client.Database = database;

			return client;
		}

		protected virtual PostgresClient CreatePostgresClient()
		{
			return new PostgresClient();
		}

		private static CPList CreateDatabases(CPList dbRecords)
		{
			CPList databases = new CPList();

			int count = dbRecords.Count;
			for (int i = 0; i < count; i++)
			{
				CPList item = (CPList)dbRecords[i];
				SqlDatabaseInfo databaseInfo = new SqlDatabaseInfo();
				databaseInfo.Name = (string)item[0];
				databases.Add(databaseInfo);
			}

			return databases;
		}

		private static bool ExcludeSystemObject(string database, string schema)
		{
			if (database.Equals("master"))
				return false;

			return schema != null && (schema.Equals("sys") || schema.Equals("INFORMATION_SCHEMA"));
		}

		/// <summary>
		/// Turns rows of schema and name into SqlElementInfo objects of the given elementType; rows
		/// with fewer than two columns are skipped.
		/// </summary>
		protected override void AddDbElements(string database, CPList result, CPList dbRecords, SqlElementType elementType)
		{
			int count = dbRecords.Count;
			for (int i = 0; i < count; i++)
			{
				CPList item = (CPList)dbRecords[i];

				// one or more tables/views in records do not have schema or name
				// so skip then
				if (item.Count < 2)
					continue;

				SqlElementInfo info = new SqlElementInfo()
				{
					ElementType = elementType
				};
				info.Name = (string)item[1];
				info.Schema = (string)item[0];
				result.Add(info);
			}
		}

		public override ProviderMetadata GetProviderMetadata(IDataLayerContext context)
		{
			// Starts from the base metadata and enables server-side aggregation, marked optional,
			// so it can still be turned off per item.
			var metadata = base.GetProviderMetadata(context);

			metadata.ServerSideAggregationSupported = true;
			metadata.ServerSideAggregationOptional = true;
			metadata.SupportedPreCalculatedFunctions = SupportedPreCalculatedFunctions();

			// support same datasource composite server side data
			metadata.SameDatasourceServerSideCompositeSupported = true;

			return metadata;
		}

		/// <summary>
		/// A new list is built on each call, so a caller that changes the returned list does not
		/// affect later metadata.
		/// </summary>
		private static List<string> SupportedPreCalculatedFunctions()
		{
			var functions = new List<string>
			{
				FunctionsLibrary.DATE,
				FunctionsLibrary.TIME,
				FunctionsLibrary.HOUR,
				FunctionsLibrary.MINUTE,
				FunctionsLibrary.SECOND,
				FunctionsLibrary.DAY,
				FunctionsLibrary.MONTH,
				FunctionsLibrary.YEAR,
				FunctionsLibrary.QUARTER,
				FunctionsLibrary.WEEKDAY,
				FunctionsLibrary.WEEKNUM,
				FunctionsLibrary.NOW,
				FunctionsLibrary.TODAY,
				FunctionsLibrary.MONTHNAME,
				FunctionsLibrary.EMPTY,
				FunctionsLibrary.ISEMPTY,
				FunctionsLibrary.FALSE,
				FunctionsLibrary.TRUE,
				FunctionsLibrary.IF,
				FunctionsLibrary.NOT,
				FunctionsLibrary.AND,
				FunctionsLibrary.OR,
				FunctionsLibrary.ABS,
				FunctionsLibrary.EXP,
				FunctionsLibrary.LOG10,
				FunctionsLibrary.SIGN,
				FunctionsLibrary.SQRT,
				FunctionsLibrary.TRUNC,
				FunctionsLibrary.LOG,
				FunctionsLibrary.MOD,
				FunctionsLibrary.RAND,
				FunctionsLibrary.RANDBETWEEN,
				FunctionsLibrary.TRIM,
				FunctionsLibrary.UPPER,
				FunctionsLibrary.LOWER,
				FunctionsLibrary.LEN,
				FunctionsLibrary.FIND,
				FunctionsLibrary.MID,
				FunctionsLibrary.REPLACE,
				FunctionsLibrary.CONCATENATE,
				FunctionsLibrary.APPLYTIMEZONE,
				FunctionsLibrary.CURRENTTIMEZONE,
				FunctionsLibrary.ENDOFMONTH,
				FunctionsLibrary.DATEDIFF
			};

			return functions;
		}

		protected override bool ElementSupportsServerAggregation(SqlElementType elementType)
		{
			// Only tables and views aggregate on the server, and GetDefaultServerAggregationMode
			// turns it on by default for the same two types; table-valued functions run as plain
			// queries.
			return elementType == SqlElementType.Table || elementType == SqlElementType.View;
		}

		protected override bool GetDefaultServerAggregationMode(SqlElementType elementType)
		{
			return elementType == SqlElementType.Table || elementType == SqlElementType.View;
		}
	}
}
