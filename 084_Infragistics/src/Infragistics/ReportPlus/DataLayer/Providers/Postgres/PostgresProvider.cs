/*
 * Reads PostgreSQL data for a dashboard item, using double-quoted identifiers together with the
 * Postgres metadata provider, query builder, query generator and aggregation storage. Element
 * names are written as "database"."schema"."name", with embedded quotes doubled. Calling a
 * function first asks PostgresMetadataProvider.GetParameters for its parameters, then builds
 * SELECT * FROM name(args) from the item's argument values and runs it, and the returned
 * TaskHandle cancels both steps. Server-side aggregation is allowed only for non-procedure items
 * whose ServerAggregationMode property is true.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Providers.Sql;
using Infragistics.ReportPlus.DataLayer.Providers.Postgres;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using Infragistics.ReportPlus.DashboardModel;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
	public class PostgresProvider : SqlBaseProvider, IServerSideProcessingTransformer
	{
		public PostgresProvider()
			: base(true, SqlIdentifierDelimiterType.DoubleQuotes)
		{
		}

		public override string ProviderKey
		{
			get
			{
				return ProviderKeys.PostgresProviderKey;
			}
		}

		public override string GetProviderId()
		{
			return ProviderKey;
		}

		public override IMetadataProvider GetMetadataProvider()
		{
			return new PostgresMetadataProvider();
		}

		protected override ISqlClient CreateClient(BaseDataSource ds, BaseDataSourceItem dsItem)
		{
			// The item's Database property wins; without it, or when dsItem is null, the client
			// keeps its default database.
			string database = dsItem != null && dsItem.Properties.ContainsKey("Database") ? dsItem.Properties.GetObjectValue("Database").ToString() : null;

			PostgresClient client = CreatePostgresClient();
			if (database != null)
				client.Database = database;
			return client;
		}

		protected virtual PostgresClient CreatePostgresClient()
		{
			return new PostgresClient();
		}

		protected override SqlBaseQueryBuilder GetQueryBuilder(string tableName, List<Field> selectedFields, List<Field> filters, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext)
		{
			return new PostgresQueryBuilder(tableName, filters, dataLayerContext, requestContext) { SelectedFields = selectedFields };
		}

		protected override string GetTableName(BaseDataSource dataSource, BaseDataSourceItem dsItem)
		{
			return GetElementName(dataSource, dsItem);
		}

		/// <summary>
		/// Table takes precedence over Procedure, which takes precedence over Function. For
		/// example, database sales, no schema and Function get_rows give
		/// "sales"."public"."get_rows".
		/// </summary>
		private string GetElementName(BaseDataSource dataSource, BaseDataSourceItem dsItem)
		{
			string database = SqlBaseProviderModel.GetDatabaseName(dataSource, dsItem);
			string tableName = (string)dsItem.Properties.GetObjectValue("Table");
			string procName = (string)dsItem.Properties.GetObjectValue("Procedure");
			string functionName = (string)dsItem.Properties.GetObjectValue("Function");
			string schema = (string)dsItem.Properties.GetObjectValue("Schema");
			StringBuilder strBuilder = new StringBuilder();

			strBuilder.Append("\"" + EscapeIdentifier(database) + "\"");
			strBuilder.Append(".");
			strBuilder.Append("\"");
			strBuilder.Append(string.IsNullOrEmpty(schema) ? "public" : EscapeIdentifier(schema));
			strBuilder.Append("\"");
			strBuilder.Append(".");
			string name = tableName == null ? (procName == null ? functionName : procName) : tableName;
			strBuilder.Append("\"" + EscapeIdentifier(name) + "\"");
			return NativeDataLayerUtility.GetStringFromBuilder(strBuilder);
		}

		private static string EscapeIdentifier(string identifier)
		{
			// Doubles each double quote, so my"tbl is written as my""tbl inside the surrounding
			// quotes; null stays null.
			return identifier == null ? null : identifier.Replace("\"", "\"\"");
		}

		protected override TaskHandle RunStoredProcedure(IDataLayerContext context, ProviderDataRequest request, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
		{
			// Assigned later, inside the parameters callback, so the cancel handle below must
			// check it for null.
			TaskHandle dataTask = null;
			PostgresMetadataProvider metaProvider = (PostgresMetadataProvider)this.GetMetadataProvider();
			// Output parameters are requested too but are skipped below, so the arguments follow
			// the function's declared order of inputs.
			TaskHandle paramsTask = metaProvider.GetParameters(context, request.RequestContext, request.DataSource, request.DataSourceItem, true, parameters =>
			{
				ISqlClient client = CreateClient(request.DataSource, request.DataSourceItem);

				StringBuilder strBuilder = new StringBuilder();
				strBuilder.Append("SELECT * FROM ");
				strBuilder.Append(GetTableName(request.DataSource, request.DataSourceItem));
				strBuilder.Append("(");

				NativeTypedDictionary args = request.DataSourceItem.Parameters;
				int count = parameters.Count;
				int argumentCount = 0;
				for (int i = 0; i < count; i++)
				{
					PropertyDescriptor prop = parameters[i];

					if (prop.Properties.GetBoolValue("IsOutputParameter"))
						continue; // skip output parameters since they are not input parameters

					// argumentCount counts only the inputs written so far, so commas fall only
					// between them; for parameters a IN, c OUT and b IN the call becomes (va, vb).
					if (argumentCount > 0)
						strBuilder.Append(", ");
					argumentCount++;

					if (args.ContainsKey(prop.Name))
					{
						object value = args.GetObjectValue(prop.Name);

						// A null result stops building and no query runs; errorHandler is passed
						// to SerializeParameterValue along with the value.
						var strValue = SerializeParameterValue(prop, value, errorHandler);

						if (strValue != null)
						{
							strBuilder.Append(strValue);
						}
						else
						{
							return;
						}
					}
					else
					{
						// GetParameters marks every descriptor required, so an argument missing
						// from the item ends here with an error instead of being written as NULL.
						if (prop.IsRequired)
						{
							errorHandler(new ReportPlusError("Parameter required: " + prop.Name));
							return;
						}

						strBuilder.Append("NULL");
					}
				}
				strBuilder.Append(")");

				string query = NativeDataLayerUtility.GetStringFromBuilder(strBuilder);

				LogQuery(query);

				dataTask = client.RunDataQuery(context, request.RequestContext, request.DataSource, request.DataSourceItem, query, request.SelectedFields, loader, handler, errorHandler);
			}, errorHandler);
			return new TaskHandle(() =>
			{
				paramsTask.Cancel();
				if (dataTask != null)
					dataTask.Cancel();
			});
		}

		public override bool IsAggregationSupported(BaseDataSource ds, BaseDataSourceItem dsItem, SummarizationSpec summarization)
		{
			if (SqlBaseProvider.IsStoredProcedure(dsItem))
				return false;

			// An item without the ServerAggregationMode property gets no server aggregation.
			if (!dsItem.Properties.ContainsKey(ProviderKeys.ServerAggregationMode))
				return false;

			return dsItem.Properties.GetBoolValue(ProviderKeys.ServerAggregationMode);
		}

		protected override BaseSqlQueryGenerator CreateQueryGenerator(string tableName, DatasetMetadata metadata)
		{
			return new PostgresQueryGenerator(tableName, metadata);
		}

		protected override IDbDatasetStorage CreateAggregationDatasetStorage(IDataLayerContext context, IDataLayerUserContext userContext, string tableName, ISqlClient client, DatasetMetadata metadata, BaseDataSource ds, BaseDataSourceItem dsItem)
		{
			return new PostgresAggregationDatasetStorage(context, userContext, tableName, (PostgresClient)client, metadata, ds, dsItem);
		}
	}
}
