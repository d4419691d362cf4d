/*
 * Registers the PostgreSQL provider together with its SDK data source factory, returning the
 * registry for chained calls.
 */
using Reveal.Engine.Api;
using Infragistics.ReportPlus.DataLayer.Providers.Postgres;

namespace Reveal.Sdk.Data
{
    public static partial class IDataSourceRegistryExtensions
    {
        public static T RegisterPostgreSQL<T>(this T b) where T : IDataSourceRegistry
        {
            b.AddDataSource(
                new PostgresProvider(),
                new PostgreSQL.PostgresDataSourceFactory());

            return b;
        }
    }
}
