/*
 * Describes the BigQuery provider to the metadata layer and walks its browsing tree.
 * GetProviderMetadata reports capabilities such as OAuth use, required server-side aggregation and
 * the functions allowed in pre-calculated fields. GetRoot starts at a dataset-level or top-level
 * item, depending on whether the data source already names a dataset. GetChildren dispatches on
 * the parent item's type string to a matching BigQueryClient call: projects under a data source,
 * datasets under a project, tables under a datasets item, models, and columns under a model.
 * Parameter and additional-item requests get empty lists, and resource, group and icon lookups are
 * unsupported.
 */
using System.Collections.Generic;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;

namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    public class BigQueryMetadataProvider : IMetadataProvider
    {
        /// <summary>
        /// A new list is built on each call, so a caller that changes the returned list does not
        /// affect later provider metadata.
        /// </summary>
        private static List<string> SupportedPreCalculatedFunctions()
        {
            return new List<string>
            {
                "TRUE", "FALSE", "FIND", "LEN", "ABS", "LOG10", "LOG", "SIGN", "SQRT", "EXP", "TRUNC", "MOD", "RAND", "UPPER", "LOWER", "MID",
                "TRIM", "NOT", "IF", "TIME", "DATE", "ISEMPTY", "ENDOFMONTH", "DATEDIFF", "YEAR", "MONTH", "REPLACE", "MINUTE", "SECOND", "DAY", "HOUR", "WEEKDAY",
                "QUARTER", "MONTHNAME", "MONTHSHORTNAME", "EMPTY", "RANDBETWEEN"
            };
        }

        public virtual MetadataItem GetRoot(IDataLayerContext context, MetadataProviderRootRequest request)
        {
            var dataSource = request.DataSource;
            // When the data source already carries a dataset id, the returned root is that
            // dataset's item rather than the top-level root.
            if (BigQueryProviderModel.HasDatasetId(dataSource))
            {
                return BigQueryProviderModel.MetadataItemDataset(dataSource);
            }
            return BigQueryProviderModel.MetadataItemRoot(dataSource);
        }

        public virtual TaskHandle GetAdditionalMetadataItems(IDataLayerContext context, MetadataProviderAdditionalMetadataRequest request,
            DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // The empty result is still delivered through the task executor, just like a real
            // lookup. The returned TaskHandle is newly created and is not linked to the queued
            // call.
            context.TaskExecutor.ExecuteAsync(() => { handler.Invoke(new List<MetadataItem>()); }, errorHandler);
            return new TaskHandle();
        }

        public ProviderMetadata GetProviderMetadata(IDataLayerContext context)
        {
            // With ServerSideAggregationSupported true and ServerSideAggregationOptional false,
            // aggregation is reported as required on the server rather than as a choice.
            return new ProviderMetadata
            {
                DisplayName = this.LocalizeWithContext(ProviderKeys.BigQueryProviderKey),
                GroupId = "GROUP-DATASTORES",
                Id = ProviderKeys.BigQueryProviderKey,
                IsContainer = true,
                IsResourceBased = false,
                ItemType = "METADATA-ITEM-TYPE-PROVIDER",
                IconId = "METADATA-ITEM-TYPE-PROVIDER",
                DataSourceProperties = new List<PropertyDescriptor>(),
                IsOAuthBased = true,
                IsBlendingSupported = BigQueryProviderModel.IsBlendingSupported,
                IsMachineLearningIntegrationSupported = true,
                PostCalculatedFieldsSupported = true,
                PreCalculatedFieldsSupported = true,
                SupportedPreCalculatedFunctions = SupportedPreCalculatedFunctions(),
                SupportedPostCalculatedFunctions = null,
                ServerSideAggregationSupported = true,
                ServerSideAggregationOptional = false
            };
        }

        public TaskHandle GetChildren(IDataLayerContext context, MetadataProviderChildrenRequest request,
            DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            var metadataItem = request.ParentItem;
            string type = metadataItem.ItemType;
            var drContext = request.Context;

            // The data source type is matched by a literal string, while every deeper level is
            // matched by a BigQueryProviderModel constant.
            if (type == "METADATA-ITEM-TYPE-DATASOURCE")
            {
                return BigQueryClient.Projects(context, drContext, request.DataSource, handler, errorHandler);
            }

            if (type == BigQueryProviderModel.METADATA_ITEM_TYPE_PROJECT)
            {
                // The project id for listing datasets is read from the parent project item.
                return BigQueryClient.Datasets(context, drContext, request.DataSource,
                    BigQueryProviderModel.ProjectMetadataItemProjectId(metadataItem), handler, errorHandler);
            }

            if (type == BigQueryProviderModel.METADATA_ITEM_TYPE_DATASETS)
            {
                // An item of the datasets type yields tables; both the project id and the dataset
                // id come from the parent item itself.
                return BigQueryClient.Tables(context, drContext, request.DataSource,
                    BigQueryProviderModel.TableMetadataItemProjectId(metadataItem),
                    BigQueryProviderModel.TableMetadataItemDatasetId(metadataItem), handler, errorHandler);
            }
            
            if (type == BigQueryProviderModel.METADATA_ITEM_TYPE_MODELS)
            {
                // Listing models takes no ids from the parent item, only the data source.
                return BigQueryClient.Models(context, drContext, request.DataSource, handler, errorHandler);
            }
            
            if (type == BigQueryProviderModel.METADATA_ITEM_TYPE_MODEL)
            {
                // Model columns need the project, dataset and model ids, all read from the parent
                // model item.
                return BigQueryClient.ModelColumns(context, drContext, request.DataSource,
                    BigQueryProviderModel.TableMetadataItemProjectId(metadataItem),
                    BigQueryProviderModel.TableMetadataItemDatasetId(metadataItem),
                    BigQueryProviderModel.TableMetadataItemModelId(metadataItem), handler, errorHandler);
            }
            // Any other item type reports an error and returns an empty TaskHandle without calling
            // handler.
            errorHandler.Invoke(new ReportPlusError("Unknown item type " + type));
            return new TaskHandle();
        }

        public MetadataItem GetFromResource(IDataLayerContext context, MetadataProviderResourceRequest request, DataLayerErrorBlock errorHandler)
        {
            // Consistent with IsResourceBased being false, resource lookups always fail with an
            // error and return null.
            errorHandler.Invoke(new ReportPlusError("Not a resource provider"));
            return null;
        }

        public GroupMetadata GetGroupInfo(IDataLayerContext context, string groupId)
        {
            return null;
        }

        public MetadataIcon GetIcon(IDataLayerContext context, string iconId)
        {
            return null;
        }

        public TaskHandle GetParameters(IDataLayerContext context, MetadataProviderParametersRequest request,
            DataLayerPropertyDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // The provider declares no parameters, so the handler always receives an empty list,
            // delivered through the task executor.
            context.TaskExecutor.ExecuteAsync(() => { handler.Invoke(new List<PropertyDescriptor>()); }, errorHandler);
            return new TaskHandle();
        }

        public TaskHandle GetParameterValues(IDataLayerContext context, MetadataProviderParameterValuesRequest request,
            DataLayerValueDescriptorListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // Parameter values are likewise always an empty list.
            context.TaskExecutor.ExecuteAsync(() => { handler.Invoke(new List<ValueDescriptor>()); }, errorHandler);
            return new TaskHandle();
        }
    }
}
