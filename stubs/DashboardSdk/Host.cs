// Stand-in for the dashboard server SDK's host side: the data-source registry the providers
// register with, the RV* data-source classes saved in dashboards, and the host services
// (task executor, impersonation, credentials) a provider runs with.
using System;
using System.Collections.Generic;
using System.Threading;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;

namespace Reveal.Sdk
{
    public interface IRVResourceItem
    {
    }

    /// <summary>Turns the saved model of a provider's data sources back into RV* objects.</summary>
    public interface IRVDataSourceFactory
    {
        RVDashboardDataSource DataSourceFromModel(BaseDataSource modelDataSource);
        RVDataSourceItem DataSourceItemFromModel(BaseDataSourceItem modelDataSourceItem, BaseDataSource modelDataSource, IRVResourceItem resourceItem);
    }

    /// <summary>A data source as a dashboard holds it; ToModel gives what is saved.</summary>
    public abstract class RVDashboardDataSource
    {
        protected RVDashboardDataSource()
        {
            Id = Guid.NewGuid().ToString();
        }

        protected RVDashboardDataSource(BaseDataSource modelDataSource)
        {
            Id = modelDataSource.Id;
            Title = modelDataSource.Description;
        }

        public string Id { get; set; }
        public string Title { get; set; }

        protected abstract string ProviderKey { get; }

        protected virtual BaseDataSource ToModelDataSource()
        {
            return new DataSource { Id = Id, Provider = ProviderKey, Description = Title };
        }

        public BaseDataSource ToModel()
        {
            return ToModelDataSource();
        }
    }

    public abstract class RVDataSourceItem
    {
        protected RVDataSourceItem(RVDashboardDataSource dataSource)
        {
            DataSource = dataSource;
            Id = Guid.NewGuid().ToString();
        }

        protected RVDataSourceItem(RVDashboardDataSource dataSource, BaseDataSourceItem modelDataSourceItem)
        {
            DataSource = dataSource;
            Id = modelDataSourceItem.Id;
            Title = modelDataSourceItem.Title;
        }

        public RVDashboardDataSource DataSource { get; }
        public string Id { get; set; }
        public string Title { get; set; }

        public virtual BaseDataSourceItem CreateModelDataSourceItem()
        {
            return new DataSourceItem { Id = Id, Title = Title, DataSourceId = DataSource.Id };
        }
    }

    /// <summary>A SQL server data source: host and port.</summary>
    public abstract class RVSqlPDSDataSource : RVDashboardDataSource
    {
        protected RVSqlPDSDataSource()
        {
        }

        protected RVSqlPDSDataSource(BaseDataSource modelDataSource) : base(modelDataSource)
        {
            Host = (string)modelDataSource.Properties.GetObjectValue("Host");
            if (modelDataSource.Properties.ContainsKey("Port")) Port = modelDataSource.Properties.GetIntValue("Port");
        }

        public string Host { get; set; }
        public int Port { get; set; }

        protected override BaseDataSource ToModelDataSource()
        {
            BaseDataSource ds = base.ToModelDataSource();
            ds.Properties.SetObjectValue("Host", Host);
            if (Port != 0) ds.Properties.SetObjectValue("Port", Port);
            return ds;
        }
    }

    /// <summary>A SQL server data source item: database and table.</summary>
    public abstract class RVSqlPDSDataSourceItem : RVDataSourceItem
    {
        protected RVSqlPDSDataSourceItem(RVSqlPDSDataSource dataSource) : base(dataSource)
        {
        }

        protected RVSqlPDSDataSourceItem(RVSqlPDSDataSource dataSource, BaseDataSourceItem modelDataSourceItem) : base(dataSource, modelDataSourceItem)
        {
            Database = (string)modelDataSourceItem.Properties.GetObjectValue("Database");
            Table = (string)modelDataSourceItem.Properties.GetObjectValue("Table");
        }

        public string Database { get; set; }
        public string Table { get; set; }

        public override BaseDataSourceItem CreateModelDataSourceItem()
        {
            BaseDataSourceItem item = base.CreateModelDataSourceItem();
            item.Properties.SetObjectValue("Database", Database);
            item.Properties.SetObjectValue("Table", Table);
            return item;
        }
    }
}

namespace Reveal.Engine.Api
{
    using Reveal.Sdk;

    public interface IDataSourceRegistry
    {
        void AddDataSource(IDataProvider provider, IRVDataSourceFactory factory);
    }

    /// <summary>The host's registry: provider and model factory by provider key.</summary>
    public class DataSourceRegistry : IDataSourceRegistry
    {
        private readonly Dictionary<string, KeyValuePair<IDataProvider, IRVDataSourceFactory>> _entries = new Dictionary<string, KeyValuePair<IDataProvider, IRVDataSourceFactory>>();

        public void AddDataSource(IDataProvider provider, IRVDataSourceFactory factory)
        {
            _entries[provider.ProviderKey] = new KeyValuePair<IDataProvider, IRVDataSourceFactory>(provider, factory);
        }

        public IDataProvider GetProvider(string providerKey) { return _entries[providerKey].Key; }

        public IRVDataSourceFactory GetFactory(string providerKey) { return _entries[providerKey].Value; }
    }

    /// <summary>Runs the providers' work on pool threads; an exception becomes an error.</summary>
    public class ThreadPoolTaskExecutor : ITaskExecutor
    {
        public void ExecuteAsync(Action action, DataLayerErrorBlock errorHandler)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    errorHandler(ReportPlusError.CreateError(e));
                }
            });
        }
    }

    /// <summary>This host runs every request as its own process user (no impersonation).</summary>
    public class ProcessUserImpersonation : IImpersonation
    {
        public void RunImpersonated(IDataLayerUserContext userContext, AuthenticationCredentials credentials, Action action)
        {
            action();
        }
    }

    public class UserContext : IDataLayerUserContext
    {
        public UserContext(string userId) { UserId = userId; }
        public string UserId { get; }
    }

    /// <summary>The host services; AuthenticationResolver gives each data source's credentials or token.</summary>
    public class DataLayerContext : IDataLayerContext
    {
        public ITaskExecutor TaskExecutor { get; } = new ThreadPoolTaskExecutor();
        public IImpersonation Impersonation { get; } = new ProcessUserImpersonation();
        public Func<IDataLayerUserContext, BaseDataSource, AuthenticationInfo> AuthenticationResolver { get; set; }
    }
}
