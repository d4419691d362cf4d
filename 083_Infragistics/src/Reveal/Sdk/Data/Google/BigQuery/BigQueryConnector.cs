/*
 * Converts between stored dashboard model objects and editable BigQuery data source objects, in
 * both directions. The factory turns a model source into an RVBigQueryDataSource, and a model item
 * into an RVBigQueryDataSourceItem bound to a new source built from the model source. Constructors
 * read the project, dataset, table and custom query from the model. The matching To/Create methods
 * run the base conversion first, then write those values back.
 */
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Providers.BigQuery;

namespace Reveal.Sdk.Data.Google.BigQuery
{
    public class BigQueryDataSourceFactory : IRVDataSourceFactory
    {
        public RVDashboardDataSource DataSourceFromModel(BaseDataSource modelDataSource)
        {
            return new RVBigQueryDataSource(modelDataSource);
        }

        public RVDataSourceItem DataSourceItemFromModel(BaseDataSourceItem modelDataSourceItem, BaseDataSource modelDataSource, IRVResourceItem resourceItem)
        {
            // Each item gets its own newly built source object rather than a shared instance, so
            // two items from one model source hold separate wrappers.
            return new RVBigQueryDataSourceItem(new RVBigQueryDataSource(modelDataSource), modelDataSourceItem);
        }
    }

    public class RVBigQueryDataSource : RVDashboardDataSource
    {
        public string ProjectId { get; set; }

        /// <summary>
        /// Provider key that ties this source to the BigQuery provider.
        /// </summary>
        protected override string ProviderKey { get { return ProviderKeys.BigQueryProviderKey; } }

        /// <summary>
        /// Leaves ProjectId null until a caller sets it.
        /// </summary>
        public RVBigQueryDataSource()
        {
        }

        public RVBigQueryDataSource(BaseDataSource modelDataSource)
        {
            ProjectId = BigQueryProviderModel.ProjectId_DS(modelDataSource);
        }

        protected override BaseDataSource ToModelDataSource()
        {
            var baseSource = base.ToModelDataSource();
            // The base conversion must run first, because it creates the object that the project
            // id is then set on.
            BigQueryProviderModel.SetProjectId_DS(baseSource, ProjectId);
            return baseSource;
        }
    }

    public class RVBigQueryDataSourceItem : RVDataSourceItem
    {
        public RVBigQueryDataSourceItem(RVBigQueryDataSource dataSource) : base(dataSource)
        {
        }

        public RVBigQueryDataSourceItem(RVBigQueryDataSource dataSource, BaseDataSourceItem modelDataSourceItem)
                        : base(dataSource, modelDataSourceItem)
        {
            ProjectId = BigQueryProviderModel.ProjectId(modelDataSourceItem, null);
            DatasetId = BigQueryProviderModel.DatasetId(modelDataSourceItem);
            Table = BigQueryProviderModel.TableName(modelDataSourceItem);
            // The cast leaves a missing (null) query as null, but throws if the stored value is
            // not a string.
            CustomQuery = (string)modelDataSourceItem.Parameters.GetObjectValue(Infragistics.ReportPlus.DataLayer.SettingsConstants.RPCustomQuery);
        }

        public string ProjectId { get; set; }
        public string DatasetId { get; set; }
        public string Table { get; set; }
        public string CustomQuery { get; set; }

        public override BaseDataSourceItem CreateModelDataSourceItem()
        {
            var baseSourceItem = base.CreateModelDataSourceItem();
            // Marks the item as returning tabular data.
            baseSourceItem.HasTabularData = true;
            BigQueryProviderModel.SetDataSourceItemData(baseSourceItem, ProjectId, DatasetId, Table);
            // Writes the query under the same parameter key the constructor reads, so it survives
            // a round trip.
            baseSourceItem.Parameters.SetObjectValue(Infragistics.ReportPlus.DataLayer.SettingsConstants.RPCustomQuery, CustomQuery);
            return baseSourceItem;
        }
    }
}
