namespace Infragistics.Olap.FlatData
{
    using Infragistics.Olap.Core;
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// Default flat data provider creator
    /// </summary>
    internal class DefaultFlatDataProviderFactory : IFlatDataProviderFactory
    {
        /// <summary>
        /// Held by reference and not enumerated here; the items are only read when the provider is
        /// created.
        /// </summary>
        private IEnumerable _itemsSource;
        private DataSourceMetadata _sourceMetadata;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="itemsSource">Items source</param>
        /// <param name="sourceMetadata">Source metadata</param>
        public DefaultFlatDataProviderFactory(IEnumerable itemsSource, DataSourceMetadata sourceMetadata)
        {
            this._itemsSource = itemsSource;
            this._sourceMetadata = sourceMetadata;
        }

        /// <summary>
        /// Create data provider
        /// </summary>
        /// <returns>Data provider</returns>
        public IOlapDiscoverDataProvider CreateDataProvider()
        {
            // Each call builds a new provider over the same items source and metadata, so
            // providers never share state through this factory.
            return new FlatDataProvider(this._itemsSource, this._sourceMetadata);
        }
    }
}
