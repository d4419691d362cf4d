namespace Infragistics.Olap.FlatData
{
    using System.Collections.Generic;

    /// <summary>
    /// Describes the cube a flat data source makes of its items: its catalog and cube names and
    /// the item properties aggregated as measures (by default every numeric property). Every item
    /// property is a hierarchy.
    /// </summary>
    internal class DataSourceMetadata
    {
        public DataSourceMetadata()
        {
            this.CatalogName = "FlatData";
            this.CubeName = "FlatData";
        }

        public string CatalogName { get; set; }

        public string CubeName { get; set; }

        /// <summary>
        /// Names of the properties summed as measures; null takes every numeric property.
        /// </summary>
        public IList<string> MeasureProperties { get; set; }

        /// <summary>
        /// The data source whose events describe the hierarchies and measures (null: none).
        /// </summary>
        public FlatDataSource Source { get; set; }
    }
}
