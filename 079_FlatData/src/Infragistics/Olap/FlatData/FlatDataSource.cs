namespace Infragistics.Olap.FlatData
{
    using System;
    using System.Collections;
    using Infragistics.Olap.Core;

    /// <summary>
    /// A pivot data source over a list of items: the cube the flat data provider makes of the
    /// items' properties (Core's FlatDataSourceInternal, an MDX source with one catalog), with the
    /// axes the initial settings name.
    /// </summary>
    public partial class FlatDataSource : Infragistics.Olap.Mdx.MdxDataSource
    {
        private readonly IEnumerable itemsSource;
        private readonly Type itemType;
        private readonly FlatDataSourceInitialSettings settings;
        private CubeGenerationParameters cubeParameters;

        public FlatDataSource(IEnumerable itemsSource, Type itemType, FlatDataSourceInitialSettings settings)
        {
            this.itemsSource = itemsSource;
            this.itemType = itemType;
            this.settings = settings ?? new FlatDataSourceInitialSettings();
        }

        public IEnumerable ItemsSource
        {
            get { return this.itemsSource; }
        }

        public Type ItemType
        {
            get { return this.itemType; }
        }

        /// <summary>
        /// Fixes the cube the items make before the source is initialized.
        /// </summary>
        public void GenerateCube(CubeGenerationParameters parameters)
        {
            this.cubeParameters = parameters ?? new CubeGenerationParameters();
        }

        internal override OlapDataSourceInternal CreateDataSourceInternal()
        {
            CubeGenerationParameters parameters = this.cubeParameters ?? new CubeGenerationParameters();
            return new FlatDataSourceInternal(new FlatDataSourceOptions
            {
                ItemsSource = this.itemsSource,
                DataSourceMetadata = new DataSourceMetadata { MeasureProperties = parameters.MeasureProperties, Source = this },
                Rows = this.HierarchyNames(this.settings.Rows),
                Columns = this.HierarchyNames(this.settings.Columns),
                Filters = this.HierarchyNames(this.settings.Filters),
                Measures = this.settings.Measures,
            });
        }
    }

    /// <summary>
    /// The unique names a flat data source places on its axes at start, comma separated.
    /// </summary>
    public class FlatDataSourceInitialSettings
    {
        public string Rows { get; set; }
        public string Columns { get; set; }
        public string Filters { get; set; }
        public string Measures { get; set; }
    }

    /// <summary>
    /// How the cube is made of the items: the properties taken as measures (null: every numeric
    /// property).
    /// </summary>
    public class CubeGenerationParameters
    {
        public string[] MeasureProperties { get; set; }
    }
}
