/*
 * Registers the BigQuery data provider together with its factory on a registry, and returns the
 * same registry so registration calls can be chained.
 */
using Infragistics.ReportPlus.DataLayer.Providers.BigQuery;
using Reveal.Engine.Api;
using Reveal.Sdk.Data.Google.BigQuery;

namespace Reveal.Sdk.Data
{
    public static partial class IDataSourceRegistryExtensions
    {
        public static T RegisterGoogleBigQuery<T>(this T b) where T : IDataSourceRegistry
        {
            b.AddDataSource(new BigQueryDataProvider(), new BigQueryDataSourceFactory());
            return b;
        }
    }
}
