namespace Infragistics.Olap.FlatData
{
    using Infragistics.Olap.Core;
    using System.Collections;

    /// <summary>
    /// Flat data source options
    /// </summary>
    internal class FlatDataSourceOptions : DataSourceBaseOptions
    {
        /// <summary>
        /// Items source
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Data source metadata
        /// </summary>
        public DataSourceMetadata DataSourceMetadata { get; set; }

        /// <summary>
        /// Data provider factory
        /// </summary>
        public IFlatDataProviderFactory DataProviderFactory { get; set; }
    }
}
