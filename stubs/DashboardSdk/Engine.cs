// Stand-in for the dashboard server SDK's data engine: dataset metadata, the SQL query builder,
// query generator and formula visitor bases, queryable storages and the loader that collects a
// query result. Only the members the data providers and their host call.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using Infragistics.ReportPlus.DataLayer.Providers.Composite.Cql;

namespace Infragistics.ReportPlus.DataLayer.Providers.Composite.Cql
{
    /// <summary>A blending (composite) statement; the providers here reject it.</summary>
    public class CqlSelectStatementNode
    {
    }
}

namespace Infragistics.ReportPlus.DataLayer.Engine.Expressions.Date
{
    public static class ExprFunctionNodeDatediff
    {
        public static ReportPlusError GetInvalidLapseError(string lapse)
        {
            return new ReportPlusError("Invalid lapse for function DateDiff: " + lapse + " (use D, H or DH)");
        }
    }
}

namespace Infragistics.ReportPlus.DataLayer.Engine.Util
{
    public static class EngineConstants
    {
        public const string HostPropertyName = "Host";
        public const string PortPropertyName = "Port";
        public const string DatabasePropertyName = "Database";
        public const string SchemaPropertyName = "Schema";
        public const string FunctionPropertyName = "Function";
        public const string DisplayNamePropertyName = "DisplayName";
        public const string NormalizedDataTypePropertyName = "NormalizedDataType";
        public const string BooleanDataTypeField = "boolean";
        public const string BQProjectId = "projectId";
        public const string BQDatasetId = "datasetId";
    }

    public static class EngineUtility
    {
        /// <summary>The UTF-8 bytes of s in hex, lower case unless upperCase.</summary>
        public static string HexEncodeString(string s, bool upperCase)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s)) sb.Append(b.ToString(upperCase ? "X2" : "x2"));
            return sb.ToString();
        }

        /// <summary>One dataset field per request field, with its type and column properties.</summary>
        public static DatasetMetadata GetMetadataFromFields(string tableName, List<Field> fields)
        {
            DatasetMetadata metadata = new DatasetMetadata { TableName = tableName };
            foreach (Field f in fields)
            {
                DatasetField df = new DatasetField(f.FieldName, f.FieldType);
                df.Properties.CopyValues(f.Properties.GetValuesDictionary());
                metadata.Fields.Add(df);
            }
            return metadata;
        }

        public static DatasetStorageParams DatasetStorageParams(IDataLayerContext context, IDataLayerRequestContext requestContext)
        {
            return new DatasetStorageParams();
        }
    }
}

namespace Infragistics.ReportPlus.DataLayer.Engine.Transformations
{
    /// <summary>Turns calculated fields into SQL select expressions through a query generator.</summary>
    public class CalculatedFieldsTransformation
    {
        private readonly List<Field> _fields;

        public CalculatedFieldsTransformation(List<Field> calculatedFields, List<Field> sortedCalculatedFields)
        {
            _fields = sortedCalculatedFields;
        }

        /// <summary>One expression per field in order; null (after errorHandler) when one fails.</summary>
        public List<string> GetSelectClause(IDataLayerContext context, DatasetMetadata metadata, BaseSqlQueryGenerator generator, DatasetQuery query, DataLayerErrorBlock errorHandler)
        {
            List<string> result = new List<string>();
            foreach (Field f in _fields)
            {
                string sql = generator.TranslateExpression(context, f.Expression, errorHandler);
                if (sql == null) return null;
                result.Add(sql);
            }
            return result;
        }
    }
}

namespace Infragistics.ReportPlus.DataLayer.Engine.Db
{
    /// <summary>A dataset whose rows stay in its storage; queries run there.</summary>
    public class DbDataset : IDbDataset
    {
        public DbDataset(IDbDatasetStorage storage) { Storage = storage; }

        public IDbDatasetStorage Storage { get; }

        /// <summary>
        /// Generates the query's SQL and runs it; the result (a QueryResult) has one column per
        /// summarization row, then one per value.
        /// </summary>
        public void Query(IDataLayerContext context, DatasetQuery query, DataLayerObjectSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            IQuery sql = Storage.GetQueryGenerator().GenerateQuery(context, query, errorHandler);
            if (sql == null) return;
            DatasetMetadata metadata = Storage.GetMetadata();
            List<DatasetField> fields = new List<DatasetField>();
            foreach (SummarizationRow row in query.Summarization.Rows)
                fields.Add(new DatasetField(row.FieldName, metadata.GetField(row.FieldName).Type));
            foreach (SummarizationValue value in query.Summarization.Values)
                fields.Add(new DatasetField(value.FieldName, DashboardDataType.Number));
            Storage.RunColumnsQuery(query.RequestContext, sql.Sql, fields, 0, handler, errorHandler);
        }
    }
}

namespace Infragistics.ReportPlus.DataLayer.Engine
{
    public class DatasetField
    {
        public DatasetField(string name, DashboardDataType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public DashboardDataType Type { get; }
        /// <summary>The SQL of a calculated field; null for a table column.</summary>
        public string Expression { get; set; }
        public NativeTypedDictionary Properties { get; } = new NativeTypedDictionary();
    }

    public class DatasetMetadata
    {
        public string TableName { get; set; }
        public List<DatasetField> Fields { get; } = new List<DatasetField>();

        public DatasetField GetField(string name) { return Fields.FirstOrDefault(f => f.Name == name); }
    }

    public class DatasetStats
    {
    }

    public class DatasetStorageParams
    {
    }

    public interface IDatasetIterator
    {
    }

    public interface IQuery
    {
        string Sql { get; }
    }

    public class SqlQuery : IQuery
    {
        public SqlQuery(string sql) { Sql = sql; }
        public string Sql { get; }
    }

    public interface IQueryGenerator
    {
        IQuery GenerateQuery(IDataLayerContext context, DatasetQuery query, DataLayerErrorBlock errorHandler);
        IQuery GenerateQuery(IDataLayerContext context, CqlSelectStatementNode cqlStatement, DataLayerErrorBlock errorHandler);
    }

    public interface IDbDataset
    {
        IDbDatasetStorage Storage { get; }
    }

    /// <summary>Where a dataset's rows live and how queries on them are run.</summary>
    public interface IDbDatasetStorage
    {
        string Path { get; }
        void AttachDataset(IDbDataset dataset, string alias);
        void BeginLoading(DataLayerErrorBlock errorHandler);
        void CloseConnection();
        IDataRow CreateRow();
        bool EndLoading(DataLayerErrorBlock errorHandler);
        DatasetMetadata GetMetadata();
        IQueryGenerator GetQueryGenerator();
        DatasetStats GetStats(List<TableSchemaColumn> schema);
        void Merge(IDbDatasetStorage storage);
        bool RowFinished(IDataRow row, DataLayerErrorBlock errorHandler);
        void RunColumnsQuery(IDataLayerRequestContext requestContext, string sql, List<DatasetField> fields, int maxRowsToRead, DataLayerObjectSuccessBlock handler, DataLayerErrorBlock errorHandler);
        void RunCqlLoaderQuery(IDataLayerRequestContext requestContext, string query, List<DatasetField> fields, IDataLoader loader, IDataRow row, CPList datasetsAlias, Dictionary<string, object> datasetsByAlias, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler);
        void RunLoaderQuery(IDataLayerRequestContext requestContext, string sql, List<DatasetField> fields, IDataLoader loader, IDataRow row, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler);
        bool SupportsSecondaryLoaders();
        void KeepData();
    }

    /// <summary>A provider that hands out aggregation datasets queried on its own server.</summary>
    public interface ITableAggregationDataProvider
    {
        TaskHandle GetAggregationDataset(IDataLayerContext context, ProviderDataRequest request, List<Field> sortedCalculatedFields, DataLayerObjectSuccessBlock handler, DataLayerErrorBlock errorHandler);
    }

    /// <summary>Rows of a query, one object[] per row (double, DateTime, string or null).</summary>
    public class QueryResult
    {
        public List<DatasetField> Fields { get; } = new List<DatasetField>();
        public List<object[]> Rows { get; } = new List<object[]>();
    }

    /// <summary>One row of values indexed by column.</summary>
    public class ArrayDataRow : IDataRow
    {
        public ArrayDataRow(int count) { Values = new object[count]; }

        public object[] Values { get; }

        public void SetNullValue(int index) { Values[index] = null; }
        public void SetNumericValue(int index, double value) { Values[index] = value; }
        public void SetDateValue(int index, DateTime value) { Values[index] = value; }
        public void SetStringValue(int index, string value) { Values[index] = value; }
        public void Clear() { Array.Clear(Values, 0, Values.Length); }
    }

    /// <summary>
    /// A loader that collects the rows it is given into a QueryResult. A second Prepare with the
    /// same columns (the next page of a paged read) goes on filling the same result.
    /// </summary>
    public class LoaderToQueryResultAdapter : IDataLoader
    {
        private ArrayDataRow _row;

        public LoaderToQueryResultAdapter(DatasetStorageParams storageParams) { }

        public QueryResult QueryResult { get; } = new QueryResult();
        public bool IsFinished { get; private set; }

        public IDataRow Prepare(List<TableSchemaColumn> schema, IDataLayerContext context, DataLayerErrorBlock errorHandler)
        {
            if (_row != null)
            {
                if (schema.Count == QueryResult.Fields.Count) return _row;
                errorHandler(new ReportPlusError("The columns changed while loading"));
                return null;
            }
            foreach (TableSchemaColumn c in schema) QueryResult.Fields.Add(new DatasetField(c.Name, c.Type));
            _row = new ArrayDataRow(schema.Count);
            return _row;
        }

        public bool AppendRow(DataLayerErrorBlock errorHandler)
        {
            QueryResult.Rows.Add((object[])_row.Values.Clone());
            _row.Clear();
            return true;
        }

        public bool Finished(bool cancelled, DataLayerErrorBlock errorHandler)
        {
            IsFinished = true;
            return true;
        }

        public void Flush() { }
    }

    /// <summary>Runs SQL on an open ADO.NET connection and reads typed values.</summary>
    public abstract class BaseQueryableStorage
    {
        private readonly IDataLayerContext _context;

        protected BaseQueryableStorage(IDataLayerContext context, IDataLayerUserContext userContext)
        {
            _context = context;
        }

        protected virtual DateTime ReadDateValue(DbDataReader reader, int column)
        {
            return reader.GetDateTime(column);
        }

        private object ReadValue(DbDataReader reader, int i, DashboardDataType type)
        {
            if (reader.IsDBNull(i)) return null;
            switch (type)
            {
                case DashboardDataType.Number:
                    return TypeHelperObject.ConvertToNullableDouble(reader.GetValue(i));
                case DashboardDataType.Date:
                case DashboardDataType.DateTime:
                    return ReadDateValue(reader, i);
                case DashboardDataType.Time:
                    return TypeHelperObject.ConvertTo(reader.GetValue(i), type);
                default:
                    return Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Reads at most maxRowsToRead rows (all when 0), column i as fields[i].</summary>
        protected QueryResult RunColumnsQuery(DbConnection connection, string sql, List<DatasetField> fields, int maxRowsToRead, DataLayerErrorBlock errorHandler)
        {
            QueryResult result = new QueryResult();
            result.Fields.AddRange(fields);
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while ((maxRowsToRead <= 0 || result.Rows.Count < maxRowsToRead) && reader.Read())
                    {
                        object[] row = new object[fields.Count];
                        for (int i = 0; i < fields.Count; i++) row[i] = ReadValue(reader, i, fields[i].Type);
                        result.Rows.Add(row);
                    }
                }
            }
            return result;
        }

        /// <summary>Feeds the rows to the loader, then reports completion or the failure.</summary>
        protected void RunLoaderQuery(DbConnection connection, string sql, List<DatasetField> fields, IDataLoader loader, IDataRow row, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            try
            {
                if (row == null)
                {
                    var schema = fields.Select(f => new TableSchemaColumn { Name = f.Name, Label = f.Name, Type = f.Type }).ToList();
                    row = loader.Prepare(schema, _context, errorHandler);
                    if (row == null) return;
                }
                using (DbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            for (int i = 0; i < fields.Count; i++)
                            {
                                object v = ReadValue(reader, i, fields[i].Type);
                                if (v == null) row.SetNullValue(i);
                                else if (v is double) row.SetNumericValue(i, (double)v);
                                else if (v is DateTime) row.SetDateValue(i, (DateTime)v);
                                else row.SetStringValue(i, (string)v);
                            }
                            if (!loader.AppendRow(errorHandler)) return;
                        }
                    }
                }
                if (!loader.Finished(false, errorHandler)) return;
                handler();
            }
            catch (Exception e)
            {
                errorHandler(ReportPlusError.CreateError(e));
            }
        }
    }

    /// <summary>
    /// Builds one SELECT for a table: the selected columns, or with a summarization its grouped
    /// rows (with date grouping) and aggregated values, with filters, sorting and a row limit.
    /// Subclasses give the dialect: identifiers, date grouping, aggregate names and literals.
    /// </summary>
    public abstract class SqlBaseQueryBuilder
    {
        /// <summary>Limit rows with a trailing LIMIT n instead of SELECT TOP n.</summary>
        protected bool useAnsiSqlLimit;
        /// <summary>A subquery in FROM needs an alias in this dialect.</summary>
        protected bool shouldAppendSubquery;

        private readonly string _tableName;
        private readonly List<Field> _filters;
        private readonly SummarizationSpec _summarization;
        private readonly DatasetMetadata _metadata;

        protected SqlBaseQueryBuilder(string tableName, List<Field> filtersList, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext, SummarizationSpec summarization, DatasetMetadata metadata)
        {
            _tableName = tableName;
            _filters = filtersList ?? new List<Field>();
            _summarization = summarization;
            _metadata = metadata;
        }

        public List<Field> SelectedFields { get; set; }

        protected virtual string GetSafeIdentifier(string fieldName)
        {
            return "\"" + fieldName.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The column's normalized database type, as the client read it; null if unknown.</summary>
        protected string GetDatabaseDataType(string fieldName)
        {
            DatasetField df = _metadata?.GetField(fieldName);
            if (df != null) return (string)df.Properties.GetObjectValue(EngineConstants.NormalizedDataTypePropertyName);
            Field f = SelectedFields?.FirstOrDefault(s => s.FieldName == fieldName) ?? _filters.FirstOrDefault(s => s.FieldName == fieldName);
            return f == null ? null : (string)f.Properties.GetObjectValue(EngineConstants.NormalizedDataTypePropertyName);
        }

        protected virtual bool SupportsCollate() { return true; }

        protected virtual bool SupportsOrderByAlias() { return true; }

        protected virtual bool SupportsNullsFirst() { return false; }

        protected virtual string BuildDateAggregationExpression(string columnIdentifier, int fiscalYearStartMonth, DashboardDateAggregationType aggregationType, bool localTimeZone, DashboardDataType dashboardDataType)
        {
            return columnIdentifier;
        }

        protected virtual string GetSqlAggregationFunction(DashboardAggregationType aggregationType)
        {
            switch (aggregationType)
            {
                case DashboardAggregationType.Avg: return "AVG";
                case DashboardAggregationType.Count:
                case DashboardAggregationType.CountDistinct: return "COUNT";
                case DashboardAggregationType.Min: return "MIN";
                case DashboardAggregationType.Max: return "MAX";
                case DashboardAggregationType.Stdev: return "STDEV";
                default: return "SUM";
            }
        }

        protected virtual string SerializeTimeValue(DateTime value)
        {
            return "'" + value.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }

        public virtual bool SupportsPaging() { return false; }

        public virtual string GetPagedQuery(int pageSize, int pageOffset) { return GetQuery(); }

        private DashboardDataType FieldType(string name)
        {
            DatasetField df = _metadata?.GetField(name);
            if (df != null) return df.Type;
            Field f = SelectedFields?.FirstOrDefault(s => s.FieldName == name) ?? _filters.FirstOrDefault(s => s.FieldName == name);
            return f == null ? DashboardDataType.Any : f.FieldType;
        }

        /// <summary>A calculated field's SQL in parentheses, else the quoted column.</summary>
        private string Column(string name)
        {
            DatasetField df = _metadata?.GetField(name);
            return df != null && df.Expression != null ? "(" + df.Expression + ")" : GetSafeIdentifier(name);
        }

        /// <summary>A value as a SQL literal of the field's type; text quotes are doubled.</summary>
        private string Literal(object value, DashboardDataType type)
        {
            if (value == null) return "NULL";
            switch (type)
            {
                case DashboardDataType.Number:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
                case DashboardDataType.Date:
                    return "'" + Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
                case DashboardDataType.DateTime:
                    return "'" + Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case DashboardDataType.Time:
                    return SerializeTimeValue(Convert.ToDateTime(value, CultureInfo.InvariantCulture));
                default:
                    return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }

        private string FilterExpression(Field f)
        {
            string col = Column(f.FieldName);
            DashboardDataType type = FieldType(f.FieldName);
            List<string> values = f.Filter.Values.Select(v => Literal(v, type)).ToList();
            switch (f.Filter.Operator)
            {
                case FilterOperator.In: return col + " IN (" + string.Join(", ", values) + ")";
                case FilterOperator.NotIn: return col + " NOT IN (" + string.Join(", ", values) + ")";
                case FilterOperator.Between: return "(" + col + " >= " + values[0] + " AND " + col + " <= " + values[1] + ")";
                case FilterOperator.GreaterThan: return col + " > " + values[0];
                default: return col + " < " + values[0];
            }
        }

        public string GetQuery()
        {
            int maxRows = _summarization == null ? 0 : _summarization.MaxRows;
            List<string> columns = new List<string>();
            List<string> groups = new List<string>();
            if (_summarization != null)
            {
                foreach (SummarizationRow row in _summarization.Rows)
                {
                    DashboardDataType type = FieldType(row.FieldName);
                    string expr = Column(row.FieldName);
                    if (row.DateAggregation != DashboardDateAggregationType.None && (type == DashboardDataType.Date || type == DashboardDataType.DateTime || type == DashboardDataType.Time))
                        expr = BuildDateAggregationExpression(expr, row.FiscalYearStartMonth, row.DateAggregation, false, type);
                    groups.Add(expr);
                    columns.Add(expr);
                }
                foreach (SummarizationValue value in _summarization.Values)
                {
                    string col = Column(value.FieldName);
                    columns.Add(GetSqlAggregationFunction(value.Aggregation) + "(" + (value.Aggregation == DashboardAggregationType.CountDistinct ? "DISTINCT " + col : col) + ")");
                }
            }
            else if (SelectedFields != null && SelectedFields.Count > 0)
            {
                columns.AddRange(SelectedFields.Select(f => Column(f.FieldName)));
            }

            StringBuilder sb = new StringBuilder("SELECT ");
            if (maxRows > 0 && !useAnsiSqlLimit) sb.Append("TOP " + maxRows + " ");
            sb.Append(columns.Count == 0 ? "*" : _summarization == null ? string.Join(", ", columns) : string.Join(", ", columns.Select((c, i) => c + " AS c" + i)));
            sb.Append(" FROM ").Append(_tableName);
            if (shouldAppendSubquery && _tableName.StartsWith("(")) sb.Append(" AS t");
            List<Field> filters = _filters.Where(f => f.Filter != null).ToList();
            if (filters.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", filters.Select(FilterExpression)));
            if (groups.Count > 0) sb.Append(" GROUP BY ").Append(string.Join(", ", groups));
            if (_summarization != null && _summarization.Sorting.Count > 0)
            {
                sb.Append(" ORDER BY ").Append(string.Join(", ", _summarization.Sorting.Select(s =>
                    (SupportsOrderByAlias() ? "c" + s.ColumnIndex : columns[s.ColumnIndex])
                    + (s.Descending ? " DESC" : " ASC")
                    + (SupportsNullsFirst() ? (s.Descending ? " NULLS LAST" : " NULLS FIRST") : ""))));
            }
            if (maxRows > 0 && useAnsiSqlLimit) sb.Append(" LIMIT " + maxRows);
            return sb.ToString();
        }
    }

    /// <summary>Generates the SQL of dataset queries on one table through a dialect's builder and visitor.</summary>
    public abstract class BaseSqlQueryGenerator : IQueryGenerator
    {
        private readonly string _table;
        private readonly DatasetMetadata _metadata;

        protected BaseSqlQueryGenerator(string table, DatasetMetadata dsMetadata)
        {
            _table = table;
            _metadata = dsMetadata;
        }

        protected abstract SqlBaseQueryBuilder GetNewQueryBuilder(string tableName, List<Field> filters, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext, SummarizationSpec summarizationSpec, DatasetMetadata metadata);

        protected abstract string GetSafeIdentifier(string name);

        protected abstract BaseSqlDatasetQueryVisitor CreateDatasetQueryVisitor(IDataLayerContext context, DatasetQuery query);

        public virtual IQuery GenerateQuery(IDataLayerContext context, DatasetQuery query, DataLayerErrorBlock errorHandler)
        {
            SqlBaseQueryBuilder builder = GetNewQueryBuilder(_table, query.Filters, context, query.RequestContext, query.Summarization, _metadata);
            string sql = query.PageSize > 0 && builder.SupportsPaging() ? builder.GetPagedQuery(query.PageSize, query.PageOffset) : builder.GetQuery();
            return new SqlQuery(sql);
        }

        public abstract IQuery GenerateQuery(IDataLayerContext context, CqlSelectStatementNode cqlStatement, DataLayerErrorBlock errorHandler);

        /// <summary>The SQL of a formula; null after errorHandler when it can't be translated.</summary>
        public string TranslateExpression(IDataLayerContext context, DatasetQueryNode expression, DataLayerErrorBlock errorHandler)
        {
            return CreateDatasetQueryVisitor(context, null).Visit(expression, errorHandler);
        }
    }

    /// <summary>
    /// Translates formula nodes to SQL. A function's arguments are pushed on a stack in formula
    /// order, so ProcessParameters pops them last argument first.
    /// </summary>
    public abstract class BaseSqlDatasetQueryVisitor
    {
        private readonly string _findFunctionName;

        protected BaseSqlDatasetQueryVisitor(IDataLayerContext context) : this(context, "STRPOS")
        {
        }

        protected BaseSqlDatasetQueryVisitor(IDataLayerContext context, string findFunctionName)
        {
            Context = context;
            _findFunctionName = findFunctionName;
        }

        protected IDataLayerContext Context { get; }

        /// <summary>Values of the request (e.g. "_userTimeZone").</summary>
        public IDictionary<string, object> GlobalVariables { get; set; }

        public string Visit(DatasetQueryNode node, DataLayerErrorBlock errorHandler)
        {
            DatasetQueryFunctionNode function = node as DatasetQueryFunctionNode;
            if (function != null)
            {
                Stack<object> stack = new Stack<object>();
                foreach (DatasetQueryNode p in function.Parameters) stack.Push(p);
                return VisitFunction(function, stack, errorHandler);
            }
            if (node is DatasetQueryFieldReferenceNode)
                return VisitFieldReference((DatasetQueryFieldReferenceNode)node, new Stack<object>(), errorHandler);
            if (node is DatasetQueryConstantNode)
                return VisitConstant(((DatasetQueryConstantNode)node).Value);
            DatasetQueryOperatorNode op = (DatasetQueryOperatorNode)node;
            string left = Visit(op.Left, errorHandler);
            string right = left == null ? null : Visit(op.Right, errorHandler);
            if (right == null) return null;
            return "(" + left + " " + (op.Operator == "&" ? GetConcatenateOperator() : op.Operator) + " " + right + ")";
        }

        protected virtual string VisitConstant(object value)
        {
            if (value == null) return "NULL";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The node's arguments as SQL, last argument first; null if one fails.</summary>
        protected List<string> ProcessParameters(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < node.Parameters.Count && stack.Count > 0; i++)
            {
                string sql = Visit((DatasetQueryNode)stack.Pop(), errorHandler);
                if (sql == null) return null;
                list.Add(sql);
            }
            return list;
        }

        /// <summary>prefix + the arguments in formula order joined by separator + suffix.</summary>
        protected string VisitFunction(DatasetQueryFunctionNode node, Stack<object> stack, string prefix, string separator, string suffix, DataLayerErrorBlock errorHandler)
        {
            List<string> parameters = ProcessParameters(node, stack, errorHandler);
            if (parameters == null) return null;
            parameters.Reverse();
            return prefix + string.Join(separator, parameters) + suffix;
        }

        protected string VisitFunctionWithName(DatasetQueryFunctionNode node, Stack<object> stack, string name, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, name + "(", ", ", ")", errorHandler);
        }

        protected string UnsupportedFunctionWithName(string name, DataLayerErrorBlock errorHandler)
        {
            errorHandler(new ReportPlusError("Function not supported: " + name));
            return null;
        }

        /// <summary>RANDBETWEEN(bottom, top) as FLOOR(bottom + RAND() * (top - bottom + 1)).</summary>
        protected string RandBetweenUsingRand(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            List<string> p = ProcessParameters(node, stack, errorHandler);
            if (p == null || p.Count != 2) return null;
            return "FLOOR(" + p[1] + " + RAND() * (" + p[0] + " - " + p[1] + " + 1))";
        }

        protected virtual string GetConcatenateOperator() { return "+"; }

        protected virtual string VisitFunction(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            string name = node.FunctionName.ToUpperInvariant();
            switch (name)
            {
                case "LOG10": return VisitLog10(node, stack, errorHandler);
                case "LOG": return VisitLog(node, stack, errorHandler);
                case "NOW": return VisitNow(node, stack, errorHandler);
                case "TODAY": return VisitToday(node, stack, errorHandler);
                case "MONTHNAME": return VisitMonthName(node, stack, errorHandler);
                case "MONTHSHORTNAME": return VisitMonthShortName(node, stack, errorHandler);
                case "DATE": return VisitDate(node, stack, errorHandler);
                case "TIME": return VisitTime(node, stack, errorHandler);
                case "WEEKDAY": return VisitWeekDay(node, stack, errorHandler);
                case "WEEKNUM": return VisitWeekNum(node, stack, errorHandler);
                case "EMPTY": return VisitEmpty(node, stack, errorHandler);
                case "TRUE": return VisitTrue(node, stack, errorHandler);
                case "FALSE": return VisitFalse(node, stack, errorHandler);
                case "TRUNC": return VisitTrunc(node, stack, errorHandler);
                case "RANDBETWEEN": return VisitRandBetween(node, stack, errorHandler);
                case "REPLACE": return VisitReplace(node, stack, errorHandler);
                case "YEAR": return VisitYear(node, stack, errorHandler);
                case "QUARTER": return VisitQuarter(node, stack, errorHandler);
                case "MONTH": return VisitMonth(node, stack, errorHandler);
                case "DAY": return VisitDay(node, stack, errorHandler);
                case "HOUR": return VisitHour(node, stack, errorHandler);
                case "MINUTE": return VisitMinute(node, stack, errorHandler);
                case "SECOND": return VisitSecond(node, stack, errorHandler);
                case "MOD": return VisitMod(node, stack, errorHandler);
                case "EXP": return VisitExp(node, stack, errorHandler);
                case "RAND": return VisitRand(node, stack, errorHandler);
                case "MID": return VisitMid(node, stack, errorHandler);
                case "APPLYTIMEZONE": return VisitApplyTimeZone(node, stack, errorHandler);
                case "CURRENTTIMEZONE": return VisitCurrentTimeZone(node, stack, errorHandler);
                case "ENDOFMONTH": return VisitEndOfMonth(node, stack, errorHandler);
                case "DATEDIFF": return VisitDateDiff(node, stack, errorHandler);
                case "IF": return VisitIf(node, stack, errorHandler);
                case "NOT": return VisitFunction(node, stack, "(NOT ", "", ")", errorHandler);
                case "AND": return VisitFunction(node, stack, "(", " AND ", ")", errorHandler);
                case "OR": return VisitFunction(node, stack, "(", " OR ", ")", errorHandler);
                case "ISEMPTY": return VisitFunction(node, stack, "(", "", " IS NULL)", errorHandler);
                case "LEN": return VisitFunctionWithName(node, stack, "LENGTH", errorHandler);
                case "CONCATENATE": return VisitFunction(node, stack, "(", " " + GetConcatenateOperator() + " ", ")", errorHandler);
                case "FIND":
                    {
                        List<string> p = ProcessParameters(node, stack, errorHandler);
                        if (p == null || p.Count != 2) return null;
                        return _findFunctionName + "(" + p[0] + ", " + p[1] + ")";
                    }
                case "ABS":
                case "SIGN":
                case "SQRT":
                case "UPPER":
                case "LOWER":
                case "TRIM":
                    return VisitFunctionWithName(node, stack, name, errorHandler);
                default:
                    return UnsupportedFunctionWithName(node.FunctionName, errorHandler);
            }
        }

        protected virtual string VisitFieldReference(DatasetQueryFieldReferenceNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return "\"" + node.FieldName.Replace("\"", "\"\"") + "\"";
        }

        protected virtual string VisitLog10(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "LOG10", errorHandler); }
        protected virtual string VisitLog(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "LOG", errorHandler); }
        protected virtual string VisitNow(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return "CURRENT_TIMESTAMP"; }
        protected virtual string VisitToday(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return "CURRENT_DATE"; }
        protected virtual string VisitMonthName(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("MONTHNAME", errorHandler); }
        protected virtual string VisitMonthShortName(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("MONTHSHORTNAME", errorHandler); }
        protected virtual string VisitDate(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("DATE", errorHandler); }
        protected virtual string VisitTime(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("TIME", errorHandler); }
        protected virtual string VisitWeekDay(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("WEEKDAY", errorHandler); }
        protected virtual string VisitWeekNum(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("WEEKNUM", errorHandler); }
        protected virtual string VisitEmpty(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return "NULL"; }
        protected virtual string VisitTrue(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return "TRUE"; }
        protected virtual string VisitFalse(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return "FALSE"; }
        protected virtual string VisitTrunc(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "TRUNC", errorHandler); }
        protected virtual string VisitRandBetween(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return RandBetweenUsingRand(node, stack, errorHandler); }
        protected virtual string VisitReplace(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "REPLACE", errorHandler); }
        protected virtual string VisitYear(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(YEAR FROM ", ",", ")", errorHandler); }
        protected virtual string VisitQuarter(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(QUARTER FROM ", ",", ")", errorHandler); }
        protected virtual string VisitMonth(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(MONTH FROM ", ",", ")", errorHandler); }
        protected virtual string VisitDay(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(DAY FROM ", ",", ")", errorHandler); }
        protected virtual string VisitHour(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(HOUR FROM ", ",", ")", errorHandler); }
        protected virtual string VisitMinute(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(MINUTE FROM ", ",", ")", errorHandler); }
        protected virtual string VisitSecond(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunction(node, stack, "EXTRACT(SECOND FROM ", ",", ")", errorHandler); }
        protected virtual string VisitMod(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "MOD", errorHandler); }
        protected virtual string VisitExp(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "EXP", errorHandler); }
        protected virtual string VisitRand(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "RAND", errorHandler); }
        protected virtual string VisitMid(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return VisitFunctionWithName(node, stack, "SUBSTRING", errorHandler); }
        protected virtual string VisitApplyTimeZone(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("APPLYTIMEZONE", errorHandler); }
        protected virtual string VisitCurrentTimeZone(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("CURRENTTIMEZONE", errorHandler); }
        protected virtual string VisitEndOfMonth(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("ENDOFMONTH", errorHandler); }
        protected virtual string VisitDateDiff(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler) { return UnsupportedFunctionWithName("DATEDIFF", errorHandler); }
        protected virtual string VisitIf(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            List<string> p = ProcessParameters(node, stack, errorHandler);
            if (p == null || p.Count != 3) return null;
            return "CASE WHEN " + p[2] + " THEN " + p[1] + " ELSE " + p[0] + " END";
        }
    }
}
