/*
 * Static helpers that keep the BigQuery project, dataset, table and model ids under fixed keys in
 * the property dictionaries of data sources, data source items and metadata items. They also build
 * the metadata items for the browsing tree: data source root, project, dataset and table or view.
 * The same keys are written by the Set methods and read back by the getters, so a changed key
 * breaks reads of existing items. The project id of an item falls back to the one on its data
 * source.
 */
namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    using Infragistics.ReportPlus.DashboardModel;
    using Infragistics.ReportPlus.DataLayer.Api;
    using Infragistics.ReportPlus.DataLayer.Engine.Util;
    using Infragistics.ReportPlus.DataLayer.Providers.Sql;

    public class BigQueryProviderModel
    {
        public static readonly string PROPERTY_KEY_PROJECT_ID = EngineConstants.BQProjectId;
        public static readonly string PROPERTY_KEY_DATASET_ID = EngineConstants.BQDatasetId;
        public static readonly string PROPERTY_KEY_TABLE_ID = "tableId";
        public static readonly string PROPERTY_KEY_MODEL_ID = "modelId";

        public static readonly string METADATA_ITEM_TYPE_PROJECT = "Project";
        public static readonly string METADATA_ITEM_TYPE_DATASETS = "Datasets";
        public static readonly string METADATA_ITEM_TYPE_TABLE = "Table";
        public static readonly string METADATA_ITEM_TYPE_VIEW = "View";
        public static readonly string METADATA_ITEM_TYPE_MODELS = "Models";
        public static readonly string METADATA_ITEM_TYPE_MODEL = "Model";
        public static readonly string METADATA_ITEM_TYPE_MODEL_COLUMN = "ModelColumn";

        /// <summary>
        /// Copies the project and dataset ids and the display name from a browsed metadata item
        /// onto a data source, so the source then points at that dataset.
        /// </summary>
        public static void CopyProperties(MetadataItem fromMetadataItem, BaseDataSource toDS)
        {
            NativeTypedDictionary metadataItemProperties = fromMetadataItem.Properties;
            toDS.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, metadataItemProperties.GetObjectValue(PROPERTY_KEY_PROJECT_ID));
            toDS.Properties.SetObjectValue(EngineConstants.BQDatasetId, metadataItemProperties.GetObjectValue(EngineConstants.BQDatasetId));

            toDS.Properties.SetObjectValue(EngineConstants.DisplayNamePropertyName, fromMetadataItem.DisplayName);
        }

        /// <summary>
        /// Builds the dataset item from the data source's own properties. The display name falls
        /// back to the dataset id in SetMetadataItemDatasetData when it is empty.
        /// </summary>
        public static MetadataItem MetadataItemDataset(BaseDataSource ds)
        {
            string projectId = (string)ds.Properties.GetObjectValue(PROPERTY_KEY_PROJECT_ID);
            string datasetId = (string)ds.Properties.GetObjectValue(PROPERTY_KEY_DATASET_ID);
            string displayName = (string)ds.Properties.GetObjectValue(EngineConstants.DisplayNamePropertyName);

            return MetadataItemDataset(ds, displayName, projectId, datasetId);
        }

        /// <summary>
        /// Takes the project from the item and falls back to the data source, while the dataset
        /// comes only from the item.
        /// </summary>
        public static MetadataItem MetadataItemDataset(BaseDataSource ds, BaseDataSourceItem dsItem)
        {
            return MetadataItemDataset(ds, DisplayName(ds), ProjectId(dsItem, ds), DatasetId(dsItem));
        }

        public static string DatasetId(BaseDataSourceItem dsItem)
        {
            return (string)dsItem.Properties.GetObjectValue(PROPERTY_KEY_DATASET_ID);
        }

        /// <summary>
        /// Looks for dsItem["proyectId"], if not found fallbacks to ds["projectId"]
        /// </summary>
        public static string ProjectId(BaseDataSourceItem dsItem, BaseDataSource ds)
        {
            string projectId = (string)dsItem.Properties.GetObjectValue(PROPERTY_KEY_PROJECT_ID);
            if (string.IsNullOrEmpty(projectId) && ds != null)
            {
                projectId = ProjectId_DS(ds);
            }

            return projectId;
        }

        /// <summary>
        /// Obtains ds["projectId"].
        /// </summary>
        public static string ProjectId_DS(BaseDataSource ds)
        {
            return (string)ds.Properties.GetObjectValue(PROPERTY_KEY_PROJECT_ID);
        }

        public static void SetProjectId_DS(BaseDataSource ds, string projectId)
        {
            ds.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, projectId);
        }

        /// <summary>
        /// Project items keep the project id as their Id, set in SetMetadataItemProjectData. Table
        /// items keep it in their properties, as TableMetadataItemProjectId reads it.
        /// </summary>
        public static string ProjectMetadataItemProjectId(MetadataItem mi)
        {
            return mi.Id;
        }

        public static string TableMetadataItemProjectId(MetadataItem mi)
        {
            return (string)mi.Properties.GetObjectValue(PROPERTY_KEY_PROJECT_ID);
        }

        public static string TableMetadataItemModelId(MetadataItem mi)
        {
            return (string) mi.Properties.GetObjectValue(PROPERTY_KEY_MODEL_ID);
        }

        private static string DisplayName(BaseDataSource ds)
        {
            return (string)ds.Properties.GetObjectValue("DisplayName");
        }

        public static MetadataItem MetadataItemDataset(BaseDataSource ds, string displayName, string projectId, string datasetId)
        {
            MetadataItem mi = new MetadataItem
            {
                DataSource = ds,
                DisplayName = displayName
            };

            SetMetadataItemDatasetData(mi, projectId, datasetId);
            return mi;
        }

        /// <summary>
        /// The dataset id serves as both the item Id and a property. The item is marked as a
        /// container in the databases group so it can be expanded to its tables.
        /// </summary>
        public static void SetMetadataItemDatasetData(MetadataItem mi, string projectId, string datasetId)
        {
            mi.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, projectId);
            mi.Id = datasetId;
            mi.Properties.SetObjectValue(PROPERTY_KEY_DATASET_ID, datasetId);

            mi.ItemType = METADATA_ITEM_TYPE_DATASETS;

            if (CPStringUtility.IsNullOrEmpty(mi.DisplayName))
            {
                mi.DisplayName = datasetId;
            }

            mi.IsContainer = true;
            mi.GroupId = SqlBaseMetadataModel.DatabasesGroupId;
        }

        public static string TableName(BaseDataSourceItem dsItem)
        {
            return (string)dsItem.Properties.GetObjectValue(PROPERTY_KEY_TABLE_ID);
        }

        public static MetadataItem ProjectMetadataItem(string identifier, string displayName)
        {
            return new MetadataItem
            {
                Id = identifier,
                DisplayName = displayName,
                IsContainer = true,
                ItemType = METADATA_ITEM_TYPE_PROJECT
            };
        }

        /// <summary>
        /// Unlike the dataset and table setters, this one stores no project id property, because
        /// the Id itself holds it.
        /// </summary>
        public static void SetMetadataItemProjectData(MetadataItem mi, string id)
        {
            
            mi.Id = id;

            mi.ItemType = METADATA_ITEM_TYPE_PROJECT;

            if (CPStringUtility.IsNullOrEmpty(mi.DisplayName))
            {
                mi.DisplayName = mi.Id;
            }

            mi.IsContainer = true;
        }

        /// <summary>
        /// Fills a table or view metadata item and attaches a DataSourceItem carrying the same
        /// three ids, so loading data from the item resolves the same table. The display name
        /// fallback runs before the DataSourceItem is built so that its Title gets the final name.
        /// </summary>
        public static void SetMetadataItemTableData(MetadataItem mi, string projectId, string datasetId, string tableId, bool isView, string dsId, string dsItemId)
        {
            mi.Id = tableId;
            mi.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, projectId);
            mi.Properties.SetObjectValue(PROPERTY_KEY_DATASET_ID, datasetId);
            mi.Properties.SetObjectValue(PROPERTY_KEY_TABLE_ID, tableId);

            mi.ItemType = isView ? METADATA_ITEM_TYPE_VIEW : METADATA_ITEM_TYPE_TABLE;
            mi.GroupId = isView ? SqlBaseMetadataModel.ViewsGroupId : SqlBaseMetadataModel.TablesGroupId;
            mi.HasData = true;

            if (CPStringUtility.IsNullOrEmpty(mi.DisplayName))
            {
                mi.DisplayName = tableId;
            }

            DataSourceItem tableDsItem = new DataSourceItem
            {
                Id = dsItemId,
                HasAsset = false,
                HasTabularData = true,
                Title = mi.DisplayName,
                DataSourceId = dsId
            };

            tableDsItem.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, projectId);
            tableDsItem.Properties.SetObjectValue(PROPERTY_KEY_DATASET_ID, datasetId);
            tableDsItem.Properties.SetObjectValue(PROPERTY_KEY_TABLE_ID, tableId);

            mi.DataSourceItem = tableDsItem;
        }

        /// <summary>
        /// Tests for the key itself rather than reading its value.
        /// </summary>
        public static bool HasDatasetId(BaseDataSource ds)
        {
            return ds.Properties.ContainsKey(PROPERTY_KEY_DATASET_ID);
        }

        /// <summary>
        /// The root node uses the data source's Id and Description, together with fixed group, icon
        /// and type strings.
        /// </summary>
        public static MetadataItem MetadataItemRoot(BaseDataSource ds)
        {
            return new MetadataItem
            {
                DataSource = ds,
                DataSourceItem = null,

                HasData = false,
                HasResource = false,
                IsContainer = true,
                Id = ds.Id,

                DisplayName = ds.Description,

                GroupId = "GROUP-DATASTORES",
                IconId = "METADATA-ITEM-TYPE-DATASOURCE",
                ItemType = "METADATA-ITEM-TYPE-DATASOURCE"
            };
        }

        public static string TableMetadataItemDatasetId(MetadataItem mi)
        {
            return (string)mi.Properties.GetObjectValue(PROPERTY_KEY_DATASET_ID);
        }

        public static void SetDataSourceRootData(BaseDataSource toDS, string projectId, string datasetId)
        {
            toDS.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, projectId);
            toDS.Properties.SetObjectValue(PROPERTY_KEY_DATASET_ID, datasetId);
        }

        public static void SetDataSourceItemData(BaseDataSourceItem dsi, string projectId, string datasetId, string table)
        {
            dsi.Properties.SetObjectValue(PROPERTY_KEY_PROJECT_ID, projectId);
            dsi.Properties.SetObjectValue(PROPERTY_KEY_DATASET_ID, datasetId);
            dsi.Properties.SetObjectValue(PROPERTY_KEY_TABLE_ID, table);
        }

        /// <summary>
        /// BigQuery sources always report that blending is unsupported.
        /// </summary>
        public static bool IsBlendingSupported
        {
            get { return false; }
        }
    }
}
