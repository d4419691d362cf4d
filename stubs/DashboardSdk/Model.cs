// Stand-in for the dashboard server SDK's model and data-layer contracts (data sources, items,
// errors, tasks, loaders, contexts). Only the members the data providers and their host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;

namespace Infragistics.ReportPlus.DashboardModel
{
    public enum DashboardDataType
    {
        Any,
        Text,
        Number,
        Date,
        DateTime,
        Time
    }

    /// <summary>Both spellings are the same values: the providers were written against both.</summary>
    public enum DashboardDateAggregationType
    {
        None,
        Year,
        HalfYear,
        Quarter,
        Month,
        Day,
        Hour,
        Minute,
        year = Year,
        quarter = Quarter,
        month = Month,
        day = Day,
        hour = Hour,
        minute = Minute
    }

    /// <summary>Stdev and SampleStandardDeviation are one aggregation under two names.</summary>
    public enum DashboardAggregationType
    {
        Sum,
        Avg,
        Count,
        CountDistinct,
        Min,
        Max,
        Stdev,
        SampleStandardDeviation = Stdev
    }

    /// <summary>A saved data source: provider key, id and its properties.</summary>
    public class BaseDataSource
    {
        public string Id { get; set; }
        public string Provider { get; set; }
        public string Description { get; set; }
        public NativeTypedDictionary Properties { get; } = new NativeTypedDictionary();
    }

    public class DataSource : BaseDataSource
    {
    }

    /// <summary>A saved data source item: what to read (table, function...) and its parameters.</summary>
    public class BaseDataSourceItem
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string DataSourceId { get; set; }
        public bool HasAsset { get; set; }
        public bool HasTabularData { get; set; }
        public NativeTypedDictionary Properties { get; } = new NativeTypedDictionary();
        public NativeTypedDictionary Parameters { get; } = new NativeTypedDictionary();
    }

    public class DataSourceItem : BaseDataSourceItem
    {
    }
}

namespace Infragistics.ReportPlus.DataLayer
{
    using Infragistics.ReportPlus.DashboardModel;

    public static class SettingsConstants
    {
        public const string RPCustomQuery = "CustomQuery";
    }

    /// <summary>String-keyed property bag of the saved models.</summary>
    public class NativeTypedDictionary
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public bool ContainsKey(string key) { return _values.ContainsKey(key); }

        public object GetObjectValue(string key)
        {
            object v;
            return _values.TryGetValue(key, out v) ? v : null;
        }

        public void SetObjectValue(string key, object value) { _values[key] = value; }

        public bool GetBoolValue(string key)
        {
            object v = GetObjectValue(key);
            return v != null && Convert.ToBoolean(v, CultureInfo.InvariantCulture);
        }

        public void SetBoolValue(string key, bool value) { _values[key] = value; }

        public int GetIntValue(string key)
        {
            object v = GetObjectValue(key);
            return v == null ? 0 : Convert.ToInt32(v, CultureInfo.InvariantCulture);
        }

        public Dictionary<string, object> GetValuesDictionary() { return new Dictionary<string, object>(_values); }

        public void CopyValues(Dictionary<string, object> values)
        {
            foreach (var kv in values) _values[kv.Key] = kv.Value;
        }
    }

    public static class NativeDataLayerUtility
    {
        private sealed class NullMarker { }
        private static readonly object Null = new NullMarker();

        public static string GetStringFromBuilder(System.Text.StringBuilder sb) { return sb.ToString(); }
        public static object WrapNull(object o) { return o ?? Null; }
        public static object UnwrapNull(object o) { return o == Null ? null : o; }
        public static string CharToString(char ch) { return ch.ToString(); }
    }

    public enum ReportPlusErrorCode
    {
        GeneralError,
        AuthenticationFailed,
        QueryError,
        Connection
    }

    public class ReportPlusError
    {
        public const string ADDITIONAL_INFO_DS_ID = "DataSourceId";

        public ReportPlusError(string message) : this(ReportPlusErrorCode.GeneralError, message, null) { }

        public ReportPlusError(ReportPlusErrorCode code, string message, Exception exception)
        {
            ErrorCode = code;
            Message = message;
            Exception = exception;
        }

        public ReportPlusErrorCode ErrorCode { get; }
        public string Message { get; }
        public Exception Exception { get; }
        public Dictionary<string, object> AdditionalInfo { get; } = new Dictionary<string, object>();

        public void AddAdditionalInfo(string key, object value) { AdditionalInfo[key] = value; }

        public static ReportPlusError CreateError(Exception e) { return CreateError(e, e.Message); }

        public static ReportPlusError CreateError(Exception e, string message)
        {
            return new ReportPlusError(ReportPlusErrorCode.GeneralError, message, e);
        }

        public override string ToString() { return ErrorCode + ": " + Message; }
    }

    public delegate void DataLayerSuccessBlock();
    public delegate void DataLayerErrorBlock(ReportPlusError error);
    public delegate void DataLayerObjectSuccessBlock(object result);
    public delegate void DataLayerListSuccessBlock(CPList result);
    public delegate void DataLayerMetadataItemListSuccessBlock(List<MetadataItem> items);
    public delegate void DataLayerPropertyDescriptorListSuccessBlock(List<PropertyDescriptor> items);
    public delegate void DataLayerValueDescriptorListSuccessBlock(List<ValueDescriptor> items);

    public interface ITaskExecutor
    {
        void ExecuteAsync(Action action, DataLayerErrorBlock errorHandler);
    }

    public interface IImpersonation
    {
        void RunImpersonated(IDataLayerUserContext userContext, AuthenticationCredentials credentials, Action action);
    }

    /// <summary>The host's services: where work runs, impersonation, and the credentials of each data source.</summary>
    public interface IDataLayerContext
    {
        ITaskExecutor TaskExecutor { get; }
        IImpersonation Impersonation { get; }
        Func<IDataLayerUserContext, BaseDataSource, AuthenticationInfo> AuthenticationResolver { get; }
    }

    public interface IDataLayerUserContext
    {
        string UserId { get; }
    }

    public interface IDataLayerRequestContext
    {
        IDataLayerUserContext UserContext { get; }
        string ApplicationContextId { get; }
    }

    public class BaseRequestContext : IDataLayerRequestContext
    {
        public BaseRequestContext(IDataLayerUserContext userContext, string applicationContextId)
        {
            UserContext = userContext;
            ApplicationContextId = applicationContextId;
        }

        public IDataLayerUserContext UserContext { get; }
        public string ApplicationContextId { get; }
    }

    public abstract class AuthenticationInfo
    {
    }

    public class AuthenticationCredentials : AuthenticationInfo
    {
        public AuthenticationCredentials(string user, string password, string domain = null)
        {
            User = user;
            Password = password;
            Domain = domain;
        }

        public string User { get; }
        public string Password { get; }
        public string Domain { get; }
    }

    /// <summary>An OAuth access token the host holds for a data source.</summary>
    public class BearerTokenAuthentication : AuthenticationInfo
    {
        public BearerTokenAuthentication(string token) { Token = token; }
        public string Token { get; }
    }

    public class TableSchemaColumn
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public DashboardDataType Type { get; set; }
        public NativeTypedDictionary Properties { get; set; } = new NativeTypedDictionary();
    }

    /// <summary>The row a loader hands out; the provider fills it and calls AppendRow.</summary>
    public interface IDataRow
    {
        void SetNullValue(int index);
        void SetNumericValue(int index, double value);
        void SetDateValue(int index, DateTime value);
        void SetStringValue(int index, string value);
        void Clear();
    }

    public interface IDataLoader
    {
        IDataRow Prepare(List<TableSchemaColumn> schema, IDataLayerContext context, DataLayerErrorBlock errorHandler);
        bool AppendRow(DataLayerErrorBlock errorHandler);
        bool Finished(bool cancelled, DataLayerErrorBlock errorHandler);
        void Flush();
    }

    /// <summary>A field of a request: a column, a filter on it, or a calculated field.</summary>
    public class Field
    {
        public Field(string fieldName, DashboardDataType fieldType)
        {
            FieldName = fieldName;
            FieldType = fieldType;
        }

        public string FieldName { get; set; }
        public DashboardDataType FieldType { get; set; }
        public FieldFilter Filter { get; set; }
        /// <summary>The formula of a calculated field.</summary>
        public Api.Dataset.DatasetQueryNode Expression { get; set; }
        public NativeTypedDictionary Properties { get; } = new NativeTypedDictionary();
    }

    public enum FilterOperator
    {
        In,
        NotIn,
        Between,
        GreaterThan,
        LessThan
    }

    public class FieldFilter
    {
        public FieldFilter(FilterOperator op, params object[] values)
        {
            Operator = op;
            Values = new List<object>(values);
        }

        public FilterOperator Operator { get; }
        public List<object> Values { get; }
    }

    public class SummarizationRow
    {
        public string FieldName { get; set; }
        public DashboardDateAggregationType DateAggregation { get; set; }
        public int FiscalYearStartMonth { get; set; } = 1;
    }

    public class SummarizationValue
    {
        public string FieldName { get; set; }
        public DashboardAggregationType Aggregation { get; set; }
    }

    /// <summary>Sorts on an output column: the rows first, then the values.</summary>
    public class SummarizationSort
    {
        public int ColumnIndex { get; set; }
        public bool Descending { get; set; }
    }

    /// <summary>What to aggregate: group rows (with date grouping), aggregated values, sorting.</summary>
    public class SummarizationSpec
    {
        public List<SummarizationRow> Rows { get; } = new List<SummarizationRow>();
        public List<SummarizationValue> Values { get; } = new List<SummarizationValue>();
        public List<SummarizationSort> Sorting { get; } = new List<SummarizationSort>();
        public int MaxRows { get; set; }
    }

    public class ProviderDataRequest
    {
        public BaseDataSource DataSource { get; set; }
        public BaseDataSourceItem DataSourceItem { get; set; }
        public List<Field> SelectedFields { get; set; } = new List<Field>();
        public List<Field> Filters { get; set; } = new List<Field>();
        public IDataLayerRequestContext RequestContext { get; set; }
    }

    public class PropertyDescriptor
    {
        public string Name { get; set; }
        public bool IsRequired { get; set; }
        public bool MultiValued { get; set; }
        public PropertyDescriptorType Type { get; set; }
        public bool HasDynamicValidValues { get; set; }
        public NativeTypedDictionary Properties { get; } = new NativeTypedDictionary();
    }

    public enum PropertyDescriptorType
    {
        String,
        Integer,
        Number,
        Date,
        DateTime,
        Time,
        Boolean
    }

    public class ValueDescriptor
    {
        public object Value { get; set; }
        public string DisplayText { get; set; }
    }

    public class GroupMetadata
    {
    }

    public class MetadataIcon
    {
    }

    public class ProviderMetadata
    {
        public string DisplayName { get; set; }
        public string GroupId { get; set; }
        public string Id { get; set; }
        public bool IsContainer { get; set; }
        public bool IsResourceBased { get; set; }
        public string ItemType { get; set; }
        public string IconId { get; set; }
        public List<PropertyDescriptor> DataSourceProperties { get; set; }
        public bool IsOAuthBased { get; set; }
        public bool IsBlendingSupported { get; set; }
        public bool IsMachineLearningIntegrationSupported { get; set; }
        public bool PostCalculatedFieldsSupported { get; set; }
        public bool PreCalculatedFieldsSupported { get; set; }
        public List<string> SupportedPreCalculatedFunctions { get; set; }
        public List<string> SupportedPostCalculatedFunctions { get; set; }
        public bool ServerSideAggregationSupported { get; set; }
        public bool ServerSideAggregationOptional { get; set; }
        public bool SameDatasourceServerSideCompositeSupported { get; set; }
    }

    public class MetadataProviderRootRequest
    {
        public BaseDataSource DataSource { get; set; }
        public IDataLayerRequestContext Context { get; set; }
    }

    public class MetadataProviderChildrenRequest
    {
        public MetadataItem ParentItem { get; set; }
        public BaseDataSource DataSource { get; set; }
        public IDataLayerRequestContext Context { get; set; }
    }

    public class MetadataProviderParametersRequest
    {
        public BaseDataSource DataSource { get; set; }
        public BaseDataSourceItem DataSourceItem { get; set; }
        public IDataLayerRequestContext Context { get; set; }
    }

    public class MetadataProviderAdditionalMetadataRequest
    {
        public BaseDataSource DataSource { get; set; }
        public IDataLayerRequestContext Context { get; set; }
    }

    public class MetadataProviderResourceRequest
    {
        public BaseDataSource DataSource { get; set; }
        public IDataLayerRequestContext Context { get; set; }
    }

    public class MetadataProviderParameterValuesRequest
    {
        public BaseDataSource DataSource { get; set; }
        public BaseDataSourceItem DataSourceItem { get; set; }
        public IDataLayerRequestContext Context { get; set; }
    }

    public interface ILogger
    {
        void Debug(string format, params object[] args);
        void Info(string format, params object[] args);
        void Error(string format, params object[] args);
    }

    public class LoggerFactory
    {
        public static LoggerFactory Instance { get; } = new LoggerFactory();

        public ILogger GetLogger(string name) { return new Core.Logging.TraceLogger(name); }
    }

    /// <summary>Checks the fiscal year start month used by date grouping.</summary>
    public static class FilterUtility
    {
        public static bool IsValidFiscalYearStartMonth(int month) { return month >= 1 && month <= 12; }
    }

    /// <summary>Converts values read from a database to the dashboard types.</summary>
    public static class TypeHelperObject
    {
        public static double? ConvertToNullableDouble(object o)
        {
            if (o is bool) return (bool)o ? 1 : 0;
            if (!(o is IConvertible)) return null;
            try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }
            catch (FormatException) { return null; }
            catch (InvalidCastException) { return null; }
        }

        public static object ConvertTo(object o, DashboardDataType type)
        {
            if (o is DateTime) return (DateTime?)(DateTime)o;
            if (o is DateTimeOffset) return (DateTime?)((DateTimeOffset)o).UtcDateTime;
            if (o is TimeSpan) return (DateTime?)new DateTime(1, 1, 1).Add((TimeSpan)o);
            if (o is string) return ISO8601DateParser.TryParse((string)o);
            return null;
        }
    }

    /// <summary>The calculated-field functions a provider can list as supported.</summary>
    public static class FunctionsLibrary
    {
        public const string DATE = "DATE", TIME = "TIME", HOUR = "HOUR", MINUTE = "MINUTE", SECOND = "SECOND", DAY = "DAY",
            MONTH = "MONTH", YEAR = "YEAR", QUARTER = "QUARTER", WEEKDAY = "WEEKDAY", WEEKNUM = "WEEKNUM", NOW = "NOW",
            TODAY = "TODAY", MONTHNAME = "MONTHNAME", EMPTY = "EMPTY", ISEMPTY = "ISEMPTY", FALSE = "FALSE", TRUE = "TRUE",
            IF = "IF", NOT = "NOT", AND = "AND", OR = "OR", ABS = "ABS", EXP = "EXP", LOG10 = "LOG10", SIGN = "SIGN",
            SQRT = "SQRT", TRUNC = "TRUNC", LOG = "LOG", MOD = "MOD", RAND = "RAND", RANDBETWEEN = "RANDBETWEEN",
            TRIM = "TRIM", UPPER = "UPPER", LOWER = "LOWER", LEN = "LEN", FIND = "FIND", MID = "MID", REPLACE = "REPLACE",
            CONCATENATE = "CONCATENATE", APPLYTIMEZONE = "APPLYTIMEZONE", CURRENTTIMEZONE = "CURRENTTIMEZONE",
            ENDOFMONTH = "ENDOFMONTH", DATEDIFF = "DATEDIFF", MONTHSHORTNAME = "MONTHSHORTNAME";
    }
}

namespace Infragistics.ReportPlus.Core.Logging
{
    using Infragistics.ReportPlus.DataLayer;

    /// <summary>Writes "{}"-formatted log lines to System.Diagnostics.Trace.</summary>
    public class TraceLogger : ILogger
    {
        private readonly string _name;

        public TraceLogger(string name) { _name = name; }

        public void Debug(string format, params object[] args) { Write("DEBUG", format, args); }
        public void Info(string format, params object[] args) { Write("INFO", format, args); }
        public void Error(string format, params object[] args) { Write("ERROR", format, args); }

        private void Write(string level, string format, object[] args)
        {
            var sb = new System.Text.StringBuilder();
            int arg = 0, pos = 0, at;
            while ((at = format.IndexOf("{}", pos, StringComparison.Ordinal)) >= 0)
            {
                sb.Append(format, pos, at - pos).Append(arg < args.Length ? args[arg++] : null);
                pos = at + 2;
            }
            sb.Append(format.Substring(pos));
            System.Diagnostics.Trace.WriteLine(level + " [" + _name + "] " + sb);
        }
    }
}
