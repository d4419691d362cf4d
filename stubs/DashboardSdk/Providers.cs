// Stand-in for the dashboard server SDK's SQL provider bases (data, metadata), the credentials
// helper and the model keys they share. Only the members the data providers and their host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Db;
using Infragistics.ReportPlus.DataLayer.Engine.Util;

namespace Infragistics.ReportPlus.DataLayer.Common
{
    public static class ProvidersHelper
    {
        /// <summary>
        /// Asks the host for the data source's credentials, then runs action with them (null when
        /// the host has none). unwrapEmpty turns an empty user and password into null.
        /// </summary>
        public static TaskHandle RunWithAuthenticationInfo(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, bool unwrapEmpty, Func<AuthenticationInfo, TaskHandle> action, DataLayerErrorBlock errorHandler)
        {
            AuthenticationInfo info = context.AuthenticationResolver == null ? null : context.AuthenticationResolver(requestContext.UserContext, ds);
            return action(unwrapEmpty ? UnwrapEmptyCredentials(info) : info) ?? new TaskHandle();
        }

        public static AuthenticationInfo UnwrapEmptyCredentials(AuthenticationInfo info)
        {
            AuthenticationCredentials c = info as AuthenticationCredentials;
            if (c != null && string.IsNullOrEmpty(c.User) && string.IsNullOrEmpty(c.Password)) return null;
            return info;
        }
    }
}

namespace Infragistics.ReportPlus.DataLayer.Providers.Sql
{
    using Infragistics.ReportPlus.DataLayer.Engine.Transformations;

    public enum SqlIdentifierDelimiterType
    {
        DoubleQuotes,
        Brackets,
        BackTicks,
        DoubleQuote = DoubleQuotes
    }

    /// <summary>Runs SQL for a provider against its server.</summary>
    public interface ISqlClient
    {
        TaskHandle RunDataQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, BaseDataSourceItem dsItem, string query, List<Field> fieldList, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler);
        TaskHandle RunMetadataQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, string query, bool isDatabasesQuery, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler);
        TaskHandle VerifyConnection(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, AuthenticationInfo authenticationInfo, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler);
    }

    public static class SqlBaseMetadataModel
    {
        public const string DatabasesGroupId = "GROUP-DATABASES";
        public const string TablesGroupId = "GROUP-TABLES";
        public const string ViewsGroupId = "GROUP-VIEWS";
        public const string FunctionsGroupId = "GROUP-FUNCTIONS";
    }

    public static class SqlBaseProviderModel
    {
        /// <summary>The item's database, else the data source's.</summary>
        public static string GetDatabaseName(BaseDataSource ds, BaseDataSourceItem dsItem)
        {
            string database = dsItem == null ? null : (string)dsItem.Properties.GetObjectValue(EngineConstants.DatabasePropertyName);
            return string.IsNullOrEmpty(database) ? (string)ds.Properties.GetObjectValue(EngineConstants.DatabasePropertyName) : database;
        }
    }

    public static class PostgreSqlDesignerConstants
    {
        public const string PostgresIcon = "METADATA-ITEM-TYPE-POSTGRES";
    }

    public enum SqlElementType
    {
        Table,
        View,
        StoredProcedure,
        TableValuedFunction
    }

    public class SqlDatabaseInfo
    {
        public string Name { get; set; }
    }

    public class SqlElementInfo
    {
        public SqlElementType ElementType { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
    }

    public class QueryInfo
    {
        public QueryInfo(string query, SqlElementType elementType)
        {
            Query = query;
            ElementType = elementType;
        }

        public string Query { get; }
        public SqlElementType ElementType { get; }
    }

    /// <summary>
    /// Data provider for a SQL server: reads a table (or custom query) through the query builder
    /// and the client, runs functions/procedures, and hands out aggregation datasets.
    /// </summary>
    public abstract class SqlBaseProvider : IDataProvider
    {
        private static readonly ILogger logger = LoggerFactory.Instance.GetLogger("SqlBaseProvider");
        private readonly bool _supportsStoredProcedures;

        protected SqlBaseProvider(SqlIdentifierDelimiterType delimiterType) : this(false, delimiterType)
        {
        }

        protected SqlBaseProvider(bool supportsStoredProcedures, SqlIdentifierDelimiterType delimiterType)
        {
            _supportsStoredProcedures = supportsStoredProcedures;
            DelimiterType = delimiterType;
        }

        public SqlIdentifierDelimiterType DelimiterType { get; }

        public abstract string ProviderKey { get; }

        public abstract string GetProviderId();

        public abstract IMetadataProvider GetMetadataProvider();

        protected abstract ISqlClient CreateClient(BaseDataSource ds, BaseDataSourceItem dsItem);

        protected abstract SqlBaseQueryBuilder GetQueryBuilder(string tableName, List<Field> selectedFields, List<Field> filters, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext);

        protected abstract string GetTableName(BaseDataSource dataSource, BaseDataSourceItem dsItem);

        public static bool IsStoredProcedure(BaseDataSourceItem dsItem)
        {
            return !string.IsNullOrEmpty((string)dsItem.Properties.GetObjectValue("Procedure"))
                || !string.IsNullOrEmpty((string)dsItem.Properties.GetObjectValue(EngineConstants.FunctionPropertyName));
        }

        /// <summary>The item's custom query in parentheses, else its table name.</summary>
        protected string GetTableNameOrSubQuery(BaseDataSource ds, BaseDataSourceItem dsItem, bool quoteTable)
        {
            string customQuery = dsItem.Parameters.GetObjectValue(SettingsConstants.RPCustomQuery) as string;
            return string.IsNullOrWhiteSpace(customQuery) ? GetTableName(ds, dsItem) : "(" + customQuery + ")";
        }

        protected void LogQuery(string query)
        {
            logger.Debug("[{}] running query: {}", ProviderKey, query);
        }

        /// <summary>
        /// A function argument as a SQL literal of the parameter's type; null after errorHandler
        /// when the value does not fit the type.
        /// </summary>
        protected string SerializeParameterValue(PropertyDescriptor prop, object value, DataLayerErrorBlock errorHandler)
        {
            if (value == null) return "NULL";
            try
            {
                switch (prop.Type)
                {
                    case PropertyDescriptorType.Integer:
                    case PropertyDescriptorType.Number:
                        return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
                    case PropertyDescriptorType.Boolean:
                        return Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "TRUE" : "FALSE";
                    case PropertyDescriptorType.Date:
                        return "'" + Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
                    case PropertyDescriptorType.DateTime:
                        return "'" + Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                    case PropertyDescriptorType.Time:
                        return "'" + Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                    default:
                        return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                errorHandler(new ReportPlusError("Invalid value for parameter " + prop.Name + ": " + value));
                return null;
            }
        }

        protected virtual TaskHandle RunStoredProcedure(IDataLayerContext context, ProviderDataRequest request, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            errorHandler(new ReportPlusError("Stored procedures are not supported by " + ProviderKey));
            return new TaskHandle();
        }

        /// <summary>Reads the item's rows (selected fields, filters) into the loader.</summary>
        public virtual TaskHandle GetData(IDataLayerContext context, ProviderDataRequest request, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            if (_supportsStoredProcedures && IsStoredProcedure(request.DataSourceItem))
                return RunStoredProcedure(context, request, loader, handler, errorHandler);

            SqlBaseQueryBuilder builder = GetQueryBuilder(GetTableNameOrSubQuery(request.DataSource, request.DataSourceItem, true), request.SelectedFields, request.Filters, context, request.RequestContext);
            string query = builder.GetQuery();
            LogQuery(query);
            return CreateClient(request.DataSource, request.DataSourceItem).RunDataQuery(context, request.RequestContext, request.DataSource, request.DataSourceItem, query, request.SelectedFields, loader, handler, errorHandler);
        }

        public virtual TaskHandle VerifyConnection(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, AuthenticationInfo authenticationInfo, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return CreateClient(ds, null).VerifyConnection(context, requestContext, ds, authenticationInfo, handler, errorHandler);
        }

        public virtual bool IsAggregationSupported(BaseDataSource ds, BaseDataSourceItem dsItem, SummarizationSpec summarization)
        {
            return false;
        }

        protected virtual BaseSqlQueryGenerator CreateQueryGenerator(string tableName, DatasetMetadata metadata)
        {
            return null;
        }

        protected virtual IDbDatasetStorage CreateAggregationDatasetStorage(IDataLayerContext context, IDataLayerUserContext userContext, string tableName, ISqlClient client, DatasetMetadata metadata, BaseDataSource ds, BaseDataSourceItem dsItem)
        {
            return null;
        }

        /// <summary>
        /// A dataset of the item's table whose queries run on the server: the selected fields plus
        /// one field per calculated field, carrying its SQL.
        /// </summary>
        public virtual TaskHandle GetAggregationDataset(IDataLayerContext context, ProviderDataRequest request, List<Field> sortedCalculatedFields, DataLayerObjectSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            string tableName = GetTableNameOrSubQuery(request.DataSource, request.DataSourceItem, true);
            DatasetMetadata metadata = EngineUtility.GetMetadataFromFields(tableName, request.SelectedFields);
            if (sortedCalculatedFields != null && sortedCalculatedFields.Count > 0)
            {
                List<string> expressions = new CalculatedFieldsTransformation(sortedCalculatedFields, sortedCalculatedFields).GetSelectClause(context, metadata, CreateQueryGenerator(tableName, metadata), null, errorHandler);
                if (expressions == null) return new TaskHandle();
                for (int i = 0; i < sortedCalculatedFields.Count; i++)
                    metadata.Fields.Add(new DatasetField(sortedCalculatedFields[i].FieldName, sortedCalculatedFields[i].FieldType) { Expression = expressions[i] });
            }
            ISqlClient client = CreateClient(request.DataSource, request.DataSourceItem);
            handler(new DbDataset(CreateAggregationDatasetStorage(context, request.RequestContext.UserContext, tableName, client, metadata, request.DataSource, request.DataSourceItem)));
            return new TaskHandle();
        }
    }

    /// <summary>
    /// Metadata provider for a SQL server: the data source lists its databases, a database its
    /// tables, views and functions (with schema), each with the data source item that reads it.
    /// </summary>
    public abstract class SqlBaseMetadataProvider : IMetadataProvider
    {
        public const string DataSourceItemType = "METADATA-ITEM-TYPE-DATASOURCE";
        public const string DatabaseItemType = "Database";

        protected abstract TaskHandle GetDatabases(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler);

        protected abstract TaskHandle GetTablesAndViews(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, string database, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler);

        protected abstract void AddDbElements(string database, CPList result, CPList dbRecords, SqlElementType elementType);

        protected abstract int GetDefaultPort();

        protected abstract string GetMainProviderIcon();

        protected abstract string GetProviderId();

        protected virtual bool ElementSupportsServerAggregation(SqlElementType elementType) { return false; }

        protected virtual bool GetDefaultServerAggregationMode(SqlElementType elementType) { return false; }

        /// <summary>
        /// Runs the element queries one after another from index, adding their rows to one list.
        /// A failing query is kept in errors and the next one runs; the first error is reported
        /// only when no element was found at all.
        /// </summary>
        protected TaskHandle GetDbElements(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, ISqlClient client, string database, CPList queryInfos, int index, CPList errors, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return GetDbElements(context, requestContext, ds, client, database, queryInfos, index, errors, new CPList(), handler, errorHandler);
        }

        private TaskHandle GetDbElements(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, ISqlClient client, string database, CPList queryInfos, int index, CPList errors, CPList result, DataLayerListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            if (index == queryInfos.Count)
            {
                if (result.Count == 0 && errors.Count > 0) errorHandler((ReportPlusError)errors[0]);
                else handler(result);
                return new TaskHandle();
            }
            QueryInfo info = (QueryInfo)queryInfos[index];
            TaskHandle task = new TaskHandle();
            task.AddInternalTask(client.RunMetadataQuery(context, requestContext, ds, info.Query, false, records =>
            {
                AddDbElements(database, result, records, info.ElementType);
                task.AddInternalTask(GetDbElements(context, requestContext, ds, client, database, queryInfos, index + 1, errors, result, handler, errorHandler));
            }, error =>
            {
                errors.Add(error);
                task.AddInternalTask(GetDbElements(context, requestContext, ds, client, database, queryInfos, index + 1, errors, result, handler, errorHandler));
            }));
            return task;
        }

        public virtual MetadataItem GetRoot(IDataLayerContext context, MetadataProviderRootRequest request)
        {
            return new MetadataItem
            {
                Id = request.DataSource.Id,
                DisplayName = request.DataSource.Description,
                DataSource = request.DataSource,
                IsContainer = true,
                GroupId = "GROUP-DATASTORES",
                ItemType = DataSourceItemType,
                IconId = GetMainProviderIcon()
            };
        }

        public virtual TaskHandle GetChildren(IDataLayerContext context, MetadataProviderChildrenRequest request, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            BaseDataSource ds = request.DataSource;
            if (request.ParentItem.ItemType == DataSourceItemType)
            {
                return GetDatabases(context, request.Context, ds, list =>
                {
                    List<MetadataItem> items = new List<MetadataItem>();
                    foreach (SqlDatabaseInfo db in list)
                    {
                        MetadataItem mi = new MetadataItem { Id = db.Name, DisplayName = db.Name, DataSource = ds, IsContainer = true, ItemType = DatabaseItemType, GroupId = SqlBaseMetadataModel.DatabasesGroupId };
                        mi.Properties.SetObjectValue(EngineConstants.DatabasePropertyName, db.Name);
                        items.Add(mi);
                    }
                    handler(items);
                }, errorHandler);
            }
            if (request.ParentItem.ItemType == DatabaseItemType)
            {
                string database = request.ParentItem.Id;
                return GetTablesAndViews(context, request.Context, ds, database, list =>
                {
                    List<MetadataItem> items = new List<MetadataItem>();
                    foreach (SqlElementInfo e in list) items.Add(ElementItem(ds, database, e));
                    handler(items);
                }, errorHandler);
            }
            errorHandler(new ReportPlusError("Unknown item type " + request.ParentItem.ItemType));
            return new TaskHandle();
        }

        private MetadataItem ElementItem(BaseDataSource ds, string database, SqlElementInfo e)
        {
            bool isFunction = e.ElementType == SqlElementType.TableValuedFunction || e.ElementType == SqlElementType.StoredProcedure;
            DataSourceItem dsItem = new DataSourceItem { Id = database + "." + e.Schema + "." + e.Name, Title = e.Name, DataSourceId = ds.Id, HasTabularData = true };
            dsItem.Properties.SetObjectValue(EngineConstants.DatabasePropertyName, database);
            dsItem.Properties.SetObjectValue(EngineConstants.SchemaPropertyName, e.Schema);
            dsItem.Properties.SetObjectValue(e.ElementType == SqlElementType.StoredProcedure ? "Procedure" : isFunction ? EngineConstants.FunctionPropertyName : "Table", e.Name);
            if (ElementSupportsServerAggregation(e.ElementType))
                dsItem.Properties.SetBoolValue(ProviderKeys.ServerAggregationMode, GetDefaultServerAggregationMode(e.ElementType));
            MetadataItem mi = new MetadataItem
            {
                Id = dsItem.Id,
                DisplayName = e.Name,
                DataSource = ds,
                DataSourceItem = dsItem,
                HasData = true,
                ItemType = e.ElementType.ToString(),
                GroupId = e.ElementType == SqlElementType.View ? SqlBaseMetadataModel.ViewsGroupId : isFunction ? SqlBaseMetadataModel.FunctionsGroupId : SqlBaseMetadataModel.TablesGroupId
            };
            mi.Properties.SetObjectValue(EngineConstants.SchemaPropertyName, e.Schema);
            return mi;
        }

        public virtual ProviderMetadata GetProviderMetadata(IDataLayerContext context)
        {
            PropertyDescriptor port = new PropertyDescriptor { Name = EngineConstants.PortPropertyName, Type = PropertyDescriptorType.Integer };
            port.Properties.SetObjectValue("DefaultValue", GetDefaultPort());
            return new ProviderMetadata
            {
                Id = GetProviderId(),
                DisplayName = this.LocalizeWithContext(GetProviderId()),
                GroupId = "GROUP-DATASTORES",
                ItemType = "METADATA-ITEM-TYPE-PROVIDER",
                IconId = GetMainProviderIcon(),
                IsContainer = true,
                DataSourceProperties = new List<PropertyDescriptor>
                {
                    new PropertyDescriptor { Name = EngineConstants.HostPropertyName, Type = PropertyDescriptorType.String, IsRequired = true },
                    port,
                    new PropertyDescriptor { Name = EngineConstants.DatabasePropertyName, Type = PropertyDescriptorType.String }
                }
            };
        }

        public virtual TaskHandle GetParameters(IDataLayerContext context, MetadataProviderParametersRequest request, DataLayerPropertyDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            context.TaskExecutor.ExecuteAsync(() => handler(new List<PropertyDescriptor>()), errorHandler);
            return new TaskHandle();
        }

        public virtual TaskHandle GetAdditionalMetadataItems(IDataLayerContext context, MetadataProviderAdditionalMetadataRequest request, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            context.TaskExecutor.ExecuteAsync(() => handler(new List<MetadataItem>()), errorHandler);
            return new TaskHandle();
        }

        public virtual MetadataItem GetFromResource(IDataLayerContext context, MetadataProviderResourceRequest request, DataLayerErrorBlock errorHandler)
        {
            errorHandler(new ReportPlusError("Not a resource provider"));
            return null;
        }

        public virtual GroupMetadata GetGroupInfo(IDataLayerContext context, string groupId) { return null; }

        public virtual MetadataIcon GetIcon(IDataLayerContext context, string iconId) { return null; }

        public virtual TaskHandle GetParameterValues(IDataLayerContext context, MetadataProviderParameterValuesRequest request, DataLayerValueDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            context.TaskExecutor.ExecuteAsync(() => handler(new List<ValueDescriptor>()), errorHandler);
            return new TaskHandle();
        }
    }
}
