using Infragistics.Olap.Core;

namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// Options of an MDX data source: the catalog and cube to open, the MDX settings and the
    /// factory of the providers that talk to the server.
    /// </summary>
    internal class MdxDataSourceOptions : DataSourceBaseOptions
    {
        public MdxDataSourceOptions()
        {
            this.MdxSettings = new MdxSettings();
            this.EnableResultCache = true;
        }

        public string Catalog { get; set; }

        public string Cube { get; set; }

        public string MeasureGroup { get; set; }

        public MdxSettings MdxSettings { get; set; }

        public IOlapDataProviderFactory DataProviderFactory { get; set; }

        public bool EnableResultCache { get; set; }
    }
}
