/*
 * Converts between data layer model objects and SDK Postgres data source objects in both
 * directions. The factory wraps models into RVPostgresDataSource and RVPostgresDataSourceItem,
 * whose constructors copy model properties into plain properties. ToModelDataSource and
 * CreateModelDataSourceItem write those properties back into the model under the same engine
 * property keys.
 */
using System.Collections.Generic;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Engine.Util;

namespace Reveal.Sdk.Data.PostgreSQL
{
    public class PostgresDataSourceFactory : IRVDataSourceFactory
    {
        public RVDashboardDataSource DataSourceFromModel(BaseDataSource modelDataSource)
        {
            return new RVPostgresDataSource(modelDataSource);
        }

        public RVDataSourceItem DataSourceItemFromModel(BaseDataSourceItem modelDataSourceItem, BaseDataSource modelDataSource, IRVResourceItem resourceItem)
        {
            // Each item gets its own data source wrapper built from modelDataSource; database and
            // schema are copied from the model into it.
            return new RVPostgresDataSourceItem(new RVPostgresDataSource(modelDataSource), modelDataSourceItem);
        }
    }

    public class RVPostgresDataSource : RVSqlPDSDataSource
    {
		public string Database { get; set; }
		public string Schema { get; set; }

        protected override string ProviderKey
        {
            get { return ProviderKeys.PostgresProviderKey; }
        }


        public RVPostgresDataSource()
		{
        }

		internal RVPostgresDataSource(BaseDataSource modelDataSource)
			: base(modelDataSource)
		{
			// Missing properties are read as whatever GetObjectValue yields and cast to string,
			// and ToModelDataSource writes them back under the same keys.
			Database = (string)modelDataSource.Properties.GetObjectValue(EngineConstants.DatabasePropertyName);
			Schema = (string)modelDataSource.Properties.GetObjectValue(EngineConstants.SchemaPropertyName);
		}

		protected override BaseDataSource ToModelDataSource()
		{
			var ds = base.ToModelDataSource();
			ds.Properties.SetObjectValue(EngineConstants.DatabasePropertyName, this.Database);
			ds.Properties.SetObjectValue(EngineConstants.SchemaPropertyName, this.Schema);
			return ds;
		}
	}

    public class RVPostgresDataSourceItem : RVSqlPDSDataSourceItem
    {
		public RVPostgresDataSourceItem(RVPostgresDataSource dataSource)
            : base(dataSource)
        {
        }

        public RVPostgresDataSourceItem(RVPostgresDataSource dataSource, BaseDataSourceItem modelDataSourceItem)
            : base(dataSource, modelDataSourceItem)
        {
            // Schema, function name and function parameters are read from the item model, the
            // counterpart of CreateModelDataSourceItem.
            Schema = (string)modelDataSourceItem.Properties.GetObjectValue(EngineConstants.SchemaPropertyName);
            FunctionName = (string)modelDataSourceItem.Properties.GetObjectValue(EngineConstants.FunctionPropertyName);
            FunctionParameters = modelDataSourceItem.Parameters.GetValuesDictionary();
        }

		public string Schema
		{
			get;
			set;
		}

		public string FunctionName
		{
			get;
			set;
		}

		public Dictionary<string, object> FunctionParameters
		{
			get;
			set;
		}

		public override BaseDataSourceItem CreateModelDataSourceItem()
		{
			BaseDataSourceItem val = base.CreateModelDataSourceItem();
			val.Properties.SetObjectValue(EngineConstants.SchemaPropertyName, this.Schema);
			val.Properties.SetObjectValue(EngineConstants.FunctionPropertyName, this.FunctionName);
			// Parameters are copied only when there is a non-empty function name and a parameter
			// dictionary, so schema and function name alone are written for plain tables.
			if (FunctionParameters != null && FunctionName != null && FunctionName != "")
			{
				val.Parameters.CopyValues(this.FunctionParameters);
			}
			return val;
		}
	}
}
