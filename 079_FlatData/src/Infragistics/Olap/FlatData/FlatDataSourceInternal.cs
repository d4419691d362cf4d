namespace Infragistics.Olap.FlatData
{
    using Infragistics.Olap.Xmla;

    /// <summary>
    /// A data source over a list of items: the cube is the one the flat data provider makes of
    /// the items (see FlatDataProvider), queried through the MDX data source.
    /// </summary>
    internal class FlatDataSourceInternal : MdxDataSourceInternal
    {
        public FlatDataSourceInternal(FlatDataSourceOptions options)
            : base(ToMdxOptions(options))
        {
            this.FlatSourceOptions = options;
        }

        public FlatDataSourceOptions FlatSourceOptions { get; private set; }

        static MdxDataSourceOptions ToMdxOptions(FlatDataSourceOptions options)
        {
            var metadata = options.DataSourceMetadata ?? new DataSourceMetadata();
            return new MdxDataSourceOptions
            {
                Rows = options.Rows,
                Columns = options.Columns,
                Filters = options.Filters,
                Measures = options.Measures,
                MeasureListLocation = options.MeasureListLocation,
                Catalog = metadata.CatalogName,
                Cube = metadata.CubeName,
                DataProviderFactory = options.DataProviderFactory ?? new DefaultFlatDataProviderFactory(options.ItemsSource, metadata),
            };
        }
    }
}
