// Stand-in for the dashboard server SDK's provider API: task handles, metadata items, the
// metadata-provider contract, provider keys and dataset queries. Only what the providers and
// their host call.
using System;
using System.Collections.Generic;
using System.Threading;
using Infragistics.ReportPlus.DashboardModel;

namespace Infragistics.ReportPlus.DataLayer.Api
{
    /// <summary>
    /// Handle of a running job: cancelling runs its own cancel action and cancels every task
    /// added to it, including those added after the cancel.
    /// </summary>
    public class TaskHandle
    {
        private readonly Action _onCancel;
        private readonly List<TaskHandle> _internal = new List<TaskHandle>();
        private int _cancelled;

        public TaskHandle() { }

        public TaskHandle(Action onCancel) { _onCancel = onCancel; }

        public bool IsCancelled { get { return _cancelled != 0; } }

        public void AddInternalTask(TaskHandle task)
        {
            if (task == null) return;
            lock (_internal) _internal.Add(task);
            if (IsCancelled) task.Cancel();
        }

        public void Cancel()
        {
            if (Interlocked.Exchange(ref _cancelled, 1) != 0) return;
            _onCancel?.Invoke();
            TaskHandle[] tasks;
            lock (_internal) tasks = _internal.ToArray();
            foreach (TaskHandle t in tasks) t.Cancel();
        }
    }

    public static class ProviderKeys
    {
        public const string PostgresProviderKey = "POSTGRES";
        public const string RedshiftProviderKey = "REDSHIFT";
        public const string BigQueryProviderKey = "BIGQUERY";
        /// <summary>Data source item property: whether aggregation runs on the server.</summary>
        public const string ServerAggregationMode = "ServerAggregation";
    }

    /// <summary>A node of the metadata tree the host shows: a database, table, project...</summary>
    public class MetadataItem
    {
        public MetadataItem() { }

        public MetadataItem(MetadataItem other)
        {
            Id = other.Id;
            DisplayName = other.DisplayName;
            DataSource = other.DataSource;
            DataSourceItem = other.DataSourceItem;
            IsContainer = other.IsContainer;
            HasData = other.HasData;
            HasResource = other.HasResource;
            GroupId = other.GroupId;
            IconId = other.IconId;
            ItemType = other.ItemType;
            foreach (var kv in other.Properties.GetValuesDictionary()) Properties.SetObjectValue(kv.Key, kv.Value);
        }

        public string Id { get; set; }
        public string DisplayName { get; set; }
        public BaseDataSource DataSource { get; set; }
        public BaseDataSourceItem DataSourceItem { get; set; }
        public bool IsContainer { get; set; }
        public bool HasData { get; set; }
        public bool HasResource { get; set; }
        public string GroupId { get; set; }
        public string IconId { get; set; }
        public string ItemType { get; set; }
        public NativeTypedDictionary Properties { get; } = new NativeTypedDictionary();

        public override string ToString() { return ItemType + ":" + Id; }
    }

    public interface IMetadataProvider
    {
        MetadataItem GetRoot(IDataLayerContext context, MetadataProviderRootRequest request);
        TaskHandle GetAdditionalMetadataItems(IDataLayerContext context, MetadataProviderAdditionalMetadataRequest request, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler);
        ProviderMetadata GetProviderMetadata(IDataLayerContext context);
        TaskHandle GetChildren(IDataLayerContext context, MetadataProviderChildrenRequest request, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler);
        MetadataItem GetFromResource(IDataLayerContext context, MetadataProviderResourceRequest request, DataLayerErrorBlock errorHandler);
        GroupMetadata GetGroupInfo(IDataLayerContext context, string groupId);
        MetadataIcon GetIcon(IDataLayerContext context, string iconId);
        TaskHandle GetParameters(IDataLayerContext context, MetadataProviderParametersRequest request, DataLayerPropertyDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler);
        TaskHandle GetParameterValues(IDataLayerContext context, MetadataProviderParameterValuesRequest request, DataLayerValueDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler);
    }

    public static class MetadataProviderExtensions
    {
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>
        {
            { ProviderKeys.BigQueryProviderKey, "Google BigQuery" },
            { ProviderKeys.PostgresProviderKey, "PostgreSQL" }
        };

        /// <summary>The display text of a key in the host's language (English here).</summary>
        public static string LocalizeWithContext(this IMetadataProvider provider, string key)
        {
            string text;
            return Names.TryGetValue(key, out text) ? text : key;
        }
    }

    /// <summary>What the host calls on a registered data provider.</summary>
    public interface IDataProvider
    {
        string ProviderKey { get; }
        IMetadataProvider GetMetadataProvider();
        TaskHandle GetData(IDataLayerContext context, ProviderDataRequest request, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler);
        TaskHandle VerifyConnection(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource ds, AuthenticationInfo authenticationInfo, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler);
        bool IsAggregationSupported(BaseDataSource ds, BaseDataSourceItem dsItem, SummarizationSpec summarization);
        TaskHandle GetAggregationDataset(IDataLayerContext context, ProviderDataRequest request, List<Field> sortedCalculatedFields, DataLayerObjectSuccessBlock handler, DataLayerErrorBlock errorHandler);
    }

    /// <summary>Marks a provider whose datasets can be aggregated on its server.</summary>
    public interface IServerSideProcessingTransformer
    {
    }
}

namespace Infragistics.ReportPlus.DataLayer.Api.Dataset
{
    /// <summary>A node of a calculated-field formula.</summary>
    public abstract class DatasetQueryNode
    {
    }

    public class DatasetQueryFieldReferenceNode : DatasetQueryNode
    {
        public DatasetQueryFieldReferenceNode(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; }
    }

    public class DatasetQueryConstantNode : DatasetQueryNode
    {
        public DatasetQueryConstantNode(object value) { Value = value; }
        public object Value { get; }
    }

    public class DatasetQueryFunctionNode : DatasetQueryNode
    {
        public DatasetQueryFunctionNode(string functionName, params DatasetQueryNode[] parameters)
        {
            FunctionName = functionName;
            Parameters = new List<DatasetQueryNode>(parameters);
        }

        public string FunctionName { get; }
        public List<DatasetQueryNode> Parameters { get; }
    }

    /// <summary>A binary operator: + - * / = &lt;&gt; &lt; &gt; &lt;= &gt;= and &amp; (text concatenation).</summary>
    public class DatasetQueryOperatorNode : DatasetQueryNode
    {
        public DatasetQueryOperatorNode(string op, DatasetQueryNode left, DatasetQueryNode right)
        {
            Operator = op;
            Left = left;
            Right = right;
        }

        public string Operator { get; }
        public DatasetQueryNode Left { get; }
        public DatasetQueryNode Right { get; }
    }

    /// <summary>A query on an aggregation dataset: the summarization, filters and paging.</summary>
    public class DatasetQuery
    {
        public SummarizationSpec Summarization { get; set; }
        public List<Field> Filters { get; set; } = new List<Field>();
        public IDataLayerRequestContext RequestContext { get; set; }
        public int PageSize { get; set; }
        public int PageOffset { get; set; }
    }
}
